/*
 * Picks which of a document's stored content attachments go out to FileHub, with their content,
 * content type and public flag, and writes FileHub results back through the attachment repository.
 * GetFileHubAttachmentsFromTable filters by the document's send type and any user selection. It
 * asks IsPublicFlagAtttachmentResolve for each public flag and
 * CanSentAttachmentByAttachmentSetting about each attachment's own send setting, and only then
 * loads file content. SaveFileHubUrlLinkIfNotExists stores a returned URL as a link-type
 * attachment unless a matching one exists, and the two Update methods pass status and link changes
 * straight to the repository.
 */
using PrilaDex.Common.Business.Interfaces.Attachments;
using PrilaDex.Common.Business.Interfaces.Attachments.DTO;
using Lorvomex.PL.Common.eArchive.API.FileHub.Model;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DTO.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using PrilaDex.App.Interfaces;

namespace Lorvomex.PL.Common.eArchive.ApplicationLayer.Services
{
    public class LorvomexCloudFileHubAtachmentService : ILorvomexCloudFileHubAtachmentService
    {
        /// <summary>
        /// Written as ShouldSend on link rows; it equals neither 1 nor 2, the values
        /// CanSentAttachmentByAttachmentSetting tests.
        /// </summary>
        public const int _DontSendValue = 0;
        public const byte _LinkUrlContentType = 2;
        private readonly IAttachmentsRepository _attachmentRepositiory;
        private readonly ILorvomexCloudFileHubUserInputHelperService _helper;
        private readonly IApplicationInfo _applicationInfo;

        public LorvomexCloudFileHubAtachmentService(IAttachmentsRepository attachmentRepositiory, ILorvomexCloudFileHubUserInputHelperService helper, IApplicationInfo applicationInfo)
        {
            _attachmentRepositiory = attachmentRepositiory;
            _helper = helper;
            _applicationInfo = applicationInfo;
        }

        /// <summary>
        /// Returns an empty list, never null, for a null request, a KSeF-only request, the DontSend
        /// type or an owner without content attachments.
        /// </summary>
        public IList<IAttachmentDTO> GetFileHubAttachmentsFromTable(FileHubInvoiceSendAttachmentsDTO invoiceAttachment)
        {
            IList<IAttachmentDTO> dtos = new List<IAttachmentDTO>();
            if (invoiceAttachment == null)
                return dtos;

            var hasAttachmentsByUserChoice = invoiceAttachment.HasAttachmentsByUserChoice;
            if (invoiceAttachment.IsKSeFAttachmentsOnly)
                return dtos;

            if (invoiceAttachment.AttachmentSendType == FileHubAttachmentsSendTypeEnum.DontSend)
                return dtos;

            var attachments = _attachmentRepositiory
                .GetAttachmentsByOwner(invoiceAttachment.AttachmentsOwnerTableName, invoiceAttachment.DocumentId)
                ?.Where(x => _attachmentRepositiory.IsContentAttachment(x))
                .ToList();

            if (attachments == null || !attachments.Any())
                return dtos;

            // True only for SendAll or SendOnlyMarkedAsToSend when the user made no selection;
            // then every content attachment is a candidate, otherwise only those listed in
            // SelectedAttachments.
            bool shouldSendByDefault = (invoiceAttachment.AttachmentSendType == FileHubAttachmentsSendTypeEnum.SendAll ||
                                        invoiceAttachment.AttachmentSendType == FileHubAttachmentsSendTypeEnum.SendOnlyMarkedAsToSend) && !hasAttachmentsByUserChoice;

            if (invoiceAttachment.AttachmentSendType == FileHubAttachmentsSendTypeEnum.SelectAtDocumentSend && !hasAttachmentsByUserChoice)
                shouldSendByDefault = false;

            foreach (var attachment in attachments)
            {
                var choiceAttachment = invoiceAttachment.SelectedAttachments?.FirstOrDefault(x => x.Id == attachment.Id);
                // Example: SendAll with no user choice skips nothing here, while
                // SelectAtDocumentSend, or any type with a user choice, skips attachments absent
                // from SelectedAttachments.
                if ((hasAttachmentsByUserChoice || !shouldSendByDefault) && choiceAttachment == null)
                    continue;

                bool isAtachmentPublic = IsPublicFlagAtttachmentResolve(invoiceAttachment.AttachmentSendType, choiceAttachment?.IsPublic, !attachment.IsPrivate, invoiceAttachment.IsPublicAttachmentDefault);
                // The attachment's own ShouldSend can still reject a candidate; content is read
                // only after this check, so rejected files are never loaded.
                if (CanSentAttachmentByAttachmentSetting(attachment.ShouldSend, invoiceAttachment.AttachmentSendType))
                {
                    var dto = new FileHubAttachment
                    {
                        AttachmentId = attachment.Id,
                        InvoiceId = invoiceAttachment.InvoiceKsefGuid,
                        IsAtachmentPublic = isAtachmentPublic,
                        FileName = attachment.Name,
                        ContentType = _helper.GetContentTypeByFileName(attachment.Name),
                        FileContent = _attachmentRepositiory.GetAttachmentContent(attachment.Id)
                    };

                    dtos.Add(dto);
                }
            }

            return dtos;
        }

        /// <summary>
        /// Under SelectAtDocumentSend the user's choice beats the stored flag (the inverse of
        /// IsPrivate); for other types the stored flag wins. The document default applies only when
        /// both are null.
        /// </summary>
        private bool IsPublicFlagAtttachmentResolve(FileHubAttachmentsSendTypeEnum sendType, bool? selectedIsPublic, bool? fromDbIsPublic, bool defaultSettingIsPublic)
        {
            if (sendType == FileHubAttachmentsSendTypeEnum.SelectAtDocumentSend)
                return selectedIsPublic ?? fromDbIsPublic ?? defaultSettingIsPublic;
            return fromDbIsPublic ?? selectedIsPublic ?? defaultSettingIsPublic;
        }

        public bool UpdateAttachmentFileHubStatusInTable(int id, int sentByUserId, DateTime? sentDateTime, Guid? fileHubAttachmentId, string emailRecipients)
        {
            return _attachmentRepositiory.UpdateAttachmentFileHubStatus(id, sentByUserId, sentDateTime, fileHubAttachmentId, emailRecipients);
        }

        public bool UpdateAttachmentUrlLink(int id, string urlLink)
        {
            return _attachmentRepositiory.UpdateAttachmentUrlLink(id, urlLink);
        }

        /// <summary>
        /// Returns false for a null dto, an empty URL or an existing match, and true after creating
        /// a link record with no content.
        /// </summary>
        public bool SaveFileHubUrlLinkIfNotExists(FileHubUrlLinkDto dto)
        {
            if (dto == null || string.IsNullOrEmpty(dto.UrlLink))
                return false;

            var attachmentMetadata = new AttachmentMetadata
            {
                Name = string.IsNullOrEmpty(dto.Name) ? (dto.UrlLink.Length > 256 ? dto.UrlLink.Substring(0, 256) : dto.UrlLink) : dto.Name,
                Description = dto.Comment,
                IsPrivate = dto.IsPrivate,
                OwnerType = dto.OwnerType,
                OwnerId = dto.OwnerId,
                CreatedByUserId = dto.UserId,
                SentByUserId = dto.UserId,
                CreatedDateTime = DateTime.Now,
                SentDateTime = dto.SendDateTime,
                UrlLink = dto.UrlLink,
                ModuleCode = _applicationInfo.ModuleCode,
                EmailRecipients = dto.Emails,
                ShouldSend = _DontSendValue,
                ContentType = _LinkUrlContentType
            };

            // A match is an owner attachment with the same privacy, content type, name, owner type
            // and module code; a null list counts as no match.
            if (!(_attachmentRepositiory
                .GetAttachmentsByOwner(dto.OwnerType, dto.OwnerId)
                ?.Any(x => x.IsPrivate == attachmentMetadata.IsPrivate && x.ContentType == attachmentMetadata.ContentType && x.Name == attachmentMetadata.Name && x.OwnerType == attachmentMetadata.OwnerType && x.ModuleCode == attachmentMetadata.ModuleCode) ?? false))
            {
                _attachmentRepositiory.CreateAttachment(attachmentMetadata, null);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Example: shouldSend null passes under SendAll because it isn't 1, but fails under
        /// SendOnlyMarkedAsToSend, which needs exactly 2. SelectAtDocumentSend ignores the setting;
        /// other types reject.
        /// </summary>
        public bool CanSentAttachmentByAttachmentSetting(int? shouldSend, FileHubAttachmentsSendTypeEnum sendType)
        {
            int attachmentShouldSend = 2;
            int attachmentShouldNotSend = 1;
            switch (sendType)
            {
                case FileHubAttachmentsSendTypeEnum.SendAll:
                    return shouldSend != attachmentShouldNotSend;

                case FileHubAttachmentsSendTypeEnum.SendOnlyMarkedAsToSend:
                    return shouldSend == attachmentShouldSend;

                case FileHubAttachmentsSendTypeEnum.SelectAtDocumentSend:
                    return true;

                default:
                    return false;
            }
        }
    }
}
