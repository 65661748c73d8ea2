/*
 * Maps Attachment onto the Common.Attachments table with Id as its key and explicit column names
 * for the core fields. Properties not listed, such as the sending and link fields, map by
 * convention to columns of the same name.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using PrilaDex.Common.Business.Infrastructure.Attachments.DAL.DTO;


namespace PrilaDex.Common.Business.Infrastructure.Attachments.DAL.Mappings
{
    internal class AttachmentMap : EntityTypeConfiguration<Attachment>
    {
        public AttachmentMap()
        {
            ToTable("Attachments", "Common");

            HasKey(c => c.Id);
            Property(c => c.Name).HasColumnName("Name");
            Property(c => c.OwnerId).HasColumnName("OwnerId");
            Property(c => c.OwnerType).HasColumnName("OwnerType");
            Property(c => c.CreatedByUserId).HasColumnName("CreatedByUserId");
            Property(c => c.CreatedDateTime).HasColumnName("CreatedDateTime");
            Property(c => c.Description).HasColumnName("Description");
            Property(c => c.Content).HasColumnName("Content");
            Property(c => c.ModuleCode).HasColumnName("ModuleCode");
            // As a computed column, ContentType is read back after each save but never written by
            // Entity Framework, so only the database sets it.
            Property(c => c.ContentType).HasColumnName("ContentType").HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
        }
    }
}
