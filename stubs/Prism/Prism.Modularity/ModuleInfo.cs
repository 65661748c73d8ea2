// Stand-in for Prism: Prism.Modularity.IModuleInfo and ModuleInfo, a module's entry in the module catalog.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;

namespace Prism.Modularity
{
	public interface IModuleInfo
	{
		string ModuleName { get; set; }

		/// <summary>
		/// The module type's assembly-qualified name.
		/// </summary>
		string ModuleType { get; set; }

		Collection<string> DependsOn { get; set; }

		InitializationMode InitializationMode { get; set; }

		ModuleState State { get; set; }
	}

	public class ModuleInfo : IModuleInfo
	{
		/// <summary>
		/// Takes name, on-demand mode and dependencies from the type's ModuleAttribute and
		/// ModuleDependencyAttribute; without a ModuleAttribute the name is the type's name.
		/// </summary>
		public ModuleInfo(Type moduleType)
		{
			var moduleAttribute = moduleType.GetCustomAttribute<ModuleAttribute>();
			ModuleName = !string.IsNullOrEmpty(moduleAttribute?.ModuleName) ? moduleAttribute.ModuleName : moduleType.Name;
			ModuleType = moduleType.AssemblyQualifiedName;
			InitializationMode = moduleAttribute != null && moduleAttribute.OnDemand ? InitializationMode.OnDemand : InitializationMode.WhenAvailable;
			DependsOn = new Collection<string>(moduleType.GetCustomAttributes<ModuleDependencyAttribute>().Select(d => d.ModuleName).ToList());
		}

		public string ModuleName { get; set; }

		public string ModuleType { get; set; }

		public Collection<string> DependsOn { get; set; }

		public InitializationMode InitializationMode { get; set; }

		public ModuleState State { get; set; }
	}
}
