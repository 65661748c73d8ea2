using System;
using System.Collections.Generic;
using System.Reflection;

namespace Lorvomex.PL.Common.eArchive.ConnectionCreator.Interfaces
{
    /// <summary>
    /// Opens the program session the wizard works in; disposing the scope closes it and goes back to the
    /// previous session.
    /// </summary>
    public interface ISessionScopeFactory
    {
        /// <summary>
        /// assemblyNames are extra assemblies to load into the session; null when none.
        /// </summary>
        IDisposable CreateSessionScope(IEnumerable<AssemblyName> assemblyNames);
    }
}
