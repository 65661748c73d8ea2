using Lorvomex.Common.Defs.Interfaces;
using Lorvomex.MultiCompanyActions.Interfaces.Permissions;
using System.Collections.Generic;

namespace Lorvomex.MultiCompanyActions.Interfaces.Interfaces
{
    /// <summary>
    /// Permissions of the company currently open, as the user actions copy them.
    /// </summary>
    public interface IMultiCompanyPermissionsService
    {
        /// <summary>
        /// Copies the source permissions (ids from the source company) to targetUserId in the
        /// open company; false when they could not be saved.
        /// </summary>
        bool CopyPermissions(int targetUserId, int loggedInUserId, bool didUserExists,
            IEnumerable<ISTEffPerm> sourcePermissionRange, ICollection<ISTEffPerm> sourceRemovedPermissions, IPermissionFullCompareDataSet sourcePermissionFullCompareData);
    }
}
