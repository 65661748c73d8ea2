using Prism.Ioc;
using Prism.Modularity;

namespace PrilaDex.Cyvetro.Dictionaries.SQL.Module
{
    /// <summary>
    /// The module of the dictionaries on SQL, as the payroll application's module catalog (KDBootstrapper) loads it.
    /// That application is not in this program: the module has nothing to register or start.
    /// </summary>
    [Module(ModuleName = "DictionariesSQLModule")]
    public class DictionariesSQLModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
