using Prism.Ioc;
using Prism.Modularity;

namespace PrilaDex.Payroll.Module
{
    /// <summary>
    /// The module of the payroll application (Kadry i Płace), as the payroll application's module catalog (KDBootstrapper) loads it.
    /// That application is not in this program: the module has nothing to register or start.
    /// </summary>
    [Module(ModuleName = "PayrollModule")]
    public class PayrollModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
