using Prism.Ioc;
using Prism.Modularity;

namespace PrilaDex.Payroll.HRsys.Module
{
    /// <summary>
    /// The module of the HRsys exchange, as the payroll application's module catalog (KDBootstrapper) loads it.
    /// That application is not in this program: the module has nothing to register or start.
    /// </summary>
    [Module(ModuleName = "HRsysModule")]
    public class HRsysModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
