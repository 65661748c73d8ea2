using System;
using System.Collections.Generic;

namespace PrilaDex.Common.Business.Interfaces.Attachments.DTO
{
    /// <summary>
    /// The description of an attachment of a record (its owner type and id), without its content.
    /// ContentType is a bit set: 1 marks stored content, 2 a link.
    /// </summary>
    public class AttachmentMetadata
    {
        /// <summary>
        /// Whether the attachment is to be sent: No and Yes are what the data layer stores as false
        /// and true; Nothing stands for no decision.
        /// </summary>
        public static class ShouldSendState
        {
            public const int No = 0;
            public const int Nothing = 1;
            public const int Yes = 3;
        }

        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string OwnerType { get; set; }

        public int OwnerId { get; set; }

        public int CreatedByUserId { get; set; }

        public DateTime CreatedDateTime { get; set; }

        public IEnumerable<string> Tags { get; set; }

        public string ModuleCode { get; set; }

        public int? ShouldSend { get; set; }

        public bool? IsPrivate { get; set; }

        public string UrlLink { get; set; }

        public string EmailRecipients { get; set; }

        public int? SentByUserId { get; set; }

        public DateTime? SentDateTime { get; set; }

        public Guid? ExternalId { get; set; }

        public int ContentType { get; set; }
    }
}
