using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Practices.Prism.Logging;
using PrilaDex.App.Interfaces;
using PrilaDex.CMNLibs.Interfaces;
using PrilaDex.CMNLibs.Module;
using Lorvomex.PL.Common.eArchive.ConnectionCreator.Interfaces;

namespace Lorvomex.PL.Common.eArchive.ConnectionCreator.Infrastructure
{
    /// <summary>
    /// Each scope is a SessionController: a server session of its own with the instance entered,
    /// and the previous session back when it is disposed.
    /// </summary>
    public class SessionScopeFactory : ISessionScopeFactory
    {
        private readonly ISessionWithGUI session;
        private readonly IApplicationInfo applicationInfo;
        private readonly ICMNLibsRunParams cmnLibsRunParams;
        private readonly ILoggerFacade logger;

        public SessionScopeFactory(ISessionWithGUI session, IApplicationInfo applicationInfo, ICMNLibsRunParams cmnLibsRunParams, ILoggerFacade logger)
        {
            this.session = session;
            this.applicationInfo = applicationInfo;
            this.cmnLibsRunParams = cmnLibsRunParams;
            this.logger = logger;
        }

        public IDisposable CreateSessionScope(IEnumerable<AssemblyName> assemblyNames)
        {
            // The extra assemblies go with the run parameters, which the session loads its modules from.
            if (assemblyNames != null && cmnLibsRunParams is CMNLibsRunParamsBase runParams)
            {
                runParams.AddModulesToLoad(assemblyNames);
            }

            return new SessionController(cmnLibsRunParams, applicationInfo, session, logger);
        }
    }
}
