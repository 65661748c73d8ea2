using Prism.Ioc;
using Prism.Modularity;

namespace PrilaDex.Payroll.Notifications.Module
{
    /// <summary>
    /// The module of the payroll notifications, as the payroll application's module catalog (KDBootstrapper) loads it.
    /// That application is not in this program: the module has nothing to register or start.
    /// </summary>
    [Module(ModuleName = "NotificationsModule")]
    public class NotificationsModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
