// Stand-in for Prism: Prism.Ioc extension methods over IContainerProvider.
using System;

namespace Prism.Ioc
{
	public static class ContainerProviderExtensions
	{
		public static T Resolve<T>(this IContainerProvider provider)
		{
			return (T)provider.Resolve(typeof(T));
		}

		public static T Resolve<T>(this IContainerProvider provider, string name)
		{
			return (T)provider.Resolve(typeof(T), name);
		}

		public static bool IsRegistered<T>(this IContainerProvider provider)
		{
			return provider is IContainerRegistry registry && registry.IsRegistered(typeof(T));
		}
	}
}
