using System;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.Users
{
    /// <summary>
    /// The numbers are compared with the stored authentication column, so 1 and 2 must not change.
    /// </summary>
    [ComVisible(true)]
    public enum UserAuthenticationMode
    {
        [Defs.EVRIVIKEnumDescription("Standardowe logowanie")]
        UsingStandardLogon = 1,

        [Defs.EVRIVIKEnumDescription("Logowanie zintegrowane")]
        UsingIntegratedLogon = 2
    }

    /// <summary>
    /// Lets a user group hide the roles listed by their identifiers.
    /// </summary>
    public interface IHideUserRoles
    {
        /// <summary>
        /// Lista ról, które powinny zostać ukryte dla grupy użytkowników
        /// </summary>
        Guid[] RoleGuids { get; }
    }
}
