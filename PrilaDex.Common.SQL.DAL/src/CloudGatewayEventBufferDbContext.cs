/*
 * Entity Framework context that maps only the cloud gateway event buffer entity, through
 * CloudGatewayEventBufferMap, on top of BaseDbContext.
 */
using System.Data.Entity;
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.SQL.DAL.Mappings;

namespace PrilaDex.Common.SQL.DAL
{
    public class CloudGatewayEventBufferDbContext : BaseDbContext
    {

        static CloudGatewayEventBufferDbContext()
        {
            // NullDatabaseInitializer stops Entity Framework from creating, checking or migrating
            // the schema for this context, so the table must already exist.
            System.Data.Entity.Database.SetInitializer<CloudGatewayEventBufferDbContext>(new NullDatabaseInitializer<CloudGatewayEventBufferDbContext>());
        }

        public CloudGatewayEventBufferDbContext() : base()
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {

            modelBuilder.Configurations.Add(new CloudGatewayEventBufferMap());
        }
    }
}
