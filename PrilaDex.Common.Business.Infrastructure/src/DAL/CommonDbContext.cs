using System.Diagnostics.CodeAnalysis;
using PrilaDex.Common.Business.Infrastructure.DAL.Mappings;
using PrilaDex.Common.Business.Infrastructure.DAL.Entities;
using PrilaDex.Common.SQL.DAL;
using System.Data.Entity;
using PrilaDex.Common.Business.Interfaces.Employees.DTO;

namespace PrilaDex.Common.Business.Infrastructure.DAL
{
    /// <summary>
    /// The CommonDb context.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class CommonDbContext :
        UserDbContext
    {

        /// <summary>
        /// A static constructor runs once per app domain, before the first context is created. It
        /// registers a null initializer so Entity Framework never creates or checks the schema and
        /// uses the existing database as it is.
        /// </summary>
        static CommonDbContext()
        {
            System.Data.Entity.Database.SetInitializer<CommonDbContext>(new NullDatabaseInitializer<CommonDbContext>());
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommonDbContext" /> class.
        /// </summary>
        public CommonDbContext() : base()
        {
        }

        /// <summary>
        /// This method is called when the model for a derived context has been initialized, but
        ///     before the model has been locked down and used to initialize the context.  The default
        ///     implementation of this method does nothing, but it can be overridden in a derived class
        ///     such that the model can be further configured before it is locked down.
        /// </summary>
        /// <param name="modelBuilder"></param>
        /// <remarks>Typically, this method is called only once when the first instance of a derived context
        ///     is created.  The model for that context is then cached and is for all further instances of
        ///     the context in the app domain.  This caching can be disabled by setting the ModelCaching
        ///     property on the given ModelBuidler, but note that this can seriously degrade performance.
        ///     More control over caching is provided through use of the DbModelBuilder and DbContextFactory</remarks>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // The base configuration is applied first, then this context adds its own mappings on
            // top. The model is built once and cached, so a mapping added after the first use has
            // no effect until restart.
            base.OnModelCreating(modelBuilder);

            // <summary>
            // Maps the worker interface.
            // </summary>
            modelBuilder.Configurations.Add(new EmployeeShortMap());

            // <summary>
            // Maps the SOD cloud event interface.
            // </summary>
            modelBuilder.Configurations.Add(new SodCloudEventMap());

            // <summary>
            // Maps the SOD cloud document preview event interface.
            // </summary>
            modelBuilder.Configurations.Add(new SodCloudDocumentPreviewMap());
        }
    }
}
