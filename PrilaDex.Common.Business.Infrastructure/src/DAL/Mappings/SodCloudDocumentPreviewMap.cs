/*
 * Stores one document preview per DocumentGuid in Common.SodCloudDocumentPreviews, keeping the
 * preview as XML text along with its fetch time.
 */
using System.Data.Entity.ModelConfiguration;
using PrilaDex.Common.Business.Infrastructure.DAL.Entities;

namespace PrilaDex.Common.Business.Infrastructure.DAL.Mappings
{
    public class SodCloudDocumentPreviewMap: EntityTypeConfiguration<SodCloudDocumentPreviewEntity>
    {
        public SodCloudDocumentPreviewMap()
        {
            ToTable("SodCloudDocumentPreviews", "Common");
            HasKey(c => c.DocumentGuid);
            Property(c => c.DocumentGuid).HasColumnName("DocumentGuid");
            // EF persists this string form, in a SQL xml column.
            Property(c => c.SodDocumentPreviewString).HasColumnName("SodDocumentPreview").HasColumnType("xml");
            Property(c=> c.DocumentFetchTime).HasColumnName("DocumentFetchTime");
            // The database sets RowVersion, and EF checks it on update. If another writer changed
            // the row first, SaveChanges throws DbUpdateConcurrencyException.
            Property(c => c.RowVersion).HasColumnName("RowVersion").IsRowVersion();
            // SodDocumentPreview has no column, so EF neither loads nor saves it.
            Ignore(c=>c.SodDocumentPreview);
        }
    }
}
