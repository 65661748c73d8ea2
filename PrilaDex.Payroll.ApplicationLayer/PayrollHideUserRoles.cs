using System;
using Lorvomex.Common.Users;

namespace PrilaDex.Payroll.ApplicationLayer
{
    /// <summary>
    /// The user roles the payroll application hides from its user groups (IHideUserRoles, registered by
    /// KDBootstrapper). The payroll application's roles are not in this program, so none is hidden.
    /// </summary>
    public class PayrollHideUserRoles : IHideUserRoles
    {
        public Guid[] RoleGuids
        {
            get { return new Guid[0]; }
        }
    }
}
