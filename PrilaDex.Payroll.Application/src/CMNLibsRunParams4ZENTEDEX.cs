/*
 * Supplies fixed run parameters to the inherited base class. The constructor takes the module code
 * from the application info and registers two extra module assemblies. The overrides report that
 * code as the client id, a session id built on first read, UI as allowed, a resource manager for
 * display text, and module-version registration as enabled.
 */
using PrilaDex.App.Interfaces;
using PrilaDex.CMNLibs.Interfaces;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.Windows;

namespace PrilaDex.Payroll.Application 
{
    class CMNLibsRunParams4ZENTEDEX : CMNLibsRunParamsBase
    {
        List<AssemblyName> additionalModulesToLoad = new List<AssemblyName>
        {
            typeof(Lorvomex.Modules.Login.LoginModule).Assembly.GetName()
            , typeof(Lorvomex.Modules.Aplication.WindowsForms.WindowsFormsModule).Assembly.GetName()
        };
        private string moduleCode;
        string sessionId;


        public CMNLibsRunParams4ZENTEDEX(IApplicationInfo appInfo) 
        {
            moduleCode = appInfo.ModuleCode;
            AddModulesToLoad(additionalModulesToLoad);
        }

        public override string ClientId => moduleCode;

        public override string SessionId
        {
            get
            {
                // The id is built once per instance and reused on every later read. A module code
                // M gives M followed by the 36-character text of a new GUID.
                if (sessionId == null)
                    sessionId = moduleCode + Guid.NewGuid().ToString();
                return sessionId;
            }
        }

        public override bool UIAllowed => true;

        public override ResourceManager DisplayResources => ZENTEDEXResourcesForCMN.ResourceManager;

        public override bool RegisterCyvetroModulesVersion => true;

    }
}
