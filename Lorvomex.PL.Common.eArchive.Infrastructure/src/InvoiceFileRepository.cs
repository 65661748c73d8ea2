/*
 * Reads and writes invoice-related text files. OpenXml returns a whole file as one string.
 * SaveAsTxt writes a document to a time-stamped file in the user's temp folder and returns that
 * file's path. SaveXml writes XML under a folder and file name the caller picks. The methods share
 * no state beyond the temp path.
 */
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using System;
using System.IO;
using System.Text;

namespace Lorvomex.PL.Common.eArchive.Infrastructure
{
    public class InvoiceFileRepository : IInvoiceFileRepository
    {
        private string TempFilesFolder
        {
            get
            {
                return Path.GetTempPath();
            }
        }

        public string OpenXml(string path)
        {
            return File.ReadAllText(path);
        }

        public string SaveAsTxt(string document)
        {
            System.IO.Directory.CreateDirectory(TempFilesFolder);

            // The name carries local time down to ten-thousandths of a second (yyyyMMddHHmmssffff,
            // 18 digits), so two calls in the same tick get the same name, and File.WriteAllText
            // overwrites the first file with the second.
            var filename = Path.Combine(TempFilesFolder, $"sod-{DateTime.Now:yyyyMMddHHmmssffff}.txt");

            // The file is written with Encoding.Default rather than the UTF-8 that SaveXml's
            // overload uses, so readers must decode it with the same encoding.
            File.WriteAllText(filename, document, Encoding.Default);
            return filename;
        }

        public void SaveXml(string path, string fileName, string xml)
        {
            // CreateDirectory does nothing when the folder already exists, and a file of the same
            // name is overwritten.
            System.IO.Directory.CreateDirectory(path);
            File.WriteAllText(Path.Combine(path, fileName), xml);
        }
    }
}
