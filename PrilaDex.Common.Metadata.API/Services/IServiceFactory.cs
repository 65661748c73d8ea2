/*
 * ConstructService builds an object of a type, optionally under a registration name. The Resolve
 * overloads also take ResolverOverride values that change how the object is built.
 */
using System;

namespace PrilaDex.Common.Metadata.API.Services
{
    /// <summary>
    /// Builds services and other objects through the application container.
    /// </summary>
    public interface IServiceFactory
    {
        object ConstructService(Type type);
        object ConstructService(Type type, string name);

        /// <summary>
        /// Obsolete without a message, so every Resolve call compiles with a warning only.
        /// </summary>
        [Obsolete]
        object Resolve(Type type, params ResolverOverride[] overrides);
        [Obsolete]
        object Resolve(Type type, string name, params ResolverOverride[] overrides);

        [Obsolete]
        T Resolve<T>(params ResolverOverride[] overrides)
            where T : class;
        [Obsolete]
        T Resolve<T>(string name, params ResolverOverride[] overrides)
            where T : class;
    }
}
