/*
 * Stores a cached XML preview of a document under its GUID, with when it was fetched and a row
 * version.
 */
namespace PrilaDex.Common.Business.Infrastructure.DAL.Entities
{
    using System;
    using System.Xml.Linq;

    public class SodCloudDocumentPreviewEntity
    {
        public Guid DocumentGuid { get; set; }
        public XDocument SodDocumentPreview { get; set; }
        public DateTime? DocumentFetchTime { get; set; }
        public byte[] RowVersion { get; set; }

        /// <summary>
        /// Gives a string form of the XML. Null or blank text clears the document, and any other
        /// text is parsed, which throws if it is not valid XML.
        /// </summary>
        public string SodDocumentPreviewString
        {
            get => SodDocumentPreview?.ToString();
            set => SodDocumentPreview = string.IsNullOrWhiteSpace(value) ? null : XDocument.Parse(value);
        }
    }
}
