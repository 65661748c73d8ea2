/*
 * Opens transaction scopes in three ways: plainly, flagged for a synchronization thread, or with a
 * list of locks.
 */
using System.Collections.Generic;

namespace PrilaDex.App.Interfaces.Transactions
{
    public interface IDbTransactionFactory
    {
        ITransactionScope BeginTransaction();

        ITransactionScope BeginTransaction(bool isSynchronizationThread);

        ITransactionScope BeginTransaction(IList<ILockBase> lockList);
    }
}
