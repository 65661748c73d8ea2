/*
 * Maps events to Common.SodCloudEvents. Each event has its own Id key and stores the related
 * DocumentGuid, the JSON text of the event and a timestamp.
 */
using System.Data.Entity.ModelConfiguration;
using PrilaDex.Common.Business.Infrastructure.DAL.Entities;

namespace PrilaDex.Common.Business.Infrastructure.DAL.Mappings
{
    public class SodCloudEventMap: EntityTypeConfiguration<SodCloudEventEntity>
    {
        public SodCloudEventMap()
        {
            ToTable("SodCloudEvents", "Common");
            // The key is Id, not DocumentGuid, so this mapping does not make DocumentGuid unique.
            HasKey(c => c.Id);
            Property(c => c.DocumentGuid).HasColumnName("DocumentGuid");
            Property(c => c.JsonEvent).HasColumnName("JsonEvent");
            Property(c => c.TimeStamp).HasColumnName("TimeStamp");
        }
    }
}
