// Stand-in for Cyvetro.Modules.Administration.ZENTEDEX.KDCyvetroAdminModule, the payroll application's CMN
// administration module of the payroll (KIP) part (the payroll application hosts this .NET layer and is not in this
// repository). PrilaDex.Payroll.Application's CreateCompany loads it by its assembly name and unloads it by its module GUID, the KIP module
// identifier that Cyvetro.CyvetroVersions's FCyvetroVersions registers. It starts nothing of its own.
using Lorvomex.Common.Defs;

namespace Cyvetro.Modules.Administration.ZENTEDEX
{
    public sealed class KDCyvetroAdminModule : CModule
    {
        /// <summary>
        /// The KIP module GUID (FCyvetroVersions "KIP", "Kadry i Płace"); CreateCompany unloads the module by it.
        /// </summary>
        public const string MODULE_GUID = "{0367CF4A-EA1B-4c60-95B6-E9FDA9EA16FC}";

        protected override string ModuleGuid()
        {
            return MODULE_GUID;
        }

        protected override string ModuleName()
        {
            return "Administracja Kadry i Płace";
        }

        protected override string ModuleDesc()
        {
            return "Moduł administracyjny programu Kadry i Płace";
        }
    }
}
