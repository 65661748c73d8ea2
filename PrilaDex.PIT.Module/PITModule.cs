using Prism.Ioc;
using Prism.Modularity;

namespace PrilaDex.PIT.Module
{
    /// <summary>
    /// The module of the PIT declarations, as the payroll application's module catalog (KDBootstrapper) loads it.
    /// That application is not in this program: the module has nothing to register or start.
    /// </summary>
    [Module(ModuleName = "PITModule")]
    public class PITModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
