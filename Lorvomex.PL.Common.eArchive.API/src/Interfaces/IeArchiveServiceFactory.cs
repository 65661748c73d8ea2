/*
 * Builds or resolves instances by Type, optionally by name, with ResolverOverride values. The
 * generic Resolve overloads return the instance as T, where T must be a reference type.
 */
using System;

namespace Lorvomex.PL.Common.eArchive.API.Interfaces
{
    public interface IeArchiveServiceFactory
    {
        object ConstructService(Type type);
        object ConstructService(Type type, string name);

        object Resolve(Type type, params ResolverOverride[] overrides);
        object Resolve(Type type, string name, params ResolverOverride[] overrides);

        T Resolve<T>(params ResolverOverride[] overrides)
            where T : class;
        T Resolve<T>(string name, params ResolverOverride[] overrides)
            where T : class;
    }
}
