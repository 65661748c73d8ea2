using System;

namespace PrilaDex.Payroll.Interfaces
{
    /// <summary>
    /// Constants of the payroll application (Kadry i Płace).
    /// </summary>
    public static class KDConstants
    {
        /// <summary>
        /// The operation whose right opens the payroll module (KDBootstrapper registers it as the
        /// IModuleRightToCheck that SERPDatabaseManager passes when it opens a company). The payroll
        /// application's own operation Guid is not in this program: Guid.Empty names no operation,
        /// so no access system is granted through it.
        /// </summary>
        public static readonly Guid PermissionToModuleGuid = Guid.Empty;
    }
}
