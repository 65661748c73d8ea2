// Stand-in for the attachments service client of the maker's SDK (Lorvomex.Attachments.Api.Sdk):
// IAttachmentsService, AttachmentsService, IAttachmentsMaintenance and AttachmentsMaintenance.
// The real client talks to the maker's attachments service at the configured address; that service
// is not here, and its protocol is not in this repository. So the stand-in never reports the service
// as set up (AttachmentsCoreRepository then answers as an attachments store that is not configured)
// and refuses each request: nothing is made, changed, deleted, found or downloaded.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lorvomex.Attachments.Api.Contracts;
using Lorvomex.Attachments.Api.Contracts.Actions;

namespace Lorvomex.Attachments.Api.Sdk
{
    /// <summary>
    /// The requests to the attachments service.
    /// </summary>
    public interface IAttachmentsService
    {
        Task<CreateAttachmentResult> CreateAsync(CreateAttachment attachment);

        Task<ActionResult> DeleteAsync(int attachmentId);

        Task<DownloadAttachmentResult> DownloadAttachmentAsync(int attachmentId);

        Task<IEnumerable<Attachment>> SearchByOwnerAsync(AttachmentOwner owner);

        Task<ActionResult> UpdateAttributesAsync(UpdateAttachment attachment);
    }

    /// <summary>
    /// Prepares the attachments service for the signed-in company.
    /// </summary>
    public interface IAttachmentsMaintenance
    {
        /// <summary>
        /// True when the service is set up and can be used.
        /// </summary>
        Task<bool> InitializeAsync();
    }

    /// <summary>
    /// Stand-in: the maker's service is not here, so every request is refused.
    /// </summary>
    public class AttachmentsService : IAttachmentsService
    {
        public Task<CreateAttachmentResult> CreateAsync(CreateAttachment attachment)
        {
            return Task.FromResult(new CreateAttachmentResult { AttachmentId = 0 });
        }

        public Task<ActionResult> DeleteAsync(int attachmentId)
        {
            return Task.FromResult(new ActionResult { Success = false });
        }

        public Task<DownloadAttachmentResult> DownloadAttachmentAsync(int attachmentId)
        {
            return Task.FromResult(new DownloadAttachmentResult { Content = new byte[0] });
        }

        public Task<IEnumerable<Attachment>> SearchByOwnerAsync(AttachmentOwner owner)
        {
            return Task.FromResult(Enumerable.Empty<Attachment>());
        }

        public Task<ActionResult> UpdateAttributesAsync(UpdateAttachment attachment)
        {
            return Task.FromResult(new ActionResult { Success = false });
        }
    }

    /// <summary>
    /// Stand-in: the maker's service is not here, so it is never set up.
    /// </summary>
    public class AttachmentsMaintenance : IAttachmentsMaintenance
    {
        public Task<bool> InitializeAsync()
        {
            return Task.FromResult(false);
        }
    }
}
