using System.Data.Entity;
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.SQL.DAL.Mappings;

namespace PrilaDex.Common.SQL.DAL.DataModels
{
    /// <summary>
    /// Common database context.
    /// </summary>
    public class CommonDbContext : UserDbContext
    {
        static CommonDbContext()
        {
            // The null initializer stops Entity Framework from creating, checking or migrating the
            // database for this context.
            System.Data.Entity.Database.SetInitializer(new NullDatabaseInitializer<CommonDbContext>());
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommonDbContext"/> class.
        /// </summary>
        public CommonDbContext()
            : base(null, false)
        {
        }

        /// <summary>
        /// Gets or sets the card index filters.
        /// </summary>
        /// <value>The card index filters.</value>
        public DbSet<CardIndexFilter> CardIndexFilters { get; set; }


        /// <summary>
        /// This method is called when the model for a derived context has been initialized, but
        /// before the model has been locked down and used to initialize the context.  The default
        /// implementation of this method does nothing, but it can be overridden in a derived class
        /// such that the model can be further configured before it is locked down.
        /// </summary>
        /// <param name="modelBuilder">The builder that defines the model for the context being created.</param>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // The base configuration runs first, so the filter mapping is added on top of the base
            // model.
            base.OnModelCreating(modelBuilder);
            modelBuilder.Configurations.Add(new CardIndexFilterMap());
        }
    }
}
