// Stand-in for Prism: Prism.Modularity.IModuleCatalog and ModuleCatalog, the ordered list of the
// application's modules.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prism.Modularity
{
	public interface IModuleCatalog
	{
		IEnumerable<IModuleInfo> Modules { get; }

		void Initialize();

		IModuleCatalog AddModule(IModuleInfo moduleInfo);
	}

	public class ModuleCatalog : IModuleCatalog
	{
		private readonly List<IModuleInfo> _items = new List<IModuleInfo>();

		/// <summary>
		/// In the order the modules were added.
		/// </summary>
		public IEnumerable<IModuleInfo> Modules => _items;

		/// <summary>
		/// Checks that module names are unique and that every dependency is in the catalog.
		/// </summary>
		public virtual void Initialize()
		{
			var duplicate = _items.GroupBy(m => m.ModuleName).FirstOrDefault(g => g.Count() > 1);
			if (duplicate != null)
				throw new InvalidOperationException($"A module with the name {duplicate.Key} has already been added to the module catalog.");

			foreach (var module in _items)
			{
				foreach (var dependency in module.DependsOn)
				{
					if (!_items.Any(m => m.ModuleName == dependency))
						throw new InvalidOperationException($"Module {module.ModuleName} depends on module {dependency}, which is not in the module catalog.");
				}
			}
		}

		public virtual IModuleCatalog AddModule(IModuleInfo moduleInfo)
		{
			_items.Add(moduleInfo);
			return this;
		}

		/// <summary>
		/// Adds the module type, named after its ModuleAttribute (or the type name), with the
		/// given dependencies besides those its attributes name.
		/// </summary>
		public ModuleCatalog AddModule(Type moduleType, params string[] dependsOn)
		{
			var moduleInfo = new ModuleInfo(moduleType);
			foreach (var dependency in dependsOn ?? new string[0])
			{
				if (!moduleInfo.DependsOn.Contains(dependency))
					moduleInfo.DependsOn.Add(dependency);
			}

			AddModule(moduleInfo);
			return this;
		}
	}
}
