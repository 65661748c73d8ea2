// Stand-in for Prism: Prism.Modularity.ModuleAttribute and ModuleDependencyAttribute, a module's name,
// whether it loads on demand, and the modules it needs first.
using System;

namespace Prism.Modularity
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ModuleAttribute : Attribute
	{
		public string ModuleName { get; set; }

		/// <summary>
		/// An on-demand module is not initialized at startup, only when it is asked for.
		/// </summary>
		public bool OnDemand { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class ModuleDependencyAttribute : Attribute
	{
		public ModuleDependencyAttribute(string moduleName)
		{
			ModuleName = moduleName;
		}

		public string ModuleName { get; }
	}
}
