using Prism.Ioc;
using Prism.Modularity;

namespace PrilaDex.Payroll.PayerZus.Module
{
    /// <summary>
    /// The module of the ZUS payer data, as the payroll application's module catalog (KDBootstrapper) loads it.
    /// That application is not in this program: the module has nothing to register or start.
    /// </summary>
    [Module(ModuleName = "PayrollPayerModule")]
    public class PayrollPayerModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
