using System;
using System.Linq;
using PrilaDex.Common.Application;
using PrilaDex.Common.Interfaces;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Unity;

namespace HandelHost
{
    /// <summary>
    /// Does what the Handel shell does with the sales modules: builds the container with the host's
    /// services (<see cref="Host"/>) and the module catalog, initializes the modules (RegisterTypes,
    /// then OnInitialized, each after the modules it depends on) and then post-initializes those that
    /// asked for it through the modules container. PrilaDex.Handel.KSeFSettings and PrilaDex.Handel.ViewLayer have no modules of their own. The KSeF
    /// e-invoicing module (eArchiveModule) resolves the invoice services the core module registers.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main()
        {
            var container = new UnityContainerExtension();
            Host.RegisterTypes(container);

            var catalog = Host.CreateModuleCatalog();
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
