using Prism.Ioc;
using Prism.Modularity;

namespace PrilaDex.Payroll.Common.Module.CustomDisplayElement
{
    /// <summary>
    /// The module of the custom display elements, as the payroll application's module catalog (KDBootstrapper) loads it.
    /// That application is not in this program: the module has nothing to register or start.
    /// </summary>
    [Module(ModuleName = "CustomDisplayElementModule")]
    public class CustomDisplayElementModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
