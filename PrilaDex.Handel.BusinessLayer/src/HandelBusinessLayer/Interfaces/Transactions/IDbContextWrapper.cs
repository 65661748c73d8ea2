/*
 * Starts a transaction through a database context and returns its ITransactionScope.
 */
using PrilaDex.App.Interfaces.Transactions;

namespace PrilaDex.HandelBusinessLayer.Interfaces.Transactions
{
    public interface IDbContextWrapper
    {
        ITransactionScope BeginTransaction();
    }
}
