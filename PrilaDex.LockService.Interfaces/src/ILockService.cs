/*
 * Declares a service that takes and releases resource locks, singly or in batches, each call
 * returning a bool.
 */
namespace PrilaDex.LockService.Interfaces
{
    using DTO;
    using System.Collections.Generic;

    public interface ILockService
    {
        bool Lock(Lock @lock);
        bool Lock(IEnumerable<Lock> locks);


        bool Release(Lock @lock);
        bool Release(IEnumerable<Lock> locks);
    }
}
