/*
 * Exposes a Unity container as IServiceFactory, resolving by type and optional registration name.
 * The Resolve overloads accept the module's own ResolverOverride types and translate each into its
 * Unity equivalent before resolving; with no overrides they call the plain container resolve.
 */
using System;
using System.Linq;
using PrilaDex.Common.Metadata.API.Services;
using Unity;

namespace PrilaDex.Common.Metadata.Module
{
	public class ServiceFactory : IServiceFactory
	{
		private readonly IUnityContainer container;

		public ServiceFactory(IUnityContainer container)
		{
			this.container = container;
		}

		public object ConstructService(Type type)
		{
			return container.Resolve(type);
		}

		public object ConstructService(Type type, string name)
		{
			return container.Resolve(type, name);
		}

		[Obsolete]
		public object Resolve(Type type, params ResolverOverride[] overrides)
		{
			// An empty overrides array skips translation entirely.
			if (overrides.Length > 0)
				return container.Resolve(type, Translate(overrides));
			else
				return container.Resolve(type);
		}

		[Obsolete]
		public object Resolve(Type type, string name, params ResolverOverride[] overrides)
		{
			if (overrides.Length > 0)
				return container.Resolve(type, name, Translate(overrides));
			else
				return container.Resolve(type, name);
		}

		[Obsolete]
		public T Resolve<T>(params ResolverOverride[] overrides) where T : class
		{
			if (overrides.Length > 0)
				return container.Resolve<T>(Translate(overrides));
			else
				return container.Resolve<T>();
		}

		[Obsolete]
		public T Resolve<T>(string name, params ResolverOverride[] overrides) where T : class
		{
			if (overrides.Length > 0)
				return container.Resolve<T>(name, Translate(overrides));
			else
				return container.Resolve<T>(name);
		}

		[Obsolete]
		private Unity.Resolution.ResolverOverride[] Translate(ResolverOverride[] overrides)
		{
			// Overrides of unrecognised types translate to null and are dropped here, so they are
			// ignored instead of causing a failure.
			return overrides
				.Select(x => Translate(x))
				.Where(x => x != null)
				.ToArray();
		}

		[Obsolete]
		private Unity.Resolution.ResolverOverride Translate(ResolverOverride x)
		{
			switch (x)
			{
				case ParameterOverride px:
					return new Unity.Resolution.ParameterOverride(px.Key, px.Value);
				case DependencyOverride dx:
					return new Unity.Resolution.DependencyOverride(dx.Key, dx.Value);
				case PropertyOverride px:
					return new Unity.Resolution.PropertyOverride(px.Key, px.Value);
				// The inner value of a TypeBasedOverride is itself translated recursively, so a
				// nested override of a known type becomes a Unity one too.
				case TypeBasedOverride tbx:
					return new Unity.Resolution.TypeBasedOverride(tbx.Key, Translate(tbx.Value));
			}

			return null;
		}
	}
}
