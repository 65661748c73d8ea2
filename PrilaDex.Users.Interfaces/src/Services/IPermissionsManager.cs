/*
 * Permission checks in several shapes: for a given user or the current one, by OperationId or
 * coded string, answering with a bool, a list of codes, or nothing at all in the Ex forms; grant,
 * deny and admin queries complete the contract. The extension class wraps two checks so an
 * exception is rethrown the first time its type name is seen and, while that name sits in a shared
 * cache with a one-minute sliding expiry, is reported as a plain false instead.
 */
using PrilaDex.Users.Interfaces.DTO;
using System;
using System.Collections.Generic;

namespace PrilaDex.Users.Interfaces.Services
{
    public interface IPermissionsManager
    {
        bool VerifyAccess(User user, OperationId Id);

        bool VerifyAccess(User user, IEnumerable<OperationId> operationIds);

        bool VerifyAccess(OperationId Id);

        bool VerifyAccess(IEnumerable<OperationId> operationIds);

        bool VerifyAccess(params string[] codedOperationIds);

        bool VerifyAccess(User user, params string[] codedOperationIds);

        IList<string> VerifyAccess2(User user, params string[] codedOperationIds);
        IList<string> VerifyAccess2(params string[] codedOperationIds);

        void VerifyAccessEx(params string[] codedOperationIds);

        void VerifyAccessEx(User user, params string[] codedOperationIds);

        bool VerifyAccessSkipLicencing(User user, OperationId Id);

        bool VerifyAccessSkipLicencing(User user, IEnumerable<OperationId> operationIds);

        void GrantAccess(User user, OperationId Id);

        void GrantAccess(User user, IEnumerable<OperationId> operationIds);

        void DenyAccess(User user, OperationId Id);

        void DenyAccess(User user, IEnumerable<OperationId> operationIds);

        bool IsAdmin { get; }

        bool IsAdminUser(User user);
    }


    public static class IPermissionsManagerExtensions
    {
        /// <summary>
        /// One cache shared by every caller; locking it makes the contains-then-add step in
        /// ShouldThrowException atomic across threads.
        /// </summary>
        static System.Runtime.Caching.MemoryCache cache = new System.Runtime.Caching.MemoryCache("IPermissionsManagerExtensions");

        /// <summary>
        /// Keyed on the short type name, so types with the same name in different namespaces share
        /// one entry; the stored exception is never read back.
        /// </summary>
        static bool ShouldThrowException(Exception ex)
        {
            lock (cache)
            {
                var exName = ex.GetType().Name;

                if (cache.Contains(exName))
                    return false;

                // Example: a TimeoutException is thrown twice a few seconds apart; the first is
                // added here and rethrown, the second finds the name and yields false.
                cache.Add(exName, ex, new System.Runtime.Caching.CacheItemPolicy { SlidingExpiration = TimeSpan.FromMinutes(1) });
            }

            return true;
        }

        /// <summary>
        /// The bare throw keeps the original stack trace; when the type was already seen recently,
        /// access is taken as denied and false is returned.
        /// </summary>
        public static bool SafeVerifyAccess(this IPermissionsManager permissionsManager, params string[] codedOperationIds)
        {
            try
            {
                return permissionsManager.VerifyAccess(codedOperationIds);
            }
            catch (Exception ex)
            {
                if (ShouldThrowException(ex))
                    throw;

                return false;
            }
        }

        /// <summary>
        /// Same policy as the coded-string overload, for a single OperationId.
        /// </summary>
        public static bool SafeVerifyAccess(this IPermissionsManager permissionsManager, OperationId id)
        {
            try
            {
                return permissionsManager.VerifyAccess(id);
            }
            catch (Exception ex)
            {
                if (ShouldThrowException(ex))
                    throw;

                return false;
            }
        }
    }
}
