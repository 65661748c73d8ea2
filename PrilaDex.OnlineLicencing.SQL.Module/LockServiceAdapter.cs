using PrilaDex.LockService.ApplicationLayer.Interfaces;

namespace PrilaDex.OnlineLicencing.SQL.Module
{
    /// <summary>
    /// The licencing layer's named locks with a holder limit (058's ILockService) on the lock
    /// service's SQL slot locks (051's ISqlLockManager): one slot of the resource per caller.
    /// </summary>
    public class LockServiceAdapter : PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces.ILockService
    {
        private readonly ISqlLockManager sqlLockManager;

        public LockServiceAdapter(ISqlLockManager sqlLockManager)
        {
            this.sqlLockManager = sqlLockManager;
        }

        public bool LockResource(string resourceName, int limit)
        {
            return sqlLockManager.LockResourceWithLimit(resourceName, limit);
        }

        /// <summary>
        /// The slot taken for the name is released; the limit is not needed for that.
        /// </summary>
        public void UnlockResource(string resourceName, int limit)
        {
            sqlLockManager.UnlockResourceWithLimit(resourceName);
        }
    }
}
