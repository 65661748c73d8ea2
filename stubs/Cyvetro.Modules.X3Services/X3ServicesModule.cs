// Stand-in for Cyvetro.Modules.X3Services, the CMN module of the payroll application's X3 services (the payroll
// application hosts this .NET layer and is not in this repository). PrilaDex.Payroll.Application's KDBootstrapper names its assembly among the
// modules CMNLibs loads when the instance is entered; the module has its GUID and name and starts nothing of its own.
using Lorvomex.Common.Defs;

namespace Cyvetro.Modules.X3Services
{
    public sealed class X3ServicesModule : CModule
    {
        public const string MODULE_GUID = "{7E51EE69-EECF-41FD-B379-A2843D3AB273}";

        protected override string ModuleGuid()
        {
            return MODULE_GUID;
        }

        protected override string ModuleName()
        {
            return "Usługi X3";
        }

        protected override string ModuleDesc()
        {
            return "Moduł usług X3 programu Kadry i Płace";
        }
    }
}
