using PrilaDex.App.Interfaces.Transactions;

namespace PrilaDex.Handel.Dal.Transactions
{
    public class AdoDbContextWrapper : IDbTransactionFactory
    {
    }
}
