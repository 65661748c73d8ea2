using System;
using System.Resources;
using PrilaDex.CMNLibs.Interfaces;

namespace HandelHost
{
    /// <summary>
    /// The host's run parameters (the log-in service takes the host's session from them): a session of
    /// its own, no user interface of the CMN libraries, no module versions to register.
    /// </summary>
    public class HostRunParams : CMNLibsRunParamsBase
    {
        private readonly string sessionId = "HandelHost" + Guid.NewGuid();

        public override string ClientId => "HandelHost";

        public override string SessionId => sessionId;

        public override bool UIAllowed => false;

        public override ResourceManager DisplayResources => null;

        public override bool RegisterCyvetroModulesVersion => false;
    }
}
