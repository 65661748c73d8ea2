using System;
using System.Collections.Generic;
using System.Reflection;

namespace Lorvomex.MultiCompanyActions.Interfaces.Factories
{
    /// <summary>
    /// Opens the program session that a bulk run works in; disposing the scope closes it.
    /// </summary>
    public interface ISessionScopeFactory
    {
        /// <summary>
        /// assemblyNames are extra assemblies to load into the session; null when none were given.
        /// </summary>
        IDisposable CreateSessionScope(IEnumerable<AssemblyName> assemblyNames);
    }
}
