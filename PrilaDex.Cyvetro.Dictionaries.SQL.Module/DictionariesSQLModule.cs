using Prism.Ioc;
using Prism.Modularity;
using PrilaDex.Cyvetro.Dictionaries.Interfaces;

namespace PrilaDex.Cyvetro.Dictionaries.SQL.Module
{
    /// <summary>
    /// The module of the dictionaries on SQL, as the payroll application's module catalog (KDBootstrapper) loads it.
    /// That application is not in this program: the module registers what this program's code resolves of it, the
    /// runner of the dictionaries' stored procedures (PrilaDex.Payroll.Application's DictionarySynchronizationService), and starts nothing.
    /// </summary>
    [Module(ModuleName = "DictionariesSQLModule")]
    public class DictionariesSQLModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterSingleton<IStoredProcedureParallelManager, StoredProcedureParallelManager>();
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
