// Stand-in for Prism: Prism.Ioc generic extension methods over IContainerRegistry.
using System;

namespace Prism.Ioc
{
	public static class ContainerRegistryExtensions
	{
		public static IContainerRegistry RegisterInstance<TInterface>(this IContainerRegistry containerRegistry, TInterface instance)
		{
			return containerRegistry.RegisterInstance(typeof(TInterface), instance);
		}

		public static IContainerRegistry RegisterSingleton<T>(this IContainerRegistry containerRegistry)
		{
			return containerRegistry.RegisterSingleton(typeof(T), typeof(T));
		}

		public static IContainerRegistry RegisterSingleton<TFrom, TTo>(this IContainerRegistry containerRegistry) where TTo : TFrom
		{
			return containerRegistry.RegisterSingleton(typeof(TFrom), typeof(TTo));
		}

		public static IContainerRegistry RegisterSingleton<TFrom, TTo>(this IContainerRegistry containerRegistry, string name) where TTo : TFrom
		{
			return containerRegistry.RegisterSingleton(typeof(TFrom), typeof(TTo), name);
		}

		public static IContainerRegistry RegisterSingleton<T>(this IContainerRegistry containerRegistry, Func<IContainerProvider, T> factoryMethod)
		{
			return containerRegistry.RegisterSingleton(typeof(T), c => factoryMethod(c));
		}

		/// <summary>
		/// Prism's own form: the factory returns object (e.g. a helper method building the instance).
		/// </summary>
		public static IContainerRegistry RegisterSingleton<T>(this IContainerRegistry containerRegistry, Func<IContainerProvider, object> factoryMethod)
		{
			return containerRegistry.RegisterSingleton(typeof(T), factoryMethod);
		}

		public static IContainerRegistry Register<T>(this IContainerRegistry containerRegistry)
		{
			return containerRegistry.Register(typeof(T), typeof(T));
		}

		public static IContainerRegistry Register<TFrom, TTo>(this IContainerRegistry containerRegistry) where TTo : TFrom
		{
			return containerRegistry.Register(typeof(TFrom), typeof(TTo));
		}

		public static IContainerRegistry Register<TFrom, TTo>(this IContainerRegistry containerRegistry, string name) where TTo : TFrom
		{
			return containerRegistry.Register(typeof(TFrom), typeof(TTo), name);
		}

		public static IContainerRegistry Register<T>(this IContainerRegistry containerRegistry, Func<IContainerProvider, T> factoryMethod)
		{
			return containerRegistry.Register(typeof(T), c => factoryMethod(c));
		}

		/// <summary>
		/// Prism's own form: the factory returns object (e.g. a helper method building the instance).
		/// </summary>
		public static IContainerRegistry Register<T>(this IContainerRegistry containerRegistry, Func<IContainerProvider, object> factoryMethod)
		{
			return containerRegistry.Register(typeof(T), factoryMethod);
		}

		public static bool IsRegistered<T>(this IContainerRegistry containerRegistry)
		{
			return containerRegistry.IsRegistered(typeof(T));
		}

		/// <summary>
		/// For a value that is both provider and registry, where the provider's and the registry's
		/// IsRegistered would be ambiguous.
		/// </summary>
		public static bool IsRegistered<T>(this IContainerExtension containerExtension)
		{
			return containerExtension.IsRegistered(typeof(T));
		}
	}
}
