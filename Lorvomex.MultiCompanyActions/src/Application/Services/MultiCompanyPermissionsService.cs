/*
 * Copies a user's effective permission entries from one company into another through an
 * IPermissionsRepository. CopyPermissions drives the work: it rejects duplicate source entries and
 * reassigns them to the target user. It then translates their ids from the source company's
 * compare data into the target's and drops entries that match removed or already-held ones.
 * Finally it re-checks for duplicates and inserts what remains. The other methods are thin
 * repository wrappers or helpers it calls, and the repository is the only state.
 */
using Lorvomex.Common.Defs.Interfaces;
using Lorvomex.MultiCompanyActions.Application.Adapters;
using Lorvomex.MultiCompanyActions.Business.Comparers;
using Lorvomex.MultiCompanyActions.Business.Models.Compare;
using Lorvomex.MultiCompanyActions.Business.Utils;
using Lorvomex.MultiCompanyActions.Interfaces.Interfaces;
using Lorvomex.MultiCompanyActions.Interfaces.Permissions;
using PrilaDex.Users.Interfaces.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.MultiCompanyActions.Application.Services
{
    public sealed class MultiCompanyPermissionsService : IMultiCompanyPermissionsService
    {
        private readonly IPermissionsRepository _permissionRepo;

        public MultiCompanyPermissionsService(IPermissionsRepository permissionRepo)
        {
            _permissionRepo = permissionRepo;
        }

        public IEnumerable<ISTEffPerm> GetUserPermissions(int userId)
        {
            return _permissionRepo.GetPermissionsRangeFromUserId(userId);
        }

        public bool InsertPermissionRange(IEnumerable<ISTEffPerm> permissionRange)
        {
            return _permissionRepo.InsertPermissionRange(permissionRange);
        }

        /// <summary>
        /// Loads compare data for seven kinds of entity from whatever company the repository is
        /// connected to. CopyPermissions uses this result as the target side of id translation.
        /// </summary>
        public IPermissionFullCompareDataSet GetPermissionFullCompareDataSet()
        {
            return new PermissionFullCompareDataSet
                    (
                        operations: _permissionRepo.GetCompareDataForAllOperations(),
                        stElements: _permissionRepo.GetCompareDataForAllStElements(),
                        stElementKinds: _permissionRepo.GetCompareDataForAllStElementKinds(),
                        stRoles: _permissionRepo.GetCompareDataForAllStRoles(),
                        stGroups: _permissionRepo.GetCompareDataForAllStGroups(),
                        stSets: _permissionRepo.GetCompareDataForAllStSets(),
                        stSetsDefs: _permissionRepo.GetCompareDataForAllStSetsDefs()
                    );
        }


        /// <summary>
        /// Except yields the distinct elements of newPermissionRange that PermissionComparer finds
        /// absent from the source. Its evaluation is deferred until the result is enumerated.
        /// </summary>
        public IEnumerable<ISTEffPerm> FilterPermissionRange(IEnumerable<ISTEffPerm> sourcePermissionRange, IEnumerable<ISTEffPerm> newPermissionRange)
        {
            return newPermissionRange.Except(sourcePermissionRange, new PermissionComparer());
        }

        /// <summary>
        /// Mutates each element in place and returns the same sequence, so callers may ignore the
        /// return value, as CopyPermissions does.
        /// </summary>
        public IEnumerable<ISTEffPerm> ChangeUserIdForPermissionRange(IEnumerable<ISTEffPerm> permissionRange, int newUserId, int auid)
        {
            foreach (var p in permissionRange)
            {
                p.UserId = newUserId;
                p.AUId = auid;
            }

            return permissionRange;
        }


        /// <summary>
        /// Returns true with nothing written when the source is empty or everything is filtered
        /// out. It returns false if duplicates appear before or after translation, and otherwise
        /// returns the repository's insert result. Reassigning sourceRemovedPermissions replaces
        /// only the local parameter, not the caller's reference.
        /// </summary>
        public bool CopyPermissions(int targetUserId, int loggedInUserId,  bool didUserExists,
            IEnumerable<ISTEffPerm> sourcePermissionRange, ICollection<ISTEffPerm> sourceRemovedPermissions, IPermissionFullCompareDataSet sourcePermissionFullCompareData)
        {
            if (sourcePermissionRange.Count() == 0)
                return true;

            // The key includes UserId. For example, two entries sharing OperId, SetId, UserId,
            // GroupId, RoleId and ElementId form a group of two, and the copy aborts before
            // anything is written.
            var duplicatedPermissions = sourcePermissionRange
                .GroupBy(x => new {
                    x.OperId,
                    x.SetId,
                    x.UserId,
                    x.GroupId,
                    x.RoleId,
                    x.ElementId
                })
                .Where(g => g.Count() > 1)
                .ToDictionary(g => g.Key, g => g.ToList());

            if (duplicatedPermissions.Count > 0)
                return false;

            // Fetched before translation, because TranslateIds needs the target company's compare
            // data.
            var targetPermissionDataSet = GetPermissionFullCompareDataSet();

            // Sets UserId to the target user and AUId to the logged-in user on every source entry
            // before the ids are translated.
            ChangeUserIdForPermissionRange(sourcePermissionRange, targetUserId, loggedInUserId);
          

            (sourcePermissionRange, sourceRemovedPermissions) = CrossCompanyPermissionsAdapter.TranslateIds(sourcePermissionRange, sourcePermissionFullCompareData, targetPermissionDataSet);

          
            // When the target user already exists, its current entries join the removal list, so
            // the filter below drops source entries the target already holds.
            if (didUserExists) 
            {
                var targetUserPermissions = GetUserPermissions(targetUserId);
                ChangeUserIdForPermissionRange(targetUserPermissions, targetUserId, loggedInUserId);
                sourceRemovedPermissions.AddRange(targetUserPermissions);   
            }

            // The match compares five ids and ignores UserId and AUId. ToList materializes the
            // filtered set, so the count and insert below do not re-run the filter.
            sourcePermissionRange = sourcePermissionRange.Where(x => !                                                                                                                           
                sourceRemovedPermissions.Any(y => y.OperId == x.OperId && y.ElementId == x.ElementId && y.SetId == x.SetId && y.RoleId == x.RoleId && y.GroupId == x.GroupId)
            ).ToList();


            // Checked again on the translated and filtered list, so collisions that only appear
            // after translation also abort the copy.
            duplicatedPermissions = sourcePermissionRange
                            .GroupBy(x => new {
                                x.OperId,
                                x.SetId,
                                x.UserId,
                                x.GroupId,
                                x.RoleId,
                                x.ElementId
                            })
                            .Where(g => g.Count() > 1)
                            .ToDictionary(g => g.Key, g => g.ToList());
            if (duplicatedPermissions.Count > 0)
                return false;

            // An empty list at this point counts as success without calling the repository.
            if (sourcePermissionRange.Count() == 0)
                return true;

            return InsertPermissionRange(sourcePermissionRange);
            

        }
    }
}
