// Stand-in for Cyvetro.Modules.Administration.CMN.CMNCyvetroAdminModule, the payroll application's common CMN
// administration module (the payroll application hosts this .NET layer and is not in this repository). PrilaDex.Payroll.Application's
// CreateCompany loads it by its assembly name before the payroll's own administration module and unloads it by its
// module GUID. It starts nothing of its own.
using Lorvomex.Common.Defs;

namespace Cyvetro.Modules.Administration.CMN
{
    public sealed class CMNCyvetroAdminModule : CModule
    {
        /// <summary>
        /// The module GUID CreateCompany unloads the module by.
        /// </summary>
        public const string MODULE_GUID = "{4E1BAFE3-279F-487D-8E18-E7F5A047A9C3}";

        protected override string ModuleGuid()
        {
            return MODULE_GUID;
        }

        protected override string ModuleName()
        {
            return "Administracja CMN";
        }

        protected override string ModuleDesc()
        {
            return "Wspólny moduł administracyjny programów";
        }
    }
}
