// Stand-in for Prism: Prism.Modularity.IModuleInitializer, ModuleInitializer, IModuleManager and
// ModuleManager, which create the catalog's modules from the container and initialize them.
using System;
using System.Linq;
using Prism.Ioc;

namespace Prism.Modularity
{
	public interface IModuleInitializer
	{
		void Initialize(IModuleInfo moduleInfo);
	}

	public class ModuleInitializer : IModuleInitializer
	{
		private readonly IContainerExtension _containerExtension;

		public ModuleInitializer(IContainerExtension containerExtension)
		{
			_containerExtension = containerExtension;
		}

		/// <summary>
		/// Resolves the module from the container (so its constructor gets its dependencies),
		/// then lets it register its types and run its initialization.
		/// </summary>
		public void Initialize(IModuleInfo moduleInfo)
		{
			var moduleType = Type.GetType(moduleInfo.ModuleType, true);
			var module = (IModule)_containerExtension.Resolve(moduleType);
			module.RegisterTypes(_containerExtension);
			module.OnInitialized(_containerExtension);
		}
	}

	public interface IModuleManager
	{
		void Run();
	}

	public class ModuleManager : IModuleManager
	{
		private readonly IModuleInitializer _moduleInitializer;

		public ModuleManager(IModuleInitializer moduleInitializer, IModuleCatalog moduleCatalog)
		{
			_moduleInitializer = moduleInitializer;
			ModuleCatalog = moduleCatalog;
		}

		protected IModuleCatalog ModuleCatalog { get; }

		/// <summary>
		/// Initializes every module that is not on demand, in catalog order, each after the
		/// modules it depends on.
		/// </summary>
		public void Run()
		{
			ModuleCatalog.Initialize();
			foreach (var module in ModuleCatalog.Modules.Where(m => m.InitializationMode == InitializationMode.WhenAvailable))
				Load(module);
		}

		private void Load(IModuleInfo moduleInfo)
		{
			if (moduleInfo.State != ModuleState.NotStarted)
				return;

			moduleInfo.State = ModuleState.ReadyForInitialization;
			foreach (var dependency in moduleInfo.DependsOn)
				Load(ModuleCatalog.Modules.First(m => m.ModuleName == dependency));

			moduleInfo.State = ModuleState.Initializing;
			_moduleInitializer.Initialize(moduleInfo);
			moduleInfo.State = ModuleState.Initialized;
		}
	}
}
