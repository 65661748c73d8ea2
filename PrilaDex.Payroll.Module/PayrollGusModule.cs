using Prism.Ioc;
using Prism.Modularity;

namespace PrilaDex.Payroll.GUS.Module
{
    /// <summary>
    /// The module of the GUS (statistics office) reports, as the payroll application's module catalog (KDBootstrapper) loads it.
    /// That application is not in this program: the module has nothing to register or start.
    /// </summary>
    [Module(ModuleName = "PayrollGusModule")]
    public class PayrollGusModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
