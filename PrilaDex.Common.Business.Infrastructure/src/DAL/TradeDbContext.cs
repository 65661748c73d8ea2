using System.Diagnostics.CodeAnalysis;
using PrilaDex.Common.Business.Infrastructure.DAL.Mappings;
using PrilaDex.Common.Business.Interfaces.Contractors.DTO;
using PrilaDex.Common.SQL.DAL;
using PrilaDex.Common.Business.Interfaces.ChargingInterest.Entity;
using System.Data.Entity;
using PrilaDex.Common.Metadata.API.DTO.Company;

namespace PrilaDex.Common.Business.Infrastructure.DAL
{
    /// <summary>
    /// The TradeDb context.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class TradeDbContext :
        UserDbContext
    {
        /// <summary>
        /// Runs once per app domain and keeps Entity Framework from initializing the database for
        /// this context.
        /// </summary>
        static TradeDbContext()
        {
            System.Data.Entity.Database.SetInitializer<TradeDbContext>(new NullDatabaseInitializer<TradeDbContext>());
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TradeDbContext" /> class.
        /// </summary>
        public TradeDbContext() : base()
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
            // The base mappings are applied first; the trade-specific configurations below are
            // added after them in the same cached model.
            base.OnModelCreating(modelBuilder);

            modelBuilder.Configurations.Add(new PayRegisterMap());
            modelBuilder.Configurations.Add(new PaymentFormMap());
            modelBuilder.Configurations.Add(new PriceTypeMap());
            modelBuilder.Configurations.Add(new CurrencyMap());
            modelBuilder.Configurations.Add(new ContractorCatalogMap());
            modelBuilder.Configurations.Add(new AccountingSchemeMap());
            modelBuilder.Configurations.Add(new ContractorDiscountsMap());
            modelBuilder.Configurations.Add(new ContractorLiabilitiesAndReceivablesMap());
            modelBuilder.Configurations.Add(new StatutoryInterestRateMap());
            // This mapping is what lets BankAccountRepository query Set of BankAccount through
            // this context.
            modelBuilder.Configurations.Add(new BankAccountMap());
        }
    }
}
