/*
 * A disposable transaction scope whose only own member is Commit.
 */
namespace PrilaDex.App.Interfaces.Transactions
{
    public interface ITransactionScope : System.IDisposable
    {
        void Commit();
    }
}
