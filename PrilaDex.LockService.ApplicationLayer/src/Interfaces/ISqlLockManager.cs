using PrilaDex.LockService.Interfaces.Enums;
using System;

namespace PrilaDex.LockService.ApplicationLayer.Interfaces
{
    /// <summary>
    /// Sql lock manager interface.
    /// Handles the lock/unlock a resource.
    /// </summary>
    public interface ISqlLockManager : IDisposable
    {
        /// <summary>
        /// Lock a resource.
        /// </summary>
        /// <param name="resourceId">The resource identifier.</param>
        /// <param name="lockMode">The lock mode.</param>
        /// <returns>
        ///   <c>true</c> if locked success, <c>false</c> otherwise.
        /// </returns>
        bool LockResource(string resourceId, LockMode lockMode);

        /// <summary>
        /// Lock a resource.
        /// </summary>
        /// <param name="resourceId">The resource identifier.</param>
        /// <param name="limit">Max number than can obtain the lock (semaphore methods).</param>
        /// <returns>
        ///   <c>true</c> if locked success, <c>false</c> otherwise.
        /// </returns>
        bool LockResourceWithLimit(string resourceId, int limit);

        /// <summary>
        /// Unlock a resource.
        /// </summary>
        /// <param name="resourceId">The resource identifier.</param>
        /// <param name="lockMode">The lock mode.</param>
        /// <returns>
        ///   <c>true</c> if unlocked success, <c>false</c> otherwise.
        /// </returns>
        bool UnlockResource(string resourceId, LockMode lockMode);

        /// <summary>
        /// Unlock a resource.
        /// </summary>
        /// <param name="resourceId">The resource identifier.</param>
        /// <returns>
        ///   <c>true</c> if unlocked success, <c>false</c> otherwise.
        /// </returns>
        bool UnlockResourceWithLimit(string resourceId);
    }
}
