/*
 * Serializes a KsefInvoices object to an XML file in the temp folder and returns the file's path.
 * The file name is the local time to ten-thousandths of a second. The root element carries no xsi
 * or xsd namespace declarations, and the text is encoded as windows-1250, so readers must decode
 * it with that code page.
 */
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Lorvomex.PL.Common.eArchive.Infrastructure
{
    public class KSeFInvoicesXmlRepository : IKSeFInvoicesXmlRepository
    {
        private static string TempFilesFolder
        {
            get
            {
                return Path.GetTempPath();
            }
        }

        public string SaveInvoicesToXmlFile(KsefInvoices invoices)
        {
            // Generate unique XML file name
            var fileName = Path.Combine(TempFilesFolder, $"{DateTime.Now:yyyyMMddHHmmssffff}.xml");

            // Registering an empty prefix mapped to an empty namespace stops XmlSerializer from
            // adding its default xmlns:xsi and xmlns:xsd attributes to the root element.
            var ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            System.IO.Directory.CreateDirectory(TempFilesFolder);
            // Serialize XML file
            using (var file = File.Create(fileName))
            {
                // GetEncoding("windows-1250") throws if the code page is unavailable; on .NET Core
                // that means a code-pages encoding provider has to be registered first.
                var encoding = Encoding.GetEncoding("windows-1250");
                var writer = new StreamWriter(file, encoding);
                // The serializer is built from the runtime type, so a subclass passed as
                // KsefInvoices is written with its own members too.
                var serializer = new XmlSerializer(invoices.GetType());
                serializer.Serialize(writer, invoices, ns);
                file.Close();
            }
            return fileName;
        }
    }
}
