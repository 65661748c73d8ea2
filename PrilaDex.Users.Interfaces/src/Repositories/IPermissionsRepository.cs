/*
 * Storage contract for per-user operation permissions keyed by OperationId. Access checks come in
 * single and batch forms, some honouring licensing and some skipping it; grant and deny change
 * access. Other members answer admin and role questions, copy permissions between user ids, read
 * and insert permission ranges, and export id and code tuples for comparison. PermissionsChanged
 * reports which user and role ids had their operations altered.
 */
using PrilaDex.Users.Interfaces.DTO;
using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs.Interfaces;

namespace PrilaDex.Users.Interfaces.Repositories
{
    public interface IPermissionsRepository
    {
        bool VerifyAccess(User user, OperationId Id);

        bool VerifyAccess(User user, IEnumerable<OperationId> operationIds);

        /// <summary>
        /// Returns a list of OperationIds rather than one flag, unlike the other batch check.
        /// </summary>
        IList<OperationId> VerifyAccess2(User user, IEnumerable<OperationId> operationIds);

        bool VerifyAccessSkipLicencing(User user, OperationId Id);

        bool VerifyAccessSkipLicencing(User user, IEnumerable<OperationId> operationIds);

        void GrantAccess(User user, OperationId Id);

        void GrantAccess(User user, IEnumerable<OperationId> operationIds);

        void DenyAccess(User user, OperationId Id);

        void DenyAccess(User user, IEnumerable<OperationId> operationIds);

        /// <summary>
        /// IsAdmin takes no user, so it answers from the implementation's own state, unlike
        /// IsAdminUser.
        /// </summary>
        bool IsAdmin { get; }

        bool IsAdminUser(User user);

        event EventHandler<PermissionsChangedEventArgs> PermissionsChanged;

        bool IsUserInRole(User user, string roleName);

        /// <summary>
        /// Both take a list of source user ids plus two single user ids and report success as a
        /// bool.
        /// </summary>
        bool AddMissing(IEnumerable<int> sourceUserIdList, int modyinfgUserId, int currentLoggedUserId);

        bool ReplaceAll(IEnumerable<int> sourceUserIdList, int modyinfgUserId, int currentLoggedUserId);

        IEnumerable<ISTEffPerm> GetPermissionsRangeFromUserId(int targetUserId);

        bool InsertPermissionRange(IEnumerable<ISTEffPerm> permissionRange);

        /// <summary>
        /// Each tuple pairs one or two integer ids with a text code; tuple field names are not kept
        /// at runtime.
        /// </summary>
        IEnumerable<(int id, int id2, string code)> GetCompareDataForAllOperations();
        IEnumerable<(int id, int id2, string code)> GetCompareDataForAllStElements();
        IEnumerable<(int id, int id2, string code)> GetCompareDataForAllStElementKinds();
        IEnumerable<(int id, string code)> GetCompareDataForAllStRoles();
        IEnumerable<(int id, string code)> GetCompareDataForAllStGroups();
        IEnumerable<(int id, string code)> GetCompareDataForAllStSets();
        IEnumerable<(int id, string code)> GetCompareDataForAllStSetsDefs();
    }
}
