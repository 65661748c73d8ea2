using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DTO.Enums;
using System.Collections;
using System.Collections.Generic;

namespace Lorvomex.PL.Common.eArchive.API.Interfaces
{
    public interface ILorvomexCloudFileHubAtachmentService
    {
        public IList<IAttachmentDTO> GetFileHubAttachmentsFromTable(FileHubInvoiceSendAttachmentsDTO invoiceAttachment);
        /// <summary>
        /// Sender, time and attachment id are nullable, so partial updates can be recorded.
        /// </summary>
        public bool UpdateAttachmentFileHubStatusInTable(int id, int sentByUserId, System.DateTime? sentDateTime, System.Guid? fileHubAttachmentId, string emailRecipients);
        public bool UpdateAttachmentUrlLink(int id, string urlLink);

        /// <summary>
        /// Saves the share link as a link attachment of the document unless the same link is already
        /// there; true when a record was inserted.
        /// </summary>
        public bool SaveFileHubUrlLinkIfNotExists(PrilaDex.Common.Business.Interfaces.Attachments.DTO.FileHubUrlLinkDto dto);
        /// <summary>
        /// A null setting value is allowed, and the send type decides how it is read.
        /// </summary>
        public bool CanSentAttachmentByAttachmentSetting(int? shouldSend, FileHubAttachmentsSendTypeEnum sendType);
    }
}
