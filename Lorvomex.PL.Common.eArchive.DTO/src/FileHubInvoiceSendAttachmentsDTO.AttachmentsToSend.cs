using System;
using System.Collections.Generic;
using Lorvomex.GraphQL.ClientApi;

namespace Lorvomex.PL.Common.eArchive.DTO
{
    /// <summary>
    /// The members DrasaBex (DrasaBex.IntegrationKey AddAttachmentAsync) reads of the attachments it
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

        // What DrasaBex.Attachments (SendAttachmentsForDocumentAsync, SendEmailsNotificationAsync) sends of
        // the document and its parties with the attachments, and the model of the check it sent.
        public string DocumentDateString { get; set; }
        public string DocumentNumber { get; set; }
        public decimal DocumentTurnoverValueAfterConvertion { get; set; }
        public string DocumentCurrencyCode { get; set; }
        public string SellerNip { get; set; }
        public string SellerAddress { get; set; }
        public string SellerReceptionEmail { get; set; }
        public string BuyerNip { get; set; }
        public string BuyerAddress { get; set; }
        public string BuyerName { get; set; }
        public string BuyerReceptionEmail { get; set; }
        public string KSeFNumber { get; set; }
        public string EndUserTimeZoneId { get; set; }
        public int? LoggedUserId { get; set; }
        public bool? SendEmailNotification { get; set; }
        public List<string> EmailsNotification { get; set; }
        public ValidateAttachmentWithFileHubOneDocumentModel AttachmentsModel { get; set; }
    }

    /// <summary>
    /// An attachment to send with its content (DrasaBex.IntegrationKey).
    /// </summary>
    public class FileHubInvoiceAttachmentToSendDTO
    {
        public string FileName { get; set; }
        public byte[] Blob { get; set; }
        public bool IsPublic { get; set; }

        // What DrasaBex.Attachments sends of an attachment: its id when the file hub knows it already (0
        // for a new one), its content and its protection.
        public int? IdAttachment { get; set; }
        public byte[] Content { get; set; }
        public DateTime? ExpirationLinkDate { get; set; }
        public bool IsProtected { get; set; }
        public bool IsProtectedForAll { get; set; }
        public string Password { get; set; }
        public DateTime? ExpirationAccessDate { get; set; }
    }
}
