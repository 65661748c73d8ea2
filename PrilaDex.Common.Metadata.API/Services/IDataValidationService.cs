/*
 * Validates XML data at an XPath, returning the field messages it finds.
 */
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Services
{
    public interface IDataValidationService
    {
        DataFieldMessagesList Validate(string xPath, object xmlData);
    }
}
