/*
 * Implements IDbTransactionFactory explicitly, and each of its three BeginTransaction overloads
 * throws NotSupportedException. As a result, no ITransactionScope is ever returned.
 */
using System;
using System.Collections.Generic;
using PrilaDex.App.Interfaces.Transactions;

namespace PrilaDex.Handel.Dal.Transactions
{
    public class AdoDbContextWrapper : IDbTransactionFactory
    {
        ITransactionScope IDbTransactionFactory.BeginTransaction()
        {
            throw new NotSupportedException();
        }

        ITransactionScope IDbTransactionFactory.BeginTransaction(bool isSynchronizationThread)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The lock list is never read, so null, empty or filled lists end in the same exception.
        /// </summary>
        ITransactionScope IDbTransactionFactory.BeginTransaction(IList<ILockBase> lockList)
        {
            throw new NotSupportedException();
        }
    }
}
