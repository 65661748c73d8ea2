/*
 * Ties a CommonData session to the lifetime of the application's firm log-on. Log-on and log-off
 * events are subscribed in InternalPrepare. While a firm is logged on, state changes of the module
 * bound in _BindDALModule are watched. When that module goes from Starting to Started and the
 * session requires WithCommonData, _CommonDataCreate runs: it checks the connection settings,
 * opens a CommonData session, records its tag in openTags, enters the CommonData application
 * instance, configures plugins and authenticates. When the watched module goes from Started to
 * Stopping, _CommonDataDestroy reverses these steps and closes the session by its stored tag.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Net;

using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;
using Lorvomex.Common.Application;
using Lorvomex.Common.Subjects.Company;
using Lorvomex.Common.Subjects;
using Lorvomex.Common.Users;

using Lorvomex.Common.DAL;
using Cyvetro.CyvetroVersions;

namespace Lorvomex.Modules.CommonData
{
    /// <summary>
    /// Acts as a CModule whose own StartModule and StopModule do no work. Its behaviour comes from
    /// event handlers: FApplication log-on and log-off events, and the ModuleStateChanged event of
    /// another module.
    /// </summary>
    public sealed class CommonDataModule : CModule
    {
        //===============================================================================
        private const string COMMONDATA_GUID = "{4AAE6E6E-E9FC-4705-8AC9-303EC9C8A55D}";
        /// <summary>
        /// This constant is also the guid that _ForcedOnlyMirrorMode looks up in FModules. If no
        /// module is registered under it, every WithCommonData requirement is downgraded to
        /// OnlyMirror.
        /// </summary>
        protected override string ModuleGuid()
        {
            return COMMONDATA_GUID;
        }

        protected override string ModuleName()
        {
            return "Obsługa CommonData";
        }

        protected override string ModuleDesc()
        {
            return "Operacje pomocnicze przy uruchamianiu sesji CommonData";
        }


        /// <summary>
        /// Both dependencies are Required. The second guid is the same one that _BindDALModule and
        /// _UnbindDALModule resolve through FModules.
        /// </summary>
        protected override ICollection<ModuleDependency> GetDependentOnModules()
        {
            return new ModuleDependency[]
            {
                new ModuleDependency(this, 
                    "{C845E853-89C8-4a61-A03C-EAC55310E2E9}",
                    ModuleDependencyPresence.Required),

                new ModuleDependency(this, 
                    "{FAC69B63-B58D-41DD-B19E-C9C5F0782C8E}",
                    ModuleDependencyPresence.Required)
            };
        } 

        /// <summary>
        /// Maps each inner session id (CurrentSession.SessionId) to the tag that
        /// CommonData.OpenSession returned for it. Every access happens under lock on this
        /// dictionary. An entry is added or overwritten in _CommonDataCreate and removed in
        /// _CommonDataDestroy, right after CloseSession succeeds with that tag.
        /// </summary>
        private Dictionary<string, string> openTags = new Dictionary<string, string>();

        public CommonDataModule()
        {
            // Runs FLoginService's static setup when the module is constructed, before any log-on
            // handler can call into FLoginService.
            Lorvomex.Common.Users.FLoginService.StaticConstruct();
        }

        /// <summary>
        /// Prepares the base module first, then subscribes to firm log-on and log-off. Any
        /// exception is collected into the returned result instead of escaping to the caller.
        /// </summary>
        public override IResult InternalPrepare()
        {
            var result = new CResult("CommonDataModule.InternalPrepare");

            try
            {
                result.Check(base.InternalPrepare());

                FApplication.FirmLoggingOn += FApplication_FirmLoggingOn;
                FApplication.FirmLoggedOff += FApplication_FirmLoggedOff;                
            }
            catch (Exception exception)
            {
                result.Add(exception);
            }

            return result;
        }


        /// <summary>
        /// Detaches from the watched module when the firm logs off. After that, its state changes
        /// no longer start or stop CommonData for this module.
        /// </summary>
        private IResult FApplication_FirmLoggedOff(object sender, EventArgs args)
        {
            var result = new CResult("CommonDataModule.FApplication_FirmLoggedOff");

            try
            {
                _UnbindDALModule();
            }
            catch (Exception exception)
            {
                result.Add(exception);
            }

            return result;
        }

        /// <summary>
        /// Binds to the watched module first, so that later state changes can start CommonData.
        /// Then, for a session already in OnlyMirror state, it checks the configuration and refuses
        /// a database whose base type is Common. Any exception, including one raised by a verified
        /// call, goes into the returned result, so the log-on reports failure.
        /// </summary>
        private IResult FApplication_FirmLoggingOn(object sender, EventArgs args)
        {
            var result = new CResult("CommonDataModule.FApplication_FirmLoggingOn");

            try
            {
                _BindDALModule();

                if (result.Success && FCommonServer.CurrentSession != null &&
                    FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.OnlyMirror)
                {
                    IBaseRegInfo baseRegInfo;
                    // _GetCommonDataConfig also reloads the database config and runs
                    // _VerifyCommonDataConfig. A local setting that disagrees with the global
                    // configuration therefore already fails here, during log-on.
                    EVRIVIKUtility.Verify(_GetCommonDataConfig(out baseRegInfo));
                    BaseType baseType;
                    EVRIVIKUtility.Verify(FCommonServer.CommonData.GetBaseTypeEntity(out baseType));
                    if (baseType == BaseType.Common)
                    {
                        // The same message is added both as an error and as info, so the log-on
                        // result fails and also carries a readable reason.
                        result.Add(new CommonDataModuleGeneralException(
                            "Zalogowanie się do bazy danych typu 'Common Data' nie jest możliwe."));
                        result.AddInfo("Zalogowanie się do bazy danych typu 'Common Data' nie jest możliwe.");
                    }
                }
            }
            catch (Exception exception)
            {
                result.Add(exception);
            }

            return result;
        }

        /// <summary>
        /// Undoes InternalPrepare in reverse order: it unsubscribes both handlers first and only
        /// then unprepares the base module.
        /// </summary>
        public override IResult InternalUnprepare()
        {
            var result = new CResult("CommonDataModule.InternalUnprepare");

            try
            {
                FApplication.FirmLoggedOff -= FApplication_FirmLoggedOff;
                FApplication.FirmLoggingOn -= FApplication_FirmLoggingOn;
                
                result.Check(base.InternalUnprepare());                
            }
            catch (Exception exception)
            {
                result.Add(exception);
            }

            return result;
        }

        /// <summary>
        /// Resolves the module by guid at each log-on. If FModules returns null, nothing is bound,
        /// and CommonData is never initialized for that log-on.
        /// </summary>
        private void _BindDALModule()
        {
            IModule module;
            CResult.Verify(FModules.GetModule(new Guid("{FAC69B63-B58D-41DD-B19E-C9C5F0782C8E}"), out module));
            if (module != null)
            {
                module.Controller.ModuleStateChanged += DALModule_ModuleStateChanged;
            }
        }

        /// <summary>
        /// Uses the same guid lookup as _BindDALModule, so the handler is removed from the same
        /// module's controller that it was added to.
        /// </summary>
        private void _UnbindDALModule()
        {
            IModule module;
            CResult.Verify(FModules.GetModule(new Guid("{FAC69B63-B58D-41DD-B19E-C9C5F0782C8E}"), out module));
            if (module != null)
            {                
                module.Controller.ModuleStateChanged -= DALModule_ModuleStateChanged;
            }
        }

        /// <summary>
        /// Only two transitions do anything: Starting to Started may open CommonData, and Started
        /// to Stopping may close it. Any other state pair falls through the switch.
        /// </summary>
        private void DALModule_ModuleStateChanged(object sender, ModuleStateChangedEventArgs args)
        {
            switch (args.CurrentState)
            {
                case ModuleState.Started:
                    // A transition into Started from any state other than Starting is ignored, so
                    // CommonData is opened at most once per start of the watched module.
                    if (args.PreviousState == ModuleState.Starting)
                    {
                        CommonDataState req;
                        // The requirement is read from the server at each start, not cached, so it
                        // reflects the current session.
                        CResult.Verify(FCommonServer.CommonData.GetCommonDataSessionStateRequirement(out req));
                        // When this module is not registered under its own guid, a WithCommonData
                        // requirement is downgraded to OnlyMirror and no CommonData session is opened.
                        if (req == CommonDataState.WithCommonData && _ForcedOnlyMirrorMode())
                        {
                            //this application can run without CommonData initialized in this session
                            req = CommonDataState.OnlyMirror;
                        }

                        if (req == CommonDataState.WithCommonData)
                        {
                            // _InitializeCommonData has already rolled back any partial setup
                            // before it returns. Its result is then passed to CResult.Verify here.
                            CResult.Verify(_InitializeCommonData());
                        }
                    }
                    break;
                case ModuleState.Stopping:
                    //przy przechodzeniu ze stanu Starting do Started i złajdowania się w stanie errorowym modułu zostanie wywolane Stopping
                    //więc nalezy te zdarzenia rozróżniać
                    if (args.PreviousState == ModuleState.Started &&
                        Lorvomex.Common.Defs.FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.WithCommonData)
                    {
                        CResult.Verify(_DeinitializeCommonData());
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns true when no module is registered under COMMONDATA_GUID, which forces OnlyMirror
        /// mode in DALModule_ModuleStateChanged.
        /// </summary>
        private bool _ForcedOnlyMirrorMode()
        {
            IModule module;
            CResult.Verify(FModules.GetModule(new Guid(COMMONDATA_GUID), out module));
            return module == null;
        }

        /// <summary>
        /// Stopping this module does no CommonData teardown; that is driven by the watched module's
        /// Stopping transition instead.
        /// </summary>
        protected override IResult Controller_StopModule(IModuleController controller)
        {
            return new CResult("Zatrzymanie modułu CommonData");
        }
        /// <summary>
        /// Starting this module likewise opens nothing. The CommonData session is opened only from
        /// DALModule_ModuleStateChanged.
        /// </summary>
        protected override IResult Controller_StartModule(IModuleController controller)
        {
            return new CResult("Uruchomienie modułu CommonData");
        }

        /// <summary>
        /// Wraps _CommonDataCreate so that failures come back as a result. A
        /// CommonDataModuleGeneralException becomes user info carrying its own message; any other
        /// exception is added as is. After any failure, _DeinitializeCommonData is called, and its
        /// result is merged into this one.
        /// </summary>
        private IResult _InitializeCommonData()
        {
            CResult result = new CResult("Uruchomienie CommonData");

            try
            {
                _CommonDataCreate();
            }
            catch (Exception e)
            {
                CommonDataModuleGeneralException cde = e as CommonDataModuleGeneralException;
                if (cde != null)
                {
                    result.Add(new EVRIVIKUserInfo(cde.Message, new Exception[] { cde }));
                }
                else
                {       
                    result.Add(e);
                }

                // This rollback only acts if the session reports WithCommonData. It is the same
                // path that the Stopping transition uses.
                result.Add(_DeinitializeCommonData());
            }

            return result;
        }
        /// <summary>
        /// Runs the CommonData start-up in a fixed order: load and check the config, refuse a
        /// Common-type base, open and record the session, then switch into the CommonData session.
        /// Inside that session it registers versions, enters the instance, configures plugins,
        /// authenticates and logs the firm on. Every step either throws or verifies, so the first
        /// failure stops the sequence and is handled in _InitializeCommonData.
        /// </summary>
        private void _CommonDataCreate()
        {
            {
                IBaseRegInfo baseRegInfo;
                CResult.Verify(_GetCommonDataConfig(out baseRegInfo));

                BaseType type;
                CResult.Verify(FCommonServer.CommonData.GetBaseTypeEntity(out type));
                // The base-type check comes before the null check, so a Common-type base with no
                // connection parameters reports the type error first.
                if (type == BaseType.Common)
                {
                    throw new CommonDataModuleGeneralException("Otwierana baza jest typu \"Common\". Nie jest możliwa praca z nią w trybie \"Mirror\".");
                }

                // Every later step dereferences baseRegInfo, including
                // _CommonDataPluginsConfiguration and the instance name, so a missing
                // configuration has to stop here.
                if (baseRegInfo == null)
                {
                    throw new CommonDataModuleGeneralException("Brak parametrów połączeń do bazy CommonData");
                }

                FTrace.TraceEvent(EVRIVIKTraceEventType.Verbose, "CommonData.Create",
                            EVRIVIKUtility.FormatString("Inititializing CommonData: server:{0}, database:{1} in session: id = {2}",
                            baseRegInfo.Server, baseRegInfo.Base, FCommonServer.CurrentSession.SessionId));

                // The instance id is read before the lock and before SessionScope switches
                // sessions, so it comes from the outer session.
                string commonDataInstanceId = FApplication.InstanceId;

                // Opening the session and recording its tag happen under the same lock that
                // _CommonDataDestroy takes, so a destroy on another thread cannot see a
                // half-recorded entry.
                lock (this.openTags)
                {
                    string innerSessionId = FCommonServer.CurrentSession.SessionId;

                    string commonDataSessionTag;
                    // The returned tag is the only handle that CloseSession in _CommonDataDestroy
                    // accepts later.
                    CResult.Verify(FCommonServer.CommonData.OpenSession(out commonDataSessionTag));

                    if (TransScope.Mode == DTCMode.Simulated)
                    {
                        throw new CommonDataModuleGeneralException("Próba inicjalizacji połączenia CommonData w symulowanym trybie MS-DTC");
                    }

                    // The indexer overwrites the tag of a session that opened before.
                    // Dictionary.Add would throw on the duplicate key.
                    if (this.openTags.ContainsKey(innerSessionId))
                    {
                        this.openTags[innerSessionId] = commonDataSessionTag;
                    }
                    else
                    {
                       this.openTags.Add(innerSessionId, commonDataSessionTag);
                    }

                    // Both values are read while the outer application session is still current.
                    // The database guid is stored under "mirrorDBGuid" after the switch, and the
                    // upgrade flag decides the upgrade branch below.
                    Guid dbMirrorDatabaseGuid = DALFInitialization.DatabaseGuid;
                    bool upgradingScope = DatabaseUpgradingScope.Upgrading;

                    // Everything inside this scope runs against CommonDataSessionId, not the
                    // caller's own session id.
                    using (new SessionScope(FCommonServer.CurrentSession.CommonDataSessionId))
                    {
                        // musi byc zarejestrowana wersja DB i rejestr systemu, potrzebny do sprawdzenia czy SQLScript_DBVersion istnieje
                        EVRIVIKUtility.Verify(FModulesVersions.RegisterSystemVersions(FCyvetroVersions.SystemVersions));

                        #region Replikacja

                        // Both handlers are attached before EnterInstance. They are detached in
                        // the finally block of _CommonDataDestroy.
                        FModules.ModulesListToLoadCompleting += _CommonData_ModulesListToLoadCompleting;
                        FDALUpgrader.StartingUpgrade += _CommonData_DataUpgradeAllow;

                        // The instance name joins server and base with a dot. For example, server
                        // "SRV\SQL" and base "CD" give the name "SRV\SQL.CD".
                        CResult.Verify(FApplication.EnterInstance(commonDataInstanceId, baseRegInfo.Server + "." + baseRegInfo.Base));
                        FTrace.TraceEvent(EVRIVIKTraceEventType.Verbose, "CommonData.Create",
                                EVRIVIKUtility.FormatString("CommonData instance is successfully entered in session: id = {0}",
                                innerSessionId));

                        // Points every DAL plugin at the CommonData server and database before any
                        // authentication or firm log-on.
                        CResult.Verify(_CommonDataPluginsConfiguration(baseRegInfo));

                        // Only when upgrading does it authenticate early, under
                        // AllowUndefinedStateScope, and then upgrade the database and company.
                        // Authentication then runs a second time after FirmLogOn below.
                        if (upgradingScope)
                        {
                            using (new AllowUndefinedStateScope())
                            {
                                CResult.Verify(_CommonDataUserAuthenticate(baseRegInfo));
                            }
                            CResult.Verify(FCompany.UpgradeDBAndCompany());
                        }

                        CResult.Verify(FApplication.FirmLogOn());

                        // trzeba jeszcze zalogowac sie przez users
                        CResult.Verify(this._CommonDataUserAuthenticate(baseRegInfo));

                        #endregion

                        // Removes any stale value first, so that the Add below cannot fail on an
                        // existing key.
                        if (FCommonServer.CurrentSession.ContainsKey("mirrorDBGuid"))
                        {
                            FCommonServer.CurrentSession.Remove("mirrorDBGuid");
                        }
                        FCommonServer.CurrentSession.Add("mirrorDBGuid", dbMirrorDatabaseGuid);

                        //need CommonData opened to register new entities
                        CResult.Verify(DALFRegistration.RegisterEntitiesDefault(new DSReplication()));

                        //replication needs these tables when dataupgrading is not allowed
                        //(expected replication from not installed server)
                        DSReplication.ReplicationToDoDataTable todoTable = new DSReplication.ReplicationToDoDataTable();
                        // If the check reports that the table is missing, the reserved install
                        // command creates it. A table that is already installed is left alone.
                        bool tableInstalled = false;
                        CResult.Verify(FDALInstaller.IsTableInstalled(todoTable, null, out tableInstalled));
                        if (!tableInstalled)
                            CResult.Verify(DALFExec.ExecuteCmd(
                                "EVRIVIKReservedCommandInstallTable", todoTable));
                    }
                }
            }
        }

        /// <summary>
        /// Wraps the base result in a new CResult and adds no cleanup of its own.
        /// </summary>
        protected override IResult DeinitializeServices()
        {
            return new CResult(base.DeinitializeServices());
        }

        /// <summary>
        /// Saves the current password policy, swaps in a default CPasswordPolicy, and authenticates
        /// the CommonData user under the fixed group name. The saved policy is restored in finally,
        /// even when authentication fails. If GetPasswordPolicy itself throws, currentPolicy keeps
        /// the fresh CPasswordPolicy created above, and that is what gets restored. Errors are
        /// returned, not thrown.
        /// </summary>
        private IResult _CommonDataUserAuthenticate(IBaseRegInfo baseRegInfo)
        {
            CResult result = new CResult("_CommonDataUserAuthenicate");

            IPasswordPolicy currentPolicy = new CPasswordPolicy();
            try
            {
                EVRIVIKUtility.Verify(FUsers.GetPasswordPolicy(out currentPolicy));
                //temporarily replace password policy with the default one
                EVRIVIKUtility.Verify(FUsers.SetPasswordPolicy(new CPasswordPolicy()));

                string uname, pass;
                // The login and password are looked up by server and base name. They do not come
                // from baseRegInfo's own user fields.
                EVRIVIKUtility.Verify(FCommonServer.CommonData.GetLoginPwdFromSrvNBaseName(baseRegInfo.Server, baseRegInfo.Base, out uname, out pass));
                EVRIVIKUtility.Verify(FLoginService.AuthenticateUser("Grupa Firm", uname, false, new CUserPassword(pass)));
                FTrace.TraceEvent(EVRIVIKTraceEventType.Verbose, "CommonData.Initialize",
                        EVRIVIKUtility.FormatString("CommonData user authenticated in session: id ={0}", FCommonServer.CurrentSession.SessionId));
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            finally
            {
                // Change back to old password policy
                result.Check(FUsers.SetPasswordPolicy(currentPolicy));
            }

            return result;
        }

        /// <summary>
        /// Splits a server name at backslashes. The first non-empty segment becomes the host, and
        /// all later segments are joined into the suffix without separators. For example,
        /// "HOST\INST" gives "HOST" and "INST", and "HOST\A\B" gives "HOST" and "AB". For "\X" the
        /// empty first segment leaves the host empty, so "X" becomes the host. Null or empty input
        /// returns two empty strings and a successful result.
        /// </summary>
        private IResult _SplitSQLSrvName(string SQLSrvName, out string hostName, out string SQLSufix)
        {
            CResult result = new CResult("_SplitSQLSrvName");
            hostName = string.Empty;
            SQLSufix = string.Empty;

            if (String.IsNullOrEmpty(SQLSrvName))
            {
                return result;
            }

            try
            {
                string[] splittedName = SQLSrvName.Split('\\');
                foreach (string ss in splittedName)
                {
                    if (hostName.Equals(String.Empty))
                    {
                        hostName += ss;
                    }
                    else
                    {
                        SQLSufix += ss;
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Cross-checks the CommonData settings against the global configuration. It builds brInfo
        /// from the current plugin parameters, finds the global entry for the same database on the
        /// same machine, and maps it through InterDBConnections to its CommonData entry. That entry
        /// must equal baseRegInfo. A null baseRegInfo passes when no global data exists or no entry
        /// is found; a non-null one must be matched. Module exceptions are reported both as error
        /// and as info.
        /// </summary>
        private IResult _VerifyCommonDataConfig(IBaseRegInfo baseRegInfo)
        {
            CResult result = CResult.New("_VerifyCommonDataConfig");
            try
            {
                IBaseRegInfo brInfo;
                DALPluginsParametersByGuid plugParameters;
                EVRIVIKUtility.Verify(FDALPlugin.GetCurrentParameters(out plugParameters));
                EVRIVIKUtility.Verify(SetConf(plugParameters, out brInfo));

                CommonDatasAndAppBases cdab;
                EVRIVIKUtility.Verify(FCommonServer.CommonData.GetCommonDatasAndAppBasesFromGlobal(out cdab));

                // With no global configuration, a locally configured CommonData is refused. If
                // both are absent, nothing is checked.
                if (cdab == null && baseRegInfo != null)
                {
                    throw new CommonDataModuleGeneralException("Logowanie do bazy nie jest możliwe. Globalna konfiguracja z parametrami replikacji jest niedostępna. Skontaktuj się z administratorem systemu.");
                }

                IBaseRegInfo ibs = null;
                if (cdab != null)
                {
                    string hostName;
                    string SQLSufix;
                    // Only the SQL suffix of the local server takes part in the string match. The
                    // host is compared later by IP address.
                    result.Check(_SplitSQLSrvName(brInfo.Server, out hostName, out SQLSufix));
                    if (result.Error)
                    {
                        return result;
                    }
                    // "(local)" is replaced by the machine's host name. If Dns.GetHostName throws
                    // or returns empty, "(local)" stays and is passed to GetHostEntry.
                    if (hostName.Equals("(local)", StringComparison.CurrentCultureIgnoreCase))
                    {
                        string localHost = null;
                        try
                        {
                            localHost = Dns.GetHostName();
                        }
                        catch
                        {

                        }

                        if (!String.IsNullOrEmpty(localHost))
                        {
                            hostName = localHost;
                        }
                    }

                    IPHostEntry hostByName = null;
                    try
                    {
                        // A DNS lookup failure is turned into a module exception, so the catch at
                        // the end reports it as user info.
                        hostByName = Dns.GetHostEntry(hostName);
                    }
                    catch (Exception e)
                    {
                        throw new CommonDataModuleGeneralException("Błąd weryfikacji adresu DNS maszyny '{0}': '{1}'", hostName, e.Message);
                    }

                    foreach (IBaseRegInfo cdb in cdab.AppBases)
                    {
                        string cdbHostName;
                        string cdbSQLSufix;
                        result.Check(_SplitSQLSrvName(cdb.Server, out cdbHostName, out cdbSQLSufix));
                        if (result.Error)
                        {
                            return result;
                        }

                        // The base name and SQL suffix are compared without regard to case. For
                        // example, "srv\INST" base "App" matches "SRV.domain\inst" base "app", as
                        // long as both hosts share an IP address.
                        if (cdb.Base.Equals(brInfo.Base, StringComparison.OrdinalIgnoreCase) &&
                            cdbSQLSufix.Equals(SQLSufix, StringComparison.OrdinalIgnoreCase))
                        {
                            // Liczenie dla cdbHostName
                            IPHostEntry cdbhostdName = null;
                            try
                            {
                                cdbhostdName = Dns.GetHostEntry(cdbHostName);
                            }
                            catch (Exception e)
                            {
                                throw new CommonDataModuleGeneralException("Błąd weryfikacji adresu DNS maszyny '{0}': '{1}'", cdbHostName, e.Message);
                            }

                            if (_HostEntriesTheSame(cdbhostdName, hostByName))
                            {
                                Guid innerGuid;
                                // The first matching app base that has an InterDBConnections entry
                                // wins. Later candidates are not examined.
                                if (cdab.InterDBConnections.TryGetValue(cdb.BaseGuid, out innerGuid))
                                {
                                    ibs = cdab[innerGuid];
                                    break;
                                }
                            }
                        }
                    }

                    if (ibs != null)
                    {
                        // The comparison uses IBaseRegInfo.Equals on the global entry against the
                        // value read from the application database.
                        if (!ibs.Equals(baseRegInfo))
                        {
                            throw new CommonDataModuleGeneralException("Konfiguracja połączenia z CommonData w bazie aplikacji jest inna niż w konfiguracji globalnej.");
                        }
                    }
                    else
                    {
                        if (baseRegInfo != null)
                        {
                            // Found no matching global entry, yet CommonData is configured
                            // locally, so it is refused with the same message as when global data
                            // is missing.
                            throw new CommonDataModuleGeneralException("Logowanie do bazy nie jest możliwe. Globalna konfiguracja z parametrami replikacji jest niedostępna. Skontaktuj się z administratorem systemu.");
                        }
                    }
                }
            }
            catch (CommonDataModuleGeneralException commonDataEx)
            {
                // The same exception is both added as an error and copied into info, so callers
                // see the readable message.
                result.Add(commonDataEx);
                result.AddInfo(commonDataEx.Message);
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }


        /// <summary>
        /// Returns true as soon as any address of he1 equals any address of he2 byte for byte.
        /// Addresses of different lengths never match, so a 4-byte IPv4 address never equals a
        /// 16-byte IPv6 address. An empty address list on either side gives false.
        /// </summary>
        private static bool _HostEntriesTheSame(IPHostEntry he1, IPHostEntry he2)
        {
            foreach (IPAddress ip1 in he1.AddressList)
            {
                foreach (IPAddress ip2 in he2.AddressList)
                {
                    byte[] b1 = ip1.GetAddressBytes();
                    byte[] b2 = ip2.GetAddressBytes();

                    if (b1.Length == b2.Length)
                    {
                        bool eq = true;
                        for (int i = 0; i < b1.Length; i++)
                        {
                            if (b1[i] != b2[i])
                            {
                                eq = false;
                                break;
                            }
                        }

                        if (eq)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Clears the data history cache, reloads the database config, then reads and verifies the
        /// CommonData registration. baseRegInfo is assigned before the verify step runs, so a
        /// caller can receive a non-null value together with a failed result. A null registration
        /// is only traced as "not configured", not treated as an error.
        /// </summary>
        private IResult _GetCommonDataConfig(out IBaseRegInfo baseRegInfo)
        {
            baseRegInfo = null;

            CResult result = CResult.New("_GetCommonDataConfiged");

            try
            {
                FDataHistory.ClearCache();
                EVRIVIKUtility.Verify(DALFInitialization.LoadDatabaseConfig());
                EVRIVIKUtility.Verify(FCommonServer.CommonData.GetCommonDataBaseRegInfo(out baseRegInfo));
                EVRIVIKUtility.Verify(this._VerifyCommonDataConfig(baseRegInfo));

                if (baseRegInfo == null)
                {
                    FTrace.TraceEvent(EVRIVIKTraceEventType.Verbose, "CommonData.Initialize",
                    EVRIVIKUtility.FormatString("CommonData is not configured"));
                }
            }
            catch (Exception exception)
            {
                result.Add(exception);
            }

            return result;
        }

        /// <summary>
        /// Overwrites each plugin parameter it recognises by name, across all plugins, with the
        /// matching field of baseRegInfo. CreateMisingDB is forced to false, and names it does not
        /// recognise keep their values. The changed set is then passed to InitializeDALPlugins. The
        /// caller must pass a non-null baseRegInfo.
        /// </summary>
        private IResult _CommonDataPluginsConfiguration(IBaseRegInfo baseRegInfo)
        {
            CResult result = new CResult("_CommonDataPluginsConfiguration");

            try
            {
                DALPluginsParametersByGuid plugParams;
                EVRIVIKUtility.Verify(FDALPlugin.GetCurrentParameters(out plugParams));

                // Ustowienia connectstringa dla pluginu
                foreach (KeyValuePair<Guid, DALPluginParameterHolderList> pair in plugParams)
                {
                    foreach (DALPluginParameterHolder paramHolder in pair.Value)
                    {
                        switch (paramHolder.ParameterAttribute.Name)
                        {
                            case "SQLServer":
                                paramHolder.Value = baseRegInfo.Server;
                                break;
                            case "Database":
                                paramHolder.Value = baseRegInfo.Base;
                                break;
                            case "CreateMisingDB":
                                paramHolder.Value = false;
                                break;
                            case "SAIntegrated":
                                paramHolder.Value = baseRegInfo.DBAdminIntegrated;
                                break;
                            case "SAUser":
                                paramHolder.Value = baseRegInfo.DBAdminLogin;
                                break;
                            case "SAPwd":
                                paramHolder.Value = baseRegInfo.DBAdminPwd;
                                break;
                            case "Integrated":
                                paramHolder.Value = baseRegInfo.DBUserIntegrated;
                                break;
                            case "UserName":
                                paramHolder.Value = baseRegInfo.DBUserLogin;
                                break;
                            case "Password":
                                paramHolder.Value = baseRegInfo.DBUserPwd;
                                break;
                        }
                    }
                }

                EVRIVIKUtility.Verify(DALFInitialization.InitializeDALPlugins(plugParams));
            }
            catch (BadResultException badResEx)
            {
                // A BadResultException contributes the result it carries, not the exception
                // itself, so the original error details are kept.
                result.Add(badResEx.Result);
            }
            catch (Exception exception)
            {
                result.Add(exception);
            }

            return result;
        }
        /// <summary>
        /// Does nothing unless the session reports WithCommonData. Exceptions from
        /// _CommonDataDestroy are collected into the result, which lets _InitializeCommonData use
        /// this method as a rollback.
        /// </summary>
        private IResult _DeinitializeCommonData()
        {
            CResult result = new CResult("Zakończenie pracy z CommonData");

            try
            {
                if (FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.WithCommonData)
                {
                    FTrace.TraceEvent(EVRIVIKTraceEventType.Verbose, "CommonDat.Deinitialize", 
                        EVRIVIKUtility.FormatString("Destroying CommonData in session '{0}'", FCommonServer.CurrentSession.SessionId)); 
                    _CommonDataDestroy();
                    FTrace.TraceEvent(EVRIVIKTraceEventType.Verbose, "CommonDat.Deinitialize",
                        EVRIVIKUtility.FormatString("CommonData successfully destroyed in session '{0}'", FCommonServer.CurrentSession.SessionId));
                }
            }
            catch (Exception exception)
            {
                result.Add(exception);
            }

            return result;
        }

        /// <summary>
        /// Throws if the session is not WithCommonData. If CommonData was never initialized, or no
        /// tag was recorded for this session, nothing is closed. Otherwise it logs the user and
        /// firm out and exits the instance inside the CommonData session, detaches the handlers,
        /// closes the session with its stored tag and drops the openTags entry.
        /// </summary>
        private void _CommonDataDestroy()
        {
            if (FCommonServer.CurrentSession.CommonDataSessionState != CommonDataState.WithCommonData)
            {
                throw new InvalidOperationException("Bieżąca sesja nie ma otwartej sesji CommonData");
            }

            if (FCommonServer.CurrentSession.CommonDataInitialized)
            {
                lock (openTags) //Jeżeli nie chcemy wymagać sesji z poziomu FCommon server to trzeba zapamiętać zalogowanych użytkowników
                {
                    string innerSessionId = FCommonServer.CurrentSession.SessionId;

                    if (!openTags.ContainsKey(innerSessionId))
                    {
                        // This return also skips the final trace, so "destroyed successfully" is
                        // only logged on the other paths.
                        return;
                    }
                    using (new SessionScope(FCommonServer.CurrentSession.CommonDataSessionId))
                    {
                        // Poniżej to samo co w Logoffie
                        if (FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData)
                        {
                            try
                            {
                                // Each logout step checks the current user or application state
                                // first, so a partly completed start-up is unwound only as far as
                                // it got.
                                if (FLoginService.IsAnyUserLoggedIn())
                                {
                                    CResult.Verify(FLoginService.ResetAuthenticatedUser());
                                    FTrace.TraceEvent(EVRIVIKTraceEventType.Verbose, "CommonData.Destroy", EVRIVIKUtility.FormatString("CommonData user logged out in session '{0}'",
                                        innerSessionId));
                                }

                                if (FApplication.State == ApplicationState.FirmLoggedOn)
                                {
                                    CResult.Verify(FApplication.FirmLogOff());
                                }

                                FTrace.TraceEvent(EVRIVIKTraceEventType.Verbose, "CommonData.Destroy", EVRIVIKUtility.FormatString("CommonData firm logged out in session '{0}'",
                                    innerSessionId));

                                if (FApplication.State == ApplicationState.Loaded)
                                {
                                    CResult.Verify(FApplication.ExitInstance());
                                }
                            }
                            finally
                            {
                                // poniżej było pusto w event handlerach - remove'ujemy pusty event handler
                                FDALUpgrader.StartingUpgrade -= _CommonData_DataUpgradeAllow;
                                FModules.ModulesListToLoadCompleting -= _CommonData_ModulesListToLoadCompleting;
                            }

                            FTrace.TraceEvent(EVRIVIKTraceEventType.Verbose, "CommonData.Destroy", EVRIVIKUtility.FormatString("CommonData exited instance in session '{0}'",
                                innerSessionId));
                        }
                    }

                    // CloseSession runs after SessionScope has ended, back in the outer session.
                    // If it fails, the openTags entry stays in place.
                    CResult.Verify(FCommonServer.CommonData.CloseSession(openTags[innerSessionId]));
                    openTags.Remove(innerSessionId);
                }
            }

            FTrace.TraceEvent(EVRIVIKTraceEventType.Verbose, "CommonData.Destroy",
                EVRIVIKUtility.FormatString("CommonData session destroyed successfully in session '{0}'", FCommonServer.CurrentSession.SessionId));
        }

        private static void _CommonData_ModulesListToLoadCompleting(out IEnumerable<IModuleToLoad> modulesToLoad)
        {
            List<IModuleToLoad> moduleList = new List<IModuleToLoad>();

            string tail = ", Version = " + EVRIVIKUtility.GetCoreVersion().ToString() +
                ", Culture = neutral, PublicKeytoken = 94f0c0fc2739de1f";

            moduleList.Add(new CModuleToLoad(new AssemblyName("Lorvomex.Modules.Administration" + tail), true));
            moduleList.Add(new CModuleToLoad(new AssemblyName("Lorvomex.Modules.DAL" + tail), true));
            moduleList.Add(new CModuleToLoad(new AssemblyName("Lorvomex.Modules.DALPlugin.MSSQL" + tail), true));
            moduleList.Add(new CModuleToLoad(new AssemblyName("Lorvomex.Modules.Hierarchy" + tail), true));
            moduleList.Add(new CModuleToLoad(new AssemblyName("Lorvomex.Modules.Options" + tail), true));
            moduleList.Add(new CModuleToLoad(new AssemblyName("Lorvomex.Modules.Subjects" + tail), false)); //required only for Repliction
            moduleList.Add(new CModuleToLoad(new AssemblyName("Lorvomex.Modules.Users" + tail), true));
            moduleList.Add(new CModuleToLoad(new AssemblyName("Lorvomex.Modules.Conflicts" + tail), true));
            moduleList.Add(new CModuleToLoad(new AssemblyName("Lorvomex.Modules.Company" + tail), true));

            modulesToLoad = moduleList;
        }

        private static void _CommonData_DataUpgradeAllow(object sender, StartingUpgradeEventArgs e)
        {
        }

        /// <summary>
        /// Builds a new CBaseRegInfo from the plugin parameters. An empty Server or Database value
        /// keeps the earlier value, so across several plugins the last non-empty one wins; a null
        /// value passes the empty-string check and is assigned. The boolean casts throw on null,
        /// and that exception goes into the result. It also sets CreateMisingDB to false on the
        /// holders passed in.
        /// </summary>
        private IResult SetConf(DALPluginsParametersByGuid ps, out IBaseRegInfo baseRegInfo)
        {
            baseRegInfo = new CBaseRegInfo();
            CResult result = EVRIVIKParamsValidator.Validate("CommonDataModule.SetBaseRegInfoWithPluginParameters",
                new CParamValidator("ps", ps));

            try
            {
                foreach (KeyValuePair<Guid, DALPluginParameterHolderList> pair in ps)
                {
                    foreach (DALPluginParameterHolder paramHolder in pair.Value)
                    {
                        switch (paramHolder.ParameterAttribute.Name)
                        {
                            case "SQLServer":
                                baseRegInfo.Server = ((string)(paramHolder.Value) != string.Empty) ? (string)(paramHolder.Value) : baseRegInfo.Server;
                                break;
                            case "Database":
                                baseRegInfo.Base = ((string)(paramHolder.Value) != string.Empty) ? (string)(paramHolder.Value) : baseRegInfo.Base;
                                break;
                            case "CreateMisingDB":
                                paramHolder.Value = false;
                                break;
                            case "SAIntegrated":
                                baseRegInfo.DBAdminIntegrated = (bool)(paramHolder.Value);
                                break;
                            case "SAUser":
                                baseRegInfo.DBAdminLogin = !(paramHolder.Value == null) ? paramHolder.Value.ToString() : null;
                                break;
                            case "SAPwd":
                                baseRegInfo.DBAdminPwd = !(paramHolder.Value == null) ? paramHolder.Value.ToString() : null;
                                break;
                            case "Integrated":
                                baseRegInfo.DBUserIntegrated = (bool)(paramHolder.Value);
                                break;
                            case "UserName":
                                baseRegInfo.DBUserLogin = !(paramHolder.Value == null) ? paramHolder.Value.ToString() : null;
                                break;
                            case "Password":
                                baseRegInfo.DBUserPwd = !(paramHolder.Value == null) ? paramHolder.Value.ToString() : null;
                                break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                result.Add(exception);
            }

            return result;
        }
    }
}
