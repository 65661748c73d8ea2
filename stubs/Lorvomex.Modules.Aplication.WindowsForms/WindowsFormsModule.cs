// Stand-in for Lorvomex.Modules.Aplication.WindowsForms.WindowsFormsModule, the CMN module of the Windows Forms
// application (not in this repository). PrilaDex.Payroll.Application's CMNLibsRunParams4ZENTEDEX names its assembly among the CMN modules to
// load; the module has its GUID and name and starts nothing of its own.
using Lorvomex.Common.Defs;

namespace Lorvomex.Modules.Aplication.WindowsForms
{
    public sealed class WindowsFormsModule : CModule
    {
        public const string MODULE_GUID = "{72ADA465-E462-4022-8100-DD51EF89103D}";

        protected override string ModuleGuid()
        {
            return MODULE_GUID;
        }

        protected override string ModuleName()
        {
            return "Aplikacja Windows Forms";
        }

        protected override string ModuleDesc()
        {
            return "Moduł aplikacji Windows Forms";
        }
    }
}
