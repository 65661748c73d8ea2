/*
 * Row shape of one attachment: its owner, creator, sending status, optional link, binary content
 * and tags.
 */
using System;
using System.Collections.Generic;


namespace PrilaDex.Common.Business.Infrastructure.Attachments.DAL.DTO
{
    /// <summary>
    /// AttachmentMap names the columns of only some of these properties. The others follow Entity
    /// Framework's conventions and map to columns with the same name.
    /// </summary>
    public class Attachment
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string OwnerType { get; set; }
        public int OwnerId { get; set; }
        public int CreatedByUserId { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public bool? ShouldSend { get; set; }
        public bool IsPrivate { get; set; }
        public int? SentByUserId { get; set; }
        public DateTime? SentDateTime { get; set; }
        public Guid? ExternalId { get; set; }
        public string EmailRecipients { get; set; }
        public string UrlLink { get; set; }
        /// <summary>
        /// AttachmentMap marks this as database-computed, so values set here are never written on
        /// insert or update.
        /// </summary>
        public int ContentType { get; set; }
        public ICollection<AttachmentTag> Tags { get; set; }
        public byte[] Content { get; set; }
        public string ModuleCode { get; set; }

        public Attachment()
        {
            // Tags starts as an empty set, so tags can be added to a new attachment without a null
            // check.
            this.Tags = new HashSet<AttachmentTag>();
        }
    }
}
