/*
 * Entity Framework context that maps only the cloud gateway module status entity, through
 * CloudGatewayModuleStatusMap, on top of BaseDbContext.
 */
using System.Data.Entity;
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.SQL.DAL.Mappings;

namespace PrilaDex.Common.SQL.DAL
{
    public class CloudGatewayModuleStatusDbContext : BaseDbContext
    {

        static CloudGatewayModuleStatusDbContext()
        {
            // NullDatabaseInitializer stops Entity Framework from creating, checking or migrating
            // the schema for this context, so the table must already exist.
            System.Data.Entity.Database.SetInitializer<CloudGatewayModuleStatusDbContext>(new NullDatabaseInitializer<CloudGatewayModuleStatusDbContext>());
        }

        public CloudGatewayModuleStatusDbContext() : base()
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {

            modelBuilder.Configurations.Add(new CloudGatewayModuleStatusMap());
        }
    }
}
