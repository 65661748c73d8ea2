/*
 * Opens and closes the company database for the current process, keeps its configured-database
 * info in session data, and maintains company entries in the main DAL plugin configuration along
 * with per-user trace records. OpenCompany resolves the requested company against the configured
 * list, then opens, migrates and upgrades the database and logs the firm on. It then checks
 * licences and the authenticated user, records an opening trace and refreshes the configuration
 * entry, and any failure ends in a cleanup of modules and DAL resources. CloseCompany resets the
 * user, logs the firm off, closes the database and clears the session info. The
 * UpdateCompanyDataInConfiguration overloads either replace an existing entry matched by its
 * previous server, database and short name, or build an entry from the open database and add it.
 * The trace methods store and read one object per key in user-scope configuration.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Linq;
using PrilaDex.Tools;
using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Dictionaries;
using Lorvomex.Common.Essets;
using Lorvomex.Common.Resources;
using Lorvomex.Common.Subjects.Interfaces;
using Lorvomex.Common.Users;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Licencing;

namespace Lorvomex.Common.Subjects.Company
{
    public static partial class FCompany
    {
        #region Open Company

        /// <summary>
        /// Otwiera firmę zgodnie z informacjami zebranymi dla dostarczonego obiektu z modułu firmy.
        /// </summary>
        /// <param name="iConfiguredDatabaseInfo">Informacje o firmie do otwarcia.</param>
        /// <param name="moduleRightsToCheck">Moduł, uprawnień, którego powinny być sprawdzone dla zalogowanego użytkownika. Jeżeli <see cref="CIdentifier.Empty">CIdentifier.Empty</see>, nie są sprawdzane żadne uprawnienia.</param>
        /// <returns>Wyniki operacji otwarcia firmy. Exception - w przypadku problemów z parametrami wywołania metody.</returns>
        /// <param name="mainLicencingModules">Główne moduły licencyjne, dla których sprawdzany jest status rejestracji. Jeżeli któryś z nich nie przejdzie weryfikacji, firma jest zamykana, a operacja przerywana.</param>
        public static IResult OpenCompany(IConfiguredDatabaseInfo iConfiguredDatabaseInfo, IIdentifier moduleRightsToCheck, IEnumerable<string> mainLicencingModules)
        {
            // The validation result becomes the single result object that every later step merges
            // into, so a null company info returns here before any database work or cleanup.
            var methodResult = EVRIVIKParamsValidator.Validate(FCompanyResource.OpenCompany,
                                                            new CParamValidator("iConfiguredDatabaseInfo", iConfiguredDatabaseInfo)
                                                            );
            // The result is used directly as a condition; a failed validation returns it
            // unchanged.
            if (!methodResult)
                return methodResult;

            // The performance scope encloses the whole operation, including the cleanup in the
            // finally block.
            using (new PerformanceMeterScope("FCompany.OpenCompany()"))
            {
                try
                {
                    // The inner try turns exceptions into result entries with user hints, while
                    // the outer try/finally runs cleanup for every failed outcome, including the
                    // early returns from the licence and user checks.
                    try
                    {
                        //jeśli udało się dopasować firmę z listy to zwracana jest nowa instancja udanego dopasowania
                        iConfiguredDatabaseInfo = GetConfiguredDatabaseInfoFromConfig(iConfiguredDatabaseInfo);

                        IInterProcessCache iPCache;
                        try
                        {
                            // If the service locator cannot supply a cache, a
                            // FakeInterProcessCache stands in so the opening still proceeds under
                            // the limit scope.
                            iPCache = FServiceLocator.GetInstance<IInterProcessCache>();
                        }
                        catch
                        {
                            iPCache = new FakeInterProcessCache();
                        }
                        #region RememberUserCredentialsScope
                        // The credentials scope is created before the limit scope and disposed
                        // after it, so the limited section runs entirely inside it.
                        using (var rememberUserCredentialsScope = new RememberUserCredentialsScope())
                        #endregion
                        {
                            #region ActionsCountLimitScope
                            //zapobiega mnożeniu się operacji otwierania firmy (spotykany glitch aplikacji firmowych, 
                            //w którym to wiele wątków aplikacji równoczesnie otwierało firmę w efekcie doprowadzając do kłódek itp)
                            using (new ActionsCountLimitScope("FCompany.OpenCompany.Limit", iPCache))
                            #endregion
                            {
                                // A failed open is inspected for version-too-high errors before
                                // the result is merged, so the higher database version is reported
                                // even though the step fails.
                                var openDatabaseResult = FDatabase.OpenDatabase(iConfiguredDatabaseInfo);
                                if (openDatabaseResult.Error)
                                {
                                    TryFindUpdates(openDatabaseResult.GetErrors<SystemOrModuleVersionTooHihgException>(true));
                                }
                                // The open result is merged and verified here, so the steps below
                                // run only after the database has been opened.
                                methodResult.CheckAndVerify(
                                    openDatabaseResult
                                );

                                //od teraz informacje o firmie z config będa podtrzymywane i w razie potrzeby updatowane
                                ConfiguredDatabaseInfo = iConfiguredDatabaseInfo;

                                #region MigrateDatabaseIfNeeded()

                                // ConfiguredDatabaseInfo is already assigned at this point, so it
                                // is available in session while migration runs.
                                methodResult.CheckAndVerify(
                                    MigrateDatabaseIfNeeded()
                                );
                                #endregion


                                //ponownie jeśli udało się ponownie dopasować firmę z listy to zwracana jest nowa instancja udanego dopasowania
                                iConfiguredDatabaseInfo = GetConfiguredDatabaseInfoFromConfig(iConfiguredDatabaseInfo);
                                //od teraz informacje o firmie z config będa podtrzymywane i w razie potrzeby updatowane
                                ConfiguredDatabaseInfo = iConfiguredDatabaseInfo;

                                // The upgrade runs after the second match, because migration may
                                // have changed what the configuration lists for this server and
                                // database.
                                methodResult.CheckAndVerify(
                                    FireUpgradeDBAndCompanyIfNeeded()
                                );

                                // From the firm log-on onward, every early exit calls FirmLogOff
                                // before returning, so a failed check never leaves the firm logged
                                // on.
                                methodResult.CheckAndVerify(
                                    FApplication.FirmLogOn(moduleRightsToCheck, CIdentifier.Empty)
                                );

                                #region Weryfikacja licencji głównych modułów
                                // The using statement has no braces, so its scope covers only the
                                // following if statement; a null module list skips licence
                                // checking entirely, and null or empty names are skipped one by
                                // one.
                                using (new PerformanceMeterScope("FLicencing.GetRegisteredModuleStatusException()"))
                                if (mainLicencingModules != null)
                                {
                                    foreach (var licencingMainModule in mainLicencingModules)
                                    {

                                        if (!string.IsNullOrEmpty(licencingMainModule))
                                        {
                                            // The first module whose registration check fails
                                            // stops the loop, and the remaining modules are not
                                            // checked; the error stays in the result, so the
                                            // finally block also runs cleanup.
                                            if (!methodResult.Check(Lorvomex.Common.Licencing.FLicencing.GetRegisteredModuleStatusException(licencingMainModule)).Success)
                                            {
                                                methodResult.Check(
                                                     FApplication.FirmLogOff()
                                                );

                                                return methodResult;
                                            }
                                        }
                                    }
                                }
                                #endregion

                                // The session keeps a new CConfiguredDatabaseInfo built from the
                                // matched info, not the instance returned by the configuration
                                // lookup.
                                ConfiguredDatabaseInfo = new CConfiguredDatabaseInfo(iConfiguredDatabaseInfo);


                                #region Dodatkowa weryfikacja dla starszej wersji klienta sieciowego
                                // The || short-circuits, so database properties are validated only
                                // when an authenticated user could be obtained.
                                if ((!methodResult.Check(FLoginService.GetAuthenticatedUser())) || (!methodResult.Check(FDatabase.ValidateDatabaseProperties())))
                                {
                                    methodResult.Check(
                                         FApplication.FirmLogOff()
                                    );

                                    return methodResult;
                                }
                                #endregion
                            }
                        }

                        #region CompanyOpeningTrace

                        // This point is reached only after every scoped step succeeded, because
                        // each failing step there either returns or leaves through the catch
                        // block.
                        bool AuthenticationModeIsManualResult = false;
                        string loginName, userName;
                        methodResult.Check(FLoginService.GetAuthenticatedUser(out loginName, out userName, out AuthenticationModeIsManualResult));
                        IUser user;
                        // A trace is written only when the user lookup succeeds and returns a user
                        // that is not hidden, so hidden users leave no opening trace.
                        if (methodResult && methodResult.Check(FUsers.GetUser(userName, out user)) && (user != null) && (!user.Hidden))
                        {
                            // The trace goes into a single per-user entry, so each successful
                            // opening overwrites the previous one.
                            methodResult.Check(
                                SaveCompanyOpeningTrace(
                                     new CCompanyOpeningTrace(
                                          userName,
                                          AuthenticationModeIsManualResult ? UserAuthenticationMode.UsingStandardLogon : UserAuthenticationMode.UsingStandardLogon,
                                          EVRIVIKDateTime.Now,
                                          FApplication.InstanceId,
                                          iConfiguredDatabaseInfo
                                     )
                                )
                            );
                        }
                        #endregion

                        #region Lorvomex Administrator Usług

                        // The configuration entry is refreshed only on success and only while the
                        // number of other running instances stays within the limit. For example,
                        // with a limit of 2, two other instances allow the update and three skip
                        // it; at Int32.MaxValue the count is not evaluated.
                        if (methodResult)
                        {
                            var instanceLimit = InstancesLimit4SaveCompanyInConfig();
                            if (instanceLimit == Int32.MaxValue || FApplication.GetAllOtherLorvomexCommonInstances().Count() <= instanceLimit)
                            {
                                // With false, a missing entry is added only on the Gastronomy
                                // product line branch of that overload.
                                methodResult.Check(UpdateCompanyDataInConfiguration(false));
                            }
                        }
                        #endregion

                        // The backup reminder is shown whether or not the steps above succeeded.
                        ShowBackupReminderPopupIfSet();

                        // A failure after tracing, such as a failed configuration update, still
                        // resets the user and logs the firm off; Add is used so these results are
                        // appended even while the result is already in error.
                        if (!methodResult)
                        {
                            methodResult.Add(FLoginService.ResetAuthenticatedUser());
                            methodResult.Add(FApplication.FirmLogOff());
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception is recorded first, and the checks below then inspect the
                        // whole result, including errors from earlier steps, to add explanatory
                        // messages.
                        methodResult.Add(ex);

                        if (methodResult.GetErrors<DALPluginNotConfiguredException>(true).Length > 0)
                        {
                            methodResult.AddInfo("Nie można otworzyć firmy '{0}'. \nKonieczne jest skonfigurowanie firmy przez administratora {1}.",
                                                  iConfiguredDatabaseInfo.FirmName,
                                                  FResources.SystemNameInMessage_D
                                                  );
                        }

                        // The text check catches an OutOfMemoryException that appears only in the
                        // result's message text, and the typed check catches one recorded as an
                        // error object.
                        if ((methodResult.ToString().Contains("OutOfMemoryException")) || (methodResult.GetErrors<OutOfMemoryException>(true).Length > 0))
                        {
                            methodResult.AddInfo("Nie można otworzyć firmy '{0}' z powodu braku pamięci.\nProszę zwolnić pamięć systemu i ponownie uruchomić operację.",
                                                 iConfiguredDatabaseInfo.FirmName
                                                );
                        }

                        // Data-collector errors are removed from the result, and module-start
                        // errors are removed only together with them.
                        if (methodResult.GetErrors<LorvomexDataCollectorException>(true).Length > 0)
                        {
                            methodResult.RemoveError(methodResult.GetErrors<LorvomexDataCollectorException>(true));

                            if (methodResult.GetErrors<FModulesStartException>(true).Length > 0)
                            {
                                methodResult.RemoveError(methodResult.GetErrors<FModulesStartException>(true));
                            }
                        }

                        // Returning from the catch block still runs the finally block, which
                        // decides on cleanup from the edited result.
                        return methodResult;
                    }
                }
                finally
                {
                    // Cleanup runs in a fixed order: modules first, then all DAL resources, then
                    // plugin parameters are emptied. Each step uses Check, so a failing step does
                    // not stop the next.
                    if (!methodResult)
                    {
                        methodResult.Check(
                            FModules.CleanModulesAfterError()
                        );
                        methodResult.Check(
                            DALFInitialization.ReleaseAllResources()
                        );
                        methodResult.Check(
                            FDALPlugin.SetPluginsParametersEmpty()
                        );
                    }
                }

                // This return is reached only on the normal path through the try block.
                return methodResult;
            }
        }

        /// <summary>
        /// Reads the instance limit from appSettings; a missing or empty value gives
        /// Int32.MaxValue, which OpenCompany treats as no limit. A value that does not parse leaves
        /// ret at 0, because TryParse assigns its out argument on failure, so the update then runs
        /// only when no other instance is running.
        /// </summary>
        private static int InstancesLimit4SaveCompanyInConfig()
        {
            var ret = Int32.MaxValue;
            var val = ConfigurationManager.AppSettings.Get(instancesLimit4SaveCompanyInConfigKey);
            if (!string.IsNullOrEmpty(val))
            {
                Int32.TryParse(val, out ret);
            }
            return ret;
        }

        /// <summary>
        /// Sprawdzanie czy dostępne sa jakieś uaktualnienia modułów dla bazy danych o numerze wersji o najwyższym numerze.
        /// </summary>
        private static void TryFindUpdates(SystemOrModuleVersionTooHihgException[] errors)
        {
            // Only the first error's database system version is passed on, even when several were
            // collected.
            if (errors.Any())
            {
                OnSystemVersionTooHigh(errors[0].DBSysVersion);
            }
        }
        #endregion

        #region Close Company
        /// <summary>
        /// Zamyka otwartą firmę.
        /// </summary>
        /// <returns>Wyniki operacji zamykania firmy.</returns>
        public static IResult CloseCompany()
        {
            // Closes the company: the user is reset if needed, the firm is logged off and the
            // database is closed, and on success the session info is cleared.
            CResult methodResult = new CResult(FCompanyResource.CloseCompany);

            try
            {
                using (new PerformanceMeterScope("FCompany.CloseCompany()"))
                {
                    // The user is reset only when someone is logged in; a failure there is
                    // verified before the log-off is attempted.
                    if (FLoginService.IsAnyUserLoggedIn())
                    {
                        methodResult.CheckAndVerify(
                            FLoginService.ResetAuthenticatedUser()
                        );
                    }

                    try
                    {
                        // Check rather than CheckAndVerify is used here, so the database is closed
                        // even if the firm log-off fails.
                        methodResult.Check(
                            FApplication.FirmLogOff()
                        );

                        methodResult.Check(
                            FDatabase.CloseDatabase()
                        );
                    }
                    finally
                    {
                        // Module cleanup runs only when the result is in error, including when an
                        // exception escapes the try block.
                        if (!methodResult)
                        {
                            methodResult.Check(
                                FModules.CleanModulesAfterError()
                            );
                        }
                    }

                    // The session info is cleared only when nothing threw above; after an
                    // exception, control goes to the catch and the previous info stays set.
                    ConfiguredDatabaseInfo = null;
                }
            }
            catch (Exception methodException)
            {
                // Exceptions are returned inside the result rather than thrown to the caller.
                methodResult.Add(methodException);
            }

            return methodResult;
        }

        /// <summary>
        /// Zamyka otwartą firmę i inicjalizuje otwarcie nowej.
        /// </summary>
        /// <returns>Wyniki operacji zamykania firmy i inicjalizowania otwarcia nowej.</returns>
        public static IResult ChangeCompany(Action<string, string, string, string> openAction, Action closeAction)
        {
            // The actual close and reopen is left to the registered UI service, which receives
            // both delegates unchanged.
            CResult methodResult = CResult.New("Zmiana bazy danych");

            try
            {
                // An exception from resolving or calling the service ends up in the result.
                FServiceLocator.GetInstance<IChangeCompanyListUIServiceCMN>().ChangeCompany(openAction, closeAction);
            }
            catch (Exception methodException)
            {
                methodResult.Add(methodException);
            }

            return methodResult;
        }
        #endregion

        /// <summary>
        /// Pozwala pobrać obiekt IConfiguredDatabaseInfo zawierający informacje o firmie z pliku konfiguracyjnego
        /// na podstawie nazwy serwera, instancji oraz firmy
        /// </summary>
        /// <param name="configuredDatabaseInfo">Obiekt z informacjami o serwerze, instancji oraz nazwie firmy pozwalający na określenie o jaką firmę chodzi</param>
        /// <returns>Obiekt IConfiguredDatabaseInfo z informacjami o wszystkich firmach lub null</returns>
        private static IConfiguredDatabaseInfo GetConfiguredDatabaseInfoFromConfig(IConfiguredDatabaseInfo configuredDatabaseInfo)
        {
            // Without a server and database name there is nothing to match on, so the input is
            // returned as it is, and null is returned as null.
            if (configuredDatabaseInfo == null || string.IsNullOrEmpty(configuredDatabaseInfo.ServerName) || string.IsNullOrEmpty(configuredDatabaseInfo.DatabaseName))
                return configuredDatabaseInfo;
            IList<IConfiguredDatabaseInfo> configuredDatabases = null;
            // CResult.Verify is applied to the lookup result, so a failing plugin lookup surfaces
            // as an exception to the caller.
            CResult.Verify(FDALPlugin.GetMainPluginConfiguredDatabasesInfos(out configuredDatabases));

            if (configuredDatabases == null || configuredDatabases.Count == 0)
                return configuredDatabaseInfo;

            // Server and database are compared with case-sensitive ordinal equality and the first
            // match wins. For example, an input of server "SRV" and database "A" matches an entry
            // "SRV"/"A" but not "srv"/"A", and then the input itself is returned.
            return configuredDatabases.FirstOrDefault(cdi => string.Equals(cdi.ServerName, configuredDatabaseInfo.ServerName) && string.Equals(cdi.DatabaseName, configuredDatabaseInfo.DatabaseName)) ?? configuredDatabaseInfo;
        }

        /// <summary>
        /// Pobiera lub ustawia informacje o skonfigurowanej bazie danych obecnie otwartej w procesie.
        /// </summary>
        /// <remarks>
        /// Pole jest zależne od procesu, w którym dostarczona jest biblioteka.
        /// </remarks>
        public static IConfiguredDatabaseInfo ConfiguredDatabaseInfo
        {
            // The value lives in SessionData rather than a static field, and the private setter
            // means only methods of this class can change it.
            get
            {
                return SessionData.iConfiguredDatabaseInfo;
            }
            private set
            {
                SessionData.iConfiguredDatabaseInfo = value;
            }
        }

        /// <summary>
        /// Aktualizuje lub dodaje (w zależności czy plugin zawiera identyczną nazwę firmy co podana) informacje o firmie w głównym
        /// pluginie i zapisuje zmiany w pliku konfiguracyjnym
        /// </summary>
        /// <param name="shortName">Skrócona nazwa firmy</param>
        /// <param name="pluginParams">Informacje o parametrach dla podanej firmy, które mają być zapisane w pliku konfiguracyjnym</param>
        public static IResult UpdateCompanyDataInConfiguration(string shortName, DALPluginParameterHolderList pluginParams)
        {
            // Passing the same short name as both previous and new name, with empty previous
            // server and database, makes the match use the values from pluginParams, so the entry
            // keeps its name.
            return UpdateCompanyDataInConfiguration(shortName, shortName, String.Empty, String.Empty, pluginParams);
        }

        /// <summary>
        /// Aktualizuje lub dodaje (w zależności czy plugin zawiera identyczną nazwę firmy co podana) informacje o firmie w głównym
        /// pluginie i zapisuje zmiany w pliku konfiguracyjnym
        /// </summary>
        /// <param name="prevShortName">Poprzednia skrócona nazwa firmy</param>
        /// <param name="newShortName">Nowa skrócona nazwa firmy</param>
        /// <param name="prevServerName">Serwer dla poprzedniej wersji firmy</param>
        /// <param name="prevDBName">Nazwa bazy danych dla poprzedniej wersji firmy</param>
        /// <param name="pluginParams">Informacje o parametrach dla podanej firmy, które mają być zapisane w pliku konfiguracyjnym w głównym pluginie</param>
        public static IResult UpdateCompanyDataInConfiguration(string prevShortName, string newShortName, string prevServerName, string prevDBName, DALPluginParameterHolderList pluginParams)
        {
            // NIP and full name are passed as empty strings and are written into the replacement
            // entry as such.
            return UpdateCompanyDataInConfiguration(prevShortName, newShortName, prevServerName, prevDBName, string.Empty, string.Empty, pluginParams);
        }

        /// <summary>
        /// Aktualizuje lub dodaje (w zależności czy plugin zawiera identyczną nazwę firmy co podana) informacje o firmie w głównym
        /// pluginie i zapisuje zmiany w pliku konfiguracyjnym
        /// </summary>
        /// <param name="prevShortName">Poprzednia skrócona nazwa firmy</param>
        /// <param name="newShortName">Nowa skrócona nazwa firmy</param>
        /// <param name="prevServerName">Serwer dla poprzedniej wersji firmy</param>
        /// <param name="prevDBName">Nazwa bazy danych dla poprzedniej wersji firmy</param>
        /// <param name="companyNIP">Numer NIP firmy</param>
        /// <param name="companyFullName">Pełna nazwa firmy</param>
        /// <param name="pluginParams">Informacje o parametrach dla podanej firmy, które mają być zapisane w pliku konfiguracyjnym w głównym pluginie</param>
        public static IResult UpdateCompanyDataInConfiguration(string prevShortName, string newShortName, string prevServerName, string prevDBName, string companyNIP, string companyFullName, DALPluginParameterHolderList pluginParams)
        {
            // Replaces an existing configuration entry with one built from pluginParams and the
            // new names, then refreshes it from the database and stores it as the session info.
            var result = new CResult("Aktualizacja danych firmy w konfiguracji");
            try
            {
                using (new PerformanceMeterScope("FCompany.UpdateCompanyDataInConfiguration(string prevShortName, string newShortName, string prevServerName...)"))
                {
                    // Without both the SQLServer and Database parameters, nothing is changed and a
                    // successful result is returned.
                    if (pluginParams.Contains("SQLServer") && pluginParams.Contains("Database"))
                    {
                        IList<IConfiguredDatabaseInfo> configuredDatabases;
                        result.CheckAndVerify(FDALPlugin.GetMainPluginConfiguredDatabasesInfos(out configuredDatabases));

                        // Empty previous values fall back to the new ones, which means the entry
                        // is looked up at its current location.
                        if (String.IsNullOrEmpty(prevServerName))
                            prevServerName = pluginParams.GetHoldedStringValue("SQLServer");
                        if (String.IsNullOrEmpty(prevDBName))
                            prevDBName = pluginParams.GetHoldedStringValue("Database");

                        // This check on the new values comes after the fallbacks, so empty
                        // previous values never trigger it on their own.
                        if (String.IsNullOrEmpty(pluginParams.GetHoldedStringValue("SQLServer")) || String.IsNullOrEmpty(pluginParams.GetHoldedStringValue("Database")))
                            throw new CompanyException("Pusta nazwa serwera lub bazy danych.");

                        //wyszukiwanie najpierw oryginalnej firmy
                        foreach (var configuredDatabase in configuredDatabases ?? new IConfiguredDatabaseInfo[0])
                        {
                            // Server and database names are compared case-insensitively, but the
                            // short name is compared case-sensitively. For example,
                            // "srv"/"db"/"Firma" matches an entry "SRV"/"DB"/"Firma" but not one
                            // named "firma".
                            if (String.Compare(configuredDatabase.ServerName, prevServerName, true) == 0 && String.Compare(configuredDatabase.DatabaseName, prevDBName, true) == 0 && String.Compare(configuredDatabase.FirmName, prevShortName) == 0)
                            {
                                //ta firma musi to oczywiście istnieć. tworzymy nową firmę
                                CConfiguredDatabaseInfo modifiedConfiguredDatabaseInfo= new CConfiguredDatabaseInfo(pluginParams.GetHoldedStringValue("SQLServer"),
                                                 pluginParams.GetHoldedStringValue("Database"),
                                                 newShortName, companyNIP, companyFullName);

                                CResult configuratedDatabasesConfiguringResult = new CResult("Ustawianie parametrów");
                                //krok 1) podmieniamy bazę na liście skonfigurowanych
                                modifiedConfiguredDatabaseInfo.SelectedModules = configuredDatabase.SelectedModules.ToList();
                                configuratedDatabasesConfiguringResult.Check(FDALPlugin.ReplaceConfiguredDatabaseFromMainPlugin(configuredDatabase, modifiedConfiguredDatabaseInfo, pluginParams));
                                //krok 2) ustawiamy różne parametry
                                if (configuratedDatabasesConfiguringResult.Success)
                                {
                                    configuratedDatabasesConfiguringResult.Check(FDALPlugin.SetMainPluginParametersFromConfiguredDatabases(modifiedConfiguredDatabaseInfo));
                                    // The database is queried for details only after the new
                                    // parameters are applied and the DAL plugins initialize
                                    // successfully; otherwise the entry is saved without the
                                    // fetched details.
                                    if (configuratedDatabasesConfiguringResult.Success && DALFInitialization.InitializeDALPlugins().Success)
                                    {
                                        modifiedConfiguredDatabaseInfo.FetchInfoFromDatabase();
                                    }
                                }
                                result.Check(configuratedDatabasesConfiguringResult);
                                //krok 3) ponownie zapisujemy bazę z uzupełnionymi informacjami
                                result.Check(FDALPlugin.ReplaceConfiguredDatabaseFromMainPlugin(modifiedConfiguredDatabaseInfo, modifiedConfiguredDatabaseInfo, pluginParams));

                                ConfiguredDatabaseInfo = modifiedConfiguredDatabaseInfo;
                                
                                // Only the first matching entry is replaced; when none matches,
                                // the configuration and the session info stay unchanged and the
                                // result reports success.
                                break;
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
        /// Aktualizuje lub dodaje (w zależności co podano w prarametrze) informacje o obecnie otwartej firmie w głównym
        /// pluginie i zapisuje zmiany w pliku konfiguracyjnym
        /// </summary>
        /// <param name="addIfNotExists">Czy dodawać gdy nie istnieje, czy nie.</param>
        public static IResult UpdateCompanyDataInConfiguration(bool addIfNotExists)
        {
            // Builds an entry for the currently open database from its stored names and the
            // current plugin parameters, optionally adds it to the configuration, and makes it the
            // session info.
            CResult result = new CResult("Uaktualnienie danych firmy w konfiguracji");
            try
            {
                using (new PerformanceMeterScope("FCompany.UpdateCompanyDataInConfiguration(bool addIfNotExists)"))
                {
                    string firmName;
                    string archCompanyId;
                    string companyFullName;
                    string companyNIP;
                    DateTime ConfiguredDatabaseInfoLastModified = EVRIVIKDateTime.MinValue;

                    // Besides the names and NIP, this returns a last-modified time that decides
                    // below whether the session info takes precedence.
                    if (!result.Check(GetCompanyNamesAndNIP(out firmName, out companyFullName, out companyNIP, out ConfiguredDatabaseInfoLastModified, out archCompanyId)))
                        return result;


                    IDALPluginRegistrationInfo mainPlugin;
                    if (!result.Check(FDALPlugin.GetMainPluginRegistrationInfo(out mainPlugin)))
                        return result;

                    DALPluginParameterHolderList pluginParams;
                    // The parameters come from the main plugin's runtime registration, that is,
                    // from the database that is actually open.
                    result.Check(FDALPlugin.GetCurrentParameters(mainPlugin.RuntimeRegUId, out pluginParams));

                    if (pluginParams.Contains("SQLServer") && pluginParams.Contains("Database"))
                    {
                        // The data-history cache is cleared before the company data is read again.
                        FDataHistory.ClearCache();

                        BaseType companyBaseType;
                        // The base type decides the flag passed to the new info: true only for
                        // BaseType.Common.
                        EVRIVIKUtility.Verify(FCommonServer.CommonData.GetBaseTypeEntity(out companyBaseType));

                        //wyszukanie nazwy firmy
                        if (ConfiguredDatabaseInfo != null
                              && ConfiguredDatabaseInfo.ServerName == pluginParams.GetHoldedStringValue("SQLServer")
                              && ConfiguredDatabaseInfo.DatabaseName == pluginParams.GetHoldedStringValue("Database")
                              && ConfiguredDatabaseInfoLastModified < ConfiguredDatabaseInfo.LastModified
                              )
                        {
                            // A non-empty firm name from the session wins over the one read from
                            // the database.
                            if (!string.IsNullOrEmpty(ConfiguredDatabaseInfo.FirmName) && !firmName.Equals(ConfiguredDatabaseInfo.FirmName))
                            {
                                firmName = ConfiguredDatabaseInfo.FirmName;
                            }

                            var infoCompanyNIP = (ConfiguredDatabaseInfo as IConfiguredDatabaseCompanyInfo)?.CompanyNIP ?? string.Empty;
                            if (!string.IsNullOrEmpty(infoCompanyNIP) && !firmName.Equals(infoCompanyNIP))
                            {
                                companyNIP = infoCompanyNIP;
                            }
                        }

                        var modifiedConfiguredDatabaseInfo = new CConfiguredDatabaseInfo(
                             pluginParams.GetHoldedStringValue("SQLServer"),
                             pluginParams.GetHoldedStringValue("Database"),
                             firmName,
                             companyNIP,
                             companyFullName,
                             companyBaseType == BaseType.Common,
                             archCompanyId
                        );

                        // The module selection is carried over from the session info when one
                        // exists; otherwise every registered module is selected.
                        if (ConfiguredDatabaseInfo != null)
                        {
                            modifiedConfiguredDatabaseInfo.SelectedModules = ConfiguredDatabaseInfo.SelectedModules.ToList();
                        }
                        else
                        {
                            modifiedConfiguredDatabaseInfo.InitializeSelectedModulesWithAllRegistered();
                        }

                        // Details are fetched and verified before the empty-name check below, so a
                        // failed fetch ends the method through the catch block.
                        result.CheckAndVerify(modifiedConfiguredDatabaseInfo.FetchInfoFromDatabase());

                        if (String.IsNullOrEmpty(modifiedConfiguredDatabaseInfo.ServerName) || String.IsNullOrEmpty(modifiedConfiguredDatabaseInfo.DatabaseName))
                            throw new CompanyException("Pusta nazwa serwera lub bazy danych.");

                        // With addIfNotExists, the entry is added without looking for an existing
                        // one.
                        if (addIfNotExists)
                        {
                            result.CheckAndVerify(FDALPlugin.AddParametersToMainPluginConfiguredDatabases(modifiedConfiguredDatabaseInfo, pluginParams));

                        }
                        else if (FConfig.ConfigurationProductLine == EConfigurationProductLine.Gastronomy)
                        {
                            IList<IConfiguredDatabaseInfo> configuredDatabases;
                            result.CheckAndVerify(FDALPlugin.GetMainPluginConfiguredDatabasesInfos(out configuredDatabases));

                            // On the Gastronomy line, only the first entry with the same server
                            // and database (case-insensitive) is considered. If its name, archive
                            // id, NIP and full name all match exactly, nothing is written;
                            // otherwise the new entry is added. With no entry at that location,
                            // nothing is added.
                            foreach (var configuredDatabase in configuredDatabases ?? new IConfiguredDatabaseInfo[0])
                            {
                                if (String.Compare(configuredDatabase.ServerName, modifiedConfiguredDatabaseInfo.ServerName, true) == 0 && String.Compare(configuredDatabase.DatabaseName, modifiedConfiguredDatabaseInfo.DatabaseName, true) == 0)
                                {
                                    if ((String.Compare(configuredDatabase.FirmName, modifiedConfiguredDatabaseInfo.FirmName) == 0)
                                            && (String.Compare((configuredDatabase as IConfiguredDatabaseCompanyInfo)?.ArchCompanyId, modifiedConfiguredDatabaseInfo.ArchCompanyId) == 0)
                                            && (String.Compare((configuredDatabase as IConfiguredDatabaseCompanyInfo)?.CompanyNIP, modifiedConfiguredDatabaseInfo.CompanyNIP) == 0)
                                            && (String.Compare((configuredDatabase as IConfiguredDatabaseCompanyInfo)?.CompanyFullName, modifiedConfiguredDatabaseInfo.CompanyFullName) == 0))
                                    {
                                        //istnieje już taka firma, poprzestańmy na tym
                                        break;
                                    }

                                    //firma z takimi danymi nie istnieje, dodajmy firmę
                                    result.CheckAndVerify(FDALPlugin.AddParametersToMainPluginConfiguredDatabases(modifiedConfiguredDatabaseInfo, pluginParams));
                                    // The loop stops after the first entry at this location,
                                    // whether or not it added anything.
                                    break;
                                }
                            }
                        }

                        // The session info is replaced even when nothing was written to the
                        // configuration, for example with addIfNotExists false outside the
                        // Gastronomy line.
                        ConfiguredDatabaseInfo = modifiedConfiguredDatabaseInfo;

                        // Listeners are told the list changed with the Joined type after every
                        // pass through this branch, whether or not an entry was added.
                        OnCompaniesListChange(CompaniesListChangeType.Joined);
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        #region Company opening trace

        /// <summary>
        /// A fixed key under which the opening trace is stored in user-scope configuration; it must
        /// stay the same for saved traces to be found again.
        /// </summary>
        private static string CompanyOpeningTraceKey
        {
            get { return "{307C4EAE-50DB-467e-B729-FE0550C7D46C}"; }
        }

        /// <summary>
        /// Zapisuje ustawienia ostatnio otwartej firmy na stacji.
        /// </summary>
        /// <param name="openedCompany">Obiekt zawierający informacje o ostatnio otwartej firmie na stacji.</param>
        /// <returns>Obiekt z informacjami o wyniku metody.</returns>
        private static IResult SaveCompanyOpeningTrace(ICompanyOpeningTrace openedCompany)
        {
            // A null trace returns the validation error without touching the configuration.
            var methodResult = EVRIVIKParamsValidator.Validate(FCompanyResource.SaveLastOpenedCompanyOnWorkstation,
                new CParamValidator("openedCompany", openedCompany));
            if (methodResult.Error)
                return methodResult;

            try
            {
                using (new PerformanceMeterScope("FCompany.SaveLastOpenedCompanyOnWorkstation(ICompanyOpeningTrace openedCompany)"))
                {
                    var entityExists = false;
                    // The entry has to be defined once before it can be set, so its existence is
                    // checked first; AddAndVerify makes a failing check end the method through the
                    // catch block.
                    methodResult.AddAndVerify(FConfig.EntityExists(CompanyOpeningTraceKey,
                        ConfigEntryScope.User, out entityExists));

                    if (entityExists)
                    {
                        methodResult.AddAndVerify(FConfig.SetEntityValue(CompanyOpeningTraceKey,
                            openedCompany, ConfigEntryScope.User));
                    }
                    else
                    {
                        methodResult.AddAndVerify(FConfig.DefineEntity(CompanyOpeningTraceKey,
                            openedCompany, ConfigEntryScope.User));
                    }
                }
            }
            catch (Exception ex)
            {
                methodResult.Add(ex);
            }

            return methodResult;
        }

        /// <summary>
        /// Odczytuje informacje o ostatnio otwartej firmie na stacji.
        /// </summary>
        /// <param name="lastOpenedCompany">Informacje o ostatnio otwartej firmie na stacji lub wartość null, jeżeli takie informacje nie istnieją lub nie mogą zostać odczytane.</param>
        /// <returns>Informacje o wyniku metody.</returns>
        public static IResult GetCompanyOpeningTrace(out ICompanyOpeningTrace lastOpenedCompany)
        {
            // The out value is null unless an existing entry is read successfully.
            lastOpenedCompany = null;

            var methodResult = new CResult(FCompanyResource.GetLastOpenedCompanyOnWorkstation);

            try
            {
                var entityExists = false;
                methodResult.AddAndVerify(FConfig.EntityExists(CompanyOpeningTraceKey,
                    ConfigEntryScope.User, out entityExists));

                if (entityExists)
                {
                    // The value is read only when the entry exists, so a missing entry gives a
                    // successful result with a null trace.
                    methodResult.AddAndVerify(FConfig.GetEntityValue(CompanyOpeningTraceKey,
                        ConfigEntryScope.User, out lastOpenedCompany));
                }
            }
            catch (Exception ex)
            {
                methodResult.Add(ex);
            }

            return methodResult;
        }
        #endregion

        /// <summary>
        /// Pomocniczna metoda pozwalająca odnaleźć index obiektu IConfiguredDatabaseInfo o wskazanym ServerAndDatabaseName w kolekcji CollectionBase.
        /// Jeżeli obiekt nie zostanie odnaleziony metoda zwraca wartość 0.
        /// </summary>
        /// <param name="coll">Kolekcja CollectionBase przeszukiwana.</param>
        /// <param name="serverAndDatabaseName">ServerAndDatabaseName przeszukiwanego obiektu.</param>
        /// <returns>Index obiektu IConfiguredDatabaseInfo o wskazanym ServerAndDatabaseName.</returns>
        public static int GetCompanyIndexFromCollection(CollectionBase coll, string serverAndDatabaseName)
        {
            // The index counts every item in the collection, including items that are not
            // IConfiguredDatabaseInfo, so it matches the collection's own positions.
            int i = 0;
            foreach (object o in coll)
            {
                // The name comparison is case-sensitive, and the first match wins.
                if ((o is IConfiguredDatabaseInfo) && (((IConfiguredDatabaseInfo)o).ServerAndDatabaseName.Equals(serverAndDatabaseName)))
                    return i;
                i++;
            }
            // Zero is also the index of the first item, so a caller cannot tell "not found" from a
            // match at the start.
            return 0;
        }

        #region Company Adding Trace
        /// <summary>
        /// A fixed key for the adding trace, separate from the opening trace key, so the two
        /// records never overwrite each other.
        /// </summary>
        private static string CompanyAddingTraceKey
        {
            get { return "{E2412C71-574F-4C0B-B463-1D4A4266321A}"; }
        }

        /// <summary>
        /// Stores the last added company in the same exists-then-set-or-define way as the opening
        /// trace.
        /// </summary>
        public static IResult SaveCompanyAddingTrace(ICompanyAddingTrace addedCompany)
        {
            CResult result = EVRIVIKParamsValidator.Validate("Zapis informacji o ostatnio tworzonej lub dołączanej firmie",
                                                         new CParamValidator("addedCompany", addedCompany));
            // The configuration is touched only when the trace passed the null validation.
            if (result)
            {
                try
                {
                    using (new PerformanceMeterScope("FCompany.SaveLastAddedCompanySettings(ICompanyAddingTrace addedCompany)"))
                    {
                        bool exists = false;
                        result.AddAndVerify(FConfig.EntityExists(CompanyAddingTraceKey, ConfigEntryScope.User, out exists));
                        if (exists)
                        {
                            result.AddAndVerify(FConfig.SetEntityValue(CompanyAddingTraceKey, addedCompany, ConfigEntryScope.User));
                        }
                        else
                        {
                            result.AddAndVerify(FConfig.DefineEntity(CompanyAddingTraceKey, addedCompany, ConfigEntryScope.User));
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
        /// Reads the adding trace; a missing entry leaves the out value null with a successful
        /// result.
        /// </summary>
        public static IResult GetCompanyAddingTrace(out ICompanyAddingTrace lastAddedCompany)
        {
            lastAddedCompany = null;
            CResult result = new CResult("Odczyt informacji o ostatnio tworzonej lub dołączanej firmie");

            try
            {
                bool exists = false;
                result.AddAndVerify(FConfig.EntityExists(CompanyAddingTraceKey, ConfigEntryScope.User, out exists));
                if (exists)
                {
                    result.AddAndVerify(FConfig.GetEntityValue(CompanyAddingTraceKey, ConfigEntryScope.User, out lastAddedCompany));
                }

            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }
        #endregion

        /// <summary>
        /// Walidacja poprawności skróconej nazwy firmy.
        /// Warunki jakie powinny być spełnione:
        /// 1. nie może być nulem
        /// 2. nie może być dłuższa niż <see cref="DSCompany.CompanyDataDataTable.ShortNameColumn"/>
        /// </summary>
        public static IResult ValidateCompanyShortName(string shortName)
        {
            // Validate is called without parameter validators, only to create a named result that
            // the checks below fill.
            CResult methodResult = EVRIVIKParamsValidator.Validate("Sprawdzenie poprawności skróconej nazwy firmy");

            try
            {
                // Null and the empty string are both rejected.
                if (String.IsNullOrEmpty(shortName))
                    throw new CompanyException("Skrócona nazwa firmy nie została podana");

                DSCompany.CompanyDataDataTable companyDT = new DSCompany.CompanyDataDataTable();
                // The limit is taken from the typed DataTable's column MaxLength. For example,
                // with a MaxLength of 20, a 21-character name fails and a 20-character one passes.
                if (shortName.Length > companyDT.ShortNameColumn.MaxLength)
                    throw new CompanyException(String.Format("Skrócona nazwa firmy nie może być dłuższa niż {0} znaków", companyDT.ShortNameColumn.MaxLength));
            }
            catch (Exception ex)
            {
                // Validation failures are returned as errors in the result, never thrown.
                methodResult.Add(ex);
            }
            return methodResult;
        }
    }
}
