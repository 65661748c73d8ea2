using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Application;
using Lorvomex.Common.Users;
using Lorvomex.Common.Licencing;
using System.Linq;
using System.Collections;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.Resources;

namespace Lorvomex.Common.Subjects.Company
{
    /// <summary>
    /// Funkcje zarządzające obszarem aktualnej firmy
    /// </summary>
    public static partial class FCompany
    {
        #region Instalacja firmy

        /// <summary>
        /// Stwórz akcję instalacji modułów w bazie firmy
        /// </summary>
        /// <param name="res">
        /// Obiekt przechowujący rezultat operacji
        /// </param>
        /// <param name="dbSystemVersion">
        /// Informacje o wersji systemu
        /// </param>
        /// <param name="modulesToInstall">
        /// Lista modułów do zainstalowania
        /// </param>
        /// <param name="progress">
        /// Obiekt przechowujący zakresy postępu
        /// </param>
        /// <returns>
        /// Akcja do zainstalowania modułów w bazie firmy
        /// </returns>
        static Action<int> CreateInstallAction(CResult res, IModuleDataBaseVersion dbSystemVersion, List<IModuleDataBaseVersion> modulesToInstall, OperationProgressScope progress)
        {
            // The returned action ignores its integer argument. With an empty module list it does
            // nothing at all, so neither the module rows nor the system version row are touched.
            return (ii) =>
            {
                if (modulesToInstall.Count > 0)
                {
                    CModulesInstallParams modulesInstallParams = new CModulesInstallParams();
                    try
                    {
                        modulesInstallParams.TargetSystemVersion = FModulesVersions.SystemVersion;
                        progress.Begin("Rozpoczęcie instalacji modułów w wersji '{0}'", modulesInstallParams.TargetSystemVersion);

                        CResult opRes = new CResult(progress.CurrentOperation);

                        foreach (IModuleDataBaseVersion mbv in modulesToInstall)
                        {
                            IRegisteredModuleVersion rm;
                            opRes.Check(FModulesVersions.GetRegisteredModuleVersion(mbv.Code, modulesInstallParams.TargetSystemVersion, out rm));
                            if (rm == null)
                            {
                                opRes.Add(new CompanyException("Brak zarejestrowanej wersji modułu '{0}' dla wersji '{1}' {2}", mbv.Name, modulesInstallParams.TargetSystemVersion, FResources.SystemNameInMessage_D));
                                // Stops collecting at the first module with no registered version
                                // for the target system version; modules after it are never added
                                // to the install parameters, so the finally block neither saves
                                // nor updates their state.
                                break;
                            }
                            DAL.CModuleDataBaseVersion mbv2 = new DAL.CModuleDataBaseVersion(mbv);
                            // PreviousVersion keeps the version read from the database, so the row
                            // saved as Installing still records what was there before the attempt.
                            mbv2.PreviousVersion = mbv.Version; // remember previous version
                            mbv2.SystemVersion = rm.SystemVersion;
                            mbv2.Version = rm.Version;
                            mbv2.VersionState = EVersionState.Installing;
                            mbv2.VersionInfo = null;
                            mbv2.InstallDate = EVRIVIKDateTime.Now;		// pobranie daty rpzpoczecia instalacji

                            CModuleInstallParams mip = new CModuleInstallParams(mbv2);
                            modulesInstallParams.Add(mbv.Code, mip);
                            // Each module row is saved as Installing before any resources are
                            // installed, so an interrupted run leaves a visible Installing state
                            // in the database.
                            opRes.Check(FModulesVersions.SaveModuleVersion(mbv2));
                        }
                        // Progress is scaled by module count: the preparation phase ends at pSteps
                        // plus 1 step per module, resource installation runs up to 70 per module,
                        // module installation up to 99, and the final message reaches 100. With 3
                        // modules and pSteps = 10 the marks are 13, 220, 307 and 310.
                        int steps = modulesToInstall.Count;
                        int pSteps = (int)progress.CurrentSteps;

                        progress.End(pSteps + steps, opRes);
                        // Preparation errors are verified only after the progress phase is closed,
                        // so the progress scope reports the preparation result even when it
                        // failed.
                        res.CheckAndVerify(opRes);

                        progress.BeginNested(pSteps + 70 * steps);
                        res.CheckAndVerify(FDALInstaller.InstallDBResources(modulesInstallParams));
                        progress.EndNested();

                        progress.BeginNested(pSteps + 99 * steps);
                        res.CheckAndVerify(FModules.InstallModules(modulesInstallParams));

                        // Modules become visible in the configured database only after their
                        // install step succeeded; every key in the install parameters is passed,
                        // including modules whose state is later set.
                        res.AddAndVerify(FDatabase.AddVisibleModules(ConfiguredDatabaseInfo,
                            modulesInstallParams.Keys));

                        progress.EndNested();

                        progress.Begin("Koniec instalacji modułów w wersji '{0}'", modulesInstallParams.TargetSystemVersion);
                        opRes = CResult.New(string.Empty);
                        progress.End(pSteps + 100 * steps, opRes);
                        res.CheckAndVerify(opRes);
                    }
                    catch (Exception ex)
                    {
                        // Exceptions are folded into res rather than rethrown so the finally block
                        // can still record the failure state on every module and on the system
                        // version.
                        res.Add(ex);
                    }
                    finally
                    {
                        // ustaw status instalacji modułów
                        foreach (IModuleInstallParams mip in modulesInstallParams.Values)
                        {
                            if (mip.TargetVersion.VersionState == EVersionState.Installing)
                            {
                                // The result decides each module's final state: any error left in
                                // res, including one raised before this module's own step, marks
                                // every module still Installing as InstallationFailure. A
                                // VersionInfo set earlier by the installer is kept; otherwise the
                                // error text is stored only when the result reached Error level.
                                mip.TargetVersion.VersionState = res ? EVersionState.OK : EVersionState.InstallError;
                                if (mip.TargetVersion.VersionInfo == null)
                                    mip.TargetVersion.VersionInfo = res.State >= EResultStatus.error ? res.ToString() : string.Empty;
                            }
                            // The install date is refreshed for every module in the parameters,
                            // including ones no longer Installing, so it records when the attempt
                            // ended rather than when it began.
                            mip.TargetVersion.InstallDate = EVRIVIKDateTime.Now;
                            res.Check(FModulesVersions.SaveModuleVersion(mip.TargetVersion));
                        }
                        // ustaw status wersji systemu
                        dbSystemVersion.VersionState = res ? EVersionState.OK : EVersionState.InstallError;
                        dbSystemVersion.VersionInfo = res.State >= EResultStatus.error ? res.ToString() : string.Empty;
                        dbSystemVersion.InstallDate = EVRIVIKDateTime.Now;
                        res.Check(FModulesVersions.SaveSystemVersion(dbSystemVersion));
                    }
                }
            };
        }
        #endregion
        /// <summary>
        /// Login and check if upgrade is possible.
        /// </summary>
        /// <param name="appUserLogin">Application user login.</param>
        /// <param name="appUserPwd">Application user pwd.</param>
        /// <param name="res">The res.</param>
        /// <param name="progress0">The progress0.</param>
        /// <param name="dbSystemVersion">The db system version.</param>
        private static void LoginAndCheckIfUpgradeIsPossible(string appUserLogin, string appUserPwd, CResult res, OperationProgressScope progress0, IModuleDataBaseVersion dbSystemVersion)
        {
            // Authentication and the upgrade check run while an undefined application state is
            // allowed, as this happens before the company is fully open.
            using (new AllowUndefinedStateScope())
            {
                using (new PasswordPolicyScope(new CPasswordPolicy()))
                {
                    if (string.IsNullOrEmpty(appUserLogin))
                    {
                        // With no login given, the user already authenticated in the session is
                        // used instead of a fresh authentication.
                        res.CheckAndVerify(FLoginService.GetAuthenticatedUser());
                    }
                    else
                    {
                        res.CheckAndVerify(FLoginService.AuthenticateUser("Grupa firm", appUserLogin, false, new CUserPassword(appUserPwd)));
                    }
                }
                // When an upgrade cannot start, each error is also added to the progress as a
                // separate entry at position 0 so the user sees every reason, not only the first.
                if (!res.Check(CanStartDBAndCompanyUpgrade(dbSystemVersion)))
                {
                    foreach (Exception exception in res.GetErrors<EVRIVIKException>(true))
                    {
                        CResult errorResult = new CResult(string.Empty);
                        progress0.AddResult(0d, exception.Message, errorResult);
                    }       
                }
            }
        }
        /// <summary>
        /// Check if the system version is correct
        /// </summary>
        /// <param name="res">The res.</param>
        /// <param name="dbSystemVersion">The db system version.</param>
        /// <param name="systemVersions">The system versions.</param>
        private static void CheckSystemVersion(CResult res, out IModuleDataBaseVersion dbSystemVersion, out List<Version> systemVersions)
        {
            res.CheckAndVerify(FModulesVersions.GetSystemVersion(out dbSystemVersion));
            // A Converting or ConversionFailure state means an earlier data conversion did not
            // finish; this is checked before the general Normal check so the caller gets the
            // specific exception type, which other code tests by type.
            if (dbSystemVersion.VersionState == EVersionState.Upgrading || dbSystemVersion.VersionState == EVersionState.UpgradeError)
            {
                throw new LastDBConversionFailedException("Poprzednia konwersja danych firmy nie zakończyła się poprawnie.\n Proszę odtworzyć bazę danych z kopii zapasowej.");
            }

            if (dbSystemVersion.VersionState != EVersionState.OK)
            {
                throw new CompanyException("Otwierana firma nie została poprawnie zainstalowana.");
            }

            systemVersions = null;
            res.CheckAndVerify(FModulesVersions.GetRegisteredSystemVersions(out systemVersions));
            // Data in a system version absent from the registered list cannot be converted, so
            // opening stops here rather than attempting a migration.
            if (!systemVersions.Contains(dbSystemVersion.SystemVersion))
            {
                throw new CompanyException("Dane firmy są w wersji '{0}({1})' niemożliwej do skonwertowania.", dbSystemVersion.SystemVersion, EVRIVIKUtility.GetReadableVersion(dbSystemVersion.SystemVersion));
            }
            res.CheckAndVerify(FDatabase.CheckDatabaseProductLineIsValid());
        }
        /// <summary>
        /// Get the lowerst version and get modules to install and upgrade
        /// </summary>
        /// <param name="systemVersions">The system versions.</param>
        /// <param name="modulesToUpgradeOrInstall">The modules to upgrade or install.</param>
        /// <param name="modulesToInstall">The modules to install.</param>
        /// <param name="modulesToUpgrade">The modules to upgrade.</param>
        /// <returns>system version.</returns>
        private static Version GetLowerstVersionAndGetModulesToInstallAndUpgrade(List<Version> systemVersions, IList<IModuleDataBaseVersion> modulesToUpgradeOrInstall, out List<IModuleDataBaseVersion> modulesToInstall, out List<IModuleDataBaseVersion> modulesToUpgrade)
        {
            // The search starts from the current system version, so the returned value is never
            // higher than it; only installed modules can lower it.
            Version v = FModulesVersions.SystemVersion;
            modulesToInstall = new List<IModuleDataBaseVersion>();
            modulesToUpgrade = new List<IModuleDataBaseVersion>();

            foreach (IModuleDataBaseVersion dbm in modulesToUpgradeOrInstall)
            {
                // Installed modules with a non-empty version must be in a registered system
                // version, otherwise their data cannot be converted and the whole operation stops.
                if (dbm.Installed && !dbm.Version.IsEmptyVersion() && !systemVersions.Contains(dbm.SystemVersion))
                {
                    throw new CompanyException("Dane modułu '{0}' w bazie danych są w wersji '{1}({2})' niemożliwej do skonwertowania.", dbm.Name, dbm.SystemVersion, EVRIVIKUtility.GetReadableVersion(dbm.SystemVersion));
                }
                if (dbm.SystemVersion < v && dbm.Installed)
                {
                    v = dbm.SystemVersion;
                }

                // Only modules both installed and carrying a version are upgraded; every other
                // module, including installed ones with an empty version, goes to the install
                // list.
                if (dbm.Installed && !dbm.Version.IsEmptyVersion())
                {
                    modulesToUpgrade.Add(dbm);
                }
                else
                {
                    modulesToInstall.Add(dbm);
                }
            }
            return v;
        }

        /// <summary>
        /// On upgrade modules end.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event argument</param>
        private static void OnUpgradeModulesEnd(object sender, ModuleUpgradeParamsEventArgs e)
        {
            // The result is verified, so a failure to reinstall history triggers throws out of the
            // event handler into whoever raised the end-of-upgrade event.
            new CResult(@"OnUpgradeModulesEnd").CheckAndVerify(FDataHistory.ReinstallAllHistoryTriggers(sender, e));
        }


        /// <summary>
        /// Obsługa zdarzenia resolve ustawiająca aktualnego operatora dla czynności migracji.
        /// </summary>
        /// <param name="sender">Obiekt wywołujący zdarzenie</param>
        /// <param name="args">Aragumenty przekazane przez obiekt wywołujący zdarzenie</param>
        /// <returns>
        /// Rezultat wykonania zdarzenia
        /// </returns>
        static IResult FDatabase_StartingDatabaseMigration(object sender, StartingDatabaseMigrationEventArgs args)
        {
            CResult res = new CResult("FCompany.FDatabase_StartingDatabaseMigration");
            try
            {
                using (new PasswordPolicyScope(new CPasswordPolicy()))
                {
                    // Migration requires an authenticated operator; any failure is returned in the
                    // result instead of being thrown, so the migration caller decides how to
                    // react.
                    if (!res.Check(FLoginService.GetAuthenticatedUser()))
                        return res;
                }
            }
            catch (Exception ex) 
            {
                res.Add(ex);
            }
            return res;

        }
        /// <summary>
        /// Sprawdz czy nalezy migrowac baze firmy i wykonaj to
        /// </summary>
        /// <returns>
        /// Rezultat wykonania operacji
        /// </returns>
        public static IResult MigrateDatabaseIfNeeded()
        {
                CResult res = new CResult("FCompany.MigrateDatabaseIfNeeded");
                try
                {
                    try
                    {
                    // The migration parameters are written straight into the session so later
                    // steps can read what the last migration did.
                    res.CheckAndVerify(FDatabase.CheckDatabaseNeedsMigrationAndExecute(
                            true, out SessionData.LastDatabaseMigrationParameters));
                    }
                    finally
                    {

                        // The user is always logged off afterwards, even when migration failed, so
                        // no session stays authenticated after the migration step.
                        if (FLoginService.IsAnyUserLoggedIn())
                            using (new AllowUndefinedStateScope())
                            {
                                res.Check(FLoginService.ResetAuthenticatedUser());
                            }

                    }
                }
                catch (Exception ex)
                {
                    res.Add(ex);
                }
                return res;
        }
        /// <summary>
        /// Dołącz do bazy danych otwartej w  pluginie głównym - wpis w konfiguracji użytkownika.
        /// </summary>
        /// <returns>Rezultat dołączenia</returns>
        public static IResult JoinCompany( )
        {
            CResult res = new CResult(FCompanyResource.JoinCompany);
            try
            {
                if (res)
                    res.Check(UpdateCompanyDataInConfiguration(true));

                if (res )
                {
                    DALPluginParameterHolder mainSQLServerPluginParams;
                    // The adding trace stores the current SQL Server main plugin parameter; a
                    // failure to read it is verified and thrown before the trace is saved.
                    res.AddAndVerify(FDALPlugin.GetMainPluginCurrentParameter("SQLServer",
                         out mainSQLServerPluginParams));
                    res.AddAndVerify(FCompany.SaveCompanyAddingTrace(new CCompanyAddingTrace(mainSQLServerPluginParams.Value.ToString())));
                }

            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            return res;
        }
        /// <summary>
        /// Dołącz do bazy danych otwartej w  pluginie głównym - wpis w konfiguracji użytkownika.
        /// </summary>
        /// <param name="pluginParamsForServerManagement">
        /// Dane pluginów głównych na których baza danych będzie attachowana.
        /// Jeżeli null to domyślne parametry.
        /// </param>
        /// <param name="pluginParamsForWorkingOnDatabase">
        /// Dane pluginów głównych z których baza danych będzie otwarta.
        /// Jeżeli null to domyślne parametry.
        /// </param>
        /// <param name="leaveOperational">
        /// Tryb roboczy po wykonaniu czynności. true - nie zamykaj firmy. false - zamknij firmę.
        /// </param>
        /// <returns>Rezultat dołączenia</returns>
        public static IResult JoinCompany(DALPluginParameterHolderList pluginParamsForServerManagement, DALPluginParameterHolderList pluginParamsForWorkingOnDatabase
            , bool leaveOperational )
        {
            CResult res = new CResult(FCompanyResource.JoinCompany);
            try
            {
                //attach to in open in main plugin - records in configuration of user
                res.Check(FDatabase.AttachDatabase(pluginParamsForServerManagement,
                        pluginParamsForWorkingOnDatabase,
                        true,
                        true
                        ));

                // Configuration is updated only after the attach succeeded.
                if (res)
                    res.Check(JoinCompany());

                // The database is closed when not left operational even if joining failed, so a
                // partial join does not leave the database open.
                if (!leaveOperational)
                    res.Check(FDatabase.CloseDatabase());

                if (res)
                    if (ConfiguredDatabaseInfo != null) FTrace.TraceInfoEvent(@"Company.Join", @"Firma '{0}' została dołączona", ConfiguredDatabaseInfo.FirmName);
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            return res;
        }
        /// <summary>
        /// Rozłącza bazę danych od otwartej w  pluginie głównym - usunięcie wpisu w konfiguracji użytkownika.
        /// </summary>
        /// <param name="info">Parametry określające bazę danych do rozłączenia.</param>
        /// <returns>Rezultat rozlączenia</returns>
        static IResult UnlinkCompanyImmediately(IConfiguredDatabaseInfo info)
        {
            // The validator result already holds an error for a null info, yet the removal below
            // still runs with it.
            CResult res = EVRIVIKParamsValidator.Validate(@"UnlinkCompany", new IParamValidator[]{
                new CParamValidator(@"info", info),});

            //remove from plugin configuration in main plugin
            res.Check(FDALPlugin.RemoveConfiguredDatabaseFromMainPlugin(info));

            if (res)
                OnCompaniesListChange(CompaniesListChangeType.Unlinked);

            if (res)
                if (ConfiguredDatabaseInfo != null) FTrace.TraceInfoEvent(@"Company.Unlink", @"Firma '{0}' została odłączona", ConfiguredDatabaseInfo.FirmName);

            return res;
        }

        /// <summary>
        /// Rozłącza bazę danych od otwartej w  pluginie głównym - usunięcie wpisu w konfiguracji użytkownika.
        /// </summary>
        /// <param name="info">Parametry określające bazę danych do rozłączenia.</param>
        /// <returns>Rezultat rozlączenia</returns>
       public static IResult UnlinkCompany(IConfiguredDatabaseInfo info)
        {
            CResult res = EVRIVIKParamsValidator.Validate(@"UnlinkCompany", new IParamValidator[]{
                new CParamValidator(@"info", info),});

            //using plugin parameters and odbc to open and close db
            try
            {

                using (new DatabaseUnlinkingScope())
                {
                    // While a company is being disconnected the database is not opened again; only
                    // the configuration entry is removed.
                    if (CompanyDisconnectingScope.Disconnecting)
                    {
                        return UnlinkCompanyImmediately(info);
                    }
                    res.Check(FDALPlugin.SetMainPluginParametersFromConfiguredDatabases(info));
                    if (res.Success)
                        res.Check(DALFInitialization.InitializeDALPlugins());
                    // If the plugins cannot be initialized the database cannot be opened to check
                    // rights, so the entry is removed without the administrator check.
                    if (res.Error)
                    {
                        return UnlinkCompanyImmediately(info);
                    }
                    //open db
                    ConfiguredDatabaseInfo = info;

                    try
                    {
                        res.Check(FDatabase.OpenDatabase(info));
                        // A database that failed conversion, has inconsistent module versions or
                        // belongs to another business line cannot be opened normally, so it is
                        // unlinked without the administrator check.
                        if (res.HasErrors(true,
                            typeof(LastDBConversionFailedException),
                            typeof(ModulesVersionsException),
                            typeof(IncompatibleBusinessLineDatabaseException)
                            ))
                        {
                            return UnlinkCompanyImmediately(info);
                        }
                        using (new AllowUndefinedStateScope())
                        {
                            using (new PasswordPolicyScope(new CPasswordPolicy()))
                            {
                                //check prawa dostępu
                                if (!res.Check(FLoginService.GetAuthenticatedUser()))
                                    return res;

                                bool isAdmin = false;
                                // Only a user holding the administrator role may remove the entry;
                                // others get an error and the configuration stays unchanged.
                                res.Check(FRoles.HasAdminRole(out isAdmin));
                                //users with admin role can unlink
                                if (isAdmin)
                                {
                                    //remove from plugin configuration in main plugin
                                    res.Check(FDALPlugin.RemoveConfiguredDatabaseFromMainPlugin(info));

                                    if (res.Success)
                                        OnCompaniesListChange(CompaniesListChangeType.Unlinked);
                                }
                                else
                                {
                                    res.Add(new CompanyException(string.Format("{0}. Zalogowany użytkownik nie posiada roli administratora praw.", FCompanyResource.CantUnlinkException)));
                                }
                            }
                        }
                    }
                    finally
                    {
                        // Logoff and close are attempted in every exit path, and module cleanup
                        // runs even when they throw.
                        try
                        {
                            //log off un any
                            if (FLoginService.IsAnyUserLoggedIn())
                                using (new AllowUndefinedStateScope())
                                {
                                    res.Check(FLoginService.ResetAuthenticatedUser());
                                }
                            //close db
                            res.Check(FDatabase.CloseDatabase());
                        }
                        finally
                        {
                            res.Check(FModules.CleanModulesAfterError());
                        }
                        ConfiguredDatabaseInfo = null;
                    }
                }
            }
            catch (Exception exc)
            {
                res.Add(exc);
                // Any exception is reported with an extra CantUnlinkException so callers can test
                // one type for an unlink failure.
                res.Add(new CantUnlinkException());
            }

            return res;
        }
        #region Logowanie i wybór firmy
        /// <summary>
        /// Wybór firmy pracy operatora programu.
        /// </summary>
        /// <param name="serverName">Kod serwera DB.</param>
        /// <param name="databaseName">Kod bazy danych.</param>
        /// <param name="moduleRightsToCheck">Moduł dla którego operator otwiera bazę danych.
        /// Nieokeślony id - sprawdzone będą wszystkie moduły.</param>
        /// <param name="appUserName">Login użytkownika do autoryzowania firmy (grupy).</param>
        /// <param name="appUserIntegrated">tryb autoryzację firmy (grupy).</param>
        /// <param name="appUserPassword">Hasło użytkownika do autoryzowania firmy (grupy).</param>
        /// <returns>Rezultat wyboru.</returns>
        public static IResult OpenCompany(string serverName, string databaseName, IIdentifier moduleRightsToCheck
            , string appUserName, bool appUserIntegrated, IUserPassword appUserPassword)
        {
            CResult res = EVRIVIKParamsValidator.Validate(@"OpenCompany", new IParamValidator[]{
                new CParamValidator(@"serverName", serverName, !string.IsNullOrEmpty(serverName)),
                new CParamValidator(@"databaseName", databaseName, !string.IsNullOrEmpty(databaseName)),
                            });

            // Empty server or database names stop here before any database info is built.
            if (!res)
                return res;

            try
            {

                IConfiguredDatabaseInfo info = new CConfiguredDatabaseInfo(serverName, databaseName, null);
                res.Check(FCompany.OpenCompany(info, moduleRightsToCheck, appUserName, appUserIntegrated, appUserPassword));
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }
        /// <summary>
        /// Wybór firmy pracy operatora programu.
        /// </summary>
        /// <param name="iConfiguredDatabaseInfo">Dane bazy danych do otwarcia.</param>
        /// <param name="moduleRightsToCheck">Moduł dla którego operator otwiera bazę danych.
        /// Nieokeślony id - sprawdzone będą wszystkie moduły.</param>
        /// <param name="appUserName">Login użytkownika do autoryzowania firmy (grupy).</param>
        /// <param name="appUserIntegrated">tryb autoryzację firmy (grupy).</param>
        /// <param name="appUserPassword">Hasło użytkownika do autoryzowania firmy (grupy).</param>
        /// <returns>Rezultat wyboru.</returns>
        /// <remarks>Istnieje funkcjonalność interesująca rozdział 2.10.5. Obsługa otwierania firmy przez bezpośrednie wskazanie
        /// ścieżki do bazie.
        /// </remarks>
        public static IResult OpenCompany(IConfiguredDatabaseInfo iConfiguredDatabaseInfo, IIdentifier moduleRightsToCheck
            , string appUserName, bool appUserIntegrated, IUserPassword appUserPassword)
        {
            CResult res = EVRIVIKParamsValidator.Validate(@"OpenCompany", new IParamValidator[]{
                new CParamValidator(@"iConfiguredDatabaseInfo",iConfiguredDatabaseInfo),
                new CParamValidator(@"appUserName", appUserName, !string.IsNullOrEmpty(appUserName)),
                new CParamValidator(@"appUserPassword", appUserPassword ),
                            });

            if (!res)
                return res;

            try
            {
                // Credentials are kept in the session only while the company opens, so the
                // login-required handler can authenticate with them; the finally block clears them
                // and removes the handler so they do not outlive this call.
                SessionData.AppUserName = appUserName;
                SessionData.AppUserIntegrated = appUserIntegrated;
                SessionData.AppUserPassword = appUserPassword;
                FLoginService.LoginRequiredInt += FLoginService_LoginRequiredInt;

                res.Check(FCompany.OpenCompany(iConfiguredDatabaseInfo, moduleRightsToCheck));
            }
            catch (Exception ex) 
            {
                res.Add(ex);
            }
            finally
            {
                FLoginService.LoginRequiredInt -= FLoginService_LoginRequiredInt;
                SessionData.AppUserName = null;
                SessionData.AppUserIntegrated = false;
                SessionData.AppUserPassword = null;
            }
            return res;
        }

        static void FLoginService_LoginRequiredInt(object sender, EventArgs e)
        {
            // Both branches authenticate with the same stored credentials; with COM licences
            // registered it runs under an explicit password policy scope, and any failure is
            // thrown by Verify into the login request.
            if(FOnlineLicencing.AreCOMLicencesRegistered())
            {
                //W tym przypadku logowanie do firmy jest powtarzane z hasłem powinowatym
                using (new PasswordPolicyScope(new CPasswordPolicy()))
                {
                    EVRIVIKUtility.Verify(FLoginService.AuthenticateUser("Grupa firm 1", SessionData.AppUserName, SessionData.AppUserIntegrated, SessionData.AppUserPassword));
                }
            }
            else
            {
                EVRIVIKUtility.Verify(FLoginService.AuthenticateUser("Grupa firm 1", SessionData.AppUserName, SessionData.AppUserIntegrated, SessionData.AppUserPassword));
            }
        }

        /// <summary>
        /// Wybór firmy pracy operatora programu.
        /// </summary>
        /// <param name="iConfiguredDatabaseInfo">Dane bazy danych do otwarcia.</param>
        /// <returns>Rezultat wyboru.</returns>
        public static IResult OpenCompany(IConfiguredDatabaseInfo iConfiguredDatabaseInfo)
        {
            // An empty identifier means rights are checked for all modules.
            return OpenCompany(iConfiguredDatabaseInfo,CIdentifier.Empty);
        }
        /// <summary>
        /// Wybór firmy pracy operatora programu.
        /// </summary>
        /// <param name="iConfiguredDatabaseInfo">Dane bazy danych do otwarcia.</param>
        /// <param name="moduleRightsToCheck">Moduł dla którego operator otwiera bazę danych.
        /// Nieokeślony id - sprawdzone będą wszystkie moduły.</param>
        /// <returns>Rezultat wyboru.</returns>
        public static IResult OpenCompany(IConfiguredDatabaseInfo iConfiguredDatabaseInfo, IIdentifier moduleRightsToCheck)
        {
            // Null is cast to pick the overload taking a string sequence instead of recursing into
            // this one.
            return OpenCompany(iConfiguredDatabaseInfo,moduleRightsToCheck, null);
        }
        #endregion

    }
}
