/*
 * Opens, attaches, closes and checks company databases through the main DAL plugin, and keeps each
 * database's product line, database type and module set in line with the running application. Many
 * public methods build a CResult, confirm with DALFRegistration.CommandExists that a named
 * reserved command is registered, run it through DALFExec.ExecuteCmd and read typed values back
 * from ResultData. Event handlers, automation switches and conversion flags live in a CSessionData
 * object stored in the current session, so each subscription and flag applies only to that
 * session. OpenDatabase and AttachDatabase run their checks in a fixed order and end in
 * CheckCanWorkOnSageSystemDatabase, which chains the system marker, business line, product line,
 * database type and module checks. The static isAzure flag is refreshed only by
 * CheckServerTypeIsAzure and picks the Azure variant of the user and login commands.
 */
using PrilaDex.Tools;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL.Validation;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;
using Lorvomex.Common.Resources;
using Lorvomex.Common.Versions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using Extensions = System.Xml.Schema.Extensions;

namespace Lorvomex.Common.DAL
{
    public static class FDatabase
    {
        #region Constants

        /// <summary>
        /// CheckIfSqlServerIsSupported accepts a server only when the fourth space-separated token
        /// of its version string parses to an integer in this list. Any other integer, a token that
        /// does not parse, or a string with fewer than four tokens is reported as unsupported.
        /// </summary>
        private readonly static int[] _supportedSqlVersions = {2017, 2019, 2022, 2025};

        /// <summary>
        /// Name of the global configuration entry read when an instance is entered. When the entry
        /// exists, its boolean is copied into the session's AllowAllSageDatabasesConversion flag;
        /// when it does not, the flag keeps its current value, which is false in a new session.
        /// </summary>
        private const string ConfigKey_AllowAllSageDatabasesConversion = "AllowAllSageDatabasesConversion";

        /// <summary>
        /// Evaluates to 123. ValidateDBName rejects any longer name, so a 123-character name passes
        /// and a 124-character one fails.
        /// </summary>
        public const int DBNameMaxLength = (128 - 5);
        /// <summary>
        /// Key under which the application's business product line is stored in database
        /// configuration. InsertBusinessLineInfo writes it and ValidateBusinessLine compares it for
        /// databases at version 20.0 or higher.
        /// </summary>
        private const string BusinessProductLineConfigName = "BusinessProductLine";

        /// <summary>
        /// Static field shared by every session in the process, unlike the values in CSessionData.
        /// It starts false and changes only in CheckServerTypeIsAzure, so IsAzure reflects the last
        /// server that method asked about.
        /// </summary>
        private static bool isAzure = false;

        /// <summary>
        /// Sent as the defaultfillfactor parameter when PrepareDefaultDBIndexesSettingsData asks
        /// the server to generate index settings.
        /// </summary>
        private const int DEFAULT_FILL_FACTOR = 80;
        private const bool DEFAULT_PAD_INDEX = false;
        private const bool DEFAULT_STATISTICS_NO_RECOMPUTE = false;
        /// <summary>
        /// Threshold RebuildDBIndexesData falls back to when the DbSizeToRebuildIndexesPerTable app
        /// setting is missing, not an integer, or zero.
        /// </summary>
        private const int DEFAULT_REBUILD_INDEXES_PER_TABLE_DB_SIZE = 20;

        #endregion

        #region Objects

        #endregion

        #region Properties

        /// <summary>
        /// Looked up in the current session under the key "FDatabase", the type's Name, and created
        /// and stored on first access. Each session therefore sees its own handlers and flags, and
        /// a fresh session starts from the CSessionData defaults.
        /// </summary>
        private static CSessionData SessionData
        {
            get
            {
                string key = typeof(FDatabase).Name;
                CSessionData result = FCommonServer.CurrentSession.GetData<CSessionData>(key);
                if (result == null)
                {
                    result = new CSessionData();
                    FCommonServer.CurrentSession[key] = result;
                }
                return result;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Has no body. Calling it still forces the static constructor to run first, as calling any
        /// static member does, so the SessionOpened subscription is in place afterwards.
        /// </summary>
        public static void StaticConstruct() { }

        /// <summary>
        /// Runs once per process and hooks SessionOpened. That handler then hooks the
        /// instance-entry and firm-logon events, which load the conversion switch and check the
        /// business line.
        /// </summary>
        static FDatabase()
        {
            FCommonServer.SessionOpened += FCommonServer_SessionOpened;
        }

        /// <summary>
        /// Runs for every opened session and attaches the two FApplication handlers that follow.
        /// </summary>
        private static void FCommonServer_SessionOpened(object sender, SessionArgs e)
        {
            FApplication.EnteredInstance += FApplication_EnteredInstance;
            FApplication.FirmLoggingOn += FApplication_FirmLoggingOn;
        }

        /// <summary>
        /// If the existence check fails, that error is returned and the session flag is left
        /// untouched. If the entry is missing, the flag also stays as it was. Only an existing
        /// entry whose value is read successfully changes the flag.
        /// </summary>
        private static IResult FApplication_EnteredInstance(object sender, EventArgs args)
        {
            CResult result = new CResult("FDatabase_EnteredInstance");
            bool entityExists = false;
            result.Check(FConfig.EntityExists(ConfigKey_AllowAllSageDatabasesConversion, ConfigEntryScope.Global, out entityExists));
            if (result.Error) return result;

            if (entityExists)
            {
                bool allowConversion = false;
                if (!result.Check(FConfig.GetEntityValue(ConfigKey_AllowAllSageDatabasesConversion, ConfigEntryScope.Global, out allowConversion)).Success)
                    return result;

                SessionData.AllowAllSageDatabasesConversion = allowConversion;
            }
            return result;
        }

        /// <summary>
        /// Runs while a firm is logging on and passes back the business-line validation.
        /// ValidateBusinessLine swallows its own exceptions, so only errors it added explicitly
        /// come back here.
        /// </summary>
        private static IResult FApplication_FirmLoggingOn(object sender, EventArgs args)
        {
            CResult result = new CResult("FDatabase_FirmLoggingOn");
            result.Add(ValidateBusinessLine());

            return result;
        }

        /// <summary>
        /// Session flag. Combined with a valid PowerToysValidator, it lets AttachDatabase write the
        /// expected database type and lets GetServerDatabasesForApplication list every database on
        /// the server.
        /// </summary>
        private static bool AllowAllSageDatabasesConversion
        {
            get { return SessionData.AllowAllSageDatabasesConversion; }
        }

        /// <summary>
        /// Opens a configured company database. The steps run in order: apply the entry's plugin
        /// parameters, initialize the DAL and its plugins, validate the server, apply the
        /// version-gated schema fixes, then check the database inside a DatabaseOpeningScope. The
        /// finally block rewrites the configured entry when its stored status no longer matches the
        /// outcome. The block after it adds readable messages when a plugin could not be
        /// initialized.
        /// </summary>
        public static IResult OpenDatabase(IConfiguredDatabaseInfo iConfiguredDatabaseInfo)
        {
            CResult result = new CResult("Otwieranie bazy danych");
            using (new PerformanceMeterScope("FDatabase.OpenDatabase()"))
            {
                bool dbStatusShouldBeChanged = false;
                // icdb is null when the entry does not implement IConfiguredDatabaseInfo2. In that
                // case no version-gated fix runs and the stored status is never rewritten.
                IConfiguredDatabaseInfo2 icdb = iConfiguredDatabaseInfo as IConfiguredDatabaseInfo2;
                try
                {
                    // The plugin parameters must come from the entry before initialization,
                    // because DALFInitialization then starts the plugins with whatever parameters
                    // are current.
                    result.CheckAndVerify(FDALPlugin.SetMainPluginParametersFromConfiguredDatabases(iConfiguredDatabaseInfo));
                    result.CheckAndVerify(DALFInitialization.Initialize());
                    result.CheckAndVerify(DALFInitialization.InitializeDALPlugins());
                    result.CheckAndVerify(ValidateServerProperties());
                    if (icdb != null && icdb.SystemVersion != null && icdb.SystemVersion < new Version(25, 10, 1, 0))
                        result.CheckAndVerify(FixMissingNipExAndSme());
                    if (icdb != null && icdb.SystemVersion != null && icdb.SystemVersion < new Version(25, 20, 1, 0))
                        result.CheckAndVerify(FixMissingSccStatusColumn());

                    // CheckCanWorkOnSageSystemDatabase runs inside DatabaseOpeningScope. The scope
                    // is disposed before the status decision that follows.
                    using (new DatabaseOpeningScope())
                    {
                        result.CheckAndVerify(CheckCanWorkOnSageSystemDatabase());
                    }

                    // On success the entry needs rewriting only if it was stored with Error
                    // status, so a database that opens again loses its stale error.
                    dbStatusShouldBeChanged = (icdb != null && icdb.DataBaseStatus.Equals(DatabaseStatus.Error));
                    FTrace.TraceInfoEvent("Database.Opened", "DAL: Baza danych '{0}.{1}' została otwarta", ServerName, DatabaseName);
                }
                catch (Exception ex)
                {
                    result.Add(ex);

                    // On failure the entry is rewritten only if it is not already marked Error. A
                    // database that keeps failing therefore does not have its entry rewritten
                    // every time.
                    dbStatusShouldBeChanged = (icdb != null && !icdb.DataBaseStatus.Equals(DatabaseStatus.Error));
                    // A too-high database version is recognised from the errors already gathered
                    // in result. The entry is then replaced by a copy that carries the database's
                    // system version and a message, and the rewrite is forced even when the old
                    // status was Error.
                    SystemOrModuleVersionTooHihgException[] dbVersionTooHigh = result.GetErrors<SystemOrModuleVersionTooHihgException>(true);
                    if (dbVersionTooHigh.Any())
                    {
                        FTrace.TraceInfoEvent("Database.Opening", "DAL: Baza danych jest w wyższej wersji({0})", dbVersionTooHigh[0].DBSysVersion);
                        iConfiguredDatabaseInfo = new CConfiguredDatabaseInfo(iConfiguredDatabaseInfo, dbVersionTooHigh[0].DBSysVersion,
                            string.Format("Baza danych jest w wyższej wersji({0}) niż aplikacja. Wejdz do firmy i zaktualizuj aplikację.", dbVersionTooHigh[0].DBSysVersion));
                        dbStatusShouldBeChanged = true;
                    }
                }
                finally
                {
                    // The rewrite uses iConfiguredDatabaseInfo, which may be the replacement built
                    // in the catch block. The plugin parameters are read first.
                    // UpdateConfiguredDatabaseInfo re-reads the database and ends by
                    // deinitializing the plugins. The old entry is then replaced by the refreshed
                    // one, and the last call applies the main plugin parameters again.
                    if (dbStatusShouldBeChanged)
                    {
                        DALPluginParameterHolderList pluginParams;
                        result.Check(FDALPlugin.GetMainPluginParametersFromConfiguredDatabases(iConfiguredDatabaseInfo, out pluginParams));

                        IConfiguredDatabaseInfo newIcdb;
                        result.Check(UpdateConfiguredDatabaseInfo(iConfiguredDatabaseInfo, out newIcdb));

                        result.Check(FDALPlugin.ReplaceConfiguredDatabaseFromMainPlugin(iConfiguredDatabaseInfo, newIcdb, pluginParams));

                        result.Check(FDALPlugin.SetMainPluginParametersFromConfiguredDatabases(iConfiguredDatabaseInfo));
                    }
                }
                {
                    // Runs after the try/finally whatever the outcome. If plugin initialization
                    // failed anywhere among the collected errors, two info messages naming the
                    // firm, the database and the server are added for the user.
                    Exception[] errorsDALPluginNotInitialized = result.GetErrors<DALPluginNotInitializedException>(true);
                    if (errorsDALPluginNotInitialized.Length > 0)
                    {
                        result.AddInfo("Nie udało się otworzyć firmy '{0}'", iConfiguredDatabaseInfo.FirmName);
                        result.AddInfo("Nie można nawiązać połączenia z bazą danych '{0}' na serwerze '{1}'", iConfiguredDatabaseInfo.DatabaseName, iConfiguredDatabaseInfo.ServerName);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Spróbuj deinstalować nie zarejestrowane, automatycznie wyłączone moduły
        /// </summary>
        /// <returns></returns>
        public static IResult TryUninstallDisabledModules()
        {
            // Discards the flag that reports whether anything was uninstalled.
            bool hasUninstalledModules;
            return TryUninstallDisabledModules(out hasUninstalledModules);
        }

        /// <summary>
        /// Does anything only in the administration module. Modules returned by
        /// GetModulesToUninstall are offered to the AskUserAboutUninstallDisabledModules handlers.
        /// Without such a handler the method adds ExistsNotRegisteredEnabledModules and removes
        /// nothing. hasUninstalledModules becomes true only once the uninstall sequence has run.
        /// </summary>
        internal static IResult TryUninstallDisabledModules(out bool hasUninstalledModules)
        {
            CResult result = CResult.New("Sprawdzenie wyłączonych modułów");
            hasUninstalledModules = false;
            if (FApplication.Info.AdministrationModule)
            {
                IList<string> modulesToUninstall;
                result.AddAndVerify(FModulesVersions.GetModulesToUninstall(out modulesToUninstall));
                if (modulesToUninstall != null && modulesToUninstall.Count > 0)
                {
                    if (SessionData.AskUserAboutUninstallDisabledModules != null)
                    {
                        UninstallingModulesEventArgs eargs = new UninstallingModulesEventArgs(modulesToUninstall);
                        result.Add(HandlersInvoker.Invoke(SessionData.AskUserAboutUninstallDisabledModules, null, eargs));
                        // Cancel is tested twice. The ask handlers can cancel before the
                        // UninstallingModules handlers run, and those handlers can still cancel
                        // through the same args. A cancel from either side adds
                        // UninstallingDisabledModulesException with the given reason.
                        if (!eargs.Cancel)
                        {
                            if (SessionData.UninstallingModules != null)
                                result.AddAndVerify(HandlersInvoker.Invoke(SessionData.UninstallingModules, null, eargs));
                        }

                        if (!eargs.Cancel)
                        {
                            // The order matters. Disabled modules are fetched before the listed
                            // modules are marked as uninstalled. SetParamsToUninstallModules then
                            // picks what to remove, and UninstallModules removes it.
                            IList<IRegisteredModule3> disabledModules;
                            result.AddAndVerify(FModulesVersions.GetDisabledModules(out disabledModules));
                            result.AddAndVerify(FModulesVersions.MarkModulesAsUnistalled(modulesToUninstall));

                            IModulesInstallParams paramsToUninstallModules;
                            result.AddAndVerify(SetParamsToUninstallModules(disabledModules, modulesToUninstall, out paramsToUninstallModules));

                            result.AddAndVerify(UninstallModules(paramsToUninstallModules));
                            hasUninstalledModules = true;
                        }
                        else
                        {
                            result.Add(new UninstallingDisabledModulesException(eargs.CancelReason));
                        }
                    }
                    else
                    {
                        result.Add(new ExistsNotRegisteredEnabledModules());
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Zamyka firmę na danym serwerze.
        /// </summary>
        /// <returns>Obiekt wyniku operacji <see cref="Lorvomex.Common.Defs.CResult"/>
        public static IResult CloseDatabase()
        {
            // Checks the active connections, then deinitializes the DAL plugins. The trace event
            // is written only when result tests true after both steps.
            CResult result = new CResult("Zamykanie bazy danych");

            try
            {
                using (new PerformanceMeterScope("FDatabase.CloseDatabase()"))
                {
                    result.Check(DbConnectionsMonitor.VerifyActiveConnections());
                    result.Check(DALFInitialization.DeinitializeDALPlugins());

                    if (result)
                        FTrace.TraceInfoEvent("Database.Closed", "DAL: Baza danych została zamknięta");
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// Sprawdza czy SQL jest w dopuszczalnej wersji
        /// </summary>
        /// <param name="sqlServerVersion">String zawierający numer wersji serwera SQL</param>
        /// <returns></returns>
        public static IResult CheckIfSqlServerIsSupported(string sqlServerVersion = null)
        {
            // With no version argument, the plugins are initialized without checking the outcome
            // and the version is fetched from the server. An empty string, which
            // CheckSqlServerVersion returns when the command fails, becomes an ArgumentException
            // and ends the check.
            CResult result = new CResult("FDatabase.CheckIfSqlServerIsSupported");

            if (sqlServerVersion == null)
            {
                DALFInitialization.InitializeDALPlugins();
                sqlServerVersion = CheckSqlServerVersion();
            }

            if (string.IsNullOrEmpty(sqlServerVersion))
            {
                result.Add(new ArgumentException("Błąd podczas sprawdzania wersji serwera SQL. Sprawdź połączenie z serwerem."));
                return result;
            }
            // Worked case: "A B C 2019 D" splits into five tokens, and token 3 is "2019", which is
            // in _supportedSqlVersions, so nothing is added. "A B C" has only three tokens and "A
            // B C X" does not parse, so both add DALNotSupportedServerVersionException.
            string[] splitSqlVerString = sqlServerVersion.Split(' ');
            int major;
            if (splitSqlVerString.Length <= 3 || !int.TryParse(splitSqlVerString[3], out major) || _supportedSqlVersions.Contains(major) == false)
                result.Add(new DALNotSupportedServerVersionException());

            return result;
        }

        private static string CheckSqlServerVersion()
        {
            // Runs the reserved version command without first checking that it is registered. It
            // returns the "Ver" value cast to string, or an empty string when the command reports
            // an error.
            IDALRequest cmdRequest = new CDALRequest(
                                               "EVRIVIKReservedCommand.GetServerVersion",
                                               new System.Data.DataTable("EVRIVIKReservedAnyEntity"),
                                               new DALParameter[] { });

            IDALResult cmdResult = DALFExec.ExecuteCmd(cmdRequest);
            if (cmdResult.Error)
            {
                return string.Empty;
            }
            else
            {
                return (string)cmdResult.ResultData["Ver"];
            }
        }

        /// <summary>
        /// Dołącza bazę do firmy na danym serwerze.
        /// </summary>
        /// <param name="pluginParamsForServerManagement">Lista obiektów zawierających informacje o parametrach wymaganych przez wtyczkę.
        /// Parametry są używane do połączenia z serwerem do zarządzania (utworzenie, załączenie); podczas pracy używane są właściwe parametry tj. z użytkownikiem i hasłem dbadmin.</param>
        /// <param name="pluginParamsForWorkingOnDatabase">Lista obiektów zawierających informacje o parametrach wymaganych przez wtyczkę, podczas rzeczywistej pracy z firmą.</param>
        /// <param name="fixAlienAdmin">Czy naprawić konto admina po dołączeniu bazy</param>
        /// <param name="fixAlienUser">Czy naprawić konto uzytkownika po dołączeniu bazy</param>
        /// <remarks><para><b>pluginParamsForServerManagement</b> jest używane do połączenia z serwerem do zarządzania (utworzenie, załączenie); podczas pracy używane są właściwe parametry tj. z użytkownikiem i hasłem dbadmin.</para>
        /// </remarks>
        /// <returns>Obiekt wyniku operacji <see cref="Lorvomex.Common.Defs.CResult"/>
        public static IResult AttachDatabase(DALPluginParameterHolderList pluginParamsForServerManagement, DALPluginParameterHolderList pluginParamsForWorkingOnDatabase, bool fixAlienAdmin, bool fixAlienUser)
        {
            // Attaches without creating the DB admin or DB user logins.
            return AttachDatabase(pluginParamsForServerManagement, pluginParamsForWorkingOnDatabase, fixAlienAdmin, fixAlienUser, false, false);
        }

        /// <summary>
        /// Dołącza bazę do firmy na danym serwerze.
        /// </summary>
        /// <param name="pluginParamsForServerManagement">Lista obiektów zawierających informacje o parametrach wymaganych przez wtyczkę.
        /// Parametry są używane do połączenia z serwerem do zarządzania (utworzenie, załączenie); podczas pracy używane są właściwe parametry tj. z użytkownikiem i hasłem dbadmin.</param>
        /// <param name="pluginParamsForWorkingOnDatabase">Lista obiektów zawierających informacje o parametrach wymaganych przez wtyczkę, podczas rzeczywistej pracy z firmą.</param>
        /// <param name="fixAlienAdmin">Czy naprawić konto admina po dołączeniu bazy</param>
        /// <param name="fixAlienUser">Czy naprawić konto uzytkownika po dołączeniu bazy</param>
        /// <remarks><para><b>pluginParamsForServerManagement</b> jest używane do połączenia z serwerem do zarządzania (utworzenie, załączenie); podczas pracy używane są właściwe parametry tj. z użytkownikiem i hasłem dbadmin.</para>
        /// </remarks>
        /// <returns>Obiekt wyniku operacji <see cref="Lorvomex.Common.Defs.CResult"/>
        public static IResult AttachDatabase(DALPluginParameterHolderList pluginParamsForServerManagement, DALPluginParameterHolderList pluginParamsForWorkingOnDatabase, bool fixAlienAdmin, bool fixAlienUser, bool createDBAdmin, bool createDBUser)
        {
            // Attaches an existing database. For the Lorvomex configuration product line, server
            // logins and database users are first prepared with the management credentials. For
            // every line, the plugins are then switched to the working parameters and the database
            // is checked. Progress is reported at 15, 45, 75 and 100 out of 100.
            CResult result = new CResult("Dołączanie bazy danych");
            CResult result2;
            using (OperationProgressScope progressScope = new OperationProgressScope("Dołączanie bazy danych", 100))
            {
                try
                {
                    IDALPluginRegistrationInfo mainDALPluginInfo;
                    result
                        .CheckAndVerify(FDALPlugin.GetMainPluginRegistrationInfo(out mainDALPluginInfo));
                    if (FConfig.ConfigurationProductLine == EConfigurationProductLine.Lorvomex)
                    {
                        // The management list is rewritten so that its working credentials are the
                        // SA ones: Integrated, UserName and Password take the values of
                        // SAIntegrated, SAUser and SAPwd. Creating a missing database is turned
                        // off on both lists.
                        pluginParamsForServerManagement.HoldOnBoolValue("CreateMisingDB", false);
                        pluginParamsForWorkingOnDatabase.HoldOnBoolValue("CreateMisingDB", false);

                        pluginParamsForServerManagement.HoldOnBoolValue("Integrated", pluginParamsForServerManagement.GetHoldedBoolValue("SAIntegrated"));
                        pluginParamsForServerManagement.HoldOnStringValue("UserName", pluginParamsForServerManagement.GetHoldedStringValue("SAUser"));
                        pluginParamsForServerManagement.HoldOnStringValue("Password", pluginParamsForServerManagement.GetHoldedStringValue("SAPwd"));


                        result2 = new CResult("Ustawianie parametrów połączeniowych");
                        progressScope.Begin(result2.FinishedOperationDescription);

                        result2.Add(
                            DALFInitialization.InitializeMainDALPlugins(pluginParamsForServerManagement)
                            );
                        // The first progress stage ends once the plugins run with the management
                        // credentials. Everything up to the final stage uses that connection.
                        progressScope.End(15, result2);
                        result.CheckAndVerify(result2);

                        // The working list's SA and admin credentials are captured here, before
                        // the Windows identity substitution further down.
                        bool saIntegrated = pluginParamsForWorkingOnDatabase.GetHoldedBoolValue("SAIntegrated");
                        string saLogin = pluginParamsForWorkingOnDatabase.GetHoldedStringValue("SAUser");
                        string saPwd = pluginParamsForWorkingOnDatabase.GetHoldedStringValue("SAPwd");
                        bool integrated = pluginParamsForWorkingOnDatabase.GetHoldedBoolValue("Integrated");
                        string adminLogin = pluginParamsForWorkingOnDatabase.GetHoldedStringValue("UserName");
                        string adminPwd = pluginParamsForWorkingOnDatabase.GetHoldedStringValue("Password");

                        // When any login is to be created, the permission check also covers the
                        // right to add server logins.
                        result.CheckAndVerify(VerifyUserForAttachDB(createDBAdmin || createDBUser));


                        // Either installs the server logins or, when no login is created, fixes
                        // the default language of the existing ones using the management list's SA
                        // credentials. In the second branch the working SA login and the working
                        // UserName are passed as the DB admin and DB user names.
                        if (createDBAdmin || createDBUser)
                        {
                            result2 = new CResult("Instalowanie loginów na serwerze");
                            progressScope.Begin(result2.FinishedOperationDescription);

                            result2.Check(
                                InstallServerLogins(saLogin, saPwd, adminLogin, adminPwd)
                                );
                        }
                        else
                        {
                            progressScope.Begin("Weryfikacja domyślnego języka dla loginów na serwerze");

                            // A null SAIntegrated value counts as false. A null SAUser or SAPwd
                            // value makes ToString throw, and the outer catch records that.
                            bool saIntegrated2 = Convert.ToBoolean(pluginParamsForServerManagement["SAIntegrated"].Value ?? false);
                            string saLogin2 = pluginParamsForServerManagement["SAUser"].Value.ToString();
                            string saPwd2 = pluginParamsForServerManagement["SAPwd"].Value.ToString();

                            result2.Check(
                                FixDBUsersDefaultLanguage(saIntegrated2, saLogin2, saPwd2, saLogin, adminLogin)
                                );
                        }

                        progressScope.End(45, result2);
                        result.CheckAndVerify(result2);

                        result2 = new CResult("Konfigurowanie użytkowników bazy danych");
                        progressScope.Begin(result2.FinishedOperationDescription);

                        // With integrated security, the current process's Windows account name
                        // replaces the SA login, the admin login, or both, before CreateDBUsers
                        // runs. If GetCurrent yields null, the configured logins stay.
                        WindowsIdentity currentWindowsUser = WindowsIdentity.GetCurrent();
                        if (currentWindowsUser != null)
                        {
                            if (saIntegrated)
                            {
                                // jeśli jest wybrany jeden integrated login, to użyj go też jako saLogin, przy ewentualnym stworzeniu bazy użyty zostanie
                                saLogin = currentWindowsUser.Name;
                            }
                            if (integrated)
                            {
                                adminLogin = currentWindowsUser.Name;
                            }
                        }
                        result2
                            .Check(
                                CreateDBUsers(saLogin, adminLogin, fixAlienAdmin, fixAlienUser)
                            );
                        progressScope.End(75, result2);
                        result.CheckAndVerify(result2);
                    }

                    // Runs for every product line. Each later step runs only while result2 still
                    // tests true. Caches are cleared once the working parameters are in place, the
                    // database is then checked with CheckCanWorkOnSageSystemDatabase, and only
                    // after that is SomeoneAttachedExistingBase called.
                    result2 = new CResult("Ustawianie docelowych parametrów połączeniowych");
                    progressScope.Begin(result2.FinishedOperationDescription);

                    result2.Add(
                        DALFInitialization.InitializeMainDALPlugins(pluginParamsForWorkingOnDatabase)
                        );

                    if (result2) { FDataHistory.ClearCache(); result2.Check(DALFInitialization.RaiseClearCachesEvent()); }
                    if (result2) { result2.Check(CheckCanWorkOnSageSystemDatabase()); }
                    if (result2) { result2.Check(FDALPlugin.SomeoneAttachedExistingBase()); }

                    progressScope.End(100, result2);
                    result.CheckAndVerify(result2);
                    // Writing the expected database type requires both the session conversion flag
                    // and a valid PowerToysValidator. Otherwise the stored type is left as it is.
                    if (AllowAllSageDatabasesConversion && new PowerToysValidator().IsValid())
                    {
                        result.Add(SetSageDatabaseType());
                    }
                    if (result)
                        FTrace.TraceInfoEvent("Database.Attached", "DAL: Baza danych '{0}.{1}' została dołączona", ServerName, DatabaseName);
                }
                catch (Exception ex)
                {
                    result.Add(ex);
                }

            }

            return result;
        }

        /// <summary>
        /// Subscriptions are kept in the current session's data rather than in a static delegate,
        /// so handlers added in one session are not seen in another. Delegate.Remove of a handler
        /// that was never added leaves the chain unchanged.
        /// </summary>
        public static event ResultEventHandler<StartingDatabaseMigrationEventArgs> StartingDatabaseMigration
        {
            add
            {
                CSessionData session =  SessionData;
                session.StartingDatabaseMigration =
                    (ResultEventHandler<StartingDatabaseMigrationEventArgs>)Delegate.Combine(session.StartingDatabaseMigration, value);
            }
            remove
            {
                CSessionData session = SessionData;
                session.StartingDatabaseMigration =  
                    (ResultEventHandler<StartingDatabaseMigrationEventArgs>)Delegate.Remove(session.StartingDatabaseMigration, value);
            }
        }

        /// <summary>
        /// Stored per session in the same way as StartingDatabaseMigration.
        /// </summary>
        public static event ResultEventHandler<MigrateDatabaseEventArgs> MigrateDatabase
        {
            add { CSessionData session = SessionData; session.MigrateDatabase = (ResultEventHandler<MigrateDatabaseEventArgs>)Delegate.Combine(session.MigrateDatabase, value); }
            remove { CSessionData session = SessionData; session.MigrateDatabase = (ResultEventHandler<MigrateDatabaseEventArgs>)Delegate.Remove(session.MigrateDatabase, value); }
        }

        /// <summary>
        /// Handlers are invoked one at a time from the invocation list and share a single args
        /// object, so any of them can set Cancel. When one does, the loop stops, later handlers do
        /// not run, and DatabaseMigrationCancelledException with that handler's reason is returned.
        /// With no handlers the result stays empty.
        /// </summary>
        public static IResult FireStartingDatabaseMigrationEvent(DatabaseMigrationParameters migrationParameters)
        {
            CResult result = new CResult("FDatabase.FireStartingDatabaseMigrationEvent");
            try
            {
                if (SessionData.StartingDatabaseMigration != null)
                {
                    StartingDatabaseMigrationEventArgs args = new StartingDatabaseMigrationEventArgs(migrationParameters);
                    foreach (ResultEventHandler<StartingDatabaseMigrationEventArgs> d in SessionData.StartingDatabaseMigration.GetInvocationList())
                    {
                        result.CheckAndVerify(HandlersInvoker.Invoke(d, null, args));
                        if (args.Cancel)
                            return result.Add(new DatabaseMigrationCancelledException(args.CancelReason));
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// Every MigrateDatabase handler is invoked in subscription order. These args are not
        /// checked for cancellation, so all handlers run.
        /// </summary>
        public static IResult FireMigrateDatabaseEvent(DatabaseMigrationParameters migrationParameters)
        {
            CResult result = new CResult("FDatabase.FireMigrateDatabaseEvent");
            try
            {
                if (SessionData.MigrateDatabase != null)
                {
                    MigrateDatabaseEventArgs args = new MigrateDatabaseEventArgs(migrationParameters);
                    foreach (ResultEventHandler<MigrateDatabaseEventArgs> d in SessionData.MigrateDatabase.GetInvocationList())
                    {
                        result.CheckAndVerify(HandlersInvoker.Invoke(d, null, args));
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// Runs a migration inside scopes that mark it as in progress and allow an undefined
        /// application state and logon. The order is: the StartingDatabaseMigration handlers, which
        /// may cancel; then the MigrateDatabase handlers; then the stored product line is
        /// overwritten with the configured one.
        /// </summary>
        public static IResult ExecuteDatabaseMigration(DatabaseMigrationParameters migrationParameters)
        {
            CResult result = new CResult("ExecuteDatabaseMigration");
            try
            {
                using (new DatabaseMigratingScope())
                using (new AllowUndefinedStateScope())
                using (new AllowUndefinedLogonScope())
                {
                    result.CheckAndVerify(FireStartingDatabaseMigrationEvent(migrationParameters));

                    result.CheckAndVerify(FireMigrateDatabaseEvent(migrationParameters));

                    // true lets SaveDatabaseProductLine replace a stored line that differs from
                    // the configured one. The public overload refuses that case.
                    result.CheckAndVerify(SaveDatabaseProductLine(true)); // zmiana linii produktowej
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// If the database already holds a different product line, this ends in a DatabaseException
        /// added to the result instead of a change.
        /// </summary>
        public static IResult SaveDatabaseProductLine()
        {
            return SaveDatabaseProductLine(false);
        }
        /// <summary>
        /// When a DatabaseInfo entry exists, the database type is set first. A line equal to the
        /// configured one then returns without saving. A different line throws unless
        /// allowChangeProductLine is true, in which case the entry is replaced. Without an entry, a
        /// new one with the configured line is defined and the type is set. The database config is
        /// saved only on the define and replace paths.
        /// </summary>
        private static IResult SaveDatabaseProductLine(bool allowChangeProductLine)
        {
            CResult result = new CResult("SetDatabaseProductLine");
            try
            {
                DatabaseInfo dbProductLine;
                bool isEntity;
                // Only isEntity decides the branch. The result of this call is not added to
                // result.
                FConfig.EntityExists(DALResource.SageSystemDatabaseInfo, ConfigEntryScope.Database, out isEntity);
                if (isEntity)
                {
                    result.CheckAndVerify(FConfig.GetEntityValue(DALResource.SageSystemDatabaseInfo, ConfigEntryScope.Database, out dbProductLine));
                    // An entry that exists but holds null is treated as a database with no product
                    // line.
                    if (dbProductLine == null) throw new DatabaseException("Baza danych '{0}' nie ma określonej linii produktowej.", DatabaseName);
                    result.Add(SetSageDatabaseType());// If config entry exists then just set database type

                    if (dbProductLine.ProductLine == FConfig.ConfigurationProductLine) return result;

                    if (!allowChangeProductLine)
                        throw new DatabaseException("Migracja bazy danych '{0}' z linii produktowej '{1}' do '{2}' nie jest możliwa."
                            , DatabaseName, FConfig.GetProductLineName(dbProductLine.ProductLine), FResources.ProductLineName);

                    dbProductLine = new DatabaseInfo(FConfig.ConfigurationProductLine);
                    result.Check(FConfig.SetEntityValue(DALResource.SageSystemDatabaseInfo, dbProductLine, ConfigEntryScope.Database));
                }
                else
                {
                    // A database with no entry yet is given the running configuration's line
                    // without any comparison.
                    dbProductLine = new DatabaseInfo(FConfig.ConfigurationProductLine);
                    result.Check(FConfig.DefineEntity(DALResource.SageSystemDatabaseInfo, dbProductLine, ConfigEntryScope.Database));
                    result.Add(SetSageDatabaseType());// If config entry does not exist yet then set database type before save database configuration
                }
                result.Check(DALFInitialization.SaveDatabaseConfig());
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Runs the product-line and database-type checks without migrating, and discards the
        /// migration parameters that would be needed.
        /// </summary>
        public static IResult CheckDatabaseProductLineIsValid()
        {
            DatabaseMigrationParameters migrationParameters;
            return CheckDatabaseNeedsMigrationAndIsPossible(out migrationParameters);
        }

        // Obsolete

        [Obsolete]
        [ObsoleteFrom("18.10.10.0")]
        public static IResult CheckDatabaseProductLineIsValid(out EConfigurationProductLine? migrationNeededFrom)
        {
            // Reports only the product line the database would migrate from, or null when no
            // migration is needed.
            DatabaseMigrationParameters migrationParameters;
            IResult result = CheckDatabaseNeedsMigrationAndExecute(false, out migrationParameters);
            migrationNeededFrom = migrationParameters == null ? null : migrationParameters.ActualProductLine;

            return result;
        }

        /// <summary>
        /// When database information is already at hand, its DatabaseType is used. A non-empty
        /// value skips the GetSageDatabaseType query, along with the inference and writes that
        /// query can make.
        /// </summary>
        public static IResult CheckDatabaseNeedsMigrationAndIsPossible(out DatabaseMigrationParameters neededMigrationParameters, DatabaseInformations databaseInformations = null)
        {
            string sageDatabaseType = (databaseInformations != null) ? databaseInformations.DatabaseType : null;
            return CheckDatabaseNeedsMigrationAndExecute(false, out neededMigrationParameters, sageDatabaseType);
        }

        /// <summary>
        /// Checks the database and also performs any migration that is needed.
        /// </summary>
        public static IResult CheckDatabaseNeedsMigrationAndExecute()
        {
            DatabaseMigrationParameters neededMigrationParameters;
            return CheckDatabaseNeedsMigrationAndExecute(true, out neededMigrationParameters);
        }

        /// <summary>
        /// Returns null when reading the system version fails or yields no version object.
        /// </summary>
        public static Version GetDatabaseVersion()
        {
            IModuleDataBaseVersion cDatabaseVersions;
            return !FModulesVersions.GetSystemVersion(out cDatabaseVersions).Success || cDatabaseVersions == null ? null : cDatabaseVersions.SystemVersion;
        }

        /// <summary>
        /// Loads the database config first, using the legacy Rijndael loader when the database is
        /// older than SystemVersion_FirstAes_2025_2. It then compares the stored product line with
        /// the configured one. On the same line, the database types are compared, and only Sage50c
        /// moving to SageLorvomexERP yields migration parameters. On a different line, migration to
        /// the configured line is allowed unless refused. neededMigrationParameters stays null when
        /// nothing is needed.
        /// </summary>
        public static IResult CheckDatabaseNeedsMigrationAndExecute(bool executeMigration, out DatabaseMigrationParameters neededMigrationParameters, string sageDatabaseType = null)
        {
            CResult result = EVRIVIKParamsValidator.Validate("Weryfikacja linii produktowej bazy danych.");
            neededMigrationParameters = null;
            try
            {
                if (GetDatabaseVersion() < FConfig.SystemVersion_FirstAes_2025_2) result.CheckAndVerify(DALFInitialization.LoadLegacyRijndaelDatabaseConfig());
                else result.CheckAndVerify(DALFInitialization.LoadDatabaseConfig());

                // A missing entry and an entry holding null both end in the same
                // DatabaseException, which the catch adds to result.
                DatabaseInfo dbProductLine = null;
                bool isEntity;
                result.CheckAndVerify(FConfig.EntityExists(DALResource.SageSystemDatabaseInfo, ConfigEntryScope.Database, out isEntity));
                if (isEntity)
                    result.CheckAndVerify(FConfig.GetEntityValue(DALResource.SageSystemDatabaseInfo, ConfigEntryScope.Database, out dbProductLine));
                if (dbProductLine == null)
                    throw new DatabaseException("Baza danych '{0}' nie ma określonej linii produktowej", DatabaseName);

                if (dbProductLine.ProductLine == FConfig.ConfigurationProductLine)
                {
                    // The type is queried only when the caller supplied none. GetSageDatabaseType
                    // may also infer a type and store it.
                    if (string.IsNullOrEmpty(sageDatabaseType))
                    {
                        result.CheckAndVerify(GetSageDatabaseType(out sageDatabaseType));
                    }

                    string expectedDatabaseType = GetExpectedDatabaseType();

                    // No action is taken when either type is empty, when the types are equal, or
                    // when the pair counts as compatible (SageLorvomexERP with SageKiP). Only a
                    // real conflict between types reaches the migration decision.
                    if (!string.IsNullOrEmpty(sageDatabaseType) &&
                        !string.IsNullOrEmpty(expectedDatabaseType) &&
                        !sageDatabaseType.Equals(expectedDatabaseType, StringComparison.Ordinal) &&
                        !AreSageDatabaseTypesCompatible(sageDatabaseType, expectedDatabaseType))
                    {
                        // Sage50c to SageLorvomexERP is the only type change that can be migrated.
                        // Every other conflict is refused with a readable error.
                        if (ShouldMigrateSageDatabaseType(sageDatabaseType, expectedDatabaseType))
                        {
                            // Both product lines are equal here. The parameters also carry the
                            // actual database type and the target one.
                            neededMigrationParameters = new DatabaseMigrationParameters(dbProductLine.ProductLine, FConfig.ConfigurationProductLine, sageDatabaseType, expectedDatabaseType);
                            // Migration runs only when requested and outside administration
                            // operations. The handlers run first, then the database's type
                            // property is set to the expected type, and finally the matching
                            // configured entry is updated so that it follows what the database now
                            // holds.
                            if (executeMigration && !AdministrationOperationsScope.Active)
                            {
                                result.CheckAndVerify(ExecuteDatabaseMigration(neededMigrationParameters));
                                result.CheckAndVerify(SetSageDatabaseType());
                                result.CheckAndVerify(SetSageDatabaseTypeInConfiguration(ServerName, DatabaseName, expectedDatabaseType));
                            }
                            else if (executeMigration &&
                                     AdministrationOperationsScope.Active &&
                                     !sageDatabaseType.Equals(SageDatabaseType.Sage50c.ToString(), StringComparison.Ordinal))
                            {
                                result.Add(new DatabaseException("Wymagana migracja z Lorvomex do Lorvomex ERP"));
                                return result;
                            }
                        }
                        else
                        {
                            // A SageKiP database opened by an instance that expects Sage50c lands
                            // here: the types differ, they are not compatible, and
                            // ShouldMigrateSageDatabaseType is false. The message uses the
                            // readable names of both types.
                            result.Add(new DatabaseException("Baza danych '{0}' z {1} nie może być otworzona w {2}", DatabaseName,
                                                             GetSageDatabaseTypeAsReadableName(sageDatabaseType), GetSageDatabaseTypeAsReadableName(expectedDatabaseType)));
                            return result;
                        }
                    }
                }
                else
                {
                    // A stored line whose numeric value is higher than the running configuration's
                    // always throws. A lower one throws only under AdministrationOperationsScope.
                    // Otherwise migration parameters from the stored line to the configured line
                    // are built and, if requested, executed.
                    if ((int)dbProductLine.ProductLine > (int)FConfig.ConfigurationProductLine ||
                        AdministrationOperationsScope.Active)
                        throw new DatabaseException("Baza danych '{0}' z linii produktowej {1} nie może być otworzona w linii produktowej {2}.",
                            DatabaseName, FConfig.GetProductLineName(dbProductLine.ProductLine), FResources.ProductLineName);

                    neededMigrationParameters = new DatabaseMigrationParameters(dbProductLine.ProductLine, FConfig.ConfigurationProductLine);
                    if (executeMigration)
                        result.Check(ExecuteDatabaseMigration(neededMigrationParameters));
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Returns true for exactly one pair: actual Sage50c and target SageLorvomexERP.
        /// </summary>
        private static bool ShouldMigrateSageDatabaseType(string actualSageDatabaseType, string targetSageDatabaseType)
        {
            // Uses ordinal comparisons. The caller passes only non-empty strings, having checked
            // both with IsNullOrEmpty just before.
            if (actualSageDatabaseType.Equals(SageDatabaseType.Sage50c.ToString(), StringComparison.Ordinal))
            {
                if (targetSageDatabaseType.Equals(SageDatabaseType.SageLorvomexERP.ToString(), StringComparison.Ordinal))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Equal types are compatible. SageLorvomexERP and SageKiP are also compatible in either
        /// order. Every other pair is not. For example, ("SageKiP", "SageLorvomexERP") gives true
        /// and ("Sage50c", "SageKiP") gives false.
        /// </summary>
        internal static bool AreSageDatabaseTypesCompatible(string sageDatabaseType1, string sageDatabaseType2)
        {
            // The names are the enum members' ToString values compared ordinally, so "sagekip"
            // does not match SageKiP.
            if (!sageDatabaseType1.Equals(sageDatabaseType2, StringComparison.Ordinal) &&
                !(sageDatabaseType1.Equals(SageDatabaseType.SageLorvomexERP.ToString(), StringComparison.Ordinal) &&
                sageDatabaseType2.Equals(SageDatabaseType.SageKiP.ToString(), StringComparison.Ordinal)) &&
                !(sageDatabaseType2.Equals(SageDatabaseType.SageLorvomexERP.ToString(), StringComparison.Ordinal) &&
                sageDatabaseType1.Equals(SageDatabaseType.SageKiP.ToString(), StringComparison.Ordinal))
                )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The checks run in this order: the database must carry the system marker, the business
        /// line must match, the product line and type must be acceptable with module versions
        /// current or convertible, and installed modules must be registered. The last check is
        /// skipped while AllowForPartialConversion is true, which is the session default.
        /// </summary>
        public static IResult CheckCanWorkOnSageSystemDatabase()
        {
            CResult result = new CResult("CheckCanWorkOnSageSystemDatabase");
            try
            {
                result.CheckAndVerify(CheckDatabaseIsSageSystem());

                result.CheckAndVerify(ValidateBusinessLine());

                result.CheckAndVerify(CheckDatabaseVersionIsActualOrConvertable());

                if (AllowForPartialConversion == false)
                    result.CheckAndVerify(FModulesVersions.CheckInstalledModulesAreRegistered());
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        public static IResult CheckDatabaseVersionIsActualOrConvertable(DatabaseInformations databaseInformations = null)
        {
            CResult result = new CResult("CheckDatabaseVersionIsActualOrConvertable");
            DatabaseMigrationParameters neededMigrationParameters;
            result.Check(CheckDatabaseNeedsMigrationAndIsPossible(out neededMigrationParameters, databaseInformations));
            if (result)
            {
                // Module versions are checked only when the product-line check left result testing
                // true. The migration parameters, null when no migration is needed, are passed on
                // unchanged.
                result.Check(FModulesVersions.CheckModulesVersionsAreActualOrConvertable(neededMigrationParameters, databaseInformations));
            }

            return result;
        }

        /// <summary>
        /// With database information supplied, a non-null ModulesVersions counts as the service
        /// being installed and no query runs; otherwise FModulesVersions is asked. A false answer
        /// throws a DatabaseException, which the catch turns into an error in result.
        /// </summary>
        public static IResult CheckDatabaseIsSageSystem(DatabaseInformations databaseInformations = null)
        {
            CResult result = EVRIVIKParamsValidator.Validate("Sprawdzenie czy baza danych jest bazą " + FResources.SystemNameInMessage_D);
            try
            {
                bool serviceInstalled;
                if (databaseInformations == null)
                {
                    result.Check(FModulesVersions.IsServiceInstalled(out serviceInstalled));
                }
                else
                {
                    serviceInstalled = (databaseInformations.ModulesVersions != null);
                }

                if (serviceInstalled == false)
                    throw new DatabaseException("Baza danych '{0}' nie jest bazą {1}.", DatabaseName, FResources.SystemNameInMessage_D);
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        public static IResult GetVisibleModules(IConfiguredDatabaseInfo icdb, out IList<string> visibleModules)
        {
            // Validates icdb into result, then returns the entry's SelectedModules.
            CResult result = EVRIVIKParamsValidator.Validate("Odczyt listy widocznych modułów", new CParamValidator("icdb", icdb));
            visibleModules = icdb.SelectedModules;
            return result;
        }

        /// <summary>
        /// Adds each code not yet present, keeping the input order and skipping duplicates. For
        /// example, adding ["A", "B", "A"] to ["B"] gives ["B", "A"]. No save happens here;
        /// SaveVisibleModules is what writes the entry back.
        /// </summary>
        public static IResult AddVisibleModules(IConfiguredDatabaseInfo icdb, IEnumerable<string> modulesCodes)
        {
            CResult result = EVRIVIKParamsValidator.Validate("Dodawanie modułów do listy widocznych modułów", new CParamValidator("icdb", icdb), new CParamValidator("modulesCodes", modulesCodes));
            foreach (string moduleCode in modulesCodes)
            {
                if (icdb.SelectedModules.Contains(moduleCode) == false)
                    icdb.SelectedModules.Add(moduleCode);
            }
            return result;
        }

        /// <summary>
        /// Removes each given code, and codes not in the list are ignored by Remove. An exception,
        /// for example from a null sequence, is added to result.
        /// </summary>
        public static IResult RemoveVisibleModules(IConfiguredDatabaseInfo icdb, IEnumerable<string> modulesCodes)
        {
            CResult result = EVRIVIKParamsValidator.Validate("Usuwanie modułów z listy widocznych modułów",
                new CParamValidator("icdb", icdb), new CParamValidator("modulesCode", modulesCodes));

            try
            {
                foreach (string moduleCode in modulesCodes)
                    icdb.SelectedModules.Remove(moduleCode);
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// Replaces SelectedModules with a new list built by ToList, then writes the entry back by
        /// replacing the configured database with itself, using its own plugin parameters.
        /// </summary>
        public static IResult SaveVisibleModules(IConfiguredDatabaseInfo icdb, ICollection<string> visibleModules)
        {
            CResult result = EVRIVIKParamsValidator.Validate("Zapisywanie listy widocznych modułów",
                new CParamValidator("icdb", icdb));
            try
            {
                icdb.SelectedModules = visibleModules.ToList();

                DALPluginParameterHolderList pluginParams;
                result.CheckAndVerify(FDALPlugin.GetMainPluginParametersFromConfiguredDatabases(icdb, out pluginParams));
                result.CheckAndVerify(FDALPlugin.ReplaceConfiguredDatabaseFromMainPlugin(icdb, icdb, pluginParams));
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        [Obsolete("Proszę używać metody GetVisibleModules()")]
        [ObsoleteFrom("18.12.0.0")]
        public static IResult GetSelectedModules(IConfiguredDatabaseInfo icdb, out IList<string> selectedModules)
        {
            return GetVisibleModules(icdb, out selectedModules);
        }

        [Obsolete("Proszę używać metody AddVisibleModules()")]
        [ObsoleteFrom("18.12.0.0")]
        public static IResult AddSelectedModule(IConfiguredDatabaseInfo icdb, string moduleCode)
        {
            return AddVisibleModules(icdb, new[] { moduleCode });
        }

        [Obsolete("Proszę używać metody RemoveVisibleModules()")]
        [ObsoleteFrom("18.12.0.0")]
        public static IResult UnselectModules(IConfiguredDatabaseInfo icdb, IEnumerable<string> modulesCodes)
        {
            return RemoveVisibleModules(icdb, modulesCodes);
        }

        [Obsolete("Proszę używać metody SaveVisibleModules()")]
        [ObsoleteFrom("18.12.0.0")]
        public static IResult SaveSelectedModules(IConfiguredDatabaseInfo icdb, ICollection<string> selectedModules)
        {
            return SaveVisibleModules(icdb, selectedModules);
        }

        [Obsolete("Proszę używać metody SaveVisibleModules()")]
        [ObsoleteFrom("18.12.0.0")]
        public static IResult SaveSelectedModules(IConfiguredDatabaseInfo icdb, ICollection<string> selectedModules, ICollection<string> unselectedModules)
        {
            return SaveVisibleModules(icdb, selectedModules);
        }

        /// <summary>
        /// Builds the uninstall parameter set. Each registered module that can be disabled and is
        /// listed in unselectedModules is added once, with empty versions skipped. Its linked
        /// modules are added too, unless some registered module that cannot be disabled, or is not
        /// being uninstalled, still links to them.
        /// </summary>
        private static IResult SetParamsToUninstallModules(IEnumerable<IRegisteredModule3> regMods3, IEnumerable<string> unselectedModules, out IModulesInstallParams paramsToUninstallModules)
        {
            CResult result = CResult.New("Wyznaczanie parametrów deinstalacji modułów");
            paramsToUninstallModules = new CModulesInstallParams();

            try
            {
                IEnumerable<IRegisteredModule3> regModulesToUninstall = regMods3.Where(m => m.CanDisable && unselectedModules.Contains(m.Code));
                foreach (IRegisteredModule3 mod in regModulesToUninstall)
                {
                    CModuleDataBaseVersion dbModVer = new CModuleDataBaseVersion(mod);

                    if (dbModVer.Version.IsEmptyVersion() == false && paramsToUninstallModules.ContainsKey(dbModVer.Code) == false)
                        paramsToUninstallModules.Add(dbModVer.Code, new CModuleInstallParams(dbModVer));

                    foreach (string modCode in mod.LinkedModulesCodes)
                    {
                        // Example: A and B both link to C. Uninstalling only A keeps C, because B
                        // still links to it. Uninstalling A and B adds C as well, provided C is
                        // registered, has a version and has no ExplicitRemove.
                        if (!paramsToUninstallModules.ContainsKey(modCode) && !regMods3.Any(m => m.LinkedModulesCodes.Contains(modCode) &&
                                                                                  (!m.CanDisable || !regModulesToUninstall.Any(rm => rm.Code.Equals(m.Code)))))
                        {
                            IRegisteredModule3 regMod = regMods3.FirstOrDefault(m => m.Code.Equals(modCode));
                            if (regMod != null)
                            {
                                dbModVer = new CModuleDataBaseVersion(regMod);
                                if (dbModVer.Version.IsEmptyVersion() == false && regMod.ExplicitRemove == false)
                                    paramsToUninstallModules.Add(dbModVer.Code, new CModuleInstallParams(dbModVer));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Four steps in a fixed order: the DAL installer begins the uninstall, the modules
        /// uninstall themselves, the installer ends it, and the modules finish. A null or empty
        /// parameter set does nothing.
        /// </summary>
        private static IResult UninstallModules(IModulesInstallParams paramsToUninstallModules)
        {
            CResult result = CResult.New("Deinstalacja modułów");

            try
            {
                if (paramsToUninstallModules != null && paramsToUninstallModules.Count > 0)
                {
                    result.CheckAndVerify(FDALInstaller.BeginDBUninstall(paramsToUninstallModules));

                    result.CheckAndVerify(FModules.UninstallModules(paramsToUninstallModules));

                    result.CheckAndVerify(FDALInstaller.EndDBUninstall(paramsToUninstallModules));

                    result.CheckAndVerify(FModules.FinishUninstallModules(paramsToUninstallModules));
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Per-session handlers asked before disabled modules are uninstalled.
        /// TryUninstallDisabledModules needs at least one; without one it reports
        /// ExistsNotRegisteredEnabledModules.
        /// </summary>
        public static event ResultEventHandler<UninstallingModulesEventArgs> AskUserAboutUninstallDisabledModules
        {
            add { CSessionData session = SessionData; session.AskUserAboutUninstallDisabledModules = (ResultEventHandler<UninstallingModulesEventArgs>)Delegate.Combine(session.AskUserAboutUninstallDisabledModules, value); }
            remove { CSessionData session = SessionData; session.AskUserAboutUninstallDisabledModules = (ResultEventHandler<UninstallingModulesEventArgs>)Delegate.Remove(session.AskUserAboutUninstallDisabledModules, value); }
        }

        /// <summary>
        /// Per-session handlers that run after the ask handlers agreed. They can still cancel
        /// through the shared args.
        /// </summary>
        public static event ResultEventHandler<UninstallingModulesEventArgs> UninstallingModules
        {
            add { CSessionData session = SessionData; session.UninstallingModules = (ResultEventHandler<UninstallingModulesEventArgs>)Delegate.Combine(session.UninstallingModules, value); }
            remove { CSessionData session = SessionData; session.UninstallingModules = (ResultEventHandler<UninstallingModulesEventArgs>)Delegate.Remove(session.UninstallingModules, value); }
        }

        /// <summary>
        /// Runs before modules are installed or upgraded. It first disables registered but not
        /// installed modules. Only when the install or upgrade list is non-empty does it then
        /// disable installed modules the runtime has not registered. Last, it enables the modules
        /// the database type needs.
        /// </summary>
        internal static IResult EnableDisableModulesBeforeInstallOrUpgrade(IList<IModuleDataBaseVersion> modulesToInstallOrUpgrade, 
                                                                           IList<IModuleDataBaseVersion2> installedModulesToDisable)
        {
            CResult result = new CResult("Włączenie lub wyłączenie modułów, przed instalacją / konwersją.");
            try
            {
                result.CheckAndVerify(DisableRegisteredNotInstalledModulesWithEvent(modulesToInstallOrUpgrade));

                if (modulesToInstallOrUpgrade != null && modulesToInstallOrUpgrade.Count > 0)
                {
                    result.CheckAndVerify(DisableInstalledNotRegisteredModulesWithEvent(installedModulesToDisable));
                }

                result.CheckAndVerify(EnableRegisteredModulesNeededBySageDatabaseType(modulesToInstallOrUpgrade));
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// Does nothing unless AutomaticallyDisableNotInstalledModules is set and some listed
        /// module is not installed. The modules to disable are offered to the session's
        /// DisableRegisteredNotInstalledModules handlers, any of which may cancel, and they are
        /// disabled only if none did.
        /// </summary>
        private static IResult DisableRegisteredNotInstalledModulesWithEvent(IList<IModuleDataBaseVersion> modulesToInstallOrUpgrade)
        {
            CResult result = CResult.New("Wyłączanie modułów zarejestrowaynch, ale nie zainstalowanych");

            if (!AutomaticallyDisableNotInstalledModules)
            {
                return result;
            }

            if (modulesToInstallOrUpgrade != null)
            {
                List<IModuleDataBaseVersion> modulesToInstallOrUpgradeNotInstalled =
                    modulesToInstallOrUpgrade.Where(m => m.Installed == false).ToList();

                if (modulesToInstallOrUpgradeNotInstalled.Count > 0)
                {
                    IList<IModuleDataBaseVersion2> modulesToDisable;
                    result.CheckAndVerify(GetRegisteredNotInstalledModulesToDisable(modulesToInstallOrUpgrade, out modulesToDisable));

                    if (modulesToDisable != null && modulesToDisable.Count > 0)
                    {
                        DisableModulesEventArgs eargs = new DisableModulesEventArgs(modulesToDisable);
                        if (SessionData.DisableRegisteredNotInstalledModulesHandlers != null)
                            result.Add(HandlersInvoker.Invoke(SessionData.DisableRegisteredNotInstalledModulesHandlers, null, eargs));

                        if (!eargs.Cancel)
                        {
                            result.CheckAndVerify(FModulesVersions.DisableModules(modulesToDisable));
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Candidates come only from listed modules that are not installed. A candidate is kept
        /// when it is enabled, its registration implements IRegisteredModule3 with CanDisable, and
        /// its identifier kind is not SAG. modulesToDisable stays null when the flag is off, the
        /// list is null, or every listed module is installed.
        /// </summary>
        internal static IResult GetRegisteredNotInstalledModulesToDisable(IList<IModuleDataBaseVersion> modulesToInstallOrUpgrade, out IList<IModuleDataBaseVersion2> modulesToDisable)
        {
            CResult result = CResult.New("Wyłączanie modułów zarejestrowaynch, ale nie zainstalowanych");

            modulesToDisable = null;

            if (!AutomaticallyDisableNotInstalledModules)
            {
                return result;
            }

            if (modulesToInstallOrUpgrade != null)
            {
                List<IModuleDataBaseVersion> modulesToInstallOrUpgradeNotInstalled = modulesToInstallOrUpgrade.Where(m => m.Installed == false).ToList();

                if (modulesToInstallOrUpgradeNotInstalled.Count > 0)
                {
                    string sageDatabaseType;
                    // GetSageDatabaseType may infer a type and store it, so the decision that
                    // follows sees any correction it made.
                    result.CheckAndVerify(GetSageDatabaseType(out sageDatabaseType));
                    // SageLorvomexERP databases keep every module enabled, so the list stays null.
                    if (string.Equals(sageDatabaseType, SageDatabaseType.SageLorvomexERP.ToString(), StringComparison.Ordinal))
                    {
                        return result;
                    }

                    modulesToDisable = new List<IModuleDataBaseVersion2>();
                    foreach (IModuleDataBaseVersion mod in modulesToInstallOrUpgradeNotInstalled)
                    {
                        IModuleDataBaseVersion2 mod2 = mod as IModuleDataBaseVersion2;

                        if (mod2 != null && mod2.Enabled == true)
                        {
                            IRegisteredModule regMod;
                            result.AddAndVerify(FModulesVersions.GetRegisteredModule(mod2.Code, out regMod));
                            IRegisteredModule3 regMod3 = regMod as IRegisteredModule3;
                            // Modules whose identifier kind is SAG are never put on this list,
                            // whatever their CanDisable says.
                            if (regMod3 != null && regMod3.CanDisable == true && mod.Id.Kind != IdentifierKind.SAG)
                            {
                                modulesToDisable.Add(mod2);
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Does nothing unless AutomaticallyEnableRegisteredModulesNeededBySageDatabaseType is set.
        /// When a CMF module is registered, its fix command runs first. Then the modules chosen by
        /// GetRegisteredModulesNeededBySageDatabaseTypeToEnable are enabled by code in a single
        /// call.
        /// </summary>
        internal static IResult EnableRegisteredModulesNeededBySageDatabaseType(IList<IModuleDataBaseVersion> modulesToInstallOrUpgrade)
        {
            CResult result = CResult.New("Włączanie modułów zarejestrowaynch wymaganych dla danego typu bazy Sage");
            try
            {
                if (!AutomaticallyEnableRegisteredModulesNeededBySageDatabaseType)
                {
                    return result;
                }

                IRegisteredModule cmfMod;
                result.CheckAndVerify(FModulesVersions.GetRegisteredModule("CMF", out cmfMod));
                if (cmfMod != null)
                {
                    CDALRequest req = new CDALRequest("NonQuery_FixCMFModuleEnabled",
                        new System.Data.DataTable("EVRIVIKReservedAnyEntity"),
                        new DALParameter[] { });

                    result.Check(DALFExec.ExecuteCmd(req));
                }

                IList<IModuleDataBaseVersion2> modulesToEnable;
                result.CheckAndVerify(GetRegisteredModulesNeededBySageDatabaseTypeToEnable(modulesToInstallOrUpgrade, out modulesToEnable));
                if (modulesToEnable != null && modulesToEnable.Any())
                {
                    result.CheckAndVerify(FModulesVersions.EnableModules(modulesToEnable.Select(m => m.Code).ToList()));
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }
        /// <summary>
        /// Candidates are modules recorded as disabled that are not about to be installed. Modules
        /// about to be installed count as enabled when links are examined, so a disabled module
        /// linked to one being installed can be switched on in the same pass.
        /// </summary>
        internal static IResult GetRegisteredModulesNeededBySageDatabaseTypeToEnable(IList<IModuleDataBaseVersion> modulesToInstallOrUpgrade, out IList<IModuleDataBaseVersion2> modulesToEnable)
        {
            CResult result = CResult.New("GetRegisteredModulesNeededBySageDatabaseTypeToEnable");
            modulesToEnable = null;
            if (!AutomaticallyEnableRegisteredModulesNeededBySageDatabaseType)
            {
                return result;
            }

            try
            {
                // A null list is treated as nothing to install. Only modules not yet installed
                // count as about to be installed.
                List<IModuleDataBaseVersion> modulesToInstall =  modulesToInstallOrUpgrade == null ? new List<IModuleDataBaseVersion>() : modulesToInstallOrUpgrade.Where(m => m.Installed == false).ToList();

                IList<IModuleDataBaseVersion> currentModuleVersions;
                result.CheckAndVerify(FModulesVersions.GetModulesVersions(out currentModuleVersions));

                // The explicit cast throws InvalidCastException if any version does not implement
                // IModuleDataBaseVersion2. The catch records it and modulesToEnable stays null.
                List<IModuleDataBaseVersion2> currentModuleVersions2 = currentModuleVersions.Select(m => (IModuleDataBaseVersion2)m).ToList();

                // Zarejestrowane ale nie włączone moduły
                List<IModuleDataBaseVersion2> currentModuleVersionsToEnableExisting = currentModuleVersions2.Where(
                    m => m.Enabled == false && !modulesToInstall.Any(miu => string.Equals(miu.Code, m.Code, StringComparison.Ordinal))).ToList();

                // Aktualnie włączone dobre moduły
                List<IModuleDataBaseVersion2> currentModuleVersionsEnabled = currentModuleVersions2.Where(
                    m => (m.Enabled == true) || modulesToInstall.Any(miu => string.Equals(miu.Code, m.Code, StringComparison.Ordinal))).ToList();

                // Worked case for a database that is not SageLorvomexERP. X is disabled, can be
                // disabled, has no ExplicitRemove and links to Y. If Y is enabled or in the
                // install list, X is added; if Y is disabled and not being installed, X stays off.
                // A disabled module with CanDisable false is always added.
                modulesToEnable = new List<IModuleDataBaseVersion2>();
                string sageDatabaseType;
                result.CheckAndVerify(GetSageDatabaseType(out sageDatabaseType));
                foreach (IModuleDataBaseVersion2 modVer in currentModuleVersionsToEnableExisting)
                {
                    IRegisteredModule regMod;
                    result.AddAndVerify(FModulesVersions.GetRegisteredModule(modVer.Code, out regMod));

                    {
                        IRegisteredModule3 regMod3 = regMod as IRegisteredModule3;
                        if (regMod3 != null)
                        {
                            // A SageLorvomexERP database enables every registered disabled module.
                            // Other types enable modules that cannot be disabled, plus modules
                            // (without ExplicitRemove) linked to a module that is already enabled.
                            if(string.Equals(sageDatabaseType, SageDatabaseType.SageLorvomexERP.ToString(), StringComparison.Ordinal))
                            {
                                modulesToEnable.Add(modVer);
                            }
                            else if (regMod3.CanDisable == false)
                            {
                                modulesToEnable.Add(modVer);
                            }
                            else if (regMod3.ExplicitRemove == false && regMod3.LinkedModulesCodes.Count > 0)
                            {
                                if (regMod3.LinkedModulesCodes.Any(
                                    code => currentModuleVersionsEnabled.Any(
                                        dm => dm.Code.Equals(code, StringComparison.Ordinal))))
                                {
                                    modulesToEnable.Add(modVer);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Lists installed modules that have no runtime registration and are still enabled.
        /// modulesToDisable stays null when the flag is off or no versions come back; otherwise it
        /// is a list, possibly empty.
        /// </summary>
        internal static IResult GetInstalledNotRegisteredModulesToAutoDisable(out IList<IModuleDataBaseVersion2> modulesToDisable)
        {
            CResult result = new CResult("Pobranie modułów zainstalowanych, ale nie zarejestrowanych do automatycznego wyłączenia");

            modulesToDisable = null;

            if (!AutomaticallyDisableNotRegisteredModules)
            {
                return result;
            }

            IList<IModuleDataBaseVersion> installedModules;
            result.AddAndVerify(FModulesVersions.GetModulesVersions(out installedModules));
            if (installedModules != null)
            {
                try
                {
                    modulesToDisable = new List<IModuleDataBaseVersion2>();
                    foreach (IModuleDataBaseVersion mod in installedModules)
                    {
                        IRegisteredModule regMod;
                        result.AddAndVerify(FModulesVersions.GetRegisteredModule(mod.Code, out regMod));

                        if (regMod == null)
                        {
                            IModuleDataBaseVersion2 mod2 = mod as IModuleDataBaseVersion2;
                            if (mod2 != null && mod2.Enabled == true)
                            {
                                // Enabled is cleared on the version object as it is collected. The
                                // same objects are what the caller receives.
                                mod2.Enabled = false;

                                modulesToDisable.Add(mod2);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    result.Add(ex);
                }
            }

            return result;
        }

        /// <summary>
        /// Offers the modules to the session's DisableInstalledNotRegisteredModules handlers, which
        /// may cancel; if none does, ForceDisableModules is applied. Null or empty input does
        /// nothing.
        /// </summary>
        private static IResult DisableInstalledNotRegisteredModulesWithEvent(IList<IModuleDataBaseVersion2> modules)
        {
            CResult result = CResult.New("Wyłączenie modułów, które są zainstalowane, ale nie zarejestrowane w runtime");

            try
            {
                if (modules != null && modules.Count > 0)
                {
                    DisableModulesEventArgs eargs = new DisableModulesEventArgs(modules);
                    if (SessionData.DisableInstalledNotRegisteredModulesHandlers != null)
                        result.AddAndVerify(HandlersInvoker.Invoke(SessionData.DisableInstalledNotRegisteredModulesHandlers, null, eargs));

                    if (!eargs.Cancel)
                    {
                        result.AddAndVerify(FModulesVersions.ForceDisableModules(modules));
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// The three automation switches live in session data, so each session sets them on its
        /// own. They default to false, which leaves the enable and disable passes inactive until a
        /// caller turns them on.
        /// </summary>
        public static bool AutomaticallyEnableRegisteredModulesNeededBySageDatabaseType
        {
            get { return SessionData.AutomaticallyEnableRegisteredModulesNeededBySageDatabaseType; }
            set { SessionData.AutomaticallyEnableRegisteredModulesNeededBySageDatabaseType = value; }
        }
        public static bool AutomaticallyDisableNotInstalledModules
        {
            get { return SessionData.AutomaticallyDisableNotInstalledModules; }
            set { SessionData.AutomaticallyDisableNotInstalledModules = value; }
        }

        public static bool AutomaticallyDisableNotRegisteredModules
        {
            get { return SessionData.AutomaticallyDisableNotRegisteredModules; }
            set { SessionData.AutomaticallyDisableNotRegisteredModules = value; }
        }

        public static event ResultEventHandler<DisableModulesEventArgs> DisableInstalledNotRegisteredModules
        {
            add { CSessionData session = SessionData; session.DisableInstalledNotRegisteredModulesHandlers = (ResultEventHandler<DisableModulesEventArgs>)Delegate.Combine(session.DisableInstalledNotRegisteredModulesHandlers, value); }
            remove { CSessionData session = SessionData; session.DisableInstalledNotRegisteredModulesHandlers = (ResultEventHandler<DisableModulesEventArgs>)Delegate.Remove(session.DisableInstalledNotRegisteredModulesHandlers, value); }
        }

        public static event ResultEventHandler<DisableModulesEventArgs> DisableRegisteredNotInstalledModules
        {
            add { CSessionData session = SessionData; session.DisableRegisteredNotInstalledModulesHandlers = (ResultEventHandler<DisableModulesEventArgs>)Delegate.Combine(session.DisableRegisteredNotInstalledModulesHandlers, value); }
            remove { CSessionData session = SessionData; session.DisableRegisteredNotInstalledModulesHandlers = (ResultEventHandler<DisableModulesEventArgs>)Delegate.Remove(session.DisableRegisteredNotInstalledModulesHandlers, value); }
        }

        /// <summary>
        /// Reads the main plugin's current "Database" parameter. The value is null when the
        /// parameter is missing or is not a string. It appears in messages and is used to locate
        /// the configured entry to update.
        /// </summary>
        public static string DatabaseName
        {
            get
            {
                DALPluginParameterHolder dbDbName;
                EVRIVIKUtility.Verify(FDALPlugin.GetMainPluginCurrentParameter("Database", out dbDbName));
                return dbDbName == null ? null : (dbDbName.Value as String);
            }
        }

        /// <summary>
        /// Same lookup for the "SQLServer" parameter.
        /// </summary>
        public static string ServerName
        {
            get
            {
                DALPluginParameterHolder dbSrvName;
                EVRIVIKUtility.Verify(FDALPlugin.GetMainPluginCurrentParameter("SQLServer", out dbSrvName));
                return dbSrvName == null ? null : (dbSrvName.Value as String);
            }
        }

        /// <summary>
        /// True while any creating, upgrading, migrating, unlinking or administration scope is
        /// active.
        /// </summary>
        public static bool Processing
        {
            get
            {
                return
                    DatabaseCreatingScope.Creating ||
                    DatabaseUpgradingScope.Upgrading ||
                    DatabaseMigratingScope.Migrating ||
                    DatabaseUnlinkingScope.Unlinking ||
                    AdministrationOperationsScope.Active;
            }
        }

        /// <summary>
        /// Defaults to true in CSessionData, which skips the module registration check in
        /// CheckCanWorkOnSageSystemDatabase. The value is also passed on when entries are refreshed
        /// from the database.
        /// </summary>
        public static bool AllowForPartialConversion
        {
            get { return SessionData.AllowForPartialConversion; }
            set { SessionData.AllowForPartialConversion = value; }
        }

        /// <summary>
        /// The rules, in order: a name is required, it may have at most 123 characters, and it may
        /// contain only ASCII letters, digits, underscore and the listed Polish letters. "Firma_1"
        /// passes, "Firma 1" fails on the space and "Firma-1" on the hyphen. Each rule throws, so
        /// only the first rule broken is reported.
        /// </summary>
        public static IResult ValidateDBName(string dbName)
        {
            CResult result = new CResult("Sprawdzenie poprawności nazwy bazy danych");

            try
            {
                if (String.IsNullOrEmpty(dbName)) { throw new DatabaseException("Nazwa bazy danych nie została podana"); }
                if (dbName.Length > DBNameMaxLength) { throw new DatabaseException("Nazwa bazy danych nie może być dłuższa niż {0} znaków", DBNameMaxLength); }

                Regex regex = new Regex(@"[^a-zA-Z0-9_ąćęłńóśźżĄĆĘŁŃÓŚŹŻ]");
                if (regex.IsMatch(dbName)) { throw new DatabaseException("Nazwa bazy danych może zawierać tylko litery i cyfry oraz znak podkreślenia"); }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// The name is trimmed before both checks, so " Firma " is validated as "Firma". When not
        /// joining, an existing database with that name adds DALDuplicatedDBNameException; when
        /// joining, existence is not checked.
        /// </summary>
        public static IResult ValidateDbName(string dbName, bool joinDatabase)
        {
            CResult result = EVRIVIKParamsValidator.Validate("ValidateDbName", new CParamValidator("dbName", dbName, string.Empty));
            if (result.Success == false)
                return result;

            try
            {
                if (false == result.Check(FDatabase.ValidateDBName(dbName.Trim())).Success)
                    return result;

                if (joinDatabase == false)
                {
                    bool dbExists;
                    result.Check(FDatabase.CheckDBExists(dbName.Trim(), out dbExists));
                    if (dbExists)
                        result.Add(new DALDuplicatedDBNameException(dbName.Trim()));
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// exists stays false when the command is not registered, when it fails, or when
        /// CheckDBExists in the result data is missing or not a Boolean.
        /// </summary>
        public static IResult CheckDBExists(string dbName, out bool exists)
        {
            CResult result = CResult.New("Sprawdzanie istnienia bazy danych");

            exists = false;

            bool commandExist;
            result.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandCheckDBExists", out commandExist));
            if (commandExist)
            {
                IDALRequest cmdRequest = new CDALRequest("EVRIVIKReservedCommandCheckDBExists",
                                                    new System.Data.DataTable("EVRIVIKReservedAnyEntity"),
                                                    new DALParameter[] { });

                cmdRequest.Parameters.Add(new DALParameter("DBName", System.Data.DbType.String, dbName));
                result.Check(DALFExec.ExecuteCmd(cmdRequest));
                if (result.Success
                    && result.ResultData != null)
                {
                    if (result.ResultData.ContainsKey("CheckDBExists")
                        && result.ResultData["CheckDBExists"] != null
                        && result.ResultData["CheckDBExists"] is Boolean)
                    {
                        exists = (Boolean)result.ResultData["CheckDBExists"];
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Dodaje użytkownika bazy danych
        /// </summary>
        /// <param name="adminLogin"> Login administratora : dbo </param>
        /// <param name="userLogin"> Login zwykłego użytkownika : dbmaster </param>
        ///  <param name="fixAlienAdmin"> Czy użytkownik administratora jest z innego serwera </param>
        ///  <param name="fixAlienUser"> Czy użytkownik jest z innego serwera </param>
        /// <returns>Obiekt wyniku operacji <see cref="Lorvomex.Common.Defs.CResult"/>
        public static IResult CreateDBUsers(string adminLogin, string userLogin, bool fixAlienAdmin, bool fixAlienUser)
        {
            // The same four parameters go to either the Azure command or the regular one, chosen
            // by IsAzure, which is only as current as the last CheckServerTypeIsAzure call. If the
            // chosen command is not registered, nothing runs.
            CResult result = CResult.New("Dodawanie użytkowników do bazy danych");

            bool commandExist;

            List<DALParameter> dalParamsList = new List<DALParameter> { new DALParameter("AdminLogin", System.Data.DbType.String, adminLogin),
                                                               new DALParameter("UserLogin", System.Data.DbType.String, userLogin),
                                                               new DALParameter("FixAlienAdmin", System.Data.DbType.Boolean, fixAlienAdmin),
                                                               new DALParameter("FixAlienUser", System.Data.DbType.Boolean, fixAlienUser)
                                                             };

            if (IsAzure)
            {
                result.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandCreateDBUsersAzure", out commandExist));
                if (commandExist)
                {
                    IDALRequest cmdRequestAzure = new CDALRequest("EVRIVIKReservedCommandCreateDBUsersAzure",
                                                             new System.Data.DataTable("EVRIVIKReservedAnyEntity"),
                                                             new DALParameter[] { });
                    cmdRequestAzure.Parameters.AddRange(dalParamsList);


                    result.Check(DALFExec.ExecuteCmd(cmdRequestAzure));
                }
            }
            else
            {
                result.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandCreateDBUsers", out commandExist));
                if (commandExist)
                {
                    IDALRequest cmdRequest = new CDALRequest("EVRIVIKReservedCommandCreateDBUsers",
                                                             new System.Data.DataTable("EVRIVIKReservedAnyEntity"),
                                                             new DALParameter[] { });
                    cmdRequest.Parameters.AddRange(dalParamsList);

                    result.Check(DALFExec.ExecuteCmd(cmdRequest));
                }
            }

            return result;
        }

        [Obsolete("Proszę używać metod ValidateServerProperties, VerifyUserForAttachDB, VerifyUserForCreateDB")]
        [ObsoleteFrom("14.3.100.0")]
        public static IResult ValidateServerPropertiesAndUserPermissionsToCreateOrAttachDatabase(DALPluginParameterHolderList paramsForCreateDB, bool joinDatabase, string productVersionKey, Version minSupportedVersion)
        {
            // Initializes the main plugins with the given parameters without checking the outcome,
            // reads one server property and parses it as a Version. For example, "14.0.1000"
            // against a minimum of 15.0 adds DALNotSupportedServerVersionException and stops. The
            // create or attach permission check is then chosen by joinDatabase, and a failure is
            // replaced by one permission exception.
            CResult result = EVRIVIKParamsValidator.Validate("ValidateServerPropertiesAndUserPermissionsToCreateOrAttachDatabase"
                                          , new CParamValidator("paramsForCreateDB", paramsForCreateDB));
            if (result.Success == false)
                return result;

            try
            {
                DALFInitialization.InitializeMainDALPlugins(paramsForCreateDB);

                ICollection<string> requestedServerProperties = new List<string> { productVersionKey };
                ServerProperties serverProperties;
                result.CheckAndVerify(FDatabase.GetServerProperties(requestedServerProperties, out serverProperties));

                if (serverProperties != null && serverProperties.ContainsKey(productVersionKey))
                {
                    Version sqlServerVersion = new Version(serverProperties[productVersionKey].ToString());
                    if (sqlServerVersion < minSupportedVersion)
                    {
                        result.Add(new DALNotSupportedServerVersionException());
                        return result;
                    }
                }

                if (joinDatabase == false)
                {
                    if (VerifyUserForCreateDB().Success == false)
                    {
                        result.Add(new DALNotEnoughtPermissionsToCreateDBException());
                        return result;
                    }
                }
                else
                {
                    if (VerifyUserForAttachDB().Success == false)
                    {
                        result.Add(new DALNotEnoughtPermissionsToAttachDBException());
                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// The database version comes from the supplied information or from FModulesVersions.
        /// Versions from 19.20 up to but not including 20.0, outside a company-dividing scope, are
        /// refused when the database carries the other application family's divided marker.
        /// Versions from 20.0 up must store the application's BusinessProductLine. For example,
        /// 19.25 uses the first rule, 20.1 the second and 19.10 neither.
        /// </summary>
        internal static IResult ValidateBusinessLine(DatabaseInformations databaseInformations = null)
        {
            CResult result = CResult.New("Weryfikacja biznesowej linii produktowej aplikacji i bazy");
            try
            {
                Version dbVersion;
                if (databaseInformations != null)
                {
                    dbVersion = databaseInformations.SystemVersion;
                    // Supplied information with an empty system version is reported as a
                    // ModulesVersionsException.
                    if (dbVersion.IsEmptyVersion())
                    {
                        result.AddAndVerify(new ModulesVersionsException("Brak zarejestrowanej wersji systemu"));
                    }
                }
                else
                {
                    IModuleDataBaseVersion dbSystemVersions;
                    result.AddAndVerify(FModulesVersions.GetSystemVersion(out dbSystemVersions));
                    dbVersion = dbSystemVersions.SystemVersion;
                }

                if (dbVersion >= new Version(19, 20) && dbVersion < new Version(20, 0) && DividingCompanyScope.Instance == null)
                {
                    // The payroll application refuses a database marked ERPDbDividedToPayroll, and
                    // every other application refuses one marked PayrollDbDividedFromErp. A marker
                    // counts as set whenever any value was loaded.
                    if (FApplication.ProductBusinessLine.Equals("Lorvomex Kadry i Płace"))
                    {
                        object value = null;
                        result.AddAndVerify(FConfigDB.LoadData("ERPDbDividedToPayroll", out value));
                        if (value != null)
                        {
                            result.AddAndVerify(new IncompatibleBusinessLineDatabaseException(DALResource.JoinERPDatabaseInDifferentBusinessLineApplicationError));
                        }
                    }
                    else
                    {
                        object value;
                        result.AddAndVerify(FConfigDB.LoadData("PayrollDbDividedFromErp", out value));
                        if (value != null)
                        {
                            result.AddAndVerify(new IncompatibleBusinessLineDatabaseException(DALResource.JoinOnePayrollDatabaseInDifferentBusinessLineApplicationError));
                        }
                    }
                }

                if (dbVersion >= new Version(20, 0))
                {
                    String biznessLineInDb = null;
                    result.AddAndVerify(FConfigDB.LoadData(BusinessProductLineConfigName, out biznessLineInDb));
                    // A missing stored value loads as null, which never equals the application's
                    // line, so it is reported as incompatible.
                    if (!FApplication.ProductBusinessLine.Equals(biznessLineInDb))
                    {
                        result.AddAndVerify(new IncompatibleBusinessLineDatabaseException());
                    }
                }

            }
            catch
            {
                //Nie ma rekordu
            }

            return result;
        }

        /// <summary>
        /// Writes the application's business line under BusinessProductLine. The last SaveData
        /// argument is true only when the stored value was null, empty or whitespace.
        /// </summary>
        internal static IResult InsertBusinessLineInfo()
        {
            CResult result = new CResult("Dodanie do bazy danych informacji o biznesowej linii produktowej");
            try
            {
                String biznessLine = null;
                result.AddAndVerify(FConfigDB.LoadData(BusinessProductLineConfigName, out biznessLine));
                result.AddAndVerify(FConfigDB.SaveData(BusinessProductLineConfigName, FApplication.ProductBusinessLine, string.IsNullOrWhiteSpace(biznessLine)));
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Sprawdza poprawność podanego loginu i hasła
        /// </summary>
        /// <param name="server"> Adres serwera </param>
        /// <param name="login"> Login </param>
        /// <param name="password"> Hasło </param>
        /// <param name="newUser"> Czy użytkownik nowy</param>
        /// <param name="attachDatabase"> Czy bazę ma być dołączona</param>
        /// <returns>Obiekt wyniku operacji <see cref="Lorvomex.Common.Defs.CResult"/>
        public static IResult ValidateDBUser(string server, string login, string password, bool integrated, bool newUser, bool attachDatabase)
        {
            // Decides whether a login can be used. It is first looked up on the server. If it is
            // not found and is not meant to be new, a real connection is tried, and success counts
            // as existence. A SQL login that exists is then tested by connecting and, when
            // attaching, must not be alien to this server.
            CResult result = new CResult("ValidateDBUser");
            try
            {
                bool userExists;
                result.CheckAndVerify(CheckIfTheUserExistOnTheServer(login, integrated, out userExists));

                if (!newUser && !userExists)
                {
                    result.CheckAndVerify(CheckDBLoginAndPassword(server, login, password, integrated));
                    userExists = result.Success;
                }

                // Jeżeli użytkownik istnieje na serwerze możemy go sprawdzić przez połączenie aplikacją 
                if (userExists && !integrated)
                {
                    result.CheckAndVerify(CheckDBLoginAndPassword(server, login, password, integrated));

                    if (attachDatabase)
                    {
                        bool isAlien;
                        result.Check(CheckDBUserExistsAndIsNotAlien(login, out isAlien));
                        if (isAlien)
                        {
                            result.Add(new DALAlienUserException(login));
                            return result;
                        }
                    }
                }

                // Rzuć wyjątek gdy użytkownik nie istnieje ale nie ma zaznaczonej opcji nowy użytkownik
                if (!newUser && !userExists)
                {
                    if (integrated)
                    {
                        result.Add(new DALUserNotExistsException());
                    }
                    else
                    {
                        result.Add(new DALUserValidationException(DALResource.IncorrectLoginOrPassword));
                    }
                }

                // Rzuć wyjątek gdy użytkownik istnieje ale jest zaznaczona opcja nowy użytkownik
                if (newUser & userExists)
                {
                    result.Add(new DALUserValidationException(DALResource.UserIsRegisteredAtTheServer));
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// For integrated security the login argument plays no part in the lookup;
        /// ServerHasIntegratedLogin decides for the current Windows account. A SQL login is
        /// lowercased before Contains, so a match depends on GetServerLogins returning lowercase
        /// names.
        /// </summary>
        private static IResult CheckIfTheUserExistOnTheServer(string login, bool integrated, out bool userExists)
        {
            CResult result = new CResult("Sprawdzenie czy użytkownik istnieje na serwerze");
            userExists = false;
            if (integrated)
            {
                var windowsIdentity = WindowsIdentity.GetCurrent();
                login = windowsIdentity.Name;
                IResult isIntergratedOnServer = ServerHasIntegratedLogin(out userExists);
                result.Check(isIntergratedOnServer);
            }
            else
            {
                IList<string> serverLogins;
                result.Check(GetServerLogins(out serverLogins));
                if (result.Success)
                {
                    userExists = serverLogins.Contains(login.ToLower());
                }
            }
            return result;
        }

        /// <summary>
        /// Sprawdza poprawność podanego loginu i hasła, przy użyciu podanego providera w konfiguracji, próbuje połączyć.
        /// </summary>
        /// <param name="server"> Adres serwera </param>
        /// <param name="login"> Login </param>
        /// <param name="password"> Hasło </param>
        /// <returns>Obiekt wyniku operacji <see cref="Lorvomex.Common.Defs.CResult"/>
        private static IResult CheckDBLoginAndPassword(string server, string login, string password, bool integrated)
        {
            // Tests credentials by initializing the main plugin with its default parameters
            // pointed at the given server, with a null database and the given login as both the SA
            // and the working account. A plugin with no runtime registration id is reported and
            // nothing is tried.
            CResult result = new CResult("Sprawdzenie poprawności loginu i hasła");
            IDALPluginRegistrationInfo mainPlugin = null;
            if (!result.Check(FDALPlugin.GetMainPluginRegistrationInfo(out mainPlugin)).Success) { return result; }
            if (mainPlugin == null || Guid.Empty.Equals(mainPlugin.RuntimeRegUId)) { result.Add(new Exception(DALResource.DALModuleDoesNotProvideInformationAboutPlugin)); return result; }
            Guid providerUId = mainPlugin.RuntimeRegUId;

            DALPluginParameterHolderList defaultPluginParams = null;
            result.Check(FDALPlugin.GetDefaultParameters(providerUId, out defaultPluginParams));

            DALPluginParameterHolderList currentParams = null;
            result.Check(FDALPlugin.GetCurrentParameters(providerUId, out currentParams));

            defaultPluginParams.HoldOnStringValue("SQLServer", server);
            defaultPluginParams.HoldOnStringValue("Database", null);

            defaultPluginParams.HoldOnStringValue("SAUser", login);
            defaultPluginParams.HoldOnStringValue("SAPwd", password);
            defaultPluginParams.HoldOnBoolValue("SAIntegrated", integrated);

            defaultPluginParams.HoldOnStringValue("UserName", login);
            defaultPluginParams.HoldOnStringValue("Password", password);
            defaultPluginParams.HoldOnBoolValue("Integrated", integrated);

            try
            {
                var initializationResult = DALFInitialization.InitializeDALPlugin(providerUId, defaultPluginParams);

                if (initializationResult.Success == false)
                {
                    result.Add(new DALUserValidationException(DALResource.IncorrectLoginOrPassword));
                }


            }
            finally
            {
                // The finally block puts back the parameters read before the attempt, whether or
                // not the test connection worked.
                result.Check(FDALPlugin.SetPluginParameters(providerUId, currentParams));
            }

            return result;
        }

        public static IResult VerifyUserForCreateDB()
        {
            return VerifyUserForCreateDB(false);
        }

        public static IResult VerifyUserForCreateDB(bool withAddLogins)
        {
            // IsAzure is refreshed first, outside the try, so anything thrown there reaches the
            // caller. A missing create right adds DALNotEnoughtPermissionsToCreateDBException.
            // With withAddLogins, the right to add server logins is checked too.
            CResult result = CResult.New(DALResource.VerifyUserForCreateDB);

            CheckServerTypeIsAzure();

            try
            {
                bool hasRight;

                result.Check(HasUserRightsToCreateDatabase(out hasRight));

                if (hasRight == false)
                {
                    result.Add(new DALNotEnoughtPermissionsToCreateDBException());
                }

                if (withAddLogins)
                {
                    bool hasRight2;

                    result.CheckAndVerify(HasUserRightsToAddLogins(out hasRight2));
                    if (!hasRight2)
                        result.Add(new DALNotEnoughtPermissionsToCreateServerLoginsException());
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        public static IResult VerifyUserForAttachDB()
        {
            return VerifyUserForAttachDB(false);
        }

        public static IResult VerifyUserForAttachDB(bool withAddLogins)
        {
            // Same shape as VerifyUserForCreateDB, but for attaching. A missing attach right is
            // added wrapped in EVRIVIKUserInfo.
            CResult result = CResult.New("Sprawdzanie czy użytkownik ma wystarczające uprawnienia do dołączenia bazy danych");

            CheckServerTypeIsAzure();
            try
            {
                bool hasRight;

                result.Check(HasUserRightsToJoinDatabase(out hasRight));
                if (hasRight == false)
                {
                    result.Add(new EVRIVIKUserInfo(new DALNotEnoughtPermissionsToAttachDBException()));
                }

                if (withAddLogins)
                {
                    bool hasRight2;

                    result.CheckAndVerify(HasUserRightsToAddLogins(out hasRight2));
                    if (!hasRight2)
                        result.Add(new DALNotEnoughtPermissionsToCreateServerLoginsException());
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        public static IResult CheckDBUserExistsAndIsNotAlien(string userName, out bool isAlien)
        {
            // Chooses the helper by IsAzure. The returned flag is false unless the command ran and
            // produced a Boolean. Both helpers record their errors on the shared result.
            CResult result = CResult.New("Sprawdzanie czy użytkownik istnieje w bazie i czy nie pochodzi z innego serwera");
            isAlien = false;
            try
            {
                isAlien = IsAzure
                    ? CheckDBUserIsAlienAzure(userName, isAlien, result)
                    : CheckDBUserIsAlien(userName, isAlien, result);
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }
        /// <summary>
        /// Runs the Azure check with the user name. result is shared with the caller, so an error
        /// already in it makes Success false; the flag is then not read and an info error is added.
        /// The isAlien argument comes back unchanged when the command is not registered.
        /// </summary>
        private static bool CheckDBUserIsAlienAzure(string userName, bool isAlien, CResult result)
        {
            bool commandExist;
            result.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandCheckDBUserAzure", out commandExist));
            if (commandExist)
            {
                IDALRequest cmdRequestAzure = new CDALRequest("EVRIVIKReservedCommandCheckDBUserAzure",
                                            new System.Data.DataTable("EVRIVIKReservedAnyEntity"),
                                            new DALParameter[] { });

                cmdRequestAzure.Parameters.Add(new DALParameter("UserName", System.Data.DbType.String, userName));
                result.Check(DALFExec.ExecuteCmd(cmdRequestAzure));
                if (result.Success
                    && result.ResultData != null
                    && result.ResultData.ContainsKey("CheckDBUser") == true
                    && result.ResultData["CheckDBUser"] != null
                    && result.ResultData["CheckDBUser"] is bool)
                {
                    isAlien = (Boolean)result.ResultData["CheckDBUser"];
                }
                else
                {
                    result.Add(new EVRIVIKUserInfo("Nie powiodło się aprawdzenie czy użytkownik pochodzi z innego serwera", new DALException("Nie powiodło się aprawdzenie czy użytkownik pochodzi z innego serwera")));
                }
            }

            return isAlien;
        }

        /// <summary>
        /// Same as the Azure variant, using the regular command.
        /// </summary>
        private static bool CheckDBUserIsAlien(string userName, bool isAlien, CResult result)
        {
            bool commandExist;
            result.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandCheckDBUser", out commandExist));
            if (commandExist)
            {
                IDALRequest cmdRequest = new CDALRequest("EVRIVIKReservedCommandCheckDBUser",
                                            new System.Data.DataTable("EVRIVIKReservedAnyEntity"),
                                            new DALParameter[] { });

                cmdRequest.Parameters.Add(new DALParameter("UserName", System.Data.DbType.String, userName));
                result.Check(DALFExec.ExecuteCmd(cmdRequest));
                if (result.Success
                    && result.ResultData != null
                    && result.ResultData.ContainsKey("CheckDBUser") == true
                    && result.ResultData["CheckDBUser"] != null
                    && result.ResultData["CheckDBUser"] is Boolean)
                {
                    isAlien = (Boolean)result.ResultData["CheckDBUser"];
                }
                else
                {
                    result.Add(new EVRIVIKUserInfo("Nie powiodło się aprawdzenie czy użytkownik pochodzi z innego serwera", new DALException("Nie powiodło się aprawdzenie czy użytkownik pochodzi z innego serwera")));
                }
            }

            return isAlien;
        }

        /// <summary>
        /// Chooses the Azure or the regular login installer by IsAzure and passes the four values
        /// through unchanged.
        /// </summary>
        public static IResult InstallServerLogins(string adminLogin, string adminPwd, string userLogin, string userPwd)
        {
            return
                IsAzure
                    ? FDALInstaller.InstallServerLoginsAzure(adminLogin, adminPwd, userLogin, userPwd)
                    : FDALInstaller.InstallServerLogins(adminLogin, adminPwd, userLogin, userPwd);
        }

        /// <summary>
        /// Sprawdza czy użytkownik może tworzyć loginy na serwerze 
        /// </summary>
        /// <param name="hasRight"> true - jeżeli użytkownik ma prawa , false - gdy brak praw </param>
        /// <returns>Obiekt wyniku operacji <see cref="Lorvomex.Common.Defs.CResult"/>
        public static IResult HasUserRightsToAddLogins(out bool hasRight)
        {
            // A null user name is sent as DBNull.Value by HasUserRights.
            return HasUserRightsToAddLogins(null, out hasRight);
        }

        /// <summary>
        /// Sprawdza czy użytkownik może tworzyć loginy na serwerze 
        /// </summary>
        /// <param name="userName"> Login </param>
        /// <param name="hasRight"> true - jeżeli użytkownik ma prawa , false - gdy brak praw </param>
        /// <returns>Obiekt wyniku operacji <see cref="Lorvomex.Common.Defs.CResult"/>
        public static IResult HasUserRightsToAddLogins(string userName, out bool hasRight)
        {
            // Both the command name and the result key switch to their Azure forms when IsAzure is
            // true.
            CResult result = CResult.New("Sprawdzenie czy użytkownik ma prawo do tworzenia loginów");

            // Sprawdź czy jest to Azure
            if (IsAzure)
                result.Check(HasUserRights("EVRIVIKReservedCommandHasUserRightsToAddLoginsAzure", "HasUserRightsToAddLoginsAzure", userName, out hasRight) );
            else
                result.Check(HasUserRights("EVRIVIKReservedCommandHasUserRightsToAddLogins", "HasUserRightsToAddLogins", userName, out hasRight));

            return result;
        }

        /// <summary>
        /// Sprawdza czy użytkownik może dołączać bazy na serwerze
        /// </summary>
        /// <param name="hasRight"> true - jeżeli użytkownik ma prawa , false - gdy brak praw </param>
        /// <returns>Obiekt wyniku operacji <see cref="Lorvomex.Common.Defs.CResult"/>
        public static IResult HasUserRightsToJoinDatabase(out bool hasRight)
        {
            return HasUserRightsToJoinDatabase(null, out hasRight);
        }

        /// <summary>
        /// Sprawdza czy użytkownik może dołączać bazy na serwerze
        /// </summary>
        /// <param name="userName"> Login </param>
        /// <param name="hasRight"> true - jeżeli użytkownik ma prawa , false - gdy brak praw </param>
        /// <returns>Obiekt wyniku operacji <see cref="Lorvomex.Common.Defs.CResult"/>
        public static IResult HasUserRightsToJoinDatabase(string userName, out bool hasRight)
        {
            CResult result = CResult.New("Sprawdzenie czy użytkownik ma prawo do dołączania bazy danych");

            // Sprawdź czy jest to Azure
            if (IsAzure)
                result.Check(HasUserRights("EVRIVIKReservedCommandHasUserRightToJoinDatabaseAzure", "HasUserRightsToJoinDatabaseAzure", userName, out hasRight) );
            else
                result.Check(HasUserRights("EVRIVIKReservedCommandHasUserRightToJoinDatabase", "HasUserRightsToJoinDatabase", userName, out hasRight));

            return result;
        }

        /// <summary>
        /// Sprawdza czy użytkownik ma prawa do założenia bazy 
        /// </summary>
        /// <param name="hasRight"> true - jeżeli użytkownik ma prawa , false - gdy brak praw </param>
        /// <returns>Obiekt wyniku operacji <see cref="Lorvomex.Common.Defs.CResult"/>
        public static IResult HasUserRightsToCreateDatabase(out bool hasRight)
        {
            return HasUserRightsToCreateDatabase(null, out hasRight);
        }

        /// <summary>
        /// Sprawdza czy użytkownik ma prawa do założenia bazy 
        /// </summary>
        /// <param name="userName"> Login </param>
        /// <param name="hasRight"> true - jeżeli użytkownik ma prawa , false - gdy brak praw </param>
        /// <returns>Obiekt wyniku operacji <see cref="Lorvomex.Common.Defs.CResult"/>
        public static IResult HasUserRightsToCreateDatabase(string userName, out bool hasRight)
        {
            CResult result = CResult.New("Sprawdzenie czy użytkownik ma prawo do założenia bazy");

            // Sprawdź czy jest to Azure
            if (IsAzure)
                result.Check(HasUserRights("EVRIVIKReservedCommandHasUserRightsToCreateDatabaseAzure", "HasUserRightsToCreateDatabaseAzure", userName, out hasRight));
            else
                result.Check(HasUserRights("EVRIVIKReservedCommandHasUserRightsToCreateDatabase", "HasUserRightsToCreateDatabase", userName, out hasRight));

            return result;
        }


        /// <summary>
        /// hasRight is true only when the command is registered, succeeds and stores Boolean true
        /// under resultKey. A present value of another type leaves false without an error. A failed
        /// command or a missing value adds an info error, and an unregistered command leaves false
        /// silently.
        /// </summary>
        private static IResult HasUserRights(String command, String resultKey, string userName, out bool hasRight)
        {
            CResult result = CResult.New("Sprawdzenie praw użytkownika");

            hasRight = false;

            bool commandExist;
            result.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", command, out commandExist));
            if (commandExist)
            {
                IDALRequest cmdRequest = new CDALRequest(command,
                                            new System.Data.DataTable("EVRIVIKReservedAnyEntity"),
                                            new DALParameter[] { });

                // Null and empty user names are both sent as DBNull.Value.
                if (string.IsNullOrEmpty(userName))
                {
                    cmdRequest.Parameters.Add(new DALParameter("UserName", System.Data.DbType.String, DBNull.Value));
                }
                else
                {
                    cmdRequest.Parameters.Add(new DALParameter("UserName", System.Data.DbType.String, userName));
                }
                IResult cmdResult = DALFExec.ExecuteCmd(cmdRequest);
                if (cmdResult.Success
                    && cmdResult.ResultData != null
                    && cmdResult.ResultData.ContainsKey(resultKey) == true
                    && cmdResult.ResultData[resultKey] != null)
                {
                    if (cmdResult.ResultData[resultKey] is Boolean)
                    {
                        hasRight = (Boolean)cmdResult.ResultData[resultKey];
                    }
                }
                else
                {
                    result.Add(new EVRIVIKUserInfo("Wystąpił problem ze sprawdzaniem praw użytkownika", new DALException("Wystąpił problem ze sprawdzaniem praw użytkownika")));
                }
            }

            return result;
        }

        /// <summary>
        /// Pobierz wszytkie nazwy bazy danych na serwerze
        /// </summary>
        /// <param name="databases"> Lista nazw baz danych</param>
        /// <returns>Obiekt wyniku operacji <see cref="Lorvomex.Common.Defs.CResult"/>
        public static IResult GetServerDatabases(out IList<String> databases)
        {
            // Returns an empty list unless the command yields an IList<String>, which then
            // replaces it as returned. A failed command or a missing value adds an info error.
            CResult result = CResult.New("GetServerDatabases");

            databases = new List<String>();

            bool commandExist;
            result.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandGetServerDatabases", out commandExist));
            if (commandExist)
            {
                IDALRequest cmdRequest = new CDALRequest("EVRIVIKReservedCommandGetServerDatabases",
                                                        new System.Data.DataTable("EVRIVIKReservedAnyEntity"),
                                                        new DALParameter[] { });
                IDALResult cmdResult = DALFExec.ExecuteCmd(cmdRequest);
                if (cmdResult.Success
                    && cmdResult.ResultData != null
                    && cmdResult.ResultData.ContainsKey("ServerDatabases") == true
                    && cmdResult.ResultData["ServerDatabases"] != null)
                {
                    if (cmdResult.ResultData["ServerDatabases"] is IList<String>)
                    {
                        IList<String> listTemp = cmdResult.ResultData["ServerDatabases"] as IList<String>;
                        databases = listTemp;
                    }
                }
                else
                {
                    result.Add(new EVRIVIKUserInfo("Wystąpił problem z pobieraniem listy baz z serwera", new DALException("Wystąpił problem z pobieraniem listy baz z serwera")));
                }
            }

            return result;
        }

        /// <summary>
        /// Pobierz z serwera bazy oznaczone dla danej firmy
        /// </summary>
        /// <param name="appDbOwner"> Oznaczenie firmy (ERP lub EDS)</param>
        /// <param name="ownerDatabases"> Lista nazw baz danych</param>
        /// <returns>Obiekt wyniku operacji <see cref="Lorvomex.Common.Defs.CResult"/>
        [Obsolete("Proszę korzystać z metody GetServerDatabasesForApplication(out List<string> databases)")]
        [ObsoleteFrom("18.10.1.0")]
        public static IResult GetDatabasesForAppOwnerClient(AppDBOwner appDbOwner, out List<string> ownerDatabases)
        {
            // Maps the owner to the AppOwner text. EDS and ACC pass their own codes, ERP passes a
            // comma-separated list of codes, and any other owner passes CMN. The command runs
            // under a five-minute TimeoutScope, and its value is taken only when it is a
            // List<string>.
            CResult result = new CResult("GetDatabasesForAppOwnerClient");

            ownerDatabases = new List<string>();

            try
            {
                bool commandExist;
                string ownersolumnBitMask = "";
                result
                .Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "GetServerDatabasesForAppOwner", out commandExist));

                if (commandExist)
                {
                    IDALRequest cmdRequest = new CDALRequest("GetServerDatabasesForAppOwner",
                                                             new System.Data.DataTable("EVRIVIKReservedAnyEntity"),
                                                             new DALParameter[] { });

                    switch (appDbOwner)
                    {
                        case AppDBOwner.EDS:
                            ownersolumnBitMask = "EDS";
                            break;
                        case AppDBOwner.ACC:
                            ownersolumnBitMask = "ACC";
                            break;
                        case AppDBOwner.ERP:
                            ownersolumnBitMask = "FKF, ZENTEDEX, KIP, HMF, STF, RDF, PZF, EPF";
                            break;
                        default:
                            ownersolumnBitMask = "CMN";
                            break;
                    }
                    using (new TimeoutScope(new TimeSpan(0, 5, 0)))
                    {
                        cmdRequest.Parameters.Add(new DALParameter("AppOwner", System.Data.DbType.String, ownersolumnBitMask));
                        IDALResult cmdResult = DALFExec.ExecuteCmd(cmdRequest);
                        if (cmdResult.Success
                            && cmdResult.ResultData != null
                            && cmdResult.ResultData.ContainsKey("ServerDatabasesForAppOwner") == true
                            && cmdResult.ResultData["ServerDatabasesForAppOwner"] != null)
                        {
                            if (cmdResult.ResultData["ServerDatabasesForAppOwner"] is List<string>)
                            {
                                List<string> listTemp = cmdResult.ResultData["ServerDatabasesForAppOwner"] as List<string>;
                                ownerDatabases = listTemp;
                            }
                        }
                        else
                        {
                            result.Add(new EVRIVIKUserInfo("Wystąpił problem z pobieraniem listy baz z serwera", new DALException("Wystąpił problem z pobieraniem listy baz z serwera")));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Pobiera z serwera listę baz dla aplikacji
        /// </summary>
        /// <param name="databases">Lista nazw baz</param>
        /// <returns>Obiekt wyniku operacji <see cref="Lorvomex.Common.Defs.CResult"/>
        public static IResult GetServerDatabasesForApplication(out List<string> databases)
        {
            // In the administration module, every server database is listed when conversion is
            // allowed with a valid PowerToysValidator, for the KIP instance, or on Azure. The FKF
            // instance gets databases filtered by its expected type. Other administration
            // instances, and every non-administration application, get the databases of the owner
            // from GetAppOwner. Instance ids are upper-cased first, so "kip" counts as KIP.
            CResult result = CResult.New("Pobranie z serwera baz dla aplikacji");

            databases = new List<string>();

            try
            {
                bool commandExist = false;

                if (FApplication.Info.AdministrationModule)
                {
                    if ((AllowAllSageDatabasesConversion &&
                        new PowerToysValidator().IsValid()) ||
                        FApplication.InstanceId.ToUpper().Equals("KIP") ||
                        IsAzure)
                    {
                        IList<String> resultList;
                        result.AddAndVerify(GetServerDatabases(out resultList));
                        // GetServerDatabases always hands back a list, empty when nothing was
                        // read, so AddRange gets a list in every case.
                        databases.AddRange(resultList);
                    }
                    else if (FApplication.InstanceId.ToUpper().Equals("FKF"))
                    {
                        result.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "GetServerDatabasesByType", out commandExist));
                        if (commandExist)
                        {
                            var cmdRequest = new CDALRequest(
                                "GetServerDatabasesByType",
                                new System.Data.DataTable("EVRIVIKReservedAnyEntity"),
                                new DALParameter[0]);
                            cmdRequest.Parameters.Add(new DALParameter(
                                "SageDatabaseType",
                                System.Data.DbType.String,
                                GetExpectedDatabaseType()));
                            var cmdResult = DALFExec.ExecuteCmd(cmdRequest);
                            if (cmdResult.Success &&
                                cmdResult.ResultData != null &&
                                cmdResult.ResultData.ContainsKey("ServerDatabasesByType") &&
                                cmdResult.ResultData["ServerDatabasesByType"] != null)
                            {
                                // A value that is not a List<string> leaves databases as the empty
                                // list and adds no error.
                                var listTemp = cmdResult.ResultData["ServerDatabasesByType"] as List<string>;
                                if (listTemp != null)
                                    databases = listTemp;
                            }
                            else
                            {
                                result.Add(new EVRIVIKUserInfo("Wystąpił problem z pobieraniem listy baz z serwera", new DALException("Wystąpił problem z pobieraniem listy baz z serwera")));
                            }
                        }
                    }
                    else
                    {
                        result.AddAndVerify(GetDatabasesForAppOwnerClient(GetAppOwner(), out databases));
                    }
                }
                else
                {
                    result.AddAndVerify(GetDatabasesForAppOwnerClient(GetAppOwner(), out databases));
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Case-insensitive mapping: ADM gives ERP, EDS gives EDS and ACC gives ACC. Any other
        /// instance is Unknown, which GetDatabasesForAppOwnerClient sends as CMN.
        /// </summary>
        private static AppDBOwner GetAppOwner()
        {
            AppDBOwner owner = AppDBOwner.Unknown;

            if(FApplication.InstanceId.Equals("ADM", StringComparison.OrdinalIgnoreCase))
            {
                owner = AppDBOwner.ERP;
            }
            else if (FApplication.InstanceId.Equals("EDS", StringComparison.OrdinalIgnoreCase))
            {
                owner = AppDBOwner.EDS;
            }
            else if (FApplication.InstanceId.Equals("ACC", StringComparison.OrdinalIgnoreCase))
            {
                owner = AppDBOwner.ACC;
            }

            return owner;
        }

        /// <summary>
        /// Plain data holder. GetCompanyShortInfo returns the instance the command put in its
        /// result data.
        /// </summary>
        public class CompanyShortInfo
        {
            public string Name { get; set; }
            public string Shortcut { get; set; }
            public string NIP { get; set; }
            public Version SystemVersion { get; set; }
            public string ServerName { get; set; }
            public string DBName { get; set; }
        }

        public static IResult GetCompanyShortInfo(out CompanyShortInfo companyShortInfo)
        {
            // companyShortInfo stays null when the command is unregistered, fails, or returns a
            // value of another type. Only a failed command or a missing value adds an info error.
            CResult result = new CResult("GetCompanyShortInfo");

            companyShortInfo = null;

            try
            {
                bool commandExist;

                result.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "GetCompanyShortInfo", out commandExist));
                if (commandExist)
                {
                    IDALRequest cmdRequest = new CDALRequest("GetCompanyShortInfo"
                                       , new System.Data.DataTable("EVRIVIKReservedAnyEntity")
                                       , new DALParameter[] { });

                    IDALResult cmdResult = DALFExec.ExecuteCmd(cmdRequest);
                    if (cmdResult.Success
                        && cmdResult.ResultData != null
                        && cmdResult.ResultData.ContainsKey("GetCompanyShortInfo") == true
                        && cmdResult.ResultData["GetCompanyShortInfo"] != null)
                    {
                        if (cmdResult.ResultData["GetCompanyShortInfo"] is CompanyShortInfo)
                        {
                            companyShortInfo = cmdResult.ResultData["GetCompanyShortInfo"] as CompanyShortInfo;
                        }
                    }
                    else
                    {
                        result.Add(new EVRIVIKUserInfo("Wystąpił problem z pobieraniem informacji o firmie", new DALException("Wystąpił problem z pobieraniem informacji o firmie")));
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        public static IResult ServerHasIntegratedLogin(out bool serverHasLogin)
        {
            // There are two ways to answer yes. If the group command returns a non-empty group
            // list for the integrated user, the method returns at once. Otherwise the server login
            // list is searched for the current Windows account name, lowercased; with no Windows
            // identity the empty name is searched.
            CResult result = CResult.New("ServerHasIntegratedLogin");

            serverHasLogin = false;

            bool commandExist;
            result.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandGetIntegratedUserGroups", out commandExist));
            IList<String> resultList;
            if (commandExist)
            {
                IDALRequest cmdRequest = new CDALRequest("EVRIVIKReservedCommandGetIntegratedUserGroups"
                                                        , new System.Data.DataTable("EVRIVIKReservedAnyEntity")
                                                        , new DALParameter[] { });

                IDALResult cmdResult = DALFExec.ExecuteCmd(cmdRequest);
                if (cmdResult.Success
                    && cmdResult.ResultData != null
                    && cmdResult.ResultData.ContainsKey("UserGroups") == true
                    && cmdResult.ResultData["UserGroups"] != null)
                {
                    if (cmdResult.ResultData["UserGroups"] is IList<String>)
                    {
                        IList<String> listTemp = cmdResult.ResultData["UserGroups"] as IList<String>;
                        if (listTemp.Count > 0)
                        {
                            serverHasLogin = true;
                            return result;
                        }
                    }
                }
                else
                {
                    result.Add(new EVRIVIKUserInfo("Wystąpił problem podczas pobierania grup do których należy zintegrowany użytkownik", new DALException("Wystąpił problem podczas pobierania grup do których należy zintegrowany użytkownik")));
                }
            }

            result.Check(FDatabase.GetServerLogins(out resultList));
            if (result.Success)
            {
                string login = string.Empty;
                var windowsIdentity = WindowsIdentity.GetCurrent();

                if (windowsIdentity != null)
                    login = windowsIdentity.Name;

                serverHasLogin = resultList.Contains(login.ToLower());
            }

            return result;
        }

        public static IResult GetServerLogins(out IList<string> logins)
        {
            // logins starts empty and is replaced by the returned IList<String>. A failed command
            // or a missing value adds ErrorGettingUserRoles as info.
            CResult result = CResult.New("GetServerLogins");

            logins = new List<String>();

            bool commandExist;
            result.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandGetServerLogins", out commandExist));
            if (commandExist)
            {
                IDALRequest cmdRequest = new CDALRequest("EVRIVIKReservedCommandGetServerLogins"
                                                        , new System.Data.DataTable("EVRIVIKReservedAnyEntity")
                                                        , new DALParameter[] { });

                IDALResult cmdResult = DALFExec.ExecuteCmd(cmdRequest);
                if (cmdResult.Success
                    && cmdResult.ResultData != null
                    && cmdResult.ResultData.ContainsKey("ServerLogins") == true
                    && cmdResult.ResultData["ServerLogins"] != null)
                {
                    if (cmdResult.ResultData["ServerLogins"] is IList<String>)
                    {
                        IList<String> listTemp = cmdResult.ResultData["ServerLogins"] as IList<String>;
                        logins = listTemp;
                    }
                }
                else
                {
                    result.Add(new EVRIVIKUserInfo(DALResource.ErrorGettingUserRoles, new DALException(DALResource.ErrorGettingUserRoles)));
                }
            }

            return result;
        }

        /// <summary>
        /// Metoda pobierająca właściwości bazy danych
        /// </summary>
        /// <param name="requestedProperties">Lista właściwości do pobrania</param>
        /// <param name="retrievedProperties">Lista pobranych wartości właściwości</param>
        /// <returns>
        /// Wynik operacji
        /// </returns>
        public static IResult GetDatabaseProperties(ICollection<string> requestedProperties, out DatabaseProperties retrievedProperties)
        {
            // Runs the command without a registration check. retrievedProperties stays null unless
            // the result holds a DatabaseProperties object under the same key.
            CResult result = new CResult("Pobieranie właściwości bazy danych");
            retrievedProperties = null;

            IDALRequest cmdRequest = new CDALRequest("EVRIVIKReservedCommand.GetDatabaseProperties"
                                                            , new System.Data.DataTable("EVRIVIKReservedAnyEntity")
                                                            , new DALParameter[] { });
            cmdRequest.Parameters.Add(new DALParameter("DatabaseProperties", System.Data.DbType.Object, requestedProperties));

            IDALResult cmdResult = DALFExec.ExecuteCmd(cmdRequest);
            result.Check(cmdResult);

            if (cmdResult.Success
                && cmdResult.ResultData != null
                && cmdResult.ResultData.ContainsKey("DatabaseProperties") == true
                && cmdResult.ResultData["DatabaseProperties"] != null
                && cmdResult.ResultData["DatabaseProperties"] is DatabaseProperties)
            {
                retrievedProperties = cmdResult.ResultData["DatabaseProperties"] as DatabaseProperties;
            }
            return result;
        }

        /// <summary>
        /// Weryfikuje czy firma otwiera się w trybie multiuser
        /// </summary>
        /// <param name="dbProperties">Właściwości bazy</param>
        /// <returns>Wynik operacji</returns>
        public static IResult VerifyDatabaseConfigProperties(DatabaseProperties dbProperties)
        {
            // A DALException from the checks is added twice, once as an info message for the user
            // and once as the error itself. Other exceptions are added only as errors.
            CResult result = EVRIVIKParamsValidator.Validate(DALResource.VerifyDatabase);
            try
            {
                _VerifyDatabaseConfigProperties(dbProperties);
            }
            catch (DALException dalEx)
            {
                result.AddInfo(dalEx.Message);
                result.Add(dalEx);
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Checks run in a fixed order and throw on the first problem: status Offline or
        /// Maintainance, then user access Restricted or Single, then read-only. An offline
        /// read-only database therefore reports only the offline message. Null properties write an
        /// error trace and raise nothing.
        /// </summary>
        private static void _VerifyDatabaseConfigProperties(DatabaseProperties dbProps)
        {
            if (dbProps != null)
            {
                switch (dbProps.Status)
                {
                    case DatabaseProperties.DatabaseStatus.Offline:
                        { throw new DALException(DALResource.VerifyErrorOffline); }
                    case DatabaseProperties.DatabaseStatus.Maintainance:
                        { throw new DALException(DALResource.VerifyErrorMaintainance); }
                    default:
                        break;
                }
                switch (dbProps.UserAccess)
                {
                    case DatabaseProperties.DatabaseUserAccess.Restricted:
                        { throw new DALException(DALResource.VerifyErrorUserRestricted); }
                    case DatabaseProperties.DatabaseUserAccess.Single:
                        { throw new DALException(DALResource.VerifyErrorUserSingle); }
                    default:
                        break;
                }
                if (dbProps.ReadOnly)
                {
                    { throw new DALException(DALResource.VerifyErrorReadOnly); }
                }
            }
            else
            {
                FTrace.TraceEvent(EVRIVIKTraceEventType.Error, "Database.VerifyProperties", "Nie odczytano informacji o właściwościach bazy danych!");
            }
        }

        /// <summary>
        /// Weryfikuje czy firma otwiera się w trybie multiuser
        /// </summary>
        /// <returns>Wynik operacji</returns>
        public static IResult ValidateDatabaseProperties()
        {
            CResult result = new CResult("Walidacja właściwości bazy danych");
            return result;
        }

        /// <summary>
        /// Naprawia właściwości bazy danych
        /// </summary>
        /// <param name="propertiesToFix">Lista błędnych właściwości bazy danych</param>
        /// <returns>Wynik operacji</returns>
        private static IResult FixIncorrectDatabaseProperties(IncorrectDatabasePropertiesException[] propertiesToFix)
        {
            // Acts only when there are incorrect properties and a session handler is subscribed.
            // The delegate is called directly, so with several subscribers only the last one's
            // returned result is seen. If that result includes SkippedCorrectCLException, those
            // errors are removed and the method returns without fixing.
            CResult result = new CResult("Naprawianie właściwości bazy danych");

            try
            {
                if (propertiesToFix != null && propertiesToFix.Length > 0)
                {
                    if (SessionData.AskUserAboutFixingDatabaseProperties != null)
                    {
                        // Jeżeli klient obsługuje zdarzenie to pytamy, czy użytkownik chce wykonać naprawę
                        FixDatabasePropertiesQuestionEventsArgs args = new FixDatabasePropertiesQuestionEventsArgs(propertiesToFix);

                        IResult eventResult = SessionData.AskUserAboutFixingDatabaseProperties(null, args);

                        //jeżeli użytkownik zignorował błędne CL, to nie traktujemy to jako błąd i nie rzucamy wyjatku
                        Exception[] ex70 = eventResult.GetErrors(true, typeof(SkippedCorrectCLException));
                        if (ex70 != null && ex70.Length > 0)
                        {
                            eventResult.RemoveError(ex70);
                            result.CheckAndVerify(eventResult);
                            return result;
                        }
                        else
                        {
                            result.CheckAndVerify(eventResult);
                        }

                        bool hasRight;
                        // When the SA save command is registered it applies the corrected
                        // properties. When it is not, each incorrect property is reported as an
                        // error instead.
                        result.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "SaveCorrectDatabaseProperties_SA", out hasRight));
                        if (hasRight)
                        {
                            result.Check(DALFExec.ExecuteCmd(new CDALRequest("SaveCorrectDatabaseProperties_SA",
                                                        new System.Data.DataTable("EVRIVIKReservedAnyEntity"), new DALParameter[] { })));
                        }
                        else
                        {
                            //adding errors - scenario : DBApplyProperties is not registered or database version is old, so the procedure DBApplyProperties not exist
                            foreach (IncorrectDatabasePropertiesException ex in propertiesToFix)
                            {
                                result.Add(ex);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Internal event stored per session, like the others.
        /// </summary>
        internal static event ResultEventHandler<FixDatabasePropertiesQuestionEventsArgs> AskUserAboutFixingDatabaseProperties
        {
            add { CSessionData session = SessionData; session.AskUserAboutFixingDatabaseProperties = (ResultEventHandler<FixDatabasePropertiesQuestionEventsArgs>)Delegate.Combine(session.AskUserAboutFixingDatabaseProperties, value); }
            remove { CSessionData session = SessionData; session.AskUserAboutFixingDatabaseProperties = (ResultEventHandler<FixDatabasePropertiesQuestionEventsArgs>)Delegate.Remove(session.AskUserAboutFixingDatabaseProperties, value); }
        }

        /// <summary>
        /// Metoda umożliwiająca dodanie kolumn NIP_EX i SME w przypadku aktualizacji bazy danych
        /// </summary>
        /// <returns>Wynik operacji</returns>
        public static IResult FixMissingNipExAndSme()
        {
            // Runs the fix command only when it is registered. OpenDatabase calls this for
            // databases recorded below 25.10.1.0.
            CResult result = new CResult("Dodawanie kolumn NIP_EX i SME ");

            bool commandExist;

            result.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "NonQuery_FixMissingNipExAndSme", out commandExist));
            if (commandExist)
            {
                IDALRequest cmdRequest = new CDALRequest("NonQuery_FixMissingNipExAndSme",
                                new System.Data.DataTable("EVRIVIKReservedAnyEntity"),
                                new DALParameter[] { });

                result.Check(DALFExec.ExecuteCmd(cmdRequest));
            }

            return result;
        }

        /// <summary>
        /// Metoda umożliwiająca dodanie kolumn [CloudConnectorServerUrl] w przypadku aktualizacji bazy danych
        /// </summary>
        /// <returns>Wynik operacji</returns>
        public static IResult FixMissingSccStatusColumn()
        {
            // Runs the fix command only when it is registered. OpenDatabase calls this for
            // databases recorded below 25.20.1.0.
            CResult result = new CResult("Dodawanie kolumn [CloudConnectorServerUrl] ");

            bool commandExist;

            result.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "NonQuery_FixMissingCloudConnectorServerUrlColumn", out commandExist));
            if (commandExist)
            {
                IDALRequest cmdRequest = new CDALRequest("NonQuery_FixMissingCloudConnectorServerUrlColumn",
                                new System.Data.DataTable("EVRIVIKReservedAnyEntity"),
                                new DALParameter[] { });

                result.Check(DALFExec.ExecuteCmd(cmdRequest));
            }

            return result;
        }

        /// <summary>
        /// Metoda wywołujące eventy, dotyczące poprawnego połączenia z serwerem
        /// </summary>
        public static void FireConnectionResetDone()
        {
            // Invokes each registered handler in registration order, with a null sender and a new
            // EventArgs every time. The handlers' results are not collected.
            if (SessionData.ConnectionResetDoneHandlers != null)
                foreach (ResultEventHandler<EventArgs> eventMethod in SessionData.ConnectionResetDoneHandlers)
                {
                    HandlersInvoker.Invoke<ResultEventHandler<EventArgs>>(eventMethod, new object[] { null, new EventArgs() });
                }
        }

        /// <summary>
        /// Event odpowiedzialny za informowanie powłoki o ustanowieniu połączenia z serwerem bazy danych
        /// </summary>
        public static event ResultEventHandler<EventArgs> ConnectionResetDone
        {
            // Handlers are kept in a per-session list instead of a delegate chain. Null is
            // ignored, a handler equal to one already present is not added again, and the list is
            // locked while it changes. Any caught exception goes through CResult.Verify.
            add
            {
                if (value != null)
                {
                    CResult result = new CResult("RegisterConnectionResetDone");
                    try
                    {
                        lock (SessionData.ConnectionResetDoneHandlers)
                        {
                            if (!SessionData.ConnectionResetDoneHandlers.Contains(value))
                            {
                                SessionData.ConnectionResetDoneHandlers.Add(value);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        result.Add(ex);
                    }

                    CResult.Verify(result);
                }
            }
            // Removal mirrors adding: null and absent handlers are ignored.
            remove
            {
                if (value != null)
                {
                    CResult result = new CResult("RegisterConnectionResetDone");
                    try
                    {
                        lock (SessionData.ConnectionResetDoneHandlers)
                        {
                            if (SessionData.ConnectionResetDoneHandlers.Contains(value))
                            {
                                SessionData.ConnectionResetDoneHandlers.Remove(value);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        result.Add(ex);
                    }

                    CResult.Verify(result);
                }
            }
        }

        /// <summary>
        /// Metoda wywołujące eventy, dotyczące błędu połączenia z serwerem
        /// </summary>
        public static void FireServerConnectionFailure()
        {
            // Same as FireConnectionResetDone, for the failure handlers.
            if (SessionData.ServerConnectionFailureHandlers != null)
                foreach (ResultEventHandler<EventArgs> eventMethod in SessionData.ServerConnectionFailureHandlers)
                {
                    HandlersInvoker.Invoke<ResultEventHandler<EventArgs>>(eventMethod, new object[] { null, new EventArgs() });
                }
        }

        /// <summary>
        /// Event odpowiedzialny za informowanie powłoki o braku połączenia z serwerem bazy danych
        /// </summary>
        public static event ResultEventHandler<EventArgs> ServerConnectionFailure
        {
            // Uses the same duplicate-free, locked list handling as ConnectionResetDone.
            add
            {
                if (value != null)
                {
                    CResult result = new CResult("RegisterServerConnectionFailure");
                    try
                    {
                        lock (SessionData.ServerConnectionFailureHandlers)
                        {
                            if (!SessionData.ServerConnectionFailureHandlers.Contains(value))
                            {
                                SessionData.ServerConnectionFailureHandlers.Add(value);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        result.Add(ex);
                    }
                    CResult.Verify(result);
                }
            }
            remove
            {
                if (value != null)
                {
                    CResult result = new CResult("UnregisterServerConnectionFailure");
                    try
                    {
                        lock (SessionData.ServerConnectionFailureHandlers)
                        {
                            if (SessionData.ServerConnectionFailureHandlers.Contains(value))
                            {
                                SessionData.ServerConnectionFailureHandlers.Remove(value);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        result.Add(ex);
                    }
                    CResult.Verify(result);
                }
            }
        }

        /// <summary>
        /// Metoda walidująca właściwości serwera
        /// </summary>
        /// <returns>
        /// Wynik operacji
        /// </returns>
        public static IResult ValidateServerProperties()
        {
            // Runs the server validation command when it is registered. OpenDatabase calls this
            // before any version-gated fix.
            CResult result = new CResult("Walidacja właściwości serwera");

            bool commandExist;

            result.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommand.ValidateServerProperties", out commandExist));
            if (commandExist)
            {
                IDALRequest cmdRequest = new CDALRequest("EVRIVIKReservedCommand.ValidateServerProperties"
                                                        , new System.Data.DataTable("EVRIVIKReservedAnyEntity")
                                                        , new DALParameter[] { });

                result.Check(DALFExec.ExecuteCmd(cmdRequest));
            }

            return result;
        }

        /// <summary>
        /// Metoda pobierająca wersję serwera
        /// </summary>
        /// <param name="stringVersion">String z wersją serwera</param>
        /// <returns>
        /// Wynik operacji
        /// </returns>
        public static IResult GetServerVersion(out string stringVersion)
        {
            // stringVersion stays empty when the command is not registered. Otherwise, after a
            // successful run, it takes the ToString of the "Ver" value.
            CResult result = new CResult("Walidacja właściwości serwera");

            stringVersion = string.Empty;

            bool commandExist;

            result.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommand.GetServerVersion", out commandExist));
            if (commandExist)
            {
                IDALRequest cmdRequest = new CDALRequest("EVRIVIKReservedCommand.GetServerVersion"
                                       , new System.Data.DataTable("EVRIVIKReservedAnyEntity")
                                       , new DALParameter[] { });

                result.Check(DALFExec.ExecuteCmd(cmdRequest));

                if (result)
                {
                    object val = result.ResultData["Ver"];
                    stringVersion = val.ToString();
                }
            }

            return result;
        }

        /// <summary>
        /// Metoda pobierająca właściwości serwera
        /// </summary>
        /// <param name="requestedProperties">Lista właściwości do pobrania</param>
        /// <param name="retrievedProperties">Lista pobranych wartości właściwości</param>
        /// <returns>
        /// Wynik operacji
        /// </returns>
        public static IResult GetServerProperties(ICollection<string> requestedProperties, out ServerProperties retrievedProperties)
        {
            // Starts with an empty ServerProperties. After a successful run it is replaced by the
            // returned value cast with as, so a value of another type gives null.
            CResult result = new CResult("Pobieranie właściwości serwera");

            retrievedProperties = new ServerProperties();

            bool commandExist;

            result.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommand.GetServerProperties", out commandExist));
            if (commandExist)
            {
                IDALRequest cmdRequest = new CDALRequest("EVRIVIKReservedCommand.GetServerProperties"
                                                        , new System.Data.DataTable("EVRIVIKReservedAnyEntity")
                                                        , new DALParameter[] { });
                cmdRequest.Parameters.Add(new DALParameter("ServerProperties", System.Data.DbType.Object, requestedProperties));

                result.Check(DALFExec.ExecuteCmd(cmdRequest));

                if (result)
                {
                    retrievedProperties = result.ResultData["ServerProperties"] as ServerProperties;
                }
            }

            return result;
        }

        /// <summary>
        /// Metoda pobierająca domyślne właściwości serwera
        /// </summary>
        /// <param name="retrievedProperties">Lista pobranych wartości właściwości</param>
        /// <returns>
        /// Wynik operacji
        /// </returns>
        public static IResult GetServerProperties(out ServerProperties retrievedProperties)
        {
            // Sends null as the requested list, which asks the command for its default set of
            // properties.
            CResult result = new CResult("Pobieranie domyślnych właściwości serwera");

            retrievedProperties = new ServerProperties();

            bool commandExist;

            result.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommand.GetServerProperties", out commandExist));
            if (commandExist)
            {
                IDALRequest cmdRequest = new CDALRequest("EVRIVIKReservedCommand.GetServerProperties"
                                                        , new System.Data.DataTable("EVRIVIKReservedAnyEntity")
                                                        , new DALParameter[] { });
                cmdRequest.Parameters.Add(new DALParameter("ServerProperties", System.Data.DbType.Object, null));

                result.Check(DALFExec.ExecuteCmd(cmdRequest));

                if (result)
                {
                    retrievedProperties = result.ResultData["ServerProperties"] as ServerProperties;
                }
            }

            return result;
        }

        /// <summary>
        /// Reads the process-wide flag, which stays false until CheckServerTypeIsAzure finds an
        /// Azure server.
        /// </summary>
        public static Boolean IsAzure
        {
            get { return isAzure; }
        }

        /// <summary>
        /// Sets isAzure from the command's Boolean result. An unregistered command, or a missing or
        /// non-Boolean value, sets it back to false. The command result goes through
        /// CResult.Verify, while the registration check's own result is not examined.
        /// </summary>
        public static void CheckServerTypeIsAzure()
        {
            bool commandExist;

            DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandIsAzure", out commandExist);

            if (commandExist)
            {
                IDALRequest cmdRequest = new CDALRequest("EVRIVIKReservedCommandIsAzure"
                                                    , new System.Data.DataTable("EVRIVIKReservedAnyEntity")
                                                    , new DALParameter[] { });

                IDALResult cmdResult = DALFExec.ExecuteCmd(cmdRequest);

                CResult.Verify(cmdResult);

                if (cmdResult.ResultData != null
                    && cmdResult.ResultData.ContainsKey("CloudCommands.IsAzure") == true
                    && cmdResult.ResultData["CloudCommands.IsAzure"] is Boolean)
                {
                    isAzure = (Boolean)cmdResult.ResultData["CloudCommands.IsAzure"];
                }
                else
                {
                    isAzure = false;
                }
            }
            else
            {
                isAzure = false;
            }
        }

        /// <summary>
        /// Runs the after-migration scalar only for the Lorvomex configuration line and reports its
        /// outcome in result. Other lines get an empty result.
        /// </summary>
        public static IResult GetDtatbaseAfterMigration()
        {
            CResult result = CResult.New("Sprawdzenie czy baza jest po migracji.");

            try
            {
                if (FConfig.ConfigurationProductLine == EConfigurationProductLine.Lorvomex)
                {
                    result.Check(DALFExec.ExecuteCmd(new CDALRequest(
                        "ScalarDatabaseAfterMigration",
                        new System.Data.DataTable("EVRIVIKReservedAnyEntity"),
                        new DALParameter[] { })));

                    if (result.Error) return result;
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        #region Sage database type related

        /// <summary>
        /// ToString of these members is the exact text stored and compared as the database type.
        /// The comparisons elsewhere are ordinal, so case matters.
        /// </summary>
        internal enum SageDatabaseType
        {
            [Description("Sage Lorvomex ERP")]
            SageLorvomexERP,
            [Description("Sage 50c")]
            Sage50c,
            [Description("Sage Kadry i Płace")]
            SageKiP
        }

        /// <summary>
        /// Example: the FKF instance running with ProductLine Sage50c expects "Sage50c", and with
        /// any other product line "SageLorvomexERP". The switch is case-sensitive, unlike
        /// GetAppOwner, so "fkf" falls to the default.
        /// </summary>
        public static string GetExpectedDatabaseType()
        {
            // The expected type depends on the instance. FKF, STF and HMF follow the resource
            // product line. KIP follows the administration flag. SAD and ADM are always
            // SageLorvomexERP. EDS and unknown instances return empty, which turns off the type
            // check in CheckDatabaseNeedsMigrationAndExecute.
            switch (FApplication.InstanceId)
            {
                // Fki ma inna wersje zainstalowana w linii w zaleznosci od firmy
                case "EDS":
                    return String.Empty;
                case "FKF":
                    return FResources.ProductLine == SageProductLine.Sage50c ?
                        SageDatabaseType.Sage50c.ToString() : SageDatabaseType.SageLorvomexERP.ToString();

                case "STF":
                    return FResources.ProductLine == SageProductLine.Sage50c ?
                        SageDatabaseType.Sage50c.ToString() : SageDatabaseType.SageLorvomexERP.ToString();

                case "KIP":
                    return FApplication.Info.AdministrationModule ?
                        SageDatabaseType.SageKiP.ToString() : SageDatabaseType.SageLorvomexERP.ToString();

                case "HMF":
                    return FResources.ProductLine == SageProductLine.Sage50c ?
                        SageDatabaseType.Sage50c.ToString() : SageDatabaseType.SageLorvomexERP.ToString();

                case "SAD":
                case "ADM":
                    return SageDatabaseType.SageLorvomexERP.ToString();

                // Inne instancje nie wymagaja sprawdzenia, ponieważ są dostępne tylko przy danej linii wersji

                default:
                    return String.Empty;
            }
        }

        #region Set/Get Sage type database

        /// <summary>
        /// Finds the first configured entry whose server and database names match ordinally, and
        /// stops at once if it already has the requested type. Otherwise a copy with the new type
        /// and the current time replaces it, using the entry's plugin parameters. Missing
        /// parameters throw and are added to result.
        /// </summary>
        private static IResult SetSageDatabaseTypeInConfiguration(string serverName, string databaseName, string newSageDatabaseType)
        {
            CResult result = new CResult("SetSageDatabaseTypeInConfiguration");

            try
            {
                using (new PerformanceMeterScope("FDatabase.SetSageDatabaseTypeInConfiguration"))
                {
                    IList<IConfiguredDatabaseInfo> icdbs;
                    result.CheckAndVerify(FDALPlugin.GetMainPluginConfiguredDatabasesInfos(out icdbs));
                    foreach (IConfiguredDatabaseInfo icdb in icdbs ?? new IConfiguredDatabaseInfo[0])
                    {
                        if (String.Equals(icdb.ServerName, serverName, StringComparison.Ordinal) &&
                            String.Equals(icdb.DatabaseName, databaseName, StringComparison.Ordinal))
                        {
                            IConfiguredDatabaseInfo2 icdb2 = icdb as IConfiguredDatabaseInfo2;
                            // An entry that does not implement IConfiguredDatabaseInfo2 cannot
                            // show its type, so it is always replaced.
                            if (icdb2 != null && icdb2.SageDatabaseType == newSageDatabaseType)
                                return result;

                            CConfiguredDatabaseInfo newIcdb = new CConfiguredDatabaseInfo(icdb);
                            newIcdb.LastModified = DateTime.Now;
                            newIcdb.SageDatabaseType = newSageDatabaseType;
                            DALPluginParameterHolderList pluginParams;
                            FDALPlugin.GetMainPluginParametersFromConfiguredDatabases(icdb, out pluginParams);
                            if (pluginParams == null)
                            {
                                throw new DatabaseException("SetSageDatabaseTypeInConfiguration: Missing pluginParams");
                            }
                            result.Check(FDALPlugin.ReplaceConfiguredDatabaseFromMainPlugin(icdb, newIcdb, pluginParams));
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Writes the type this instance expects, as given by GetExpectedDatabaseType.
        /// </summary>
        private static IResult SetSageDatabaseType()
        {
            CResult result = CResult.New("Ustawienie typu bazy danych Sage");

            try
            {
                string sageDatabaseType = GetExpectedDatabaseType();
                result.Check(SetSageDatabaseType(sageDatabaseType));
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Sets the database's type property through SetDatabaseTypeProperty when that command is
        /// registered. Otherwise nothing is written and no error is added.
        /// </summary>
        private static IResult SetSageDatabaseType(string sageDatabaseType)
        {
            CResult result = CResult.New("Ustawienie typu bazy danych Sage");

            try
            {
                bool commandExist = false;
                result.Add(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "SetDatabaseTypeProperty", out commandExist));
                if (commandExist)
                {
                    IDALRequest cmdRequest = new CDALRequest("SetDatabaseTypeProperty",
                                                new System.Data.DataTable("EVRIVIKReservedAnyEntity"),
                                                new DALParameter[] { });
                    cmdRequest.Parameters.Add(new DALParameter("DatabaseType", System.Data.DbType.String, sageDatabaseType));
                    IDALResult cmdResult = DALFExec.ExecuteCmd(cmdRequest);
                    result.Add(cmdResult);
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Reads the stored type and may infer a better one from the enabled and disabled modules.
        /// An inferred type that passes the overwrite rule is written to both the database and the
        /// configured entry before it is returned.
        /// </summary>
        public static IResult GetSageDatabaseType(out string sageDatabaseType)
        {
            CResult result = CResult.New("FDatabase.GetSageDatabaseType");

            sageDatabaseType = null;

            try
            {
                bool commandExist;
                result.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "ScalarGetSageDatabaseType", out commandExist));
                if (commandExist)
                {
                    
                    IDALRequest cmdRequest = new CDALRequest("ScalarGetSageDatabaseType",
                                                new System.Data.DataTable("EVRIVIKReservedAnyEntity"),
                                                new DALParameter[] { });

                    IDALResult cmdResult = DALFExec.ExecuteCmd(cmdRequest);

                    // A missing command, a failure or a non-string value leaves sageDatabaseType
                    // null, which counts as no stored type in the inference that follows.
                    if (cmdResult.Success &&
                        cmdResult.ResultData != null &&
                        cmdResult.ResultData["Default"] is string)
                    {
                        sageDatabaseType = cmdResult.ResultData["Default"].ToString();
                    }
                }

                // Inference runs only when the stored type is neither SageKiP nor Sage50c. That
                // covers a missing value (null), SageLorvomexERP and any unrecognised string. An
                // explicit KiP or 50c marking is always taken as it stands.
                if (!string.Equals(sageDatabaseType, SageDatabaseType.SageKiP.ToString(), StringComparison.Ordinal) &&
                    !string.Equals(sageDatabaseType, SageDatabaseType.Sage50c.ToString(), StringComparison.Ordinal))
                {
                    IList<IRegisteredModule3> enabledModules;
                    result.CheckAndVerify(FModulesVersions.GetEnabledModules(out enabledModules));

                    // The three module codes whose enabled or disabled state, together with KIP,
                    // drives the classification.
                    String[] modsThatShouldBeDisabled = { "HMF", "FKF", "STF" };

                    string autoSetTo = null;
                    // At least one of HMF, FKF or STF is enabled. If KIP is enabled too, the
                    // database holds both families, so it is classified as SageLorvomexERP.
                    // Otherwise a guess is made only when the database stored no type at all.
                    if (modsThatShouldBeDisabled.Any(mod => enabledModules.Any(m => m.Code.Equals(mod))))
                    {
                        // HMF/FKF/STF is enabled and KiP is also enabled

                        if (enabledModules.Any(m => m.Code.Equals("KIP")))
                        {
                            autoSetTo = SageDatabaseType.SageLorvomexERP.ToString();
                        }
                        else if (sageDatabaseType == null)
                        {
                            // Nie rozpoznano w bazie KiP, ale KiP jest zainstalowany

                            // W innym wypadku nie można ustalić jednoznacznie populacji konta agregowanego, 
                            // bo domyślny stan jest - jeżeli nic nie uda się ustalić - Lorvomex ERP.
                            IList<IRegisteredModule3> disabledModules;
                            result.CheckAndVerify(FModulesVersions.GetDisabledModules(out disabledModules));

                            // Without a stored type, a disabled KIP module still points to a
                            // combined database (SageLorvomexERP). Its complete absence points to
                            // Sage50c.
                            if (disabledModules.Any(m => m.Code.Equals("KIP")))
                            {
                                autoSetTo = SageDatabaseType.SageLorvomexERP.ToString();
                            }
                            else
                            {
                                autoSetTo = SageDatabaseType.Sage50c.ToString();
                            }
                        }
                    }
                    else if (enabledModules.Any(m => m.Code.Equals("KIP")))
                    {
                        autoSetTo = SageDatabaseType.SageKiP.ToString();
                    }
                    else if (sageDatabaseType == null)
                    {
                        IList<IRegisteredModule3> disabledModules;
                        result.CheckAndVerify(FModulesVersions.GetDisabledModules(out disabledModules));

                        // All three must be among the disabled modules. If any of them is neither
                        // enabled nor disabled, no type is inferred.
                        if (modsThatShouldBeDisabled.All(mod => disabledModules.Any(m => m.Code.Equals(mod))))
                        {
                            // HMF/FKF/STF is disabled

                            if (disabledModules.Any(m => m.Code.Equals("KIP")))
                            {
                                autoSetTo = SageDatabaseType.SageLorvomexERP.ToString();
                            }
                            else
                            {
                                autoSetTo = SageDatabaseType.Sage50c.ToString();
                            }
                        }
                    }

                    // The type found in the database is overwritten only when the inferred type
                    // differs from it. The single exception is a database already marked
                    // SageLorvomexERP, which is never downgraded to Sage50c by inference. Any other
                    // difference is written both to the database and to the configured database
                    // entry, so the two stay in step.
                    if (autoSetTo != null && !autoSetTo.Equals(sageDatabaseType, StringComparison.Ordinal))
                    {
                        if (!string.Equals(sageDatabaseType, SageDatabaseType.SageLorvomexERP.ToString(), StringComparison.Ordinal) ||
                            !autoSetTo.Equals(SageDatabaseType.Sage50c.ToString(), StringComparison.Ordinal))
                        {
                            // Traces: stored null with FKF enabled and KIP disabled gives
                            // SageLorvomexERP, which is written. Stored SageLorvomexERP with only
                            // KIP enabled gives SageKiP, which is also written, because only the
                            // change from SageLorvomexERP to Sage50c is blocked. Stored
                            // SageLorvomexERP with FKF enabled and no KIP infers nothing.
                            sageDatabaseType = autoSetTo;
                            result.CheckAndVerify(SetSageDatabaseType(sageDatabaseType));
                            result.CheckAndVerify(SetSageDatabaseTypeInConfiguration(ServerName, DatabaseName, sageDatabaseType));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Maps the three stored names to display text. Any other value, null included, comes back
        /// unchanged.
        /// </summary>
        public static string GetSageDatabaseTypeAsReadableName(string sageDatabaseType)
        {
            switch (sageDatabaseType)
            {
                case "SageLorvomexERP":
                    return "Sage Lorvomex ERP";
                case "Sage50c":
                    return "Sage 50c";
                case "SageKiP":
                    return "Sage Lorvomex Kadry i Płace";
                default:
                    return sageDatabaseType;
            }
        }

        #endregion

        #endregion


        /// <summary>
        /// Reads information for a group of databases in one server call. The plugins are
        /// deinitialized, then pointed at master with the first entry's working credentials copied
        /// into the SA slots, and initialized directly. results stays null when the command is
        /// unregistered or fails. An empty sequence makes First throw, and that exception is added
        /// to result.
        /// </summary>
        private static IResult GetServerDatabasesInformations(IEnumerable<IConfiguredDatabaseInfo> databases, out List<DatabaseInformations> results)
        {
            CResult result = new CResult("Pobranie informacji o bazach danych serwera");

            results = null;

            try
            {
                // deinicjalizacja procesu roboczego
                result.CheckAndVerify(DALFInitialization.DeinitializeDALPlugins());

                // tworzenie informacji o pierwszej firmie w formie DALPluginParams - do odczytu informacji dostęp nie zależy od wyboru firmy np. wyboru modułu
                DALPluginParameterHolderList pluginParams;
                result.CheckAndVerify(FDALPlugin.GetMainPluginParametersFromConfiguredDatabases(databases.First(), out pluginParams));
                pluginParams.HoldOnStringValue("Database", "master");
                pluginParams.HoldOnBoolValue("SAIntegrated", pluginParams.GetHoldedBoolValue("Integrated"));
                pluginParams.HoldOnStringValue("SAUser", pluginParams.GetHoldedStringValue("UserName"));
                pluginParams.HoldOnStringValue("SAPwd", pluginParams.GetHoldedStringValue("Password"));
                result.CheckAndVerify(FDALPlugin.SetMainPluginParameters(pluginParams));

                // Zainicjowanie komunikacji (wykonanie commands.xml )
                IDALPluginRegistrationInfo mainDALPluginInfo;
                if (!result.Check(FDALPlugin.GetMainPluginRegistrationInfo(out mainDALPluginInfo)).Success) { return result; }
                // Wywołanie zwykłej metody inicjalizacji (nie można córzystać z metody informującej db o tym, że używamy serwera master )
                if (mainDALPluginInfo != null) { result.Check(DALFInitialization.InitializeDALPlugin(mainDALPluginInfo.RuntimeRegUId, null)); }
                else { result.Check(DALFInitialization.InitializeDALPlugins()); }
                bool commandExists;
                result.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "GetServerDatabasesInformations", out commandExists));
                if (commandExists)
                {
                    IDALRequest cmdRequest = new CDALRequest("GetServerDatabasesInformations"
                                                          , new System.Data.DataTable("EVRIVIKReservedAnyEntity")
                                                          , new DALParameter[] { });

                    // The database names are sent as XML such as
                    // <Databases><Database><DBName>A</DBName></Database></Databases>, with one
                    // Database element per entry.
                    XElement xmlParam = new XElement("Databases",
                        from d in databases
                        select new XElement("Database",
                            new XElement("DBName", d.DatabaseName)
                            ));
                    cmdRequest.Parameters.Add(new DALParameter("XMLData", System.Data.DbType.String, xmlParam.ToString()));

                    IDALResult cmdResult = DALFExec.ExecuteCmd(cmdRequest);
                    if (cmdResult.Success)
                    {
                        results = cmdResult.ResultData["ServerDatabasesInformations"] as List<DatabaseInformations>;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Groups the entries by a key built from the server name, master, and each entry's SA user
        /// and password, so entries that share these are read with one
        /// GetServerDatabasesInformations call. Each entry in a group yields a new configured
        /// entry: either refreshed from the database, or marked HigherVersion or Error with a
        /// message. The returned result has no checks added.
        /// </summary>
        public static IResult UpdateServerDatabasesInformations(string serverName, IEnumerable<IConfiguredDatabaseInfo> databases, out List<IConfiguredDatabaseInfo> results)
        {
            CResult result = new CResult("Aktualizacja informacji o bazach danych na serwerze");

            results = new List<IConfiguredDatabaseInfo>();

            Dictionary<string, List<IConfiguredDatabaseInfo>> databasesDict = new Dictionary<string, List<IConfiguredDatabaseInfo>>();
            foreach (IConfiguredDatabaseInfo db in databases)
            {
                // znajdź parametry
                DALPluginParameterHolderList pluginParams;
                // Entries whose plugin parameters cannot be read join no group and get no entry in
                // results.
                if (FDALPlugin.GetMainPluginParametersFromConfiguredDatabases(db, out pluginParams).Success &&
                    pluginParams != null)
                {
                    // The key serves only to group entries. It is used as a dictionary key here
                    // and never to open a connection.
                    string connectionKey = string.Format("Data Source={0};Initial Catalog={1};User id={2};Password={3};Connection Timeout=5;",
                        serverName,
                        "master",
                        pluginParams.GetHoldedStringValue("SAUser"),
                        pluginParams.GetHoldedStringValue("SAPwd")
                        );
                    if (databasesDict.ContainsKey(connectionKey))
                    {
                        databasesDict[connectionKey].Add(db);
                    }
                    else
                    {
                        databasesDict.Add(connectionKey, new List<IConfiguredDatabaseInfo>() { db });
                    }
                }
            }

            foreach (KeyValuePair<string, List<IConfiguredDatabaseInfo>> kvpDbs in databasesDict)
            {
                List<DatabaseInformations> dbInfoResults;

                CResult newResult = new CResult(GetServerDatabasesInformations(kvpDbs.Value, out dbInfoResults));


                foreach (var firmData in kvpDbs.Value)
                {
                    // When the group query failed, every entry in the group gets an Error entry
                    // with the short result text. When the query succeeded but returned no list,
                    // no entry is added for any of them.
                    if (newResult.Success)
                    {
                        if (dbInfoResults != null)
                        {
                            // informacje o firmie

                            DatabaseInformations dbInfo = dbInfoResults.FirstOrDefault(d => d.DatabaseName.Equals(firmData.DatabaseName));
                            if (dbInfo != null)
                            {
                                // Each entry is verified on its own. The database must carry the
                                // system marker, then the plugins are reinitialized with the
                                // entry's own parameters. A parameter failure, or an
                                // incorrect-parameter error, throws so that the catch builds an
                                // Error entry.
                                CResult dbVerifyResult = CResult.New(string.Format("Sprawdzanie bazy {0}", firmData.ServerAndDatabaseName ?? string.Empty));
                                try
                                {
                                    dbVerifyResult.CheckAndVerify(CheckDatabaseIsSageSystem(dbInfo));
                                    dbVerifyResult.Check(DALFInitialization.DeinitializeDALPlugins());
                                    dbVerifyResult.Check(FDALPlugin.SetMainPluginParametersFromConfiguredDatabases(firmData));
                                    if (!dbVerifyResult.Success)
                                    {
                                        throw new BadResultException(dbVerifyResult, "Nie udało się ustawić parametrów dla bazy danych");
                                    }
                                    IDALPluginRegistrationInfo mainDALPluginInfo;
                                    if (dbVerifyResult.Check(FDALPlugin.GetMainPluginRegistrationInfo(out mainDALPluginInfo)).Success)
                                    {
                                        if (mainDALPluginInfo != null)
                                        {
                                            dbVerifyResult.Check(DALFInitialization.InitializeDALPlugin(mainDALPluginInfo.RuntimeRegUId, null));
                                        }
                                        else
                                        {
                                            dbVerifyResult.Check(DALFInitialization.InitializeDALPlugins());
                                        }
                                    }
                                    if (dbVerifyResult.HasErrors(true, typeof(DALPluginParameterIncorrectException)))
                                    {
                                        throw new BadResultException(dbVerifyResult, "Nie powiodło się połączenie z bazą danych");
                                    }

                                    // On success the new entry takes CompanyFullName, CompanyNIP,
                                    // ArchCompanyId and CloudConnectorServerUrl from the server
                                    // information and fetches the rest, passing
                                    // AllowForPartialConversion along.
                                    CConfiguredDatabaseInfo newFirmData = new CConfiguredDatabaseInfo(firmData, dbInfo.SystemVersion, null)
                                    {
                                        LastModified = EVRIVIKDateTime.Now,
                                        CompanyFullName = dbInfo.CompanyFullName,
                                        CompanyNIP = dbInfo.CompanyNIP,
                                        ArchCompanyId = dbInfo.ArchCompanyId,
                                        CloudConnectorServerUrl = dbInfo.CloudConnectorServerUrl
                                    };

                                    dbVerifyResult.CheckAndVerify(newFirmData.FetchInfoFromDatabase(dbInfo, AllowForPartialConversion));

                                    results.Add(newFirmData);
                                }
                                catch (Exception ex)
                                {
                                    // A too-high version among the collected errors gives a
                                    // HigherVersion entry with that version and message. Any other
                                    // exception gives an Error entry with the exception message.
                                    // The finally block deinitializes the plugins before the next
                                    // entry.
                                    SystemOrModuleVersionTooHihgException[] dbVersionTooHigh = dbVerifyResult.GetErrors<SystemOrModuleVersionTooHihgException>(true);
                                    if (dbVersionTooHigh.Any())
                                    {
                                        FTrace.TraceInfoEvent("UpdateDBList", "DAL: Baza danych jest w wyższej wersji({0})", dbVersionTooHigh[0].DBSysVersion);
                                        results.Add(new CConfiguredDatabaseInfo(firmData, dbVersionTooHigh[0].DBSysVersion, dbVersionTooHigh[0].Message)
                                        {
                                            DataBaseStatus = DatabaseStatus.HigherVersion,
                                            LastModified = EVRIVIKDateTime.Now
                                        });
                                    }
                                    else
                                    {
                                        results.Add(new CConfiguredDatabaseInfo(firmData, null, ex.Message)
                                        {
                                            DataBaseStatus = DatabaseStatus.Error,
                                            LastModified = EVRIVIKDateTime.Now
                                        });
                                    }
                                }
                                finally
                                {
                                    newResult.Check(DALFInitialization.DeinitializeDALPlugins());
                                }
                            }
                            else
                            {
                                results.Add(new CConfiguredDatabaseInfo(firmData, null, "Nie powiodło się połączenie z bazą danych")
                                {
                                    DataBaseStatus = DatabaseStatus.Error,
                                    LastModified = EVRIVIKDateTime.Now
                                });
                            }
                        }
                    }
                    else
                    {
                        results.Add(new CConfiguredDatabaseInfo(firmData, null, newResult.ToStringShort())
                        {
                            DataBaseStatus = DatabaseStatus.Error,
                            LastModified = EVRIVIKDateTime.Now
                        });
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Metoda zlecająca zaktualizowanie firmy w configu na podstawie danych w bazie
        /// </summary>
        /// <param name="info">Firma jaką chcemy zaktualizować</param>
        /// <returns>Wynik operacji</returns>
        public static IResult UpdateConfiguredDatabaseInfo(IConfiguredDatabaseInfo info, out IConfiguredDatabaseInfo resultInfo)
        {
            // Rebuilds a configured entry from the database. The plugins are pointed at the entry
            // and initialized, and the outcome picks the status: connection parameter errors give
            // Error, a recorded SystemVersion above the application's gives HigherVersion, a
            // failed CheckCanWorkOnSageSystemDatabase gives Error with the short text, and
            // otherwise a fresh entry is fetched. resultInfo stays null if the registration info
            // cannot be read.
            CResult result = new CResult("Aktualizacja informacji nt bazy danych w konfiguracji");
            resultInfo = null;
            try
            {
                result.Check(DALFInitialization.DeinitializeDALPlugins());
                result.Check(FDALPlugin.SetMainPluginParametersFromConfiguredDatabases(info));
                if (!result.Success)
                {
                    resultInfo = new CConfiguredDatabaseInfo(info, null, "Nie udało się ustawić parametrów dla bazy danych") { DataBaseStatus = DatabaseStatus.Error };
                    return result;
                }

                IDALPluginRegistrationInfo mainDALPluginInfo;
                if (!result.Check(FDALPlugin.GetMainPluginRegistrationInfo(out mainDALPluginInfo)).Success)
                    return result;

                if (mainDALPluginInfo != null)
                {
                    result.Check(DALFInitialization.InitializeDALPlugin(mainDALPluginInfo.RuntimeRegUId, null));
                }
                else
                {
                    result.Check(DALFInitialization.InitializeDALPlugins());
                }

                if (result.HasErrors(true, typeof(DALPluginParameterIncorrectException)))
                {
                    resultInfo = new CConfiguredDatabaseInfo(info, null, "Nie powiodło się połączenie z bazą danych") { DataBaseStatus = DatabaseStatus.Error };
                }
                else if (info.SystemVersion > FModulesVersions.SystemVersion)
                {
                    resultInfo = new CConfiguredDatabaseInfo(info, string.Format("Baza danych jest w wyższej wersji({0}) niż aplikacja. Wejdz do firmy i zaktualizuj aplikację.", info.SystemVersion)) { DataBaseStatus = DatabaseStatus.HigherVersion };
                }
                else
                {
                    // Sprawdzian biznesowej linii produktowej obsługiwanych baz
                    result.Check(CheckCanWorkOnSageSystemDatabase());
                    if (!result.Success)
                    {
                        resultInfo = new CConfiguredDatabaseInfo(info, null, result.ToStringShort()) { DataBaseStatus = DatabaseStatus.Error };
                        return result;
                    }

                    CConfiguredDatabaseInfo newInfo = new CConfiguredDatabaseInfo(info, null);
                    result.Check(newInfo.FetchInfoFromDatabase());
                    resultInfo = newInfo;
                }
                return result;
            }
            finally
            {
                // The finally block runs after every return above. It stamps the new entry with
                // the current time and always deinitializes the plugins, which is why OpenDatabase
                // reapplies the plugin parameters after this call.
                if (resultInfo is CConfiguredDatabaseInfo)
                {
                    ((CConfiguredDatabaseInfo)resultInfo).LastModified = EVRIVIKDateTime.Now;
                }
                result.Check(DALFInitialization.DeinitializeDALPlugins());
            }
        }

        /// <summary>
        /// Allowed only in the administration module with a firm logged on. Every index-settings
        /// XML string from every module is validated against the schema held in DALResource, and
        /// any validation event, warnings included, throws and aborts the run. The validated
        /// documents are gathered under one indexes root and sent with the default fill factor.
        /// </summary>
        public static IResult PrepareDefaultDBIndexesSettingsData()
        {
            CResult result = CResult.New("Generowanie domyślnych wartości indeksów w bazie danych");

            try
            {
                if (!FApplication.Info.AdministrationModule)
                {
                    throw new Exception(DALResource.TryGetIndexesFromNonAdminAppException);
                }
                if (FApplication.State != ApplicationState.FirmLoggedOn)
                {
                    throw new Exception(DALResource.TryGetIndexesFromWrongAppState);
                }

                List<IModuleIndexesSettings> modIndexes = FModules.GetModulesInterfaceImplementations<IModuleIndexesSettings>();

                XmlSchemaSet xss = new XmlSchemaSet();
                xss.Add(@"http://tempuri.org/DatabaseIndexesSchema.xsd", XmlReader.Create(new StringReader(DALResource.DatabaseIndexesSchema)));

                XDocument newIndService = XDocument.Parse(@"<indexes></indexes>");

                foreach (IModuleIndexesSettings modInd in modIndexes)
                {
                    foreach (string strxmlInd in modInd.IndexesSettings)
                    {
                        XDocument xDoc = XDocument.Parse(strxmlInd);
                        Extensions.Validate(
                                xDoc, xss, (o, e) =>
                                {
                                    throw (new Exception(e.Message));
                                });
                        // xDoc.Elements() yields the document's root element, so each module's
                        // root becomes a child of the shared indexes element.
                        newIndService.Root.Add(xDoc.Elements());
                    }
                }

                bool commandExists;

                result.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "GenerateDefaultDatabaseIndexesSettings", out commandExists));
                // An unregistered generation command throws after validation, so nothing is sent.
                if (!commandExists)
                {
                    throw new Exception(DALResource.NotRegisteredGenerateDbIndexesSettingsCommandException);
                }

                CDALRequest cmdRequest = new CDALRequest("GenerateDefaultDatabaseIndexesSettings"
                                                        , new System.Data.DataTable("EVRIVIKReservedAnyEntity")
                                                        , new DALParameter[] { });
                cmdRequest.Parameters.Add(new DALParameter("indexes", System.Data.DbType.String, newIndService.ToString()));
                cmdRequest.Parameters.Add(new DALParameter("defaultfillfactor", System.Data.DbType.Int32, DEFAULT_FILL_FACTOR));
                result.Check(DALFExec.ExecuteCmd(cmdRequest));
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Chooses between a per-table and a whole-database rebuild. RebuildIndexesPerTable set to
        /// "1" forces per-table. Otherwise per-table is used when the size returned by
        /// GetDatabaseSize exceeds the DbSizeToRebuildIndexesPerTable threshold, which defaults to
        /// 20.
        /// </summary>
        public static IResult RebuildDBIndexesData(bool overwrite = false)
        {
            CResult result = CResult.New("Przebudowanie domyślnych wartości indeksów w bazie danych");
            try
            {
                bool commandExists;
                CDALRequest cmdRequest;

                string rebuildIndexesPerTableValue = System.Configuration.ConfigurationManager.AppSettings["RebuildIndexesPerTable"];
                bool onTableLevel = rebuildIndexesPerTableValue == "1";

                if (!onTableLevel)
                {
                    // sprawdź ilość miejsca na bazie danej w MB
                    string dbSizeToRebuildIndexesPerTableString = System.Configuration.ConfigurationManager.AppSettings["DbSizeToRebuildIndexesPerTable"];
                    int dbSize;
                    if (!int.TryParse(dbSizeToRebuildIndexesPerTableString, out dbSize) || dbSize == 0)
                        dbSize = DEFAULT_REBUILD_INDEXES_PER_TABLE_DB_SIZE;

                    result.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "GetDatabaseSize", out commandExists));
                    if (!commandExists)
                    {
                        throw new Exception(DALResource.NotRegisteredGetDatabaseSizeCommandException);
                    }

                    cmdRequest = new CDALRequest("GetDatabaseSize"
                                                            , new System.Data.DataTable("EVRIVIKReservedAnyEntity")
                                                            , new DALParameter[] { });
                    result.Check(DALFExec.ExecuteCmd(cmdRequest));

                    object dbSizeFromDbObj;
                    double dbSizeFromDb;
                    // Example: with a threshold of 20, a size of 35.5 gives per-table and 12 gives
                    // whole-database. A missing or unparsable size also gives whole-database.
                    if (result.ResultData.TryGetValue("DatabaseSize", out dbSizeFromDbObj) && double.TryParse(dbSizeFromDbObj.ToString(), out dbSizeFromDb))
                    {
                        onTableLevel = dbSize < dbSizeFromDb;
                    }
                }

                // Per-table rebuilds run under an exclusive session lock on
                // SSCommon.IndexesSettingsLock, and failing to take the lock throws. Tables arrive
                // grouped by schema, and each one is rebuilt with the overwrite flag. The lock is
                // released after the last table, and a failed release also throws.
                if (onTableLevel)
                {
                    string IndexesSettingsResource = "SSCommon.IndexesSettingsLock";
                    // Założenie blokady na czas wykonywania operacji tak aby nie zainstalować modułu przy edycji
                    if (DALFLocksMenager.LockResource(IndexesSettingsResource, DALFLockTypeEnum.Exclusive,
                                                      DALFLockOwnerEnum.Session, 0))
                    {
                        result.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "GetDatabaseIndexesSettingsTablesNames", out commandExists));
                        if (!commandExists)
                        {
                            throw new Exception(DALResource.NotRegisteredGetDatabaseIndexesSettingsCommandException);
                        }

                        cmdRequest = new CDALRequest("GetDatabaseIndexesSettingsTablesNames"
                                                              , new System.Data.DataTable("EVRIVIKReservedAnyEntity")
                                                              , new DALParameter[] { });
                        result.Check(DALFExec.ExecuteCmd(cmdRequest));

                        foreach (KeyValuePair<string, List<string>> tNamesWithIndexes in result.ResultData["DatabaseTablesNamesWithDeterminedIndexesSettings"] as Dictionary<string, List<string>>)
                        {
                            foreach (string tableName in tNamesWithIndexes.Value)
                            {
                                result.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "RebuildTableIndexes", out commandExists));
                                if (!commandExists)
                                {
                                    throw new Exception(DALResource.NotRegisteredRebuildDbIndexesCommandException);
                                }

                                cmdRequest = new CDALRequest("RebuildTableIndexes"
                                                                    , new System.Data.DataTable("EVRIVIKReservedAnyEntity")
                                                                    , new DALParameter[] { });
                                cmdRequest.Parameters.Add(new DALParameter("schemaName", System.Data.DbType.String, tNamesWithIndexes.Key));
                                cmdRequest.Parameters.Add(new DALParameter("tableName", System.Data.DbType.String, tableName));
                                cmdRequest.Parameters.Add(new DALParameter("overwrite", System.Data.DbType.Boolean, overwrite));
                                result.Check(DALFExec.ExecuteCmd(cmdRequest));
                            }
                        }

                        if (!DALFLocksMenager.UnLockResource(IndexesSettingsResource, DALFLockTypeEnum.Exclusive,
                                                             DALFLockOwnerEnum.Session))
                        {
                            throw new DALException("Błąd zdejmowania blokady zasobu '{0}'", IndexesSettingsResource);
                        }
                    }
                    else
                    {
                        throw new DALException("Błąd zakładania blokady zasobu '{0}'", IndexesSettingsResource);
                    }
                }
                else
                {
                    // The whole-database rebuild is a single command that passes the same
                    // overwrite flag.
                    result.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "RebuildDatabaseIndexes", out commandExists));
                    if (!commandExists)
                    {
                        throw new Exception(DALResource.NotRegisteredRebuildDbIndexesCommandException);
                    }

                    cmdRequest = new CDALRequest("RebuildDatabaseIndexes"
                                                            , new System.Data.DataTable("EVRIVIKReservedAnyEntity")
                                                            , new DALParameter[] { });
                    cmdRequest.Parameters.Add(new DALParameter("overwrite", System.Data.DbType.Boolean, overwrite));

                    result.Check(DALFExec.ExecuteCmd(cmdRequest));
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        public static IResult UpdateStatisticsForRebuiltIndexesTable(bool overwrite = false)
        {
            // Runs the statistics command. An unregistered command throws, and the exception is
            // added to result.
            CResult result = CResult.New("Aktualizacja statystyk w tabelach bazy danych z ostatnio przebudowanymi indeksami");

            try
            {
                bool commandExists;

                result.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "UpdateStatisticsForRebuiltIndexesTables", out commandExists));
                if (!commandExists)
                {
                    throw new Exception(DALResource.NotRegisteredUpdateStatisticsLastRebuiltDbIndexesCommandException);
                }

                CDALRequest cmdRequest = new CDALRequest("UpdateStatisticsForRebuiltIndexesTables"
                                                            , new System.Data.DataTable("EVRIVIKReservedAnyEntity")
                                                            , new DALParameter[] { });

                result.Check(DALFExec.ExecuteCmd(cmdRequest));
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        public static IResult EnableFilestreamForDatabase(string filestreamDataPath = "")
        {
            // Passes the given directory, empty by default, to the filestream command. An
            // unregistered command is added as an error.
            CResult result = CResult.New("Włączanie filestream dla bazy");

            try
            {
                bool commandExists = false;
                result.Add(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "EnableFilestreamForDatabase", out commandExists));
                if (commandExists)
                {
                    IDALRequest cmdRequest = new CDALRequest("EnableFilestreamForDatabase",
                                                new System.Data.DataTable("EVRIVIKReservedAnyEntity"),
                                                new DALParameter[] { });
                    cmdRequest.Parameters.Add(new DALParameter("FsFileDirectory", System.Data.DbType.String, filestreamDataPath));
                    IDALResult cmdResult = DALFExec.ExecuteCmd(cmdRequest);
                    result.Add(cmdResult);
                }
                else
                {
                    throw new Exception(DALResource.NotRegisteredEnableFilestreamForDatabaseCommandException);
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        public static IResult GetDatabaseFilestreamPath(out string filestreamDatapath)
        {
            // filestreamDatapath stays empty unless a string PhysicalPath is returned. There is no
            // try block here, so the exception for an unregistered command reaches the caller
            // instead of result.
            CResult result = CResult.New("Pobieranie ścieżki filestream dla bazy");

            filestreamDatapath = string.Empty;

            bool commandExists;
            result.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "GetDatabaseFilestreamPath", out commandExists));
            if (commandExists)
            {
                IDALRequest cmdRequest = new CDALRequest("GetDatabaseFilestreamPath"
                                                        , new System.Data.DataTable("EVRIVIKReservedAnyEntity")
                                                        , new DALParameter[] { });

                IDALResult cmdResult = DALFExec.ExecuteCmd(cmdRequest);
                if (cmdResult.Success
                    && cmdResult.ResultData != null
                    && cmdResult.ResultData.ContainsKey("PhysicalPath") == true
                    && cmdResult.ResultData["PhysicalPath"] != null)
                {
                    if (cmdResult.ResultData["PhysicalPath"] is string)
                    {
                        filestreamDatapath = cmdResult.ResultData["PhysicalPath"] as string;
                    }
                }
                else
                {
                    result.Add(new EVRIVIKUserInfo(DALResource.ErrorGettingUserRoles, new DALException(DALResource.ErrorGettingUserRoles)));
                }
            }
            else
            {
                throw new Exception(DALResource.NotRegisteredGetDatabaseFilestreamPathCommandException);
            }

            return result;
        }

        /// <summary>
        /// Zmienia domyślny język na spolszczony dla loginów administratora i użytkownika bazy danych 
        /// </summary>
        /// <returns>Obiekt wyniku operacji <see cref="Lorvomex.Common.Defs.CResult"/>
        public static IResult FixDBUsersDefaultLanguage(bool saIntegrated, string saLogin, string saPwd)
        {
            // Allowed only from the administration module with a firm logged on. The DB admin and
            // DB user names are taken from the main plugin's default SAUser and UserName, then
            // passed with the given SA credentials to the five-argument overload.
            CResult result = CResult.New("Naprawa domyślnego języka na serwerze dla loginów administratora i użytkownika bazy danych");

            try
            {
                if (!FApplication.Info.AdministrationModule)
                {
                    throw new Exception(DALResource.TryFixDBUsersDefaultLanguageFromNonAdminAppException);
                }
                if (FApplication.State != ApplicationState.FirmLoggedOn)
                {
                    throw new Exception(DALResource.TryFixDBUsersDefaultLanguageFromWrongAppState);
                }


                IDALPluginRegistrationInfo mainDALPluginInfo;
                result.AddAndVerify(FDALPlugin.GetMainPluginRegistrationInfo(out mainDALPluginInfo));
                DALPluginParameterHolderList pluginParams;
                result.AddAndVerify(FDALPlugin.GetDefaultParameters(mainDALPluginInfo.RuntimeRegUId, out pluginParams));

                string dbAdmin = pluginParams["SAUser"].Value.ToString();
                string dbUser = pluginParams["UserName"].Value.ToString();

                result.CheckAndVerify(FixDBUsersDefaultLanguage(saIntegrated, saLogin, saPwd, dbAdmin, dbUser));
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Zmienia domyślny język na spolszczony dla loginów administratora i użytkownika bazy danych 
        /// </summary>
        /// <param name="saIntegrated">Służy do wskazania czy używamy kont integrated</param>
        /// <param name="saLogin">Służy do wskazania ID logowania na serwerze</param>
        /// <param name="saPwd">Służy do wskazania hasła logowania na serwerze</param>
        /// <param name="dbAdmin">Służy do wskazania konta DBAdmin</param>
        /// <param name="dbUser">Służy do wskazania konta DbUser</param>
        /// <returns>Obiekt wyniku operacji <see cref="Lorvomex.Common.Defs.CResult"/>
        public static IResult FixDBUsersDefaultLanguage(bool saIntegrated, string saLogin, string saPwd, string dbAdmin, string dbUser)
        {
            // Sends the SA credentials and both logins to the language-fix command when it is
            // registered; otherwise nothing happens.
            CResult result = EVRIVIKParamsValidator.Validate("Naprawa domyślnego języka na serwerze dla loginów administratora i użytkownika bazy danych");

            bool commandExists;

            result.CheckAndVerify(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "FixDefaultLanguageForServerLogins", out commandExists));
            if (commandExists)
            {
                IDALRequest cmdRequest = new CDALRequest("FixDefaultLanguageForServerLogins"
                                                        , new System.Data.DataTable("EVRIVIKReservedAnyEntity")
                                                        , new DALParameter[] { });
                cmdRequest.Parameters.Add(new DALParameter("SAIntegrated", System.Data.DbType.String, saIntegrated));
                cmdRequest.Parameters.Add(new DALParameter("SALogin", System.Data.DbType.String, saLogin));
                cmdRequest.Parameters.Add(new DALParameter("SAPwd", System.Data.DbType.String, saPwd));
                cmdRequest.Parameters.Add(new DALParameter("DBAdmin", System.Data.DbType.String, dbAdmin));
                cmdRequest.Parameters.Add(new DALParameter("DBUser", System.Data.DbType.String, dbUser));
                result.Check(DALFExec.ExecuteCmd(cmdRequest));
            }

            return result;
        }

        #endregion

        /// <summary>
        /// One instance per session, created by SessionData. The delegate fields back the events
        /// that have custom accessors. The two lists back the connection events and are created
        /// with the object, so the locks taken on them always have an object.
        /// AllowForPartialConversion starts true and the other flags start false.
        /// </summary>
        private class CSessionData
        {
            public ResultEventHandler<StartingDatabaseMigrationEventArgs> StartingDatabaseMigration;
            public ResultEventHandler<MigrateDatabaseEventArgs> MigrateDatabase;
            public ResultEventHandler<FixDatabasePropertiesQuestionEventsArgs> AskUserAboutFixingDatabaseProperties;
            public ResultEventHandler<UninstallingModulesEventArgs> AskUserAboutUninstallDisabledModules;
            public ResultEventHandler<UninstallingModulesEventArgs> UninstallingModules;
            public ResultEventHandler<DisableModulesEventArgs> DisableInstalledNotRegisteredModulesHandlers;
            public ResultEventHandler<DisableModulesEventArgs> DisableRegisteredNotInstalledModulesHandlers;
            public bool AutomaticallyEnableRegisteredModulesNeededBySageDatabaseType;
            public bool AutomaticallyDisableNotInstalledModules;
            public bool AutomaticallyDisableNotRegisteredModules;
            public bool AllowAllSageDatabasesConversion;
            public List<ResultEventHandler<EventArgs>> ConnectionResetDoneHandlers = new List<ResultEventHandler<EventArgs>>();
            public List<ResultEventHandler<EventArgs>> ServerConnectionFailureHandlers = new List<ResultEventHandler<EventArgs>>();
            public bool AllowForPartialConversion = true;
        }

    }
}
