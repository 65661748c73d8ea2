/*
 * Implements the lock service by passing each lock or release to an injected SQL lock manager. A
 * LockWithLimit goes to the limit-based (semaphore) calls and any other Lock to the mode-based
 * calls. The batch Lock takes locks in order and, on the first failure, releases the ones it
 * already took.
 */
using PrilaDex.LockService.ApplicationLayer.Interfaces;
using PrilaDex.LockService.Interfaces;
using PrilaDex.LockService.Interfaces.DTO;
using System.Collections.Generic;

namespace PrilaDex.LockService.ApplicationLayer
{
    /// <summary>
    /// Lock service class.
    /// </summary>
    public class SqlLockService : ILockService
    {
        private readonly ISqlLockManager sqlLockManager;

        /// <inheritdoc cref="ILockService"/>
        public SqlLockService(ISqlLockManager sqlLockManager)
        {
            this.sqlLockManager = sqlLockManager;
        }

        #region Lock management

        /// <inheritdoc/>
        public bool Lock(IEnumerable<Lock> locks)
        {
            // Holds only the locks that succeeded, so the rollback releases exactly those and
            // never the lock that failed.
            List<Lock> lockedResourceIds = new List<Lock>();
            bool result = true;

            foreach (Lock currentLock in locks)
            {
                result &= Lock(currentLock);

                // Stops at the first failure; e.g. with three locks where the second fails, only
                // the first is released.
                if (!result)
                {
                    break;
                }

                lockedResourceIds.Add(currentLock);
            }

            if (!result)
            {
                // The rollback's own result is ignored, so the method returns false even when
                // every release succeeds.
                Release(lockedResourceIds);
            }

            return result;
        }

        /// <inheritdoc/>
        public bool Lock(Lock @lock)
        {
            // For a LockWithLimit, the limit is passed instead of the lock mode.
            if (@lock is LockWithLimit lockWithLimit)
            {
                return sqlLockManager.LockResourceWithLimit(lockWithLimit.ResourceId, lockWithLimit.Limit);
            }
            else
            {
                return sqlLockManager.LockResource(@lock.ResourceId, @lock.LockMode);
            }
        }

        /// <inheritdoc/>
        public bool Release(IEnumerable<Lock> locks)
        {
            bool result = true;

            foreach (Lock currentLock in locks)
            {
                // The &= operator does not short-circuit, so every lock is released even after one
                // release fails, and the result is false if any release failed.
                result &= Release(currentLock);
            }

            return result;
        }

        /// <inheritdoc/>
        public bool Release(Lock @lock)
        {
            if (@lock is LockWithLimit lockWithLimit)
            {
                return sqlLockManager.UnlockResourceWithLimit(lockWithLimit.ResourceId);
            }
            else
            {
                return sqlLockManager.UnlockResource(@lock.ResourceId, @lock.LockMode);
            }
        }
        #endregion
    }
}
