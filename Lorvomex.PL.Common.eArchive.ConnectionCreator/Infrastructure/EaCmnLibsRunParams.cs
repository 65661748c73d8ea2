using System;
using System.Resources;
using PrilaDex.App.Interfaces;
using PrilaDex.CMNLibs.Interfaces;

namespace Lorvomex.PL.Common.eArchive.ConnectionCreator.Infrastructure
{
    /// <summary>
    /// Run parameters of the CMN session the connection wizard opens its companies in (registered by
    /// name "eArchiveCmnLibsRunParams"). The session runs without CMN's own windows: the wizard shows
    /// what there is to show.
    /// </summary>
    public class EaCmnLibsRunParams : CMNLibsRunParamsBase
    {
        private readonly string moduleCode;
        private string sessionId;

        public EaCmnLibsRunParams(IApplicationInfo appInfo)
        {
            moduleCode = appInfo.ModuleCode;
        }

        public override string ClientId => moduleCode;

        public override string SessionId
        {
            get
            {
                // Created once per instance: a session of its own beside the program's main one.
                if (sessionId == null)
                    sessionId = moduleCode + Guid.NewGuid().ToString();
                return sessionId;
            }
        }

        public override bool UIAllowed => false;

        public override ResourceManager DisplayResources => null;

        public override bool RegisterCyvetroModulesVersion => false;
    }
}
