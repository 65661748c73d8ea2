/*
 * A lock with methods to lock, to dispose and to query whether it is locked.
 */
namespace PrilaDex.App.Interfaces.Transactions
{
    public interface ILockBase
    {
        void LockBase();
        void Dispose();
        bool IsLocked();
    }
}
