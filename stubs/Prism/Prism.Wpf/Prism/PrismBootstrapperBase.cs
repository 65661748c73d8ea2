// Stand-in for Prism.Wpf: Prism.PrismBootstrapperBase, the start-up sequence of a Prism application.
using System.Windows;
using Prism.Events;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Regions;

namespace Prism
{
	public abstract class PrismBootstrapperBase
	{
		private IContainerExtension _containerExtension;
		private IModuleCatalog _moduleCatalog;

		public IContainerProvider Container => _containerExtension;

		protected DependencyObject Shell { get; set; }

		/// <summary>
		/// Runs the whole sequence: Initialize, then OnInitialized.
		/// </summary>
		public void Run()
		{
			Initialize();
			OnInitialized();
		}

		/// <summary>
		/// Creates the container (and makes it the ContainerLocator's), creates the module
		/// catalog, lets the application register its types, fills the catalog, maps the region
		/// adapters, creates and initializes the shell, then initializes the modules.
		/// </summary>
		protected virtual void Initialize()
		{
			ContainerLocator.SetContainerExtension(() => CreateContainerExtension());
			_containerExtension = ContainerLocator.Current;
			_moduleCatalog = CreateModuleCatalog();
			RegisterRequiredTypes(_containerExtension);
			RegisterTypes(_containerExtension);
			_containerExtension.FinalizeExtension();

			ConfigureModuleCatalog(_moduleCatalog);

			var regionAdapterMappings = _containerExtension.Resolve<RegionAdapterMappings>();
			ConfigureRegionAdapterMappings(regionAdapterMappings);

			var shell = CreateShell();
			if (shell != null)
				InitializeShell(shell);

			InitializeModules();
		}

		/// <summary>
		/// Shows the shell when it is a window.
		/// </summary>
		protected virtual void OnInitialized()
		{
			if (Shell is Window window)
				window.Show();
		}

		protected abstract IContainerExtension CreateContainerExtension();

		/// <summary>
		/// Registers what Prism itself needs: the module catalog, the module initializer and
		/// manager, the event aggregator, the region manager and the region adapter mappings.
		/// </summary>
		protected virtual void RegisterRequiredTypes(IContainerRegistry containerRegistry)
		{
			containerRegistry.RegisterInstance(_moduleCatalog);
			containerRegistry.RegisterSingleton<IModuleInitializer, ModuleInitializer>();
			containerRegistry.RegisterSingleton<IModuleManager, ModuleManager>();
			containerRegistry.RegisterSingleton<IEventAggregator, EventAggregator>();
			containerRegistry.RegisterSingleton<RegionAdapterMappings>();
			containerRegistry.RegisterSingleton<IRegionManager, RegionManager>();
			containerRegistry.RegisterSingleton<IRegionBehaviorFactory, RegionBehaviorFactory>();
		}

		protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

		protected abstract DependencyObject CreateShell();

		protected virtual void InitializeShell(DependencyObject shell)
		{
			Shell = shell;
		}

		protected virtual IModuleCatalog CreateModuleCatalog()
		{
			return new ModuleCatalog();
		}

		protected virtual void ConfigureModuleCatalog(IModuleCatalog moduleCatalog)
		{
		}

		/// <summary>
		/// Creates and initializes the catalog's modules through the module manager.
		/// </summary>
		protected virtual void InitializeModules()
		{
			_containerExtension.Resolve<IModuleManager>().Run();
		}

		/// <summary>
		/// Maps the region adapters. The application adds its own mappings before calling this.
		/// </summary>
		protected virtual void ConfigureRegionAdapterMappings(RegionAdapterMappings regionAdapterMappings)
		{
		}
	}
}
