/*
 * Declares how record attachments are stored and read. An attachment is reached by its own id or,
 * in bulk, by owner type and owner id. Stored content goes in and out as a byte array. A link
 * attachment keeps a URL, read and changed by its own pair of methods. Separate calls update the
 * editable part and the FileHub sending state.
 */
using System;
using System.Collections.Generic;
using PrilaDex.Common.Business.Interfaces.Attachments.DTO;

namespace PrilaDex.Common.Business.Interfaces.Attachments
{
    /// <summary>
    /// The attachments of records: creating, reading, changing and deleting them.
    /// </summary>
    public interface IAttachmentsRepository
    {
        int CreateAttachment(AttachmentMetadata metadata, byte[] content);

        bool DeleteAttachment(int attachmentId);

        byte[] GetAttachmentContent(int attachmentId);

        string GetAttachmentUrlLink(int attachmentId);

        bool IsLinkAttachment(int attachmentId);

        /// <summary>
        /// Each check has two overloads. One takes an id; the other takes metadata, so a caller
        /// that already holds the attachment can ask without passing an id.
        /// </summary>
        bool IsLinkAttachment(AttachmentMetadata attachment);

        bool IsContentAttachment(int attachmentId);

        bool IsContentAttachment(AttachmentMetadata attachment);

        IEnumerable<AttachmentMetadata> GetAttachmentsByOwner(string ownerName, int ownerId);

        bool DeleteAttachmentsForOwner(string ownerType, int ownerId);

        bool UpdateAttachment(AttachmentUpdate metadata);

        bool UpdateAttachmentUrlLink(int id, string urlLink);

        bool UpdateAttachmentFileHubStatus(int id, int sentByUserId, DateTime? sentDateTime, Guid? fileHubAttachmentId, string emailRecipients);
    }
}
