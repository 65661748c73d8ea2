using Lorvomex.Common.Defs.Interfaces;
using System.Collections.Generic;

namespace Lorvomex.MultiCompanyActions.Business.Comparers
{
    /// <summary>
    /// Two permissions are equal when they grant the same operation on the same element, set,
    /// user, group and role; row ids, dates and the author are ignored.
    /// </summary>
    public sealed class PermissionComparer : IEqualityComparer<ISTEffPerm>
    {
        public bool Equals(ISTEffPerm x, ISTEffPerm y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (x == null || y == null) return false;

            return x.OperId == y.OperId && x.SetId == y.SetId && x.UserId == y.UserId
                && x.GroupId == y.GroupId && x.RoleId == y.RoleId && x.ElementId == y.ElementId;
        }

        public int GetHashCode(ISTEffPerm obj)
        {
            if (obj == null) return 0;

            unchecked
            {
                int hash = 17;
                hash = hash * 31 + obj.OperId;
                hash = hash * 31 + obj.SetId;
                hash = hash * 31 + obj.UserId;
                hash = hash * 31 + obj.GroupId;
                hash = hash * 31 + obj.RoleId;
                hash = hash * 31 + obj.ElementId;
                return hash;
            }
        }
    }
}
