using Prism.Ioc;
using Prism.Modularity;

namespace PrilaDex.Payroll.Common.Module.ImportExcel
{
    /// <summary>
    /// The module of the Excel import, as the payroll application's module catalog (KDBootstrapper) loads it.
    /// That application is not in this program: the module has nothing to register or start.
    /// </summary>
    [Module(ModuleName = "ImportExcelModule")]
    public class ImportExcelModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
