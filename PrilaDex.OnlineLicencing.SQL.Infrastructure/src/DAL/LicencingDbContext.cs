/*
 * Entity Framework context for the licensing database, exposing the key/value licensing table in
 * the Common schema. The database is created only when InstallDatabase is called, because the
 * constructor switches off automatic initialization.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure.Annotations;
using PrilaDex.OnlineLicencing.SQL.Infrastructure.Entities;

namespace PrilaDex.OnlineLicencing.SQL.Infrastructure.DAL
{
    public class LicencingDbContext : DbContext
    {
        public LicencingDbContext(string connectionString)
            : base(connectionString)
        {
            // With no initializer, opening the context never creates or checks the database
            // schema.
            Database.SetInitializer<LicencingDbContext>(null);
        }

        public virtual DbSet<LicencingEntity> LicencingEntities { get; set; }

        public void InstallDatabase()
        {
            var dbInitializer = new CreateDatabaseIfNotExists<LicencingDbContext>();
            dbInitializer.InitializeDatabase(this);
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.HasDefaultSchema("Common");
        }
    }
}
