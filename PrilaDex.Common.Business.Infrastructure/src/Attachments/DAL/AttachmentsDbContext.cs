/*
 * Entity Framework context for the attachment tables. A static constructor turns off database
 * initialization, and model building adds the two entity mappings after the base context's own
 * setup.
 */
using System.Data.Entity;
using PrilaDex.Common.Business.Infrastructure.Attachments.DAL.DTO;
using PrilaDex.Common.Business.Infrastructure.Attachments.DAL.Mappings;
using PrilaDex.Common.SQL.DAL;


namespace PrilaDex.Common.Business.Infrastructure.Attachments.DAL
{
    internal partial class AttachmentsDbContext: BaseDbContext
    {
        static AttachmentsDbContext()
        {
            // With a null initializer Entity Framework never creates or migrates the schema for
            // this context, so the tables must already exist.
            System.Data.Entity.Database.SetInitializer<AttachmentsDbContext>(new NullDatabaseInitializer<AttachmentsDbContext>());
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);

            modelBuilder.Configurations.Add(new AttachmentMap());
            modelBuilder.Configurations.Add(new AttachmentTagMap());
        }
    }
}
