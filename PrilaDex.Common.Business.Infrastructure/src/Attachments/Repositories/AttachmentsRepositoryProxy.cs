/*
 * Chooses at run time which attachments repository serves every call. If the configured
 * attachments URI is empty, it resolves the container registration named AttachmentsRepository;
 * otherwise it resolves the one named AttachmentsCoreRepository. The choice is made in the
 * constructor and again on every user logon, so a logon can switch the target. Every interface
 * method forwards unchanged to the current target.
 */
using System;
using System.Collections.Generic;
using PrilaDex.Administration.Interfaces.Services;
using PrilaDex.Common.Business.Interfaces.Attachments;
using PrilaDex.Common.Business.Interfaces.Attachments.DTO;
using PrilaDex.Common.Metadata.API.Services;
using Unity;

namespace PrilaDex.Common.Business.Infrastructure.Attachments.Repositories
{
    public class AttachmentsRepositoryProxy : IAttachmentsRepository
    {
        /// <summary>
        /// Unity registration names; they must match the names under which the two concrete
        /// repositories are registered in the container.
        /// </summary>
        public const string AttachmentsRepository = "AttachmentsRepository";

        public const string AttachmentsCoreRepository = "AttachmentsCoreRepository";

        /// <summary>
        /// Not readonly because InitializeRepository replaces it on each logon.
        /// </summary>
        private IAttachmentsRepository _attachmentRepository;
        private readonly IAttachmentsConfigSettingsService _attachmentsConfigSettingsService;
        private readonly IUnityContainer _unityContainer;

        public AttachmentsRepositoryProxy(IUnityContainer unityContainer,
            IAttachmentsConfigSettingsService attachmentsConfigSettingsService,
            ILoginService loginService)
        {
            _attachmentsConfigSettingsService = attachmentsConfigSettingsService;
            _unityContainer = unityContainer;
            // Resolving before subscribing makes the proxy usable at once, even if no logon event
            // ever fires.
            InitializeRepository();
            // The event subscription keeps this proxy reachable for as long as the login service
            // holds the handler.
            loginService.UserLoggedOn += LoginService_UserLoggedOn;
        }

        private void LoginService_UserLoggedOn(object sender, EventArgs e)
        {
            InitializeRepository();
        }

        private void InitializeRepository()
        {
            // Example: when GetAttachmentsUri returns null or "", the AttachmentsRepository
            // registration is used; any non-empty string selects AttachmentsCoreRepository.
            _attachmentRepository = string.IsNullOrEmpty(_attachmentsConfigSettingsService.GetAttachmentsUri()) ?
            _unityContainer.Resolve<IAttachmentsRepository>(AttachmentsRepository) :
            _unityContainer.Resolve<IAttachmentsRepository>(AttachmentsCoreRepository);
        }

        /// <summary>
        /// Each member below returns whatever the selected repository returns and lets its
        /// exceptions pass through, including those of operations that repository does not support.
        /// </summary>
        public int CreateAttachment(AttachmentMetadata metadata, byte[] content)
        {
            return _attachmentRepository.CreateAttachment(metadata, content);
        }

        public bool DeleteAttachment(int attachmentId)
        {
            return _attachmentRepository.DeleteAttachment(attachmentId);
        }

        public byte[] GetAttachmentContent(int attachmentId)
        {
            return _attachmentRepository.GetAttachmentContent(attachmentId);
        }

        public string GetAttachmentUrlLink(int attachmentId)
        {
            return _attachmentRepository.GetAttachmentUrlLink(attachmentId);
        }

        public bool IsLinkAttachment(int attachmentId)
        {
            return _attachmentRepository.IsLinkAttachment(attachmentId);
        }

        public bool IsLinkAttachment(AttachmentMetadata attachment)
        {
            return _attachmentRepository.IsLinkAttachment(attachment);
        }

        public bool IsContentAttachment(int attachmentId)
        {
            return _attachmentRepository.IsContentAttachment(attachmentId);
        }

        public bool IsContentAttachment(AttachmentMetadata attachment)
        {
            return _attachmentRepository.IsContentAttachment(attachment);
        }

        public IEnumerable<AttachmentMetadata> GetAttachmentsByOwner(string ownerName, int ownerId)
        {
            return _attachmentRepository.GetAttachmentsByOwner(ownerName, ownerId);
        }

        public bool DeleteAttachmentsForOwner(string ownerType, int ownerId)
        {
            return _attachmentRepository.DeleteAttachmentsForOwner(ownerType, ownerId);
        }

        public bool UpdateAttachment(AttachmentUpdate metadata)
        {
            return _attachmentRepository.UpdateAttachment(metadata);
        }

        public bool UpdateAttachmentUrlLink(int id, string urlLink)
        {
            return _attachmentRepository.UpdateAttachmentUrlLink(id, urlLink);
        }

        public bool UpdateAttachmentFileHubStatus(int id, int sentByUserId, DateTime? sentDateTime, Guid? fileHubAttachmentId, string emailRecipients)
        {
            return _attachmentRepository.UpdateAttachmentFileHubStatus(id, sentByUserId, sentDateTime, fileHubAttachmentId, emailRecipients);
        }
    }
}
