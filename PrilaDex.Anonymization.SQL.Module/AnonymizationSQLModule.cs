using Prism.Ioc;
using Prism.Modularity;

namespace PrilaDex.Anonymization.SQL.Module
{
    /// <summary>
    /// The module of the personal data anonymization, as the payroll application's module catalog (KDBootstrapper) loads it.
    /// That application is not in this program: the module has nothing to register or start.
    /// </summary>
    [Module(ModuleName = "AnonymizationSQLModule")]
    public class AnonymizationSQLModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
