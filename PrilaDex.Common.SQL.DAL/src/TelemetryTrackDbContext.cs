/*
 * Entity Framework context that maps only the telemetry track entity, through TelemetryTrackMap,
 * on top of BaseDbContext.
 */
using System.Data.Entity;
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.SQL.DAL.Mappings;

namespace PrilaDex.Common.SQL.DAL
{
    public class TelemetryTrackDbContext : BaseDbContext
    {

        static TelemetryTrackDbContext()
        {
            // NullDatabaseInitializer turns off schema creation and checking for this context, so
            // the table must already exist.
            System.Data.Entity.Database.SetInitializer<TelemetryTrackDbContext>(new NullDatabaseInitializer<TelemetryTrackDbContext>());
        }

        public TelemetryTrackDbContext() : base()
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {

            modelBuilder.Configurations.Add(new TelemetryTrackMap());
        }
    }
}
