/*
 * MSSQL-backed ICMNLibs that drives the common server and application runtime through two paired
 * phases. OpenSession and CloseSession handle the server session, and EnterInstance and
 * ExitInstance handle the application instance, with every step logged before and after. While
 * entering, it hooks the FModules list-completing event so that GetModulesToLoad supplies the
 * assembly list. That list is a fixed core set plus names from its own
 * AssemblyNamesListToLoadCompleting subscribers and from the run parameters. The owner tag
 * received on open is kept and passed back on close.
 */
using Cyvetro.Modules.Versions;
using Microsoft.Practices.Prism.Logging;
using PrilaDex.App.Interfaces;
using PrilaDex.CMNLibs.Interfaces;
using Lorvomex.Common;
using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Resources;
using Lorvomex.Common.UI.Controls;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;

namespace PrilaDex.CMNLibs.Module
{
    public class CMNLibs_MSSQL : ICMNLibs
    {
        private ILoggerFacade logger;
        private ICMNLibsRunParams iCMNRunParams;
        /// <summary>
        /// Filled by FCommonServer.OpenSession and handed back unchanged to
        /// FCommonServer.CloseSession.
        /// </summary>
        private string? sessionOwnerTag;
        private readonly IApplicationInfo applicationInfo;

        /// <summary>
        /// Raised from GetModulesToLoad so subscribers can add assembly names to the load list.
        /// </summary>
        public event AssemblyNamesListToLoadCompletingEventHandler? AssemblyNamesListToLoadCompleting;

        public CMNLibs_MSSQL(ILoggerFacade logger, ICMNLibsRunParams iCMNRunParams, IApplicationInfo applicationInfo)
        {
            this.logger = logger;
            this.iCMNRunParams = iCMNRunParams;
            this.applicationInfo = applicationInfo;
        }

        /// <summary>
        /// CMNLibsRunParams
        /// </summary>
        public ICMNLibsRunParams RunParams { get => iCMNRunParams; }

        /// <summary>
        /// OpenSession
        /// </summary>
        public void OpenSession()
        {
            logger.Log(string.Format("CMNLibs client='{0}' session='{1}' initialization (OpenSession)",
                iCMNRunParams.ClientId, iCMNRunParams.SessionId), Category.Info, Priority.Low);

            // Verify is applied to the server result before display resources and the message and
            // info box forms are set up.
            EVRIVIKUtility.Verify(FCommonServer.OpenSession(iCMNRunParams.SessionId, iCMNRunParams.UIAllowed, out sessionOwnerTag));
            FResources.DisplayManager = iCMNRunParams.DisplayResources;
            DaltedorMessageBoxForm.StaticConstruct();
            DaltedorInfoBoxForm.StaticConstruct();

            logger.Log(string.Format("CMNLibs client='{0}' session='{1}' initialized (OpenSession)",
                iCMNRunParams.ClientId, iCMNRunParams.SessionId), Category.Info, Priority.Low);
        }

        /// <summary>
        /// CloseSession
        /// </summary>
        public void CloseSession()
        {
            logger.Log(string.Format("CMNLibs client='{0}' session='{1}' deinitialization (CloseSession)",
                iCMNRunParams.ClientId, iCMNRunParams.SessionId), Category.Info, Priority.Low);

            // Closing is skipped unless the application reports Unloaded, so the call only logs
            // while an instance is still loaded.
            if (FApplication.State == ApplicationState.Unloaded)
            {
                EVRIVIKUtility.Verify(FCommonServer.CloseSession(iCMNRunParams.SessionId, sessionOwnerTag));
            }

            logger.Log(string.Format("CMNLibs client='{0}' session='{1}' deinitialized (CloseSession)",
                iCMNRunParams.ClientId, iCMNRunParams.SessionId), Category.Info, Priority.Low);
        }

        /// <summary>
        /// EnterInstance
        /// </summary>
        public void EnterInstance(string businessLine = "Lorvomex ERP")
        {
            logger.Log(string.Format("CMNLibs client='{0}' session='{1}' initialization (EnterInstance)",
                iCMNRunParams.ClientId, iCMNRunParams.SessionId), Category.Info, Priority.Low);

            // Attached before Preload and EnterInstance so the handler is in place if either
            // raises the event.
            FModules.ModulesListToLoadCompleting += FModules_ModulesListToLoadCompleting;
            EVRIVIKUtility.Verify(FCore.Preload());
            // The client id is passed for both of the first two arguments.
            EVRIVIKUtility.Verify(FApplication.EnterInstance(iCMNRunParams.ClientId, iCMNRunParams.ClientId, string.Empty, businessLine, null));
            // Maps by name: the ProductLine text must match a SageProductLine member, otherwise
            // FResources.ProductLine is left as it was.
            if (Enum.TryParse(applicationInfo.ProductLine.ToString(), out SageProductLine sageProductLine))
            {
                FResources.ProductLine = sageProductLine;
            }

            logger.Log(string.Format("CMNLibs client='{0}' session='{1}' initialized (EnterInstance)",
                iCMNRunParams.ClientId, iCMNRunParams.SessionId), Category.Info, Priority.Low);
        }

        /// <summary>
        /// ExitInstance
        /// </summary>
        public void ExitInstance()
        {
            logger.Log(string.Format("CMNLibs client='{0}' session='{1}' deinitialization (ExitInstance)",
                iCMNRunParams.ClientId, iCMNRunParams.SessionId), Category.Info, Priority.Low);

            // ExitInstance is called only when an instance is Loaded; in any other state the
            // method just logs.
            if (FApplication.State == ApplicationState.Loaded)
            {
                EVRIVIKUtility.Verify(FApplication.ExitInstance());
            }

            logger.Log(string.Format("CMNLibs client='{0}' session='{1}' deinitialized (ExitInstance)",
                iCMNRunParams.ClientId, iCMNRunParams.SessionId), Category.Info, Priority.Low);
        }
        /// <summary>
        /// Adapts the FModules callback's out parameter to the list built below.
        /// </summary>
        private void FModules_ModulesListToLoadCompleting(out IEnumerable<IModuleToLoad> modulesToLoad)
        {
            modulesToLoad = GetModulesToLoad();
        }

        /// <summary>
        /// GetModulesToLoad
        /// </summary>
        private List<IModuleToLoad> GetModulesToLoad()
        {
            List<IModuleToLoad> result = new List<IModuleToLoad>();
            // Builds the version, culture and key-token suffix for Cyvetro assemblies from the
            // loaded CyvetroVersionsModule assembly; if its Version is null the version part is
            // empty.
            string moduleNameSuffixFV = ", Version = " + typeof(CyvetroVersionsModule).Assembly.GetName().Version?.ToString() + ", Culture = neutral, PublicKeytoken = 0caf12c287a8ddfa";
            // Same kind of suffix for Lorvomex assemblies, taking its version from
            // EVRIVIKUtility.GetCoreVersion.
            string moduleNameSuffixC = ", Version = " + EVRIVIKUtility.GetCoreVersion().ToString() + ", Culture = neutral, PublicKeytoken = 94f0c0fc2739de1f";

            //core
            IList<IModuleToLoad> outmodulesToLoad;
            // Core modules go first, and the result order is core, the MSSQL DAL plugin, About,
            // then one of Versions or Administration, then extra entries.
            CResult.Verify(FModules.GetCoreCMNModulesToLoad(out outmodulesToLoad));
            result.AddRange(outmodulesToLoad);

            //MSSQL
            result.Add(new CModuleToLoad(new AssemblyName("Lorvomex.Modules.DALPlugin.MSSQL" + moduleNameSuffixC), true));

            result.Add(new CModuleToLoad(new AssemblyName("Lorvomex.Modules.About" + moduleNameSuffixC), true));
            // This flag chooses exactly one of two modules: the Cyvetro versions module when true,
            // the administration module when false.
            if (iCMNRunParams.RegisterCyvetroModulesVersion)
            {
                result.Add(new CModuleToLoad(new AssemblyName("Cyvetro.Modules.Versions" + moduleNameSuffixFV), true));
            }
            else
            {
                result.Add(new CModuleToLoad(new AssemblyName("Lorvomex.Modules.Administration" + moduleNameSuffixC), true));
            }

            if (AssemblyNamesListToLoadCompleting != null)
            {
                // The subscriber fills the out sequence, and each name is wrapped with the same
                // true flag used for the fixed entries.
                AssemblyNamesListToLoadCompleting(out IEnumerable<AssemblyName> modulesToLoad);
                foreach (var i in modulesToLoad)
                {
                    CModuleToLoad cmodulesToLoad = new CModuleToLoad(i, true);
                    // Entries that result.Contains reports as present are skipped, so a name
                    // already listed keeps its earlier position.
                    if (result.Contains(cmodulesToLoad))
                    {
                        continue;
                    }
                    result.Add(cmodulesToLoad);
                }
            }

            // Names from the run parameters come last and go through the same duplicate check.
            if (iCMNRunParams.AdditionalModulesToLoad != null)
            {
                foreach (var i in iCMNRunParams.AdditionalModulesToLoad)
                {
                    CModuleToLoad cmodulesToLoad = new CModuleToLoad(i, true);
                    if (result.Contains(cmodulesToLoad))
                    {
                        continue;
                    }
                    result.Add(cmodulesToLoad);
                }
            }

            return result;
        }
    }
}
