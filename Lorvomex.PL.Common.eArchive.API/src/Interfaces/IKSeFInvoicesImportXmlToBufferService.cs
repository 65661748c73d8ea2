/*
 * Imports invoices from the XML file at a path and returns a bool.
 */
namespace Lorvomex.PL.Common.eArchive.API.Interfaces
{
    public interface IKSeFInvoicesImportXmlToBufferService
    {
        bool ImportInvoicesFromXMLFile(string xmlPath);
    }
}
