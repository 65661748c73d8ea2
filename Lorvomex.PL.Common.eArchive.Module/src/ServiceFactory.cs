/*
 * Resolves objects from a Unity container for callers that only know the eArchive service-factory
 * interface. ConstructService resolves by type, or by type and registration name. The obsolete
 * Resolve overloads also accept the API's own override objects, which Translate turns into Unity
 * resolver overrides before resolving. Override kinds that Translate does not know are dropped,
 * and an empty override list takes the plain resolve path.
 */
using System.Collections.Concurrent;
using System.Linq;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.ConnectionCreator;
using Lorvomex.PL.Common.eArchive.Infrastructure.Config;
using Lorvomex.PL.Common.eArchive.Infrastructure.Interfaces;
using Lorvomex.PL.Common.eArchive.Infrastructure.Managers;
using Lorvomex.PL.Common.eArchive.Infrastructure.Operations;
using Lorvomex.PL.Common.eArchive.Infrastructure.Repositories;
using Lorvomex.PL.Common.eArchive.Infrastructure.RestApi;
using Lorvomex.PL.Common.eArchive.Infrastructure.Services;
using Unity;
using ResolverOverride = Unity.Resolution.ResolverOverride;
using Unity.Lifetime;

namespace Lorvomex.PL.Common.eArchive.Module
{
    public class ServiceFactory : IeArchiveServiceFactory
    {
        /// <summary>
        /// Every method resolves from this one container, so what each call returns depends on the
        /// lifetimes registered in it.
        /// </summary>
        private readonly IUnityContainer container;

        public ServiceFactory(IUnityContainer container)
        {
            this.container = container;
        }

        public object ConstructService(System.Type type)
        {
            return this.container.Resolve(type);
        }

        public object ConstructService(System.Type type, string name)
        {
            // The empty override array selects Unity's named Resolve overload, which looks up the
            // registration made under that name.
            return this.container.Resolve(type, name, new ResolverOverride[0]);
        }

        [System.Obsolete]
        public object Resolve(System.Type type, params Lorvomex.PL.Common.eArchive.API.Interfaces.ResolverOverride[] overrides)
        {
            // An empty params array, as when a caller passes no overrides, skips translation and
            // resolves without overrides; the other Resolve overloads follow the same pattern.
            if (overrides.Length != 0)
            {
                return this.container.Resolve(type, Translate(overrides));
            }
            return this.container.Resolve(type);
        }

        [System.Obsolete]
        public object Resolve(System.Type type, string name, params Lorvomex.PL.Common.eArchive.API.Interfaces.ResolverOverride[] overrides)
        {
            if (overrides.Length != 0)
            {
                return this.container.Resolve(type, name, Translate(overrides));
            }
            return this.container.Resolve(type, name, new ResolverOverride[0]);
        }

        [System.Obsolete]
        public T Resolve<T>(params Lorvomex.PL.Common.eArchive.API.Interfaces.ResolverOverride[] overrides) where T : class
        {
            if (overrides.Length != 0)
            {
                return this.container.Resolve<T>(Translate(overrides));
            }
            return this.container.Resolve<T>();
        }

        [System.Obsolete]
        public T Resolve<T>(string name, params Lorvomex.PL.Common.eArchive.API.Interfaces.ResolverOverride[] overrides) where T : class
        {
            if (overrides.Length != 0)
            {
                return this.container.Resolve<T>(name, Translate(overrides));
            }
            return this.container.Resolve<T>(name);
        }

        [System.Obsolete]
        private ResolverOverride[] Translate(Lorvomex.PL.Common.eArchive.API.Interfaces.ResolverOverride[] overrides)
        {
            // Each override is translated and the nulls are removed. Three overrides, one of an
            // unrecognised kind, yield a two-element Unity array; if none are recognised, Unity is
            // still called, with an empty array.
            return overrides
                .Select(x => Translate(x))
                .Where(x => x != null)
                .ToArray();
        }

        [System.Obsolete]
        private ResolverOverride Translate(Lorvomex.PL.Common.eArchive.API.Interfaces.ResolverOverride x)
        {
            // The kinds are tested in this order and the first successful cast wins, so an object
            // that is an instance of more than one of these types is translated as the earliest
            // one.
            var paramterOverride = x as Lorvomex.PL.Common.eArchive.API.Interfaces.ParameterOverride;
            if (paramterOverride != null)
            {
                return new Unity.Resolution.ParameterOverride(paramterOverride.Key, paramterOverride.Value);
            }

            var dependencyOverride = x as Lorvomex.PL.Common.eArchive.API.Interfaces.DependencyOverride;
            if (dependencyOverride != null)
            {
                return new Unity.Resolution.DependencyOverride(dependencyOverride.Key, dependencyOverride.Value);
            }

            var propertyOverride = x as Lorvomex.PL.Common.eArchive.API.Interfaces.PropertyOverride;
            if (propertyOverride != null)
            {
                return new Unity.Resolution.PropertyOverride(propertyOverride.Key, propertyOverride.Value);
            }

            var typeBasedOverride = x as Lorvomex.PL.Common.eArchive.API.Interfaces.TypeBasedOverride;
            if (typeBasedOverride != null)
            {
                // The nested value is translated by a recursive call to this same method, so a
                // type-based override can wrap any of the four supported kinds.
                return new Unity.Resolution.TypeBasedOverride(
                    typeBasedOverride.Key,
                    Translate(typeBasedOverride.Value));
            }

            // Unknown kinds and null elements end here; the array overload filters these nulls
            // out.
            return null;
        }
    }
}
