// Stand-in for the requests and answers of the maker's attachments service
// (Lorvomex.Attachments.Api.Contracts.Actions): create, update, delete and download of an attachment.
// Only the members that PrilaDex.Common.Business.Infrastructure's AttachmentsCoreRepository reads or sets.
using System.Collections.Generic;

namespace Lorvomex.Attachments.Api.Contracts.Actions
{
    /// <summary>
    /// A new attachment: its description, owner, content, tags, attributes and the thumbnail sizes to make.
    /// </summary>
    public class CreateAttachment
    {
        /// <summary>
        /// One thumbnail size asked for.
        /// </summary>
        public class ThumbnailSize
        {
        }

        public string Name { get; set; }

        public string Description { get; set; }

        public AttachmentOwner Owner { get; set; }

        public byte[] Content { get; set; }

        public List<string> Tags { get; set; }

        public List<AttachmentAttribute> Attributes { get; set; }

        public List<ThumbnailSize> ThumbnailSizes { get; set; }
    }

    /// <summary>
    /// One attribute of a new attachment.
    /// </summary>
    public class AttachmentAttribute
    {
    }

    /// <summary>
    /// The changed description and tags of an attachment.
    /// </summary>
    public class UpdateAttachment
    {
        public int Id { get; set; }

        public string Description { get; set; }

        public List<string> Tags { get; set; }
    }

    /// <summary>
    /// The answer to a create request: the id of the new attachment (0: none made).
    /// </summary>
    public class CreateAttachmentResult
    {
        public int AttachmentId { get; set; }
    }

    /// <summary>
    /// The answer to an update or delete request.
    /// </summary>
    public class ActionResult
    {
        public bool Success { get; set; }
    }

    /// <summary>
    /// The answer to a download request: the content of the attachment.
    /// </summary>
    public class DownloadAttachmentResult
    {
        public byte[] Content { get; set; }
    }
}
