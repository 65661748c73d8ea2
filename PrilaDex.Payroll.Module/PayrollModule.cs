using Prism.Ioc;
using Prism.Modularity;
using PrilaDex.Payroll.ApplicationLayer;
using PrilaDex.Payroll.Interfaces;

namespace PrilaDex.Payroll.Module
{
    /// <summary>
    /// The module of the payroll application (Kadry i Płace), as the payroll application's module catalog (KDBootstrapper) loads it.
    /// That application is not in this program: the module registers what this program's code resolves of it, the
    /// runner of SQL on the payroll database (PrilaDex.Payroll.Application's SettingsHelper and ReportsMgr), and starts nothing.
    /// </summary>
    [Module(ModuleName = "PayrollModule")]
    public class PayrollModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterSingleton<IStoredProcedureManager, StoredProcedureManager>();
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
