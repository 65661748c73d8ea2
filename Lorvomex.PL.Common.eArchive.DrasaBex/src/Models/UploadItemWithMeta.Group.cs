using System.Collections.Generic;

using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DrasaBex.Enums;
using InvoiceBoundEnumType = Lorvomex.PL.Common.eArchive.DTO.InvoiceBoundEnumType;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Models
{
    /// <summary>
    /// The upload group of DrasaBex.SendToEArchive (SendInvoiceToEArchiveAsync by uploads): either documents of one
    /// bound type to send each with its PDF, or one invoice known by the hash of its file. Built empty
    /// and filled; Item stays unset in this form.
    /// </summary>
    public sealed partial class UploadItemWithMeta
    {
        public UploadItemWithMeta()
        {
        }

        public UploadType UploadType { get; set; }

        /// <summary>
        /// The name of the multipart part the file of the upload goes in.
        /// </summary>
        public string UploadFieldName { get; set; }

        public List<int> DocumentIds { get; set; } = new List<int>();

        public InvoiceBoundEnumType InvoiceBoundType { get; set; }

        public bool AutoSend { get; set; }

        public string FileHash { get; set; }
    }
}
