using Prism.Ioc;
using Prism.Modularity;

namespace PrilaDex.Payroll.Common.Module.PPK
{
    /// <summary>
    /// The module of the PPK (employee capital plans), as the payroll application's module catalog (KDBootstrapper) loads it.
    /// That application is not in this program: the module has nothing to register or start.
    /// </summary>
    [Module(ModuleName = "PPKModule")]
    public class PPKModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
