/*
 * Event data mapping integer ids, in one dictionary for users and one for roles, to the operations
 * whose permissions changed for each.
 */
using PrilaDex.Users.Interfaces.DTO;
using System;
using System.Collections.Generic;

namespace PrilaDex.Users.Interfaces.Repositories
{

    public class PermissionsChangedEventArgs : EventArgs
    {
        public Dictionary<int, IEnumerable<OperationId>> UsersChangedPermissionsDictionary { get; set; }
        public Dictionary<int, IEnumerable<OperationId>> RolesChangedPermissionsDictionary { get; set; }
    }
}
