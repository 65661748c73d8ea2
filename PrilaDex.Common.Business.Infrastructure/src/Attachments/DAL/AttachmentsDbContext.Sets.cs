using System.Data.Entity;
using PrilaDex.Common.Business.Infrastructure.Attachments.DAL.DTO;

namespace PrilaDex.Common.Business.Infrastructure.Attachments.DAL
{
    /// <summary>
    /// The sets of the attachments context the attachments repository reads and writes.
    /// </summary>
    internal partial class AttachmentsDbContext
    {
        public DbSet<Attachment> Attachments { get; set; }

        public DbSet<AttachmentTag> AttachmentTags { get; set; }
    }
}
