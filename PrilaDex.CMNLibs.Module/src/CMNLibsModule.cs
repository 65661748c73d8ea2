/*
 * Prism module that wires a single shared ICMNLibs backed by CMNLibs_MSSQL into the application
 * lifecycle. The constructor registers the module with the modules container. OnInitialized
 * registers and resolves the instance and opens its session. PostInitialize then enters an
 * instance, and Deinitialize exits the instance and closes the session. Both later steps use the
 * cmnLibs field, which is set only in OnInitialized, so that method must run first.
 */
using Microsoft.Practices.Prism.Logging;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Regions;
using PrilaDex.App.Interfaces;
using PrilaDex.CMNLibs.Interfaces;
using PrilaDex.Common.Application;
using PrilaDex.Common.Interfaces;
using Lorvomex.Common.PrismLayer;
using System.Reflection;
using Unity;
using Unity.Lifetime;

namespace PrilaDex.CMNLibs.Module
{
    [Prism.Modularity.Module(ModuleName = "CMNLibsModule", OnDemand = false)]
    public class CMNLibsModule : PrismBaseModule, IPostInitializableModule, IDeinitializableModule
    {
        private ILoggerFacade logger;
        private IRegionManager regionManager;
        private IUnityContainer container;
        private IShellNavigator shellNavigator;
        ICMNLibs cmnLibs;

        public CMNLibsModule(IShellNavigator shellNavigator, ILoggerFacade logger,
                      IRegionManager regionManager, IUnityContainer container, IModulesContainer modulesContainer) : base(container)
        {
            this.shellNavigator = shellNavigator;
            this.logger = logger;
            this.regionManager = regionManager;
            this.container = container;
            modulesContainer.Register(this);
        }

        public override void OnInitialized(IContainerProvider containerProvider)
        {
            using (new ModuleInitializeScope(this))
            {
                // The container-controlled lifetime makes the registration a singleton, so the
                // instance resolved below is the same one other consumers get.
                CommonRegistration.RegisterTypeWithOurPolicy<ICMNLibs, CMNLibs_MSSQL>(container, new ContainerControlledLifetimeManager());

                cmnLibs = container.Resolve<ICMNLibs>();
                cmnLibs.OpenSession();
            }
        }

        ///<inheritdoc/>
        public void Deinitialize()
        {
            // Exit comes before close because CMNLibs_MSSQL.CloseSession only closes the server
            // session once the application state is Unloaded.
            cmnLibs.ExitInstance();
            cmnLibs.CloseSession();
        }

        public void PostInitialize()
        {
            // A registered IBusinessLine supplies the line name; otherwise EnterInstance falls
            // back to its default businessLine argument.
            if (container.ThreadSafeIsRegistered<IBusinessLine>())
            {
                var bLine = container.Resolve<IBusinessLine>();
                cmnLibs.EnterInstance(bLine.Line);
            }
            else
            {
                //default method
                cmnLibs.EnterInstance();
            }
        }
    }
}
