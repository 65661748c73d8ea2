/*
 * Carries document-sending settings as plain properties; only AttachmentSendTypeInt is computed.
 */
namespace PrilaDex.Handel.BusinessLayer.DTO
{
    using Lorvomex.PL.Common.eArchive.DTO.Enums;

    public class FileHubSettingDTO
    {
        public int Id { get; set; }

        public bool DocumentSendPdf { get; set; }

        public bool DocumentSendXml { get; set; }

        public bool SaveUrlLink { get; set; }

        public FileHubAttachmentsSendTypeEnum AttachmentSendType { get; set; }

        /// <summary>
        /// Recomputed on each read by casting AttachmentSendType to int, so it always matches the
        /// enum and cannot be assigned; an enum member with underlying value 2 reads back as 2.
        /// </summary>
        public int AttachmentSendTypeInt => (int)AttachmentSendType;

        public string NotificationText { get; set; }

        public bool PinProtection { get; set; }

        public bool UseAlsoMainEmailAddress { get; set; }

        public bool IsAttachmentsDefaultPrivate { get; set; }

        public int? LinkExpirationDays { get; set; }
    }
}
