using System.Diagnostics;
using Microsoft.Practices.Prism.Logging;
using Prism.Events;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Unity;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Navigation;
using PrilaDex.CMNLibs.Interfaces;
using PrilaDex.Common.Application;
using PrilaDex.Common.Business.Infrastructure.Tags;
using PrilaDex.Common.Business.Interfaces.Tags.Repositories;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Common.Metadata.Module;
using PrilaDex.Common.Tools;
using PrilaDex.Common.Wpf.Interfaces;
using PrilaDex.Common.Wpf.Services;
using PrilaDex.Cyvetro.Handel.Core.Module.Mocks;
using PrilaDex.Handel.ApplicationLayer.Providers;
using PrilaDex.Handel.Core.Module;
using PrilaDex.Handel.Interfaces.HmfInterop;
using PrilaDex.MFCApplication.ShellNavigator;
using PrilaDex.Navigation.Interfaces;
using PrilaDex.Navigation.WPF.Module;
using PrilaDex.Users.Interfaces.Services;
using PrilaDex.Users.SQL.ApplicationLayer.Services;
using Lorvomex.PL.Common.eArchive.Module;
using Unity;
using Unity.Lifetime;

namespace HandelHost
{
    /// <summary>
    /// The sales shell's part, as PrilaDex.Payroll.Application's KDBootstrapper (over PrilaDex.Common.Application's common bootstrapper) does it for
    /// payroll: the services the sales modules take from their host, where the checkout holds them,
    /// and the module catalog (the common navigation and metadata modules, whose services the sales
    /// modules use, then the sales modules). The HM frame's interop (navigator, settings views
    /// registry) is the native program's: the checkout holds its stand-ins, which the sales modules'
    /// test configuration registers too. Not in the checkout: the shell's application info and
    /// module licence code, its view opener (which the shell navigator takes).
    /// </summary>
    public static class Host
    {
        public static void RegisterTypes(IContainerExtension container)
        {
            container.RegisterInstance<IContainerExtension>(container);
            container.RegisterInstance<IContainerProvider>(container);
            container.GetContainer()
                .RegisterInstance<IModulesContainer>(new ModulesContainer())
                .RegisterType<IEventAggregator, EventAggregator>(new ContainerControlledLifetimeManager())
                .RegisterInstance(new TraceSource("HandelHost"))
                .RegisterType<ILoggerFacade, CommonLoger>()
                .RegisterType<ISessionWithGUI, SessionWithGUI>(new ContainerControlledLifetimeManager())
                .RegisterType<ISettingsService, SettingsService>()
                .RegisterType<IControlSettingsService, ControlSettingsService>()
                .RegisterType<ICardIndexFormsNavigator, CardIndexFormsNavigator>(new ContainerControlledLifetimeManager())
                .RegisterType<IShowMessage, DXShowMessage>()
                .RegisterType<IShellNavigator, ShellNavigatorHM>(new ContainerControlledLifetimeManager())
                .RegisterType<ICMNLibsRunParams, HostRunParams>(new ContainerControlledLifetimeManager())
                .RegisterType<ILoginService, LoginService>(new ContainerControlledLifetimeManager())
                .RegisterType<IEnumValueProvider, EnumValueProvider>(new ContainerControlledLifetimeManager())
                .RegisterType<IAppStateManager, AppStateManager>(new ContainerControlledLifetimeManager())
                .RegisterType<ICachedTagsRepository, CachedTagsRepository>(new ContainerControlledLifetimeManager())
                .RegisterType<IMainWindowHandleProvider, MainWindowHandleProvider>(new ContainerControlledLifetimeManager())
                .RegisterType<IAppNavigator, MfcMdiAppNavigator>(new ContainerControlledLifetimeManager())
                .RegisterType<IMdiWpfViewsManager, MdiWpfViewsManager>(new ContainerControlledLifetimeManager())
                .RegisterType<IHmfNavigator, HmfNavigator>(new ContainerControlledLifetimeManager())
                .RegisterType<IHmfViewRegistry, HmfViewRegistry>(new ContainerControlledLifetimeManager());
        }

        public static ModuleCatalog CreateModuleCatalog()
        {
            var catalog = new ModuleCatalog();
            catalog.AddModule(typeof(NavigationModule));
            catalog.AddModule(typeof(MetadataModule));
            catalog.AddModule(typeof(HandelCoreModule));
            catalog.AddModule(typeof(HandelMetadataModule));
            catalog.AddModule(typeof(eArchiveModule));
            return catalog;
        }
    }
}
