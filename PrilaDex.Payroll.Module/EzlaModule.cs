using Prism.Ioc;
using Prism.Modularity;

namespace PrilaDex.Payroll.eZLA.Module
{
    /// <summary>
    /// The module of the eZLA sick notes, as the payroll application's module catalog (KDBootstrapper) loads it.
    /// That application is not in this program: the module has nothing to register or start.
    /// </summary>
    [Module(ModuleName = "EzlaModule")]
    public class EzlaModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
