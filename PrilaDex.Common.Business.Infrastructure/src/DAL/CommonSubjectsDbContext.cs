using System.Diagnostics.CodeAnalysis;
using PrilaDex.Common.Business.Infrastructure.DAL.Mappings;
using PrilaDex.Common.Business.Interfaces.CloudToDesktopUsers.DTO;
using PrilaDex.Common.Business.Interfaces.ContactPersons.DTO;
using PrilaDex.Common.Business.Interfaces.KsefCertificates.DTO;
using PrilaDex.Common.SQL.DAL;
using PrilaDex.Subjects.Interfaces.Contractors.DTO;
using System.Data.Entity;

namespace PrilaDex.Common.Business.Infrastructure.DAL
{
    /// <summary>
    /// The CommonSubjectsDbContext context.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class CommonSubjectsDbContext :
        UserDbContext
    {

        /// <summary>
        /// As in the other contexts, the null initializer stops Entity Framework from creating or
        /// migrating the schema for this context.
        /// </summary>
        static CommonSubjectsDbContext()
        {
            System.Data.Entity.Database.SetInitializer<CommonSubjectsDbContext>(new NullDatabaseInitializer<CommonSubjectsDbContext>());
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommonSubjectsDbContext" /> class.
        /// </summary>
        public CommonSubjectsDbContext() : base()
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
            // Unlike the other contexts, base.OnModelCreating is not called here, so only the
            // mappings listed below make up this model.
            modelBuilder.Configurations.Add(new ContractorBankAccountWhiteListCheckMap());
            modelBuilder.Configurations.Add(new ContractorVatPayerStatusCheckMap());
            // There are two maps for contact persons; they must target different entity types,
            // since one type can be configured only once in a model.
            modelBuilder.Configurations.Add(new ContactPersonMap());
            modelBuilder.Configurations.Add(new ContactPersonWithoutGUKMap());            
            modelBuilder.Configurations.Add(new ContractorContactPersonsMap());
            modelBuilder.Configurations.Add(new ContactDetailMap());
            modelBuilder.Configurations.Add(new ContractorShortMap());
            modelBuilder.Configurations.Add(new CloudToDesktopUsersMap());
            modelBuilder.Configurations.Add(new KsefCertificatesMap());
            modelBuilder.Configurations.Add(new KsefCertificatesUsersMap());
            // Every type used through this context must be mapped here; querying Set of an
            // unmapped type throws at runtime.
            modelBuilder.Configurations.Add(new ContractorMainBankAccountMap());
        }
    }
}
