/*
 * Declares TransactionRepository as an ITransactionRepository implementation with no members of
 * its own.
 */
using PrilaDex.Handel.Interfaces.Repositories;

namespace PrilaDex.Handel.Dal.Repositories.Transactions
{
    public class TransactionRepository : ITransactionRepository
    {
    }
}
