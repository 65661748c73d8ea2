using System;
using System.Xml.Linq;

namespace PrilaDex.Common.Business.Interfaces.SodCloud.DTO
{
    /// <summary>
    /// The preview of a document fetched from the SOD cloud, kept as XML.
    /// </summary>
    public class SodCloudDocumentPreviewDTO
    {
        public Guid DocumentGuid { get; set; }

        public XDocument SodDocumentPreview { get; set; }

        public DateTime? DocumentFetchTime { get; set; }

        public byte[] RowVersion { get; set; }

        public string SodDocumentPreviewString { get; set; }
    }
}
