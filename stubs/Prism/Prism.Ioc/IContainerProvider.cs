// Stand-in for Prism: Prism.Ioc.IContainerProvider, the resolving side of the dependency container.
using System;

namespace Prism.Ioc
{
	public interface IContainerProvider
	{
		object Resolve(Type type);

		object Resolve(Type type, string name);
	}
}
