/*
 * Entity Framework context for the Common.CloudInitializationLog table; its static constructor
 * turns off database creation for this context type.
 */
using System.Data.Entity;
using PrilaDex.Common.Interfaces.Entities;

namespace PrilaDex.Common.SQL.DAL
{
    public class CloudGatewayDbContext : BaseDbContext
    {
        static CloudGatewayDbContext()
        {
            System.Data.Entity.Database.SetInitializer<CloudGatewayDbContext>(new NullDatabaseInitializer<CloudGatewayDbContext>());
        }

        public DbSet<CloudInitializationLog> CloudInitializationLogs { get; set; }

        /// <summary>
        /// Resolves to the (connectionString, isDbAdmin) constructor, so the supplier string or its
        /// fallback is used and the command timeout is applied.
        /// </summary>
        public CloudGatewayDbContext() : base(null, null)
        {
        }
        
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Entity<CloudInitializationLog>().ToTable("CloudInitializationLog", "Common");
        }
    }
}
