/*
 * Maps AttachmentTag onto Common.AttachmentTags and ties each tag to one required Attachment
 * through AttachmentId.
 */
using System.Data.Entity.ModelConfiguration;
using PrilaDex.Common.Business.Infrastructure.Attachments.DAL.DTO;

namespace PrilaDex.Common.Business.Infrastructure.Attachments.DAL.Mappings
{
    internal class AttachmentTagMap : EntityTypeConfiguration<AttachmentTag>
    {
        public AttachmentTagMap()
        {
            ToTable("AttachmentTags", "Common");

            HasKey(c => c.Id);
            Property(c => c.Value).HasColumnName("Value");
            HasRequired(t => t.Attachment)
            .WithMany(a => a.Tags)
            .HasForeignKey(t => t.AttachmentId)
            .WillCascadeOnDelete();
        }
    }
}
