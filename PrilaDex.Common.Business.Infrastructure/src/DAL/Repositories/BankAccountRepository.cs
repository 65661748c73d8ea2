/*
 * Reads BankAccount rows through a fresh TradeDbContext for each call, with change tracking off,
 * so the returned objects are detached from any context. The context is disposed before the method
 * returns. GetAll loads the whole set into a list, and the two lookups return the first matching
 * row or null.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using PrilaDex.Common.Business.Interfaces.Metadata.Repositories;
using PrilaDex.Common.Metadata.API.DTO.Company;

namespace PrilaDex.Common.Business.Infrastructure.DAL.Repositories
{
    /// <summary>
    /// The BankAccount repository.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class BankAccountRepository : IBankAccountRepository
    {
        /// <summary>
        /// Gets all
        /// </summary>
        /// <returns>IEnumerable&lt;BankAccount&gt;.</returns>
        public IEnumerable<BankAccount> GetAll()
        {
            // Each call opens and disposes its own context, so no state or cache is shared between
            // calls or callers.
            using (var tradeContext = new TradeDbContext())
            {
                // ToList runs the query inside the using block; returning the deferred query
                // instead would make it run only after the context had been disposed.
                return tradeContext.Set<BankAccount>().AsNoTracking().ToList();
            }
        }

        /// <summary>
        /// Gets by Account Number.
        /// </summary>
        /// <returns>BankAccount.</returns>
        public BankAccount GetByAccountNumber(string accountNumber)
        {
            using (var tradeContext = new TradeDbContext())
            {
                // Returns null when no account number matches. With duplicate numbers it returns
                // whichever match the database yields first, because no ordering is applied.
                return tradeContext.Set<BankAccount>().AsNoTracking().FirstOrDefault(a => a.AccountNo == accountNumber);
            }
        }

        /// <summary>
        /// Gets By Id.
        /// </summary>
        /// <returns>BankAccount.</returns>
        public BankAccount GetById(int id)
        {
            using (var tradeContext = new TradeDbContext())
            {
                // Returns null for an Id that does not exist, rather than throwing.
                return tradeContext.Set<BankAccount>().AsNoTracking().FirstOrDefault(a => a.Id == id);
            }
        }
    }
}
