/*
 * Base module that gives its subclass a separate server session and moves the application through
 * its lifecycle. On start it opens the session, hooks the module-list event to supply a fixed set
 * of modules, enters an application instance named after the subclass, and logs on to the firm. On
 * stop it logs off, exits the instance and closes the session, in the reverse order. Each step
 * runs only if the result so far reports success, and caught exceptions are recorded in the
 * returned result.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Reflection;

using Lorvomex.Common.Defs;

#endregion

namespace Lorvomex.Common.Application
{
    public abstract class SecondCommonSessionModule : CModule
    {
        #region Private Fields

        private String sessionId;
        /// <summary>
        /// Filled by OpenSession and passed back to CloseSession, so both calls use the same tag.
        /// </summary>
        private String sessionTag;
        private String clientId;
        
        #endregion

        #region Public Constructors

        /// <summary>
        /// Builds a session id from a new GUID, so each instance created this way opens its own
        /// session.
        /// </summary>
        public SecondCommonSessionModule()
            : this(EVRIVIKUtility.FormatString("SecondCommonSessionModule_Session_{0}", System.Guid.NewGuid()))
        {
        }

        public SecondCommonSessionModule(String sessionId)
            : base()
        {
            this.sessionId = sessionId;
            // GetType gives the runtime subclass name, not this base class name.
            this.clientId = this.GetType().Name;
        }

        #endregion

        #region Protected Properties

        protected String SessionId
        {
            get { return this.sessionId; }
        }

        #endregion

        #region Protected Methods

        protected override IResult Controller_InitializeModule(IModuleController controller)
        {
            CResult result = new CResult(base.Controller_InitializeModule(controller));

            // Reset to empty before start fills it through OpenSession.
            this.sessionTag = String.Empty;

            return result;
        }

        protected override IResult Controller_StartModule(IModuleController controller)
        {
            CResult result = new CResult(base.Controller_StartModule(controller));

            try
            {
                // Opening runs inside a SessionScope created without an id, whereas stopping uses
                // one bound to sessionId.
                using (new SessionScope())
                {
                    // Otworzenie nowej sesji na serwerze
                    result.Add(FCommonServer.OpenSession(this.sessionId, false, out this.sessionTag));
                    if (result.Success)
                    {
                        // Dolaczenie rozszerzonej obslugi przy ladowaniu modulow
                        FModules.ModulesListToLoadCompleting += new ModulesListToLoadCompletingEventHandler(FModules_ModulesListToLoadCompleting);

                        result.Add(FApplication.EnterInstance(clientId, EVRIVIKUtility.FormatString("{0}_{1}", clientId, Assembly.GetExecutingAssembly().GetName().Version)));

                        if (result.Success)
                        {
                            result.Add(FApplication.FirmLogOn());
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are added to the result instead of propagating to the caller.
                result.Add(e);
            }

            return result;
        }

        protected virtual void FModules_ModulesListToLoadCompleting(out IEnumerable<IModuleToLoad> modulesToLoad)
        {
            // The handler replaces the module list with five fixed entries; Subjects is the only
            // one created with false as its second argument.
            var list = new List<IModuleToLoad>();
            var partAssembly = ", Version = " + FEnvironment.Commons.Version
                             + ", Culture = neutral, PublicKeytoken = 94f0c0fc2739de1f";

            list.Add(new CModuleToLoad(new AssemblyName("Lorvomex.Modules.DAL" + partAssembly),
                true));
            list.Add(new CModuleToLoad(new AssemblyName("Lorvomex.Modules.DALPlugin.MSSQL" + partAssembly), true));
            list.Add(new CModuleToLoad(new AssemblyName("Lorvomex.Modules.Hierarchy" + partAssembly), true));
            list.Add(new CModuleToLoad(new AssemblyName("Lorvomex.Modules.Subjects" + partAssembly), false));
            list.Add(new CModuleToLoad(new AssemblyName("Lorvomex.Modules.Users" + partAssembly),
                true));

            modulesToLoad = list;
        }

        protected override IResult Controller_StopModule(IModuleController controller)
        {
            CResult result = new CResult(base.Controller_StopModule(controller));
            try
            {
                using (new SessionScope(sessionId))
                {
                    // If the base stop failed, none of these steps run and the session is left
                    // open.
                    if (result.Success)
                    {
                        result.Add(FApplication.FirmLogOff());

                        if (result.Success)
                        {
                            result.Add(FApplication.ExitInstance());

                            if (result.Success)
                            {
                                // Zamkniecie sesji na serwerze
                                result.Add(FCommonServer.CloseSession(sessionId, sessionTag));
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        #endregion
    }
}
