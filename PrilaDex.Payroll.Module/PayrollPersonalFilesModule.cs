using Prism.Ioc;
using Prism.Modularity;

namespace PrilaDex.Payroll.PersonalFiles.Module
{
    /// <summary>
    /// The module of the personal files, as the payroll application's module catalog (KDBootstrapper) loads it.
    /// That application is not in this program: the module has nothing to register or start.
    /// </summary>
    [Module(ModuleName = "PayrollPersonalFilesModule")]
    public class PayrollPersonalFilesModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
