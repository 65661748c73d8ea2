/*
 * Entity Framework context for the shared settings tables: user settings, the operations history
 * card index and its settings, and import schemes, each configured by its own mapping class.
 */
using System.Data.Entity;
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.SQL.DAL.Mappings;

namespace PrilaDex.Common.SQL.DAL
{
    public class CommonSettingsDbContext : BaseDbContext
    {

        static CommonSettingsDbContext()
        {
            // NullDatabaseInitializer turns off schema creation and checking, so all four mapped
            // tables must already exist.
            System.Data.Entity.Database.SetInitializer<CommonSettingsDbContext>(new NullDatabaseInitializer<CommonSettingsDbContext>());
        }

        public CommonSettingsDbContext() : base()
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Only these four configurations make up the model, so an entity queried through this
            // context must be mapped here.
            modelBuilder.Configurations.Add(new CommonUserSettingsMap());
            modelBuilder.Configurations.Add(new UserOperationsHistoryCardIndexMap());
            modelBuilder.Configurations.Add(new UserOperationsHistorySettingsMap());
            modelBuilder.Configurations.Add(new CommonImportSchemesMap());
        }
    }
}
