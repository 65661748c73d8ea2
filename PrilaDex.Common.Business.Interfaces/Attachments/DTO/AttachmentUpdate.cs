using System.Collections.Generic;

namespace PrilaDex.Common.Business.Interfaces.Attachments.DTO
{
    /// <summary>
    /// The changeable part of an attachment: description, tags, sending and privacy.
    /// </summary>
    public class AttachmentUpdate
    {
        public int Id { get; set; }

        public string Description { get; set; }

        public List<string> Tags { get; set; }

        public bool? ShouldSend { get; set; }

        public bool IsPrivate { get; set; }
    }
}
