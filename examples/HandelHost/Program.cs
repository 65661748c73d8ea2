using System;
using System.Linq;
using PrilaDex.Common.Application;
using PrilaDex.Common.Interfaces;
using PrilaDex.Handel.Core.Module;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Unity;

namespace HandelHost
{
    /// <summary>
    /// Does what the Handel shell does with the sales modules: builds the container and the module
    /// catalog, initializes the modules (RegisterTypes, then OnInitialized, each after the modules it
    /// depends on) and then post-initializes those that asked for it through the modules container.
    /// 048 and 049 have no modules of their own. The KSeF e-invoicing module
    /// (eArchiveModule) resolves the invoice services the core module registers.
    /// The shell's own services (log-on, navigation, messages) are not in the checkout.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main()
        {
            var container = new UnityContainerExtension();
            container.RegisterInstance<IContainerExtension>(container);
            container.RegisterInstance<IContainerProvider>(container);
            container.RegisterInstance<IModulesContainer>(new ModulesContainer());

            var catalog = new ModuleCatalog();
            catalog.AddModule(typeof(HandelCoreModule));
            catalog.AddModule(typeof(HandelMetadataModule));
            catalog.AddModule(typeof(Lorvomex.PL.Common.eArchive.Module.eArchiveModule));

            new ModuleManager(new ModuleInitializer(container), catalog).Run();

            foreach (var module in container.Resolve<IModulesContainer>().ResolveAll<IPostInitializableModule>())
            {
                module.PostInitialize();
            }

            Console.WriteLine("HandelHost: modules initialized: {0}.", string.Join(", ", catalog.Modules.Select(m => m.ModuleName)));
            return 0;
        }
    }
}
