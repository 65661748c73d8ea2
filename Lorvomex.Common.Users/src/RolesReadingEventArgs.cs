/*
 * Collects role identifiers that should be hidden when roles are read, and turns them into NOT IN
 * filter conditions. Event handlers add ids, and the reader takes the conditions from
 * InvisibleRolesConditions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Users
{
    public class RolesReadingEventArgs : EventArgs
    {
        private List<IIdentifier> invisibleRolesIds;

        public RolesReadingEventArgs()
            : base()
        {
            this.invisibleRolesIds = new List<IIdentifier>(); 
        }

        /// <summary>
        /// A null list is ignored; entries are appended as given.
        /// </summary>
        public void AddInvisibleRolesIds(IList<IIdentifier> listRoleIds)
        {
            if (listRoleIds != null)
                invisibleRolesIds.AddRange(listRoleIds);
        }

        /// <summary>
        /// Each read builds a new list and gives at most one GUID condition and one int id
        /// condition. For example, ids {GUID G1, int 5} give GUID NOT IN [G1] and Id NOT IN [5].
        /// </summary>
        public IEnumerable<ICondition> InvisibleRolesConditions
        {
            get
            {
                List<ICondition> conditions = new List<ICondition>();
                DSDefPermissions.RolesDataTable dt = new DSDefPermissions.RolesDataTable();
                if (this.invisibleRolesIds.Count > 0)
                {
                    List<Guid> guids = new List<Guid>();
                    List<int> ids = new List<int>();
                    foreach (IIdentifier iRoleId in this.invisibleRolesIds)
                    {
                        // Identifiers with an empty GUID are filtered by their int id, all others
                        // by GUID only.
                        if (iRoleId.GuidId == Guid.Empty)
                            ids.Add(iRoleId.IntId);
                        else
                            guids.Add(iRoleId.GuidId);
                    }

                   // Nigdy nie powinniśmy tego zasłonić.
                    if (guids.Contains(FRoles.AUID.GuidId))
                        guids.RemoveAll(g => g == FRoles.AUID.GuidId);
                    // The int id of FRoles.AUID is removed too, so neither form of that identifier
                    // reaches the conditions.
                    if (ids.Contains(FRoles.AUID.IntId))
                        ids.RemoveAll(i => i == FRoles.AUID.IntId);

                    if (guids.Count > 0)
                        conditions.Add(new CCondition(dt.GUIDColumn, SSOperationType.NotIn, guids));
                    if (ids.Count > 0)
                        conditions.Add(new CCondition(dt.IdColumn, SSOperationType.NotIn, ids));
                }
                return conditions;
            }
        }
    }
}
