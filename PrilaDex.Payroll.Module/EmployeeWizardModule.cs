using Prism.Ioc;
using Prism.Modularity;

namespace PrilaDex.Payroll.Common.Module.NewEmployeeWizard
{
    /// <summary>
    /// The module of the new employee wizard, as the payroll application's module catalog (KDBootstrapper) loads it.
    /// That application is not in this program: the module has nothing to register or start.
    /// </summary>
    [Module(ModuleName = "EmployeeWizardModule")]
    public class EmployeeWizardModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
