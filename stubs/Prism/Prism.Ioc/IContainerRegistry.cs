// Stand-in for Prism: Prism.Ioc.IContainerRegistry, the registering side of the dependency container.
using System;

namespace Prism.Ioc
{
	public interface IContainerRegistry
	{
		IContainerRegistry RegisterInstance(Type type, object instance);

		IContainerRegistry RegisterSingleton(Type from, Type to);

		IContainerRegistry RegisterSingleton(Type from, Type to, string name);

		IContainerRegistry RegisterSingleton(Type type, Func<IContainerProvider, object> factoryMethod);

		IContainerRegistry Register(Type from, Type to);

		IContainerRegistry Register(Type from, Type to, string name);

		IContainerRegistry Register(Type type, Func<IContainerProvider, object> factoryMethod);

		/// <summary>
		/// Prism's own interface also has IsRegistered(Type, string); this stub has only the
		/// unnamed check.
		/// </summary>
		bool IsRegistered(Type type);
	}
}
