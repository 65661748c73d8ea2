/*
 * Runs Prism's ModuleManager over a catalog of two modules, then drives ModulesExtender's
 * PostInitializeModules and DeinitializeModules. It checks the order of the calls recorded in a
 * shared static list. Each StepsModule registers itself with the IModulesContainer it gets from
 * the Unity container, so both catalog modules end up in ModulesContainer. A third module
 * registered by hand is not in the catalog and must take no step.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Logging;
using PrilaDex.Common.Application;
using PrilaDex.Common.Interfaces;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Unity;
using Xunit;

namespace Backend.Tests.CommonApplication
{
	/// <summary>
	/// The modules' steps after Prism's start (BootstrapperRunner: PostInitializeModules once the
	/// bootstrapper has run, DeinitializeModules at Close): ModulesExtender over the modules that
	/// registered themselves in ModulesContainer, as CMNLibsModule does.
	/// </summary>
	public class ModulesExtenderTests
	{
		/// <summary>
		/// Static, so that modules created by Prism can reach it; it is cleared at the start of the
		/// test so only this run's calls are compared.
		/// </summary>
		static readonly List<string> calls = new List<string>();

		public abstract class StepsModule : IPostInitializableModule, IDeinitializableModule
		{
			protected StepsModule(IModulesContainer modulesContainer)
			{
				// Registering in the constructor is how a module enters ModulesContainer; the
				// extender walks that container.
				modulesContainer.Register(this);
			}
			public void RegisterTypes(IContainerRegistry containerRegistry) { }
			public void OnInitialized(IContainerProvider containerProvider) => calls.Add(GetType().Name + ".OnInitialized");
			public void PostInitialize() => calls.Add(GetType().Name + ".PostInitialize");
			public void Deinitialize() => calls.Add(GetType().Name + ".Deinitialize");
		}

		public class FirstModule : StepsModule { public FirstModule(IModulesContainer c) : base(c) { } }
		public class SecondModule : StepsModule { public SecondModule(IModulesContainer c) : base(c) { } }
		public class NotInCatalogModule : StepsModule { public NotInCatalogModule(IModulesContainer c) : base(c) { } }

		class Logger : ILoggerFacade
		{
			public void Log(string message, Category category, Priority priority) { }
		}

		[Fact]
		public void CatalogModulesArePostInitializedInOrderAndDeinitializedInReverse()
		{
			calls.Clear();
			var container = new UnityContainerExtension();
			var modulesContainer = new ModulesContainer();
			// The ModulesContainer instance is registered so Prism can pass it to each module's
			// constructor.
			container.RegisterInstance<IModulesContainer>(modulesContainer);
			var catalog = new ModuleCatalog();
			catalog.AddModule(typeof(FirstModule));
			catalog.AddModule(typeof(SecondModule));
			// Run constructs and initializes the catalog modules, giving the OnInitialized calls
			// in catalog order.
			new ModuleManager(new ModuleInitializer(container), catalog).Run();

			// A module that registered itself but is not initialized from the catalog takes no step.
			new NotInCatalogModule(modulesContainer);

			var extender = new ModulesExtender(catalog, modulesContainer, new Logger());
			extender.PostInitializeModules();
			extender.DeinitializeModules();

			// PostInitialize follows catalog order and Deinitialize runs in reverse;
			// NotInCatalogModule appears nowhere.
			Assert.Equal(new[]
			{
				"FirstModule.OnInitialized", "SecondModule.OnInitialized",
				"FirstModule.PostInitialize", "SecondModule.PostInitialize",
				"SecondModule.Deinitialize", "FirstModule.Deinitialize",
			}, calls);
		}
	}
}
