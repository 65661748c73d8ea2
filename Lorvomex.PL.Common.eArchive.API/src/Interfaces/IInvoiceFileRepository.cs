/*
 * Reads XML from a path and writes XML under a path and file name. SaveAsTxt saves a document as
 * text and returns a string.
 */
namespace Lorvomex.PL.Common.eArchive.API.Interfaces
{
    public interface IInvoiceFileRepository
    {
        string OpenXml(string path);
        void SaveXml(string path, string fileName, string xml);

        string SaveAsTxt(string document);
    }
}
