// Stand-in for Prism: Prism.Ioc.IContainerRegistry, the registering side of the dependency container.
using System;

namespace Prism.Ioc
{
	public interface IContainerRegistry
	{
		bool IsRegistered(Type type);
	}
}
