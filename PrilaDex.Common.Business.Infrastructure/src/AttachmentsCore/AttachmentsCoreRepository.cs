/*
 * Implements the attachments repository on top of the attachments API SDK. The constructor
 * registers the SDK types in the shared container, subscribes to logon, then resolves the SDK
 * services and runs maintenance initialization, whose result gates the supported calls. Those
 * calls block on the SDK's asynchronous methods through Task.Run(...).Result and map between local
 * metadata and SDK contracts. When initialization has failed, they return neutral values instead
 * of calling the API.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PrilaDex.Common.Business.Interfaces.Attachments;
using PrilaDex.Common.Business.Interfaces.Attachments.DTO;
using PrilaDex.Common.Metadata.API.Services;
using Lorvomex.Attachments.Api.Contracts.Actions;
using Lorvomex.Attachments.Api.Sdk;
using Unity;

namespace PrilaDex.Common.Business.Infrastructure.AttachmentsCore
{
    public class AttachmentsCoreRepository : IAttachmentsRepository
    {
        private IAttachmentsService _attachmentsService;
        private readonly IUnityContainer _container;
        /// <summary>
        /// False until InitializeAsync reports success; set back to false by any setup exception,
        /// and checked first by each supported method.
        /// </summary>
        private bool isAttachmentsConfigured = false;

        public AttachmentsCoreRepository(IUnityContainer container, ILoginService loginService)
        {
            // Registers on the container passed in, so ApiSdkInitializer runs again each time this
            // class is constructed.
            ApiSdkInitializer.RegisterTypes(container);
            _container = container;

            loginService.UserLoggedOn += LoginService_UserLoggedOn;

            InitializeAttachmentsService();
        }
        private void LoginService_UserLoggedOn(object sender, EventArgs e)
        {
            InitializeAttachmentsService();
        }
        private void InitializeAttachmentsService()
        {
            try
            {
                var metadataService = _container.Resolve<IAttachmentsMaintenance>();
                _attachmentsService = _container.Resolve<IAttachmentsService>();
                // Task.Run moves the asynchronous call to the thread pool before blocking on
                // Result, so it does not capture the caller's synchronization context. Exceptions
                // arrive wrapped in AggregateException and are caught below.
                isAttachmentsConfigured = Task.Run(() => metadataService.InitializeAsync()).Result;
            }
            catch (Exception ex)
            {
                // A failure here disables the repository even if an earlier setup had succeeded.
                isAttachmentsConfigured = false;
                System.Diagnostics.Trace.TraceError("Attachments service setup failed: {0}", ex);
            }
        }
        public int CreateAttachment(AttachmentMetadata metadata, byte[] content)
        {
            // An id of 0 is returned when the service is not configured.
            if (!isAttachmentsConfigured)
                return 0;

            // The owner id travels as a string, e.g. OwnerId 42 becomes Identifier "42". Tags,
            // attributes and thumbnail sizes are sent as empty lists, so no tags are stored on
            // create.
            return Task.Run(() => _attachmentsService.CreateAsync(
                                new CreateAttachment
                                {
                                    Name = metadata.Name,
                                    Description = metadata.Description,
                                    Owner = new Lorvomex.Attachments.Api.Contracts.AttachmentOwner
                                    {
                                        Type = metadata.OwnerType,
                                        Identifier = metadata.OwnerId.ToString(),
                                    },
                                    Content = content,
                                    Tags = new List<string>(),
                                    Attributes = new System.Collections.Generic.List<Lorvomex.Attachments.Api.Contracts.Actions.AttachmentAttribute>(),
                                    ThumbnailSizes = new System.Collections.Generic.List<CreateAttachment.ThumbnailSize>()
                                })).Result.AttachmentId;
        }

        public bool DeleteAttachment(int attachmentId)
        {
            if (!isAttachmentsConfigured)
                return false;
            // Returns the response's Success flag; errors from the API surface as
            // AggregateException from Result.
            return Task.Run(() => _attachmentsService.DeleteAsync(attachmentId)).Result.Success;
        }

        public byte[] GetAttachmentContent(int attachmentId)
        {
            // When the service is not configured, the result is an empty array rather than null.
            if (!isAttachmentsConfigured)
                return new byte[0];
            return Task.Run(() => _attachmentsService.DownloadAttachmentAsync(attachmentId)).Result.Content;
        }

        public string GetAttachmentUrlLink(int attachmentId)
        {
            throw new NotImplementedException();
        }

        public bool IsLinkAttachment(int attachmentId)
        {
            throw new NotImplementedException();
        }

        public bool IsLinkAttachment(AttachmentMetadata attachment)
        {
            throw new NotImplementedException();
        }

        public bool IsContentAttachment(int attachmentId)
        {
            throw new NotImplementedException();
        }

        public bool IsContentAttachment(AttachmentMetadata attachment)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<AttachmentMetadata> GetAttachmentsByOwner(string ownerName, int ownerId)
        {
            if (!isAttachmentsConfigured)
                return new List<AttachmentMetadata>();
            // Results are materialized, then projected into local metadata. Identifier is parsed
            // back with Convert.ToInt32, so "42" becomes 42 and a non-numeric identifier throws
            // FormatException. CreatedAt is converted to local time.
            return Task.Run(async () => { var m = (await _attachmentsService.SearchByOwnerAsync(new Lorvomex.Attachments.Api.Contracts.AttachmentOwner 
                { Type = ownerName, Identifier = ownerId.ToString()})).ToList();
                    return m.Select(a=>new AttachmentMetadata() {
                        Id = a.Id,
                        Name = a.Name,
                        Description= a.Description,
                        OwnerType = a.Owner.Type,
                        OwnerId = Convert.ToInt32(a.Owner.Identifier),
                        CreatedByUserId = a.CreatedByUserId,
                        Tags = a.Tags.Select(x => x.Value),
                        CreatedDateTime = a.CreatedAt.LocalDateTime
                    }).ToList(); }).Result;
        }

        public bool DeleteAttachmentsForOwner(string ownerType, int ownerId)
        {
            throw new NotImplementedException();
        }

        public bool UpdateAttachmentUrlLink(int id, string urlLink)
        {
            throw new NotImplementedException();
        }

        public bool UpdateAttachment(AttachmentUpdate metadata)
        {
            if (!isAttachmentsConfigured)
                return false;
            // Only Id, Description and Tags are copied into the SDK request.
            return Task.Run(() => _attachmentsService.UpdateAttributesAsync(new UpdateAttachment()
            {
                Id = metadata.Id,
                Description = metadata.Description,
                Tags = metadata.Tags,
            })).Result.Success;
        }

        public bool UpdateAttachmentFileHubStatus(int id, int sentByUserId, DateTime? sentDateTime, Guid? fileHubAttachmentId, string emailRecipients)
        {
            throw new NotImplementedException();
        }
    }
}
