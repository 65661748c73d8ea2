using System;
using System.Collections.Generic;

namespace Lorvomex.PL.Common.eArchive.DTO
{
    /// <summary>
    /// Gap: the members DrasaBex (100, DrasaBex.9 AddAttachmentAsync) reads of the attachments it
    /// sends: the files themselves and the invoice they go to.
    /// </summary>
    public partial class FileHubInvoiceSendAttachmentsDTO
    {
        /// <summary>
        /// The attachments to send with their content. Never null: a copy made for one batch adds to it.
        /// </summary>
        public List<FileHubInvoiceAttachmentToSendDTO> Attachments { get; set; } = new List<FileHubInvoiceAttachmentToSendDTO>();

        /// <summary>
        /// Rodzaj dokumentu faktury
        /// </summary>
        public string DocumentTypeInvoice { get; set; }

        /// <summary>
        /// Środowisko chmury, do którego wysyłane są załączniki
        /// </summary>
        public Guid? EnvironmentId { get; set; }

        /// <summary>
        /// Faktura w chmurze, do której dołączane są załączniki
        /// </summary>
        public Guid? InvoiceId { get; set; }

        /// <summary>
        /// Numer faktury, do której wysyłane są załączniki
        /// </summary>
        public string NumberToSent { get; set; }
    }

    /// <summary>
    /// Gap: an attachment to send with its content (DrasaBex.9).
    /// </summary>
    public class FileHubInvoiceAttachmentToSendDTO
    {
        public string FileName { get; set; }
        public byte[] Blob { get; set; }
        public bool IsPublic { get; set; }
    }
}
