/*
 * Plain settable holder for the run parameters that CMNLibs_MSSQL and SessionController read when
 * opening a session and choosing modules to load.
 */
using PrilaDex.CMNLibs.Interfaces;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;

namespace PrilaDex.CMNLibs.Module
{
    internal class CMNLibsRunParamsWiz : ICMNLibsRunParams
    {
        /// <summary>
        /// Leaves every property at its default (null or false), so callers set them one by one.
        /// </summary>
        public CMNLibsRunParamsWiz()
        { }

        public CMNLibsRunParamsWiz(string clientId, string sessionId,
           bool uIAllowed, bool registerCyvetroModulesVersion, IEnumerable<AssemblyName> additionalModulesToLoad,
           ResourceManager displayResources)
        {
            ClientId = clientId;
            SessionId = sessionId;
            UIAllowed = uIAllowed;
            RegisterCyvetroModulesVersion = registerCyvetroModulesVersion;
            AdditionalModulesToLoad = additionalModulesToLoad;
            DisplayResources = displayResources;
        }

        public string ClientId { get; set; }
        public string SessionId { get; set; }
        public bool UIAllowed { get; set; }
        public bool RegisterCyvetroModulesVersion { get; set; }
        /// <summary>
        /// May stay null; CMNLibs_MSSQL.GetModulesToLoad then adds no extra modules from here.
        /// </summary>
        public IEnumerable<AssemblyName> AdditionalModulesToLoad { get; set; }
        public ResourceManager DisplayResources { get; set; }
    }
}
