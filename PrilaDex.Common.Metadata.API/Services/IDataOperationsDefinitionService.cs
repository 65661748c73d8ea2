/*
 * Declares one lookup of the operations definition for data named by XPath.
 */
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Services
{
    public interface IDataOperationsDefinitionService
    {
        DataOperationsDefinition GetDataOperationsDefinition(string dataXPath);
    }
}
