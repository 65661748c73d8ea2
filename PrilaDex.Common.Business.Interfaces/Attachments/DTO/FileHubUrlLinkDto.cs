using System;

namespace PrilaDex.Common.Business.Interfaces.Attachments.DTO
{
    /// <summary>
    /// A link to a document shared through FileHub, to be kept as a link attachment of its owner record
    /// (filled by DrasaBex, saved by LorvomexCloudFileHubAtachmentService.SaveFileHubUrlLinkIfNotExists).
    /// </summary>
    public class FileHubUrlLinkDto
    {
        /// <summary>Table name of the owner record.</summary>
        public string OwnerType { get; set; }

        public int OwnerId { get; set; }

        public string UrlLink { get; set; }

        public string Name { get; set; }

        public string Comment { get; set; }

        public int UserId { get; set; }

        public bool IsPrivate { get; set; }

        public DateTime? SendDateTime { get; set; }

        /// <summary>The addresses the link was sent to.</summary>
        public string Emails { get; set; }
    }
}
