/*
 * Prism module that puts the navigation and status-item services into the container. Prism calls
 * RegisterTypes before OnInitialized. RegisterTypes makes each registry a single shared instance
 * that is reachable through two interfaces.
 */
using Unity;
using Prism.Ioc;
using Prism.Modularity;
using PrilaDex.Common.Application;
using PrilaDex.Navigation.Interfaces;
using PrilaDex.Navigation.Services;
using PrilaDex.Navigation.Services.StatusItems;

namespace PrilaDex.Navigation.WPF.Module
{
    [ModuleAttribute(ModuleName = "NavigationModule")]
    public class NavigationModule : IModule
    {
        
        private IUnityContainer container;

        public NavigationModule(IUnityContainer container)
        {
            this.container = container;
        }

                
        public void OnInitialized(IContainerProvider containerProvider)
        {
            using (new ModuleInitializeScope(this))
            {
            }
        }

        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterSingleton<StatusItemsRegistry>();
            containerRegistry.RegisterSingleton<NavigationRegistry>();
            // The factory returns the concrete singleton, so INavigationSource and
            // INavigationRegistry both resolve to the same NavigationRegistry object; the two
            // status-item interfaces below share one StatusItemsRegistry the same way.
            containerRegistry.Register<INavigationSource>(c => c.Resolve<NavigationRegistry>());
            containerRegistry.Register<INavigationRegistry>(c => c.Resolve<NavigationRegistry>());
            containerRegistry.Register<IStatusItemsSource>(c => c.Resolve<StatusItemsRegistry>());
            containerRegistry.Register<IStatusItemsRegistry>(c => c.Resolve<StatusItemsRegistry>());

            // These are bound directly from interface to implementation as singletons, so each
            // container resolves one instance of each.
            containerRegistry.RegisterSingleton<IMenuBarProvider, MenuBarProvider>();
            containerRegistry.RegisterSingleton<IInternalNavigationService, InternalNavigationService>();
        }
    }
}
