/*
 * Maps the ids inside permissions from a source company to a target company by matching names. For
 * each id kind, the id is looked up in the source data set, its name is searched in the target
 * data set, and the target's id is written back onto the permission in place. A permission with
 * any id that cannot be mapped goes into a removed list, and its later ids are left as they were.
 * The returned range is the same sequence that was passed in, so mapped and failed permissions
 * both remain in it.
 */
using System.Collections.Generic;
using System.Linq;
using Lorvomex.Common.Defs.Interfaces;
using Lorvomex.MultiCompanyActions.Interfaces.Permissions;

namespace Lorvomex.MultiCompanyActions.Application.Adapters
{
    public static class CrossCompanyPermissionsAdapter
    {
        public static (IEnumerable<ISTEffPerm> permissionRange, 
                ICollection<ISTEffPerm> permissionsRemoved) 
                    TranslateIds(IEnumerable<ISTEffPerm> permissionRange, 
                        IPermissionFullCompareDataSet sourceDataSet, 
                        IPermissionFullCompareDataSet targetDataSet)
        {
            // Collects each permission whose translation stopped at a failing step; each
            // permission is added at most once because of the continue statements.
            var errRemovePermissions= new List<ISTEffPerm>();
            foreach (var permission in permissionRange)
            {
                // Steps run in this order: operation, element, set, role, group. The first failure
                // ends the work for that permission. Example: OperId 5 names X in the source and X
                // has id 12 in the target, while source group 7's name is missing in the target.
                // OperId becomes 12, GroupId becomes 0, and the permission is listed as removed.
                if (!TranslateOperId(sourceDataSet, targetDataSet, permission))
                {
                    errRemovePermissions.Add(permission);
                    continue;
                }
                if (!TranslateElementId(sourceDataSet, targetDataSet, permission))
                {
                    errRemovePermissions.Add(permission);
                    continue;
                }
                if (!TranslateSetId(sourceDataSet, targetDataSet, permission))
                {
                    errRemovePermissions.Add(permission);
                    continue;
                }
                if (!TranslateRoleId(sourceDataSet, targetDataSet, permission))
                {
                    errRemovePermissions.Add(permission);
                    continue;
                }
                if (!TranslateGroupId(sourceDataSet, targetDataSet, permission))
                {
                    errRemovePermissions.Add(permission);
                    continue;
                }
            }
            // The input sequence is returned as is, with its items already mutated, alongside the
            // removed list.
            return (permissionRange, errRemovePermissions);
        }

        private static bool TranslateGroupId(IPermissionFullCompareDataSet sourceDataSet, IPermissionFullCompareDataSet targetDataSet, ISTEffPerm permission)
        {
            // An id of 0 is treated as unset, left alone and counted as success.
            if (permission.GroupId != 0)
            {
                // If the source has no group with this id, or the target has no group with that
                // name, the translated id is 0 and the step fails.
                var sourceSetIdData = sourceDataSet.Groups.FirstOrDefault(x => x.Id == permission.GroupId);
                // Names are matched with FirstOrDefault, so if the target has several groups with
                // one name, the first one's id is used.
                var groupIdData = sourceSetIdData == null ? null : targetDataSet.Groups.FirstOrDefault(x => x.Name == sourceSetIdData.Name);
                // Inside this branch the id is non-zero, so it becomes the matched target id, or 0
                // when either lookup found nothing.
                permission.GroupId = permission.GroupId == 0 ? 0 : groupIdData?.Id ?? 0;
                return permission.GroupId != 0 ? true : false;
            }
            return true;
        }

        /// <summary>
        /// Same name-based mapping as for groups, applied to Roles; the helpers below do the same
        /// for Sets, StElements and Operations.
        /// </summary>
        private static bool TranslateRoleId(IPermissionFullCompareDataSet sourceDataSet, IPermissionFullCompareDataSet targetDataSet, ISTEffPerm permission)
        {
            if (permission.RoleId != 0)
            {
                var sourceRoleIdData = sourceDataSet.Roles.FirstOrDefault(x => x.Id == permission.RoleId);
                var roleIdData = sourceRoleIdData == null ? null : targetDataSet.Roles.FirstOrDefault(x => x.Name == sourceRoleIdData.Name);
                permission.RoleId = permission.RoleId == 0 ? 0 : roleIdData?.Id ?? 0;
                return permission.RoleId != 0 ? true : false;
            }
            return true;
        }

        private static bool TranslateSetId(IPermissionFullCompareDataSet sourceDataSet, IPermissionFullCompareDataSet targetDataSet, ISTEffPerm permission)
        {
            if (permission.SetId != 0)
            {
                var sourceSetIdData = sourceDataSet.Sets.FirstOrDefault(x => x.Id == permission.SetId);
                var setIdData = sourceSetIdData == null ? null : targetDataSet.Sets.FirstOrDefault(x => x.Name == sourceSetIdData.Name);
                permission.SetId = permission.SetId == 0 ? 0 : setIdData?.Id ?? 0;
                return permission.SetId != 0 ? true : false;
            }
            return true;
        }

        private static bool TranslateElementId(IPermissionFullCompareDataSet sourceDataSet, IPermissionFullCompareDataSet targetDataSet, ISTEffPerm permission)
        {
            if (permission.ElementId != 0)
            {
                var sourceElementIdData = sourceDataSet.StElements.FirstOrDefault(x => x.Id == permission.ElementId);
                var elementIdData = sourceElementIdData == null ? null : targetDataSet.StElements.FirstOrDefault(x => x.Name == sourceElementIdData.Name);
                permission.ElementId = permission.ElementId == 0 ? 0 : elementIdData?.Id ?? 0;
                return permission.ElementId != 0 ? true : false;
            }
            return true;
        }

        private static bool TranslateOperId(IPermissionFullCompareDataSet sourceDataSet, IPermissionFullCompareDataSet targetDataSet, ISTEffPerm permission)
        {
            if (permission.OperId != 0)
            {
                var sourceOperIdData = sourceDataSet.Operations.FirstOrDefault(x => x.Id == permission.OperId);
                var operIdData = sourceOperIdData == null ? null : targetDataSet.Operations.FirstOrDefault(x => x.Name == sourceOperIdData.Name);
                permission.OperId = permission.OperId == 0 ? 0 : operIdData?.Id ?? 0;
                return permission.OperId != 0 ? true : false;
            }
            return true;
        }
    }
}
