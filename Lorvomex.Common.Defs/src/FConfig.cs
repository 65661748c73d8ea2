/*
 * Keeps configuration entries for each scope in a per-session context and moves them to and from
 * encrypted files, streams, byte arrays, the application configuration file and a remote
 * configuration server. Initialize must run first in each session: it defines one context per
 * scope and marks the session initialized, and only then can it load anything, because every
 * loader calls _CheckInitialized. The entity methods validate the name, check existence through
 * EntityExists, then read or write the scope's context. Per-session state lives in CSessionData; a
 * single static lock guards Initialize and Deinitialize. The nested Server class sends commands to
 * Host:Port and merges the server's own result into the caller's.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Threading;
using Lorvomex.Common.Defs.Cryptography;
using Lorvomex.Common.Defs.Security.Cryptography;
using Lorvomex.Common.Defs.Server;
using Lorvomex.Common.Defs.Tracing;
using Lorvomex.Common.Resources;
using Lorvomex.Security.Cryptography.Abstractions.Services;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Menedżer konfiguracji.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Wpisy (encje) konfiguracji są przechowywane w kontekstach <see cref="FContext"/>, po jednym na każdy
    /// zakres <see cref="ConfigEntryScope"/> (nazwa kontekstu: <see cref="GetScopeContextName"/>), więc
    /// subskrypcje zmian wartości działają tak jak dla zwykłych kontekstów. Dane są trzymane w bieżącej sesji.
    /// </para>
    /// <para>
    /// Zapis na nośnik: zakresy Global, WorkstationClientDependent (Workstation), WorkstationCommon i
    /// WindowsUser trafiają do plików (<see cref="GlobalConfigFilePath"/>, <see cref="WorkstationConfigFilePath"/>,
    /// <see cref="WorkstationCommonConfigFilePath"/>, <see cref="WindowsUserConfigFilePath"/>), zakres Database
    /// i konfiguracja użytkowników są zapisywane przez warstwę DAL strumieniami/tablicami bajtów
    /// (<see cref="SaveConfig(Stream, ConfigEntryScope)"/>, <see cref="PrepareConfigurationData"/>).
    /// Treść ma postać: zaszyfrowany [<see cref="ConfigurationHeader"/>][słownik nazwa encji - wartość].
    /// </para>
    /// </remarks>
    public static class FConfig
    {
        #region Stałe

        /// <summary>
        /// Pierwsza wersja systemu, w której konfiguracja jest szyfrowana algorytmem AES
        /// (wcześniejsze wersje: Rijndael ze stałym IV).
        /// </summary>
        public static readonly Version SystemVersion_FirstAes_2025_2 = new Version(2025, 2, 0, 0);

        private const string CONTEXT_NAME_PREFIX = "EVRIVIKReservedConfig.";
        /// <summary>
        /// Header keys that _SaveToStream writes before the value dictionary: the scope's member
        /// name, the configuration identifier and the business line, all stored as strings, with an
        /// empty string in place of null.
        /// </summary>
        private const string HEADER_SCOPE = "Scope";
        private const string HEADER_CONFIGURATION_IDENTIFIER = "ConfigurationIdentifier";
        private const string HEADER_BUSINESS_LINE = "ConfigBusinessLine";
        /// <summary>
        /// Appended to every file name built by _GetConfigFilePath; for example, identifier "Shop1"
        /// gives "Shop1.cfg" and the Global scope always gives "Global.cfg".
        /// </summary>
        private const string CONFIG_FILE_EXTENSION = ".cfg";
        /// <summary>
        /// appSettings keys read by the Host and Port properties on every access; nothing is
        /// cached, so a changed setting applies to the next server call.
        /// </summary>
        private const string APPSETTING_SERVER_HOST = "ConfigServerHost";
        private const string APPSETTING_SERVER_PORT = "ConfigServerPort";
        /// <summary>
        /// Name of the application configuration section that ImportFromExternalSources reads
        /// through ConfigurationManager.GetSection; if the section is missing, nothing is imported.
        /// </summary>
        private const string EXTERNAL_CONFIG_SECTION = "FConfig";
        /// <summary>
        /// Port used when the "ConfigServerPort" setting is missing or is not an integer.
        /// </summary>
        private const int DEFAULT_SERVER_PORT = 9901;

        /// <summary>
        /// Zakresy zapisywane w plikach
        /// </summary>
        private static readonly ConfigEntryScope[] fileScopes = new ConfigEntryScope[]
        {
            ConfigEntryScope.Global,
            ConfigEntryScope.WorkstationClientDependent,
            ConfigEntryScope.WorkstationCommon,
            ConfigEntryScope.WindowsUser
        };

        #endregion

        #region Dane sesji

        /// <summary>
        /// State kept for one server session. SessionData stores it in the session's data bag, so
        /// each session has its own scope contexts, tags and load times while the static members
        /// are shared.
        /// </summary>
        private class CSessionData
        {
            /// <summary>
            /// Becomes true at the end of the locked part of Initialize and false again in
            /// Deinitialize; the public Initialized property also demands an open session.
            /// </summary>
            public bool Initialized;
            public string ConfigurationIdentifier;
            public string ConfigBusinessLine;
            /// <summary>
            /// Tag returned by FContext.DefineContext for each scope context. Deinitialize needs it
            /// to undefine the context, and its presence makes _DefineScopeContext skip a scope
            /// that is already defined.
            /// </summary>
            public Dictionary<ConfigEntryScope, string> OpenTags = new Dictionary<ConfigEntryScope, string>();
            /// <summary>
            /// Same as OpenTags, but for contexts named by callers of the contextName overloads of
            /// LoadConfig; only contexts this class defined itself are recorded, so only those are
            /// undefined in Deinitialize.
            /// </summary>
            public Dictionary<string, string> NamedContextsOpenTags = new Dictionary<string, string>();
            /// <summary>
            /// Time of the last load of each scope, also recorded when a file was missing and the
            /// scope stayed as it was; GetLoadTime reads it, and Deinitialize clears it.
            /// </summary>
            public Dictionary<ConfigEntryScope, DateTime> LoadTimes = new Dictionary<ConfigEntryScope, DateTime>();
            /// <summary>
            /// True once Initialize has loaded the Global scope from bytes supplied by the
            /// configuration server rather than from the Global file.
            /// </summary>
            public bool GlobalConfigHasBeenUpdated;
        }

        /// <summary>
        /// One lock for the whole process, held only by Initialize and Deinitialize around their
        /// changes to session data and contexts; entity, load and save methods run without it.
        /// </summary>
        private static readonly object syncRoot = new object();

        /// <summary>
        /// Lazily creates the session's data on first access. It reads
        /// FCommonServer.CurrentSession, so public members that must answer without a session test
        /// CurrentSessionOpened before touching it.
        /// </summary>
        private static CSessionData SessionData
        {
            get
            {
                // The key is the class name, "FConfig", so there is one CSessionData per session
                // no matter which member asks for it.
                string key = typeof(FConfig).Name;
                CSessionData data = FCommonServer.CurrentSession.GetData<CSessionData>(key);
                if (data == null)
                {
                    data = new CSessionData();
                    FCommonServer.CurrentSession[key] = data;
                }
                return data;
            }
        }

        #endregion

        #region Linia produktowa

        /// <summary>
        /// Process-wide, not per session: it keeps its default member until a caller assigns
        /// ConfigurationProductLine.
        /// </summary>
        private static EConfigurationProductLine configurationProductLine = EConfigurationProductLine.Lorvomex;

        /// <summary>
        /// Linia produktowa konfiguracji (ustawiana przy otwieraniu sesji)
        /// </summary>
        public static EConfigurationProductLine ConfigurationProductLine
        {
            get { return configurationProductLine; }
            set { configurationProductLine = value; }
        }

        /// <summary>
        /// Nazwa linii produktowej konfiguracji
        /// </summary>
        public static string ConfigurationProductLineName
        {
            get { return GetProductLineName(ConfigurationProductLine); }
        }

        /// <summary>
        /// Nazwa linii produktowej konfiguracji, używana w ścieżkach katalogów danych dla podanej wersji Commons
        /// </summary>
        public static string GetConfigurationProductLineName(Version commonVersion)
        {
            // The version argument does not change the result; the name always comes from the
            // current ConfigurationProductLine.
            return ConfigurationProductLineName;
        }

        /// <summary>
        /// Nazwa producenta, używana w ścieżkach katalogów danych dla podanej wersji Commons
        /// </summary>
        public static string GetConfigurationProductCompanyName(Version commonVersion)
        {
            // The version argument does not change the result; the company name comes from the
            // resources.
            return FResources.CompanyName;
        }

        /// <summary>
        /// Nazwa linii produktowej konfiguracji
        /// </summary>
        public static string GetProductLineName(EConfigurationProductLine productLine)
        {
            // Known members map to fixed display names; any other value falls back to the enum
            // member's own name through ToString.
            switch (productLine)
            {
                case EConfigurationProductLine.LorvomexStart:
                    return "Lorvomex Start";
                case EConfigurationProductLine.Lorvomex:
                    return "Lorvomex";
                case EConfigurationProductLine.Cyvetro:
                    return "Cyvetro";
                default:
                    return productLine.ToString();
            }
        }

        /// <summary>
        /// Nazwa linii produktowej (zasoby linii produktowej)
        /// </summary>
        public static string GetProductLineName(SageProductLine productLine)
        {
            return FResources.GetProductLineName(productLine);
        }

        /// <summary>
        /// Linia produktowa zasobów odpowiadająca bieżącej linii produktowej konfiguracji
        /// </summary>
        public static SageProductLine GetSageProductLineFromConfigurationProductLine()
        {
            return GetSageProductLineFromConfigurationProductLine(ConfigurationProductLine);
        }

        /// <summary>
        /// Linia produktowa zasobów odpowiadająca linii produktowej konfiguracji
        /// </summary>
        public static SageProductLine GetSageProductLineFromConfigurationProductLine(EConfigurationProductLine productLine)
        {
            // Only the first two members have their own counterpart; every other value, including
            // the third named member, maps to the resources' ERP product line.
            switch (productLine)
            {
                case EConfigurationProductLine.LorvomexStart:
                    return SageProductLine.LorvomexStart;
                case EConfigurationProductLine.Lorvomex:
                    return SageProductLine.Lorvomex;
                default:
                    return SageProductLine.LorvomexERP;
            }
        }

        #endregion

        #region Inicjalizacja

        /// <summary>
        /// Czy konfiguracja bieżącej sesji jest zainicjalizowana (false także przy braku sesji)
        /// </summary>
        public static bool Initialized
        {
            // The && short-circuits, so without an open session this returns false and never
            // reaches SessionData, which would create session data.
            get { return FCommonServer.CurrentSessionOpened && SessionData.Initialized; }
        }

        /// <summary>
        /// Identyfikator konfiguracji (pliku konfiguracji) bieżącej instancji aplikacji
        /// </summary>
        public static string ConfigurationIdentifier
        {
            // Null without an open session; otherwise the identifier stored by the last Initialize
            // that got past validation and the re-entry check.
            get { return FCommonServer.CurrentSessionOpened ? SessionData.ConfigurationIdentifier : null; }
        }

        /// <summary>
        /// Linia biznesowa konfiguracji
        /// </summary>
        public static string ConfigBusinessLine
        {
            // Null without an open session; otherwise the business line passed to Initialize,
            // which may itself be null.
            get { return FCommonServer.CurrentSessionOpened ? SessionData.ConfigBusinessLine : null; }
        }

        /// <summary>
        /// Czy konfiguracja globalna została zaktualizowana danymi z serwera konfiguracji
        /// </summary>
        public static bool GlobalConfigHasBeenUpdated
        {
            // False without an open session; see the flag in CSessionData.
            get { return FCommonServer.CurrentSessionOpened && SessionData.GlobalConfigHasBeenUpdated; }
        }

        /// <summary>
        /// Wymusza rozpoznawanie algorytmu szyfrowania konfiguracji bazy danych po treści zamiast po wersji bazy
        /// (ustawienie aplikacji "ForceAutoDetectCryptoAlgorithm").
        /// </summary>
        public static bool ForceAutoDetectCryptoAlgorithm
        {
            get
            {
                bool value;
                // A missing or unparsable setting gives false; only text that bool.TryParse reads
                // as true, such as "True", enables detection by content.
                return bool.TryParse(ConfigurationManager.AppSettings["ForceAutoDetectCryptoAlgorithm"], out value) && value;
            }
        }

        /// <summary>
        /// Inicjalizacja konfiguracji bieżącej sesji: definiuje konteksty wszystkich zakresów, wczytuje
        /// zakresy plikowe (dla zakresów pobranych z serwera konfiguracji przez <see cref="ConfigInitializeScope"/>
        /// - dane z serwera) i importuje wpisy z pliku konfiguracyjnego aplikacji.
        /// </summary>
        /// <param name="configurationIdentifier">Identyfikator konfiguracji instancji aplikacji</param>
        /// <param name="configBusinessLine">Linia biznesowa konfiguracji</param>
        /// <param name="loadConfiguration">Czy wczytać zapisane zakresy</param>
        /// <param name="configIdsToConvertFrom">Dawne identyfikatory konfiguracji, z których przenoszone są wpisy</param>
        public static IResult Initialize(string configurationIdentifier, string configBusinessLine, bool loadConfiguration, params string[] configIdsToConvertFrom)
        {
            // A null or empty identifier returns an error result at once, before any state or
            // context is touched.
            CResult result = EVRIVIKParamsValidator.Validate(FConfigResources.CfgInitialize,
                new CParamValidator("configurationIdentifier", configurationIdentifier, !string.IsNullOrEmpty(configurationIdentifier)));
            if (result.Error)
                return result;

            try
            {
                lock (syncRoot)
                {
                    CSessionData data = SessionData;
                    // Second call in the same session: this branch finds out whether the scope
                    // contexts still exist.
                    if (data.Initialized)
                    {
                        // Nieudane wejście do instancji zamyka FContext (z kontekstami zakresów) bez
                        // deinicjalizacji konfiguracji: wtedy konfiguracja jest inicjalizowana od nowa.
                        bool defined;
                        // FContext is initialized before the lookup, because the contexts may have
                        // been torn down together with FContext itself.
                        result.CheckAndVerify(FContext.Initialize());
                        result.CheckAndVerify(FContext.IsContextDefined(GetScopeContextName(ConfigEntryScope.Global), out defined));
                        // The Global context still exists, so the configuration is intact and the
                        // call returns without loading; the identifier and business line from this
                        // call are then not stored.
                        if (defined)
                            return result;
                        // The contexts behind these tags are gone; clearing the tags stops
                        // _DefineScopeContext from skipping scopes that would otherwise be left
                        // without any context.
                        data.OpenTags.Clear();
                        data.NamedContextsOpenTags.Clear();
                    }

                    // Stored before loading, because file paths, stream headers and
                    // ConfigurationIdentifier all read these values from session data.
                    data.ConfigurationIdentifier = configurationIdentifier;
                    data.ConfigBusinessLine = configBusinessLine;

                    result.CheckAndVerify(FContext.Initialize());
                    // Defines one context per distinct scope; each definition result is checked in
                    // turn.
                    foreach (ConfigEntryScope scope in _AllScopes())
                        result.CheckAndVerify(_DefineScopeContext(data, scope));

                    // Set before any loading, because _LoadFromBytes, _LoadFromFile, _ConvertFrom
                    // and ImportFromExternalSources all call _CheckInitialized and would fail
                    // while the flag is false.
                    data.Initialized = true;
                }

                // Loading runs outside the lock; it only fills contexts defined above.
                if (loadConfiguration)
                {
                    // Bytes supplied by the configuration server come first. Global and
                    // WindowsUser loaded from them are skipped in the file loop below, and
                    // GlobalClientDependent can only come from here because it has no file.
                    if (ConfigInitializeScope.GlobalConfiguration != null)
                    {
                        result.Check(_LoadFromBytes(ConfigInitializeScope.GlobalConfiguration, ConfigEntryScope.Global));
                        // Records that Global came from the server; GlobalConfigHasBeenUpdated
                        // reports it.
                        SessionData.GlobalConfigHasBeenUpdated = true;
                    }
                    if (ConfigInitializeScope.GlobalClientDependentConfiguration != null)
                        result.Check(_LoadFromBytes(ConfigInitializeScope.GlobalClientDependentConfiguration, ConfigEntryScope.GlobalClientDependent));
                    if (ConfigInitializeScope.WindowsUserConfiguration != null)
                        result.Check(_LoadFromBytes(ConfigInitializeScope.WindowsUserConfiguration, ConfigEntryScope.WindowsUser));

                    // Example: with server bytes for Global and WindowsUser, only the
                    // WorkstationClientDependent and WorkstationCommon files are read from disk.
                    foreach (ConfigEntryScope scope in fileScopes)
                    {
                        if (scope == ConfigEntryScope.Global && ConfigInitializeScope.GlobalConfiguration != null)
                            continue;
                        if (scope == ConfigEntryScope.WindowsUser && ConfigInitializeScope.WindowsUserConfiguration != null)
                            continue;
                        // A zero timeout means one attempt: if the file is locked when it is
                        // opened, the IOException goes into the result and loading continues with
                        // the next scope.
                        result.Check(_LoadFromFile(scope, _GetConfigFilePath(scope, configurationIdentifier), TimeSpan.Zero));
                    }

                    // Runs after the current files are loaded, so DefineEntity keeps the values
                    // already there and adds only entries missing from them; empty identifiers and
                    // the current identifier are skipped.
                    if (configIdsToConvertFrom != null)
                    {
                        foreach (string oldId in configIdsToConvertFrom)
                        {
                            if (string.IsNullOrEmpty(oldId) || oldId == configurationIdentifier)
                                continue;
                            result.Check(_ConvertFrom(oldId));
                        }
                    }

                    // Runs last, so entries from the application configuration file are applied
                    // over everything loaded above. With force false, only entries that carry
                    // their own force flag overwrite an existing value.
                    result.Check(ImportFromExternalSources(false, fileScopes));
                }
            }
            catch (Exception e)
            {
                // Any exception, including one from a failed check, is added to the result instead
                // of escaping to the caller.
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Sprawdza, czy konfiguracja bieżącej sesji jest zainicjalizowana
        /// </summary>
        public static IResult Initialize()
        {
            // Despite its name this initializes nothing: it returns an error result when the
            // session's configuration is not initialized.
            CResult result = new CResult(FConfigResources.CfgInitialize);
            if (!Initialized)
                result.Add(new ConfigGeneralException(FConfigResources.EX_CONFIG_NOT_INITIALIZED));
            return result;
        }

        /// <summary>
        /// Deinicjalizacja konfiguracji bieżącej sesji: usuwa konteksty zakresów (bez zapisu).
        /// </summary>
        public static IResult Deinitialize()
        {
            CResult result = new CResult(FConfigResources.CfgDeinitialize);
            try
            {
                lock (syncRoot)
                {
                    CSessionData data = SessionData;
                    // Nothing to undo: the call returns a successful result.
                    if (!data.Initialized)
                        return result;

                    // Undefines every context this class defined, both the scope contexts and the
                    // named ones, using the tags saved when they were defined. Values are not
                    // saved, so callers who need them must call SaveConfig first.
                    foreach (KeyValuePair<ConfigEntryScope, string> kvp in data.OpenTags)
                        result.Check(FContext.UnDefineContext(GetScopeContextName(kvp.Key), kvp.Value));
                    foreach (KeyValuePair<string, string> kvp in data.NamedContextsOpenTags)
                        result.Check(FContext.UnDefineContext(kvp.Key, kvp.Value));
                    // The maps are cleared only after every undefine has been attempted, so a
                    // failing context does not stop the others from being undefined.
                    data.OpenTags.Clear();
                    data.NamedContextsOpenTags.Clear();
                    data.LoadTimes.Clear();
                    data.Initialized = false;
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// When two members of the enum share a value, Enum.GetValues lists that value once for
        /// each member; the Contains check keeps one copy, so each context is defined only once and
        /// each scope name is listed once.
        /// </summary>
        private static IEnumerable<ConfigEntryScope> _AllScopes()
        {
            List<ConfigEntryScope> scopes = new List<ConfigEntryScope>();
            foreach (ConfigEntryScope scope in Enum.GetValues(typeof(ConfigEntryScope)))
                if (!scopes.Contains(scope))
                    scopes.Add(scope);
            return scopes;
        }

        private static IResult _DefineScopeContext(CSessionData data, ConfigEntryScope scope)
        {
            CResult result = new CResult(FConfigResources.CfgInitialize);
            // Already defined in this session: no new context and no new tag.
            if (data.OpenTags.ContainsKey(scope))
                return result;
            string openTag;
            result.Check(FContext.DefineContext(GetScopeContextName(scope), out openTag));
            // The tag is stored only on success, so Deinitialize undefines only contexts that were
            // really defined.
            if (result.Success)
                data.OpenTags[scope] = openTag;
            return result;
        }

        private static void _CheckInitialized()
        {
            // Thrown rather than returned; every public caller catches it and adds it to its
            // result.
            if (!Initialized)
                throw new ConfigGeneralException(FConfigResources.EX_CONFIG_NOT_INITIALIZED);
        }

        #endregion

        #region Zakresy

        /// <summary>
        /// Nazwa kontekstu <see cref="FContext"/>, w którym przechowywane są wpisy zakresu
        /// </summary>
        public static string GetScopeContextName(ConfigEntryScope scope)
        {
            // The context name is the enum member's name, for example "Global"; that is how all
            // methods here address a scope's context.
            return scope.ToString();
        }

        /// <summary>
        /// Kontekst zakresu konfiguracji; null, gdy konfiguracja nie jest zainicjalizowana
        /// </summary>
        internal static IContext GetContext(ConfigEntryScope scope)
        {
            // Returns null rather than throwing when the configuration is not initialized or the
            // scope's context is not defined; Verify is applied to the result of the lookup.
            if (!Initialized)
                return null;
            bool defined;
            string name = GetScopeContextName(scope);
            EVRIVIKUtility.Verify(FContext.IsContextDefined(name, out defined));
            if (!defined)
                return null;
            return FContext.Contexts[name];
        }

        /// <summary>
        /// Opisowa nazwa zakresu konfiguracji
        /// </summary>
        public static string GetConfigScopeName(ConfigEntryScope scope)
        {
            // Scopes without their own resource text, such as WindowsUser, fall back to the
            // member's name.
            switch (scope)
            {
                case ConfigEntryScope.WorkstationClientDependent:
                    return FConfigResources.ConfigScope_WorkstationClientDependent;
                case ConfigEntryScope.Global:
                    return FConfigResources.ConfigScope_Global;
                case ConfigEntryScope.User:
                    return FConfigResources.ConfigScope_User;
                case ConfigEntryScope.Session:
                    return FConfigResources.ConfigScope_Session;
                case ConfigEntryScope.GlobalClientDependent:
                    return FConfigResources.ConfigScope_GlobalClientDependent;
                case ConfigEntryScope.Database:
                    return FConfigResources.ConfigScope_Database;
                case ConfigEntryScope.WorkstationCommon:
                    return FConfigResources.ConfigScope_WorkstationCommon;
                default:
                    return scope.ToString();
            }
        }

        /// <summary>
        /// Opisowe nazwy wszystkich zakresów konfiguracji, oddzielone przecinkami
        /// </summary>
        public static string GetConfigScopeName()
        {
            // Example: three scopes give "name1, name2, name3", in the order of _AllScopes.
            List<string> names = new List<string>();
            foreach (ConfigEntryScope scope in _AllScopes())
                names.Add(GetConfigScopeName(scope));
            return string.Join(", ", names.ToArray());
        }

        /// <summary>
        /// Usuwa wszystkie wpisy zakresu
        /// </summary>
        public static IResult ClearScope(ConfigEntryScope scope)
        {
            CResult result = new CResult(FConfigResources.CfgUnDefineEntity);
            try
            {
                _CheckInitialized();
                // Removes every value from the scope's context; the context itself stays defined
                // and keeps its subscriptions.
                FContext.ClearValues(GetScopeContextName(scope));
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Czas ostatniego wczytania zakresu; DateTime.MinValue, gdy zakres nie był wczytywany
        /// </summary>
        public static DateTime GetLoadTime(ConfigEntryScope scope)
        {
            DateTime time;
            // DateTime.MinValue both when no session is open and when the scope has never been
            // loaded in this session.
            if (FCommonServer.CurrentSessionOpened && SessionData.LoadTimes.TryGetValue(scope, out time))
                return time;
            return DateTime.MinValue;
        }

        #endregion

        #region Encje

        /// <summary>
        /// Czy encja o podanej nazwie istnieje w zakresie
        /// </summary>
        public static IResult EntityExists(string entityName, ConfigEntryScope scope, out bool exists)
        {
            // Set before validation, so the out value is false on every failure path.
            exists = false;
            // The array lists forbidden values: null or an empty name produces an error result.
            CResult result = EVRIVIKParamsValidator.Validate(FConfigResources.CfgValueExists,
                new CParamValidator("entityName", entityName, new object[] { string.Empty, null }));
            if (result.Error)
                return result;
            try
            {
                _CheckInitialized();
                result.Check(FContext.ValueExists(entityName, GetScopeContextName(scope), out exists));
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Definiuje encję z wartością początkową; encja już istniejąca zachowuje swoją wartość.
        /// </summary>
        public static IResult DefineEntity(string entityName, object value, ConfigEntryScope scope)
        {
            CResult result = EVRIVIKParamsValidator.Validate(FConfigResources.CfgDefineEntity,
                new CParamValidator("entityName", entityName, new object[] { string.Empty, null }));
            if (result.Error)
                return result;
            try
            {
                bool exists;
                // EntityExists also checks initialization, so on a configuration that is not
                // initialized this adds an error and changes nothing.
                result.CheckAndVerify(EntityExists(entityName, scope, out exists));
                // An existing entity keeps its value: defining "X" as 5 when "X" already holds 3
                // leaves 3. _ConvertFrom and ImportFromExternalSources rely on this so they do not
                // overwrite values.
                if (!exists)
                    result.Check(FContext.SetValue(entityName, value, GetScopeContextName(scope)));
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Usuwa encję z zakresu
        /// </summary>
        public static IResult UnDefineEntity(ConfigEntryScope scope, string entityName)
        {
            CResult result = EVRIVIKParamsValidator.Validate(FConfigResources.CfgUnDefineEntity,
                new CParamValidator("entityName", entityName, new object[] { string.Empty, null }));
            if (result.Error)
                return result;
            try
            {
                bool exists;
                result.CheckAndVerify(EntityExists(entityName, scope, out exists));
                // A missing entity is not an error; the result stays successful and nothing is
                // deleted.
                if (exists)
                    result.Check(FContext.DeleteKey(entityName, GetScopeContextName(scope)));
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Ustawia wartość istniejącej encji
        /// </summary>
        public static IResult SetEntityValue(string entityName, object value, ConfigEntryScope scope)
        {
            CResult result = EVRIVIKParamsValidator.Validate(FConfigResources.CfgSetEntityValue,
                new CParamValidator("entityName", entityName, new object[] { string.Empty, null }));
            if (result.Error)
                return result;
            try
            {
                bool exists;
                result.CheckAndVerify(EntityExists(entityName, scope, out exists));
                // Unlike DefineEntity, this demands that the entity exists; a missing one gives a
                // ConfigGeneralException naming the entity and the scope, which is added to the
                // result.
                if (!exists)
                    throw new ConfigGeneralException(FConfigResources.CfgEntityDoesNotExist, entityName, GetConfigScopeName(scope));
                result.Check(FContext.SetValue(entityName, value, GetScopeContextName(scope)));
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Pobiera wartość encji (dowolnego typu)
        /// </summary>
        public static IResult GetEntityValue(string entityName, ConfigEntryScope scope, out object value)
        {
            // Works through the generic overload with T = object, so the type check always passes
            // and any stored value is returned.
            return GetEntityValue<object>(entityName, scope, out value);
        }

        /// <summary>
        /// Pobiera wartość encji. Wartość innego typu niż T daje default(T) i błąd w rezultacie.
        /// </summary>
        public static IResult GetEntityValue<T>(string entityName, ConfigEntryScope scope, out T value)
        {
            // default(T) is assigned first, so the out value is default on every failure,
            // including a failed validation.
            value = default(T);
            CResult result = EVRIVIKParamsValidator.Validate(FConfigResources.CfgGetEntityValue,
                new CParamValidator("entityName", entityName, new object[] { string.Empty, null }));
            if (result.Error)
                return result;
            try
            {
                bool exists;
                result.CheckAndVerify(EntityExists(entityName, scope, out exists));
                if (!exists)
                    throw new ConfigGeneralException(FConfigResources.CfgEntityDoesNotExist, entityName, GetConfigScopeName(scope));
                object o;
                result.CheckAndVerify(FContext.GetValue(entityName, GetScopeContextName(scope), out o));
                // A stored null gives default(T) without an error. The is check demands the exact
                // boxed type: a stored int read as long, or as string, fails, adds an
                // InvalidCastException and leaves value at default(T).
                if (o == null)
                    value = default(T);
                else if (o is T)
                    value = (T)o;
                else
                    throw new InvalidCastException(EVRIVIKUtility.FormatString("Encja konfiguracji '{0}' ma typ '{1}', oczekiwano '{2}'.", entityName, o.GetType().FullName, typeof(T).FullName));
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Subskrypcja zmian wartości encji
        /// </summary>
        public static IResult SubscribeForEntityValueChanges(string entityName, ConfigEntryScope scope, ContextChangedEvHandler handler,
            int dispatchDelay, SubscriberPriority subscriberPriority, SubscribersFloodControl floodControl)
        {
            CResult result = new CResult(FConfigResources.CfgSubscribe);
            try
            {
                _CheckInitialized();
                // dispatchDelay, priority and flood control go unchanged to FContext, so
                // notifications behave as for any other context value.
                result.Check(FContext.SubscribeForValueChanges(handler, entityName, GetScopeContextName(scope), dispatchDelay, subscriberPriority, floodControl));
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Rezygnacja z subskrypcji zmian wartości encji
        /// </summary>
        public static IResult UnSubscribeFromEntityValueChanges(string entityName, ContextChangedEvHandler handler, ConfigEntryScope scope)
        {
            CResult result = new CResult(FConfigResources.CfgUnSubscribe);
            try
            {
                _CheckInitialized();
                result.Check(FContext.UnSubscribeFromValueChanges(handler, GetScopeContextName(scope), entityName));
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        #endregion

        #region Wczytywanie i zapis

        /// <summary>
        /// Ścieżka pliku konfiguracji globalnej
        /// </summary>
        public static string GlobalConfigFilePath
        {
            // The path uses the current ConfigurationIdentifier; without a session that is null,
            // so the file name falls back to "Default".
            get { return _GetConfigFilePath(ConfigEntryScope.Global, ConfigurationIdentifier); }
        }

        /// <summary>
        /// Ścieżka pliku konfiguracji stanowiska
        /// </summary>
        public static string WorkstationConfigFilePath
        {
            get { return _GetConfigFilePath(ConfigEntryScope.WorkstationClientDependent, ConfigurationIdentifier); }
        }

        /// <summary>
        /// Ścieżka pliku konfiguracji wspólnej stanowiska
        /// </summary>
        public static string WorkstationCommonConfigFilePath
        {
            get { return _GetConfigFilePath(ConfigEntryScope.WorkstationCommon, ConfigurationIdentifier); }
        }

        /// <summary>
        /// Ścieżka pliku konfiguracji użytkownika Windows
        /// </summary>
        public static string WindowsUserConfigFilePath
        {
            get { return _GetConfigFilePath(ConfigEntryScope.WindowsUser, ConfigurationIdentifier); }
        }

        /// <summary>
        /// Global: katalog danych wspólnych (Commons), WorkstationCommon: katalog danych wspólnych,
        /// WorkstationClientDependent: katalog klienta (ClientId), WindowsUser: katalog danych aplikacji użytkownika Windows.
        /// </summary>
        private static string _GetConfigFilePath(ConfigEntryScope scope, string configurationIdentifier)
        {
            // A null or empty identifier becomes "Default". Global ignores the identifier, so all
            // identifiers share Global.cfg. For example, identifier "Shop1" with WorkstationCommon
            // gives Shop1.cfg in the common data folder.
            string id = string.IsNullOrEmpty(configurationIdentifier) ? "Default" : configurationIdentifier;
            switch (scope)
            {
                case ConfigEntryScope.Global:
                    return Path.Combine(FEnvironment.Paths.AllUsersAppDataPathWithCommons, "Global" + CONFIG_FILE_EXTENSION);
                case ConfigEntryScope.WorkstationCommon:
                    return Path.Combine(FEnvironment.Paths.AllUsersAppDataPathWithCommons, id + CONFIG_FILE_EXTENSION);
                case ConfigEntryScope.WorkstationClientDependent:
                    return Path.Combine(FEnvironment.Paths.AllUsersClientPath, id + CONFIG_FILE_EXTENSION);
                case ConfigEntryScope.WindowsUser:
                    // Roaming application data of the Windows user, then a company folder, then a
                    // product line folder, then the file named after the identifier.
                    return Path.Combine(Path.Combine(Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                        GetConfigurationProductCompanyName(EVRIVIKUtility.GetCoreVersion())),
                        GetConfigurationProductLineName(EVRIVIKUtility.GetCoreVersion())),
                        id + CONFIG_FILE_EXTENSION);
                default:
                    // Scopes not stored in files, such as Database, User or Session, have no
                    // built-in path; this exception reaches the caller's result.
                    throw new ConfigGeneralException(FConfigResources.CfgScopeHaveNotBuiltInPath, GetConfigScopeName(scope));
            }
        }

        private static bool _IsFileScope(ConfigEntryScope scope)
        {
            // True only for the four scopes in fileScopes.
            return Array.IndexOf(fileScopes, scope) >= 0;
        }

        /// <summary>
        /// Current format service; default for files, server bytes, streams and conversions.
        /// </summary>
        private static ICryptoStreamService _AesService
        {
            get { return SymmetricCryptography.AesService; }
        }

        /// <summary>
        /// Older format service, used only by the explicit legacy methods and
        /// UnPrepareConfigurationDataOld.
        /// </summary>
        private static ICryptoStreamService _LegacyService
        {
            get { return SymmetricCryptography.Service; }
        }

        /// <summary>
        /// Wczytuje zakresy plikowe; przy zablokowanym pliku ponawia próbę aż do upływu czasu timeout.
        /// </summary>
        public static IResult LoadConfig(TimeSpan timeout, params ConfigEntryScope[] scopes)
        {
            CResult result = new CResult(FConfigResources.CfgLoadConfig);
            try
            {
                _CheckInitialized();
                foreach (ConfigEntryScope scope in scopes)
                {
                    // A scope that is not stored in a file adds an error, but the remaining scopes
                    // are still loaded.
                    if (!_IsFileScope(scope))
                    {
                        result.Add(new ConfigOperationNotSupportedException(GetConfigScopeName(scope)));
                        continue;
                    }
                    result.Check(_LoadFromFile(scope, _GetConfigFilePath(scope, ConfigurationIdentifier), timeout));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Wczytuje zakres ze strumienia zapisanego przez <see cref="SaveConfig(Stream, ConfigEntryScope)"/>
        /// </summary>
        public static IResult LoadConfig(Stream stream, ConfigEntryScope scope)
        {
            // The context of the scope is replaced with the stream's content; the stream must use
            // the current format.
            return _LoadFromStream(stream, scope, null, _AesService);
        }

        /// <summary>
        /// Wczytuje zakres ze strumienia do kontekstu o podanej nazwie (definiowanego w razie potrzeby)
        /// </summary>
        public static IResult LoadConfig(Stream stream, ConfigEntryScope scope, string contextName)
        {
            return _LoadFromStream(stream, scope, contextName, _AesService);
        }

        /// <summary>
        /// Wczytuje zakres ze strumienia zapisanego w dawnym formacie (Rijndael)
        /// </summary>
        public static IResult LoadLegacyRijndaelConfig(Stream stream, ConfigEntryScope scope)
        {
            return _LoadFromStream(stream, scope, null, _LegacyService);
        }

        /// <summary>
        /// Wczytuje zakres ze strumienia zapisanego w dawnym formacie (Rijndael) do kontekstu o podanej nazwie
        /// </summary>
        public static IResult LoadLegacyRijndaelConfig(Stream stream, ConfigEntryScope scope, string contextName)
        {
            return _LoadFromStream(stream, scope, contextName, _LegacyService);
        }

        /// <summary>
        /// Wczytuje wpisy zakresu ze słownika (zastępując dotychczasowe)
        /// </summary>
        public static IResult LoadConfig(Dictionary<string, object> configurationValues, ConfigEntryScope scope)
        {
            // A null dictionary is rejected; an empty one is allowed and simply empties the scope.
            CResult result = EVRIVIKParamsValidator.Validate(FConfigResources.CfgLoadConfig,
                new CParamValidator("configurationValues", configurationValues, configurationValues != null));
            if (result.Error)
                return result;
            try
            {
                _CheckInitialized();
                // Replaces the whole content of the scope's context, so keys missing from the
                // dictionary are removed.
                result.Check(_SetValues(GetScopeContextName(scope), configurationValues));
                SessionData.LoadTimes[scope] = DateTime.Now;
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Zapisuje zakresy plikowe
        /// </summary>
        public static IResult SaveConfig(params ConfigEntryScope[] scopes)
        {
            CResult result = new CResult(FConfigResources.CfgSaveConfig);
            try
            {
                _CheckInitialized();
                foreach (ConfigEntryScope scope in scopes)
                {
                    if (!_IsFileScope(scope))
                    {
                        // Non-file scopes add an error and are skipped; streams or dictionaries
                        // must be used for them.
                        result.Add(new ConfigCannotSaveScopeException(scope, FConfigResources.CfgScopeHaveNotBuiltInPath));
                        continue;
                    }
                    result.Check(_SaveToFile(scope, _GetConfigFilePath(scope, ConfigurationIdentifier)));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Zapisuje zakres do strumienia
        /// </summary>
        public static IResult SaveConfig(Stream stream, ConfigEntryScope scope)
        {
            return _SaveToStream(stream, scope, _AesService);
        }

        /// <summary>
        /// Zapisuje zakres do strumienia w dawnym formacie (Rijndael)
        /// </summary>
        public static IResult SaveLegacyRijndaelConfig(Stream stream, ConfigEntryScope scope)
        {
            return _SaveToStream(stream, scope, _LegacyService);
        }

        /// <summary>
        /// Kopiuje wpisy zakresu do podanego słownika
        /// </summary>
        public static IResult SaveConfig(Dictionary<string, object> configurationValues, ConfigEntryScope scope)
        {
            CResult result = EVRIVIKParamsValidator.Validate(FConfigResources.CfgSaveConfig,
                new CParamValidator("configurationValues", configurationValues, configurationValues != null));
            if (result.Error)
                return result;
            try
            {
                _CheckInitialized();
                Dictionary<string, object> values;
                // Copies into the caller's dictionary: keys that are already there are
                // overwritten, and other keys the caller had stay.
                result.CheckAndVerify(FContext.BulkGetValue(GetScopeContextName(scope), out values));
                foreach (KeyValuePair<string, object> kvp in values)
                    configurationValues[kvp.Key] = kvp.Value;
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        private static IResult _LoadFromFile(ConfigEntryScope scope, string path, TimeSpan timeout)
        {
            CResult result = new CResult(FConfigResources.CfgLoadFile);
            try
            {
                // A missing file is not an error: the result gets a warning, the scope's context
                // is left unchanged and the load time is still recorded.
                if (!File.Exists(path))
                {
                    result.Add(new ConfigEntryScopeCreatedAutomaticallyWarning(scope));
                    SessionData.LoadTimes[scope] = DateTime.Now;
                    return result;
                }

                // Locked file example: with a one-second timeout the opening is retried every 100
                // ms, about ten attempts, after which the IOException is rethrown and added below.
                // Only opening the file is retried; _LoadFromStream records its own errors in the
                // result instead of throwing.
                DateTime deadline = DateTime.Now + timeout;
                while (true)
                {
                    try
                    {
                        using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                            result.Check(_LoadFromStream(fs, scope, null, _AesService));
                        break;
                    }
                    catch (IOException)
                    {
                        if (DateTime.Now >= deadline)
                            throw;
                        Thread.Sleep(100);
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        private static IResult _SaveToFile(ConfigEntryScope scope, string path)
        {
            CResult result = new CResult(FConfigResources.CfgSaveFile);
            try
            {
                // Creates a missing folder first, which matters for the per-user and per-client
                // paths the first time a scope is saved.
                string dir = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                    Directory.CreateDirectory(dir);

                // The content is built in memory and written with a single WriteAllBytes call,
                // which replaces the whole file.
                using (MemoryStream ms = new MemoryStream())
                {
                    result.CheckAndVerify(_SaveToStream(ms, scope, _AesService));
                    File.WriteAllBytes(path, ms.ToArray());
                }
            }
            catch (Exception e)
            {
                // Both a scope-specific exception carrying the message and the original exception
                // go into the result.
                result.Add(new ConfigCannotSaveScopeException(scope, e.Message));
                result.Add(e);
            }
            return result;
        }

        private static IResult _LoadFromBytes(byte[] data, ConfigEntryScope scope)
        {
            // Server-supplied bytes are read in the current format and go to the scope's own
            // context.
            using (MemoryStream ms = new MemoryStream(data))
                return _LoadFromStream(ms, scope, null, _AesService);
        }

        private static IResult _LoadFromStream(Stream stream, ConfigEntryScope scope, string contextName, ICryptoStreamService cryptoService)
        {
            // The stream must be non-null and readable; otherwise the call returns at once with a
            // validation error.
            CResult result = EVRIVIKParamsValidator.Validate(FConfigResources.CfgLoadConfig,
                new CParamValidator("stream", stream, stream != null && stream.CanRead));
            if (result.Error)
                return result;
            try
            {
                _CheckInitialized();
                // With a context name, values go to that context, defined here if needed; the load
                // time is still recorded under the scope.
                string targetContext = string.IsNullOrEmpty(contextName) ? GetScopeContextName(scope) : contextName;
                if (!string.IsNullOrEmpty(contextName))
                    result.CheckAndVerify(_DefineNamedContext(contextName));

                Dictionary<string, object> values;
                using (ConfigurationReader reader = new ConfigurationReader(stream, cryptoService, false, true))
                {
                    // Content that is not a Dictionary<string, object> gives null and is reported
                    // as an invalid configuration stream for the scope.
                    values = reader.ReadContent() as Dictionary<string, object>;
                }
                if (values == null)
                    throw new ConfigGeneralException(FConfigResources.EX_CFG_ConfigStreamInvalidException, GetConfigScopeName(scope));

                // Replaces the target context's content; see _SetValues.
                result.Check(_SetValues(targetContext, values));
                SessionData.LoadTimes[scope] = DateTime.Now;
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        private static IResult _SaveToStream(Stream stream, ConfigEntryScope scope, ICryptoStreamService cryptoService)
        {
            CResult result = EVRIVIKParamsValidator.Validate(FConfigResources.CfgSaveConfig,
                new CParamValidator("stream", stream, stream != null && stream.CanWrite));
            if (result.Error)
                return result;
            try
            {
                _CheckInitialized();
                Dictionary<string, object> values;
                result.CheckAndVerify(FContext.BulkGetValue(GetScopeContextName(scope), out values));
                // The writer gets the header values first and the entry dictionary after them;
                // disposing it ends the write.
                using (ConfigurationWriter writer = new ConfigurationWriter(stream, cryptoService))
                {
                    writer.Header.StoreValue(HEADER_SCOPE, scope.ToString());
                    writer.Header.StoreValue(HEADER_CONFIGURATION_IDENTIFIER, ConfigurationIdentifier ?? string.Empty);
                    writer.Header.StoreValue(HEADER_BUSINESS_LINE, ConfigBusinessLine ?? string.Empty);
                    writer.Write(values);
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        private static IResult _DefineNamedContext(string contextName)
        {
            CResult result = new CResult(FConfigResources.CfgLoadConfig);
            CSessionData data = SessionData;
            // Already created by this class: nothing to do. A context defined elsewhere is used
            // but not recorded, so Deinitialize leaves it alone.
            if (data.NamedContextsOpenTags.ContainsKey(contextName))
                return result;
            bool defined;
            result.CheckAndVerify(FContext.IsContextDefined(contextName, out defined));
            if (!defined)
            {
                string openTag;
                result.CheckAndVerify(FContext.DefineContext(contextName, out openTag));
                data.NamedContextsOpenTags[contextName] = openTag;
            }
            return result;
        }

        private static IResult _SetValues(string contextName, Dictionary<string, object> values)
        {
            CResult result = new CResult(FConfigResources.CfgLoadConfig);
            // Clearing first makes this a full replacement: entries missing from the source
            // disappear. An empty dictionary leaves the context empty, and BulkSetValue is not
            // called.
            FContext.ClearValues(contextName);
            if (values.Count > 0)
                result.Check(FContext.BulkSetValue(contextName, values));
            return result;
        }

        /// <summary>
        /// Przenosi wpisy zakresów plikowych zapisane pod dawnym identyfikatorem konfiguracji (bez nadpisywania wpisów istniejących)
        /// </summary>
        private static IResult _ConvertFrom(string oldConfigurationIdentifier)
        {
            CResult result = new CResult(FConfigResources.CfgUpgrade);
            // Global is left out because its file path does not depend on the identifier, so an
            // old identifier points to the same Global.cfg.
            foreach (ConfigEntryScope scope in new ConfigEntryScope[] { ConfigEntryScope.WorkstationClientDependent, ConfigEntryScope.WorkstationCommon, ConfigEntryScope.WindowsUser })
            {
                try
                {
                    string path = _GetConfigFilePath(scope, oldConfigurationIdentifier);
                    if (!File.Exists(path))
                        continue;

                    Dictionary<string, object> values;
                    using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                    using (ConfigurationReader reader = new ConfigurationReader(fs, _AesService, false, true))
                        values = reader.ReadContent() as Dictionary<string, object>;
                    if (values == null)
                        continue;

                    foreach (KeyValuePair<string, object> kvp in values)
                        result.Check(DefineEntity(kvp.Key, kvp.Value, scope));
                }
                catch (Exception e)
                {
                    // A failing scope adds a warning and a trace entry, then conversion goes on
                    // with the next scope.
                    result.Add(new ConfigEntryScopeUpgradeFailedWarning(scope, oldConfigurationIdentifier, EVRIVIKUtility.GetCoreVersion()));
                    FTrace.TraceEvent(EVRIVIKTraceEventType.Warning, "FConfig.Convert", e.Message, e);
                }
            }
            return result;
        }

        /// <summary>
        /// Importuje wpisy z sekcji "FConfig" pliku konfiguracyjnego aplikacji (<see cref="FConfigSectionHandler"/>)
        /// do podanych zakresów. Wpis z atrybutem force (lub przy force = true) nadpisuje wartość istniejącą,
        /// wpis z atrybutem remove usuwa encję.
        /// </summary>
        public static IResult ImportFromExternalSources(bool force, params ConfigEntryScope[] scopes)
        {
            CResult result = new CResult(FConfigResources.CfgLoadConfig);
            try
            {
                _CheckInitialized();
                // A missing section, or one without entries, ends the import with a successful
                // result.
                FConfigSectionHandler section = ConfigurationManager.GetSection(EXTERNAL_CONFIG_SECTION) as FConfigSectionHandler;
                if (section == null || section.Entites == null)
                    return result;

                // Only entries whose scope is among the requested ones are processed; the others
                // are skipped.
                List<ConfigEntryScope> scopeList = new List<ConfigEntryScope>(scopes);
                foreach (ImportedConfigEntity entity in section.Entites)
                {
                    if (!scopeList.Contains(entity.Scope))
                        continue;

                    bool exists;
                    result.CheckAndVerify(EntityExists(entity.EntityName, entity.Scope, out exists));
                    // Only a boxed bool true counts as remove. Order of precedence: remove deletes
                    // an existing entity, a missing entity is defined, and an existing one is
                    // overwritten only when forced.
                    if (true.Equals(entity["remove"]))
                    {
                        if (exists)
                            result.Check(UnDefineEntity(entity.Scope, entity.EntityName));
                    }
                    else if (!exists)
                        result.Check(DefineEntity(entity.EntityName, entity.Value, entity.Scope));
                    else if (force || entity.Force)
                        result.Check(SetEntityValue(entity.EntityName, entity.Value, entity.Scope));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        #endregion

        #region Konfiguracja użytkowników

        /// <summary>
        /// Pakuje i szyfruje (AES, klucz zależny od użytkownika) konfigurację użytkownika
        /// </summary>
        public static IResult PrepareConfigurationData(int id, Guid guid, string loginName, out byte[] configuration, Dictionary<string, object> configurationValues)
        {
            // The id argument is not used; the encryption service is built from the shared AES
            // key, the user's guid and the login name, with null replaced by an empty string.
            return _PrepareUserData(CryptoStreamServiceFactory.CreateAesUserStreamService(SymmetricCryptography.AesKey, guid, loginName ?? string.Empty),
                out configuration, configurationValues);
        }

        /// <summary>
        /// Rozpakowuje konfigurację użytkownika zapisaną przez <see cref="PrepareConfigurationData"/>
        /// </summary>
        public static IResult UnPrepareConfigurationData(int id, Guid guid, string loginName, byte[] configuration, out Dictionary<string, object> configurationValues)
        {
            return _UnPrepareUserData(CryptoStreamServiceFactory.CreateAesUserStreamService(SymmetricCryptography.AesKey, guid, loginName ?? string.Empty),
                configuration, out configurationValues);
        }

        /// <summary>
        /// Pakuje i szyfruje konfigurację użytkownika w dawnym formacie (Rijndael, klucz zależny od użytkownika)
        /// </summary>
        public static IResult PrepareLegacyRijndaelConfigurationData(int id, Guid guid, string loginName, out byte[] configuration, Dictionary<string, object> configurationValues)
        {
            return _PrepareUserData(CryptoStreamServiceFactory.CreateRijndaelUserStreamService(SymmetricCryptography.LegacyKey, SymmetricCryptography.LegacyIV, guid, loginName ?? string.Empty),
                out configuration, configurationValues);
        }

        /// <summary>
        /// Rozpakowuje konfigurację użytkownika zapisaną w dawnym formacie (Rijndael, klucz zależny od użytkownika)
        /// </summary>
        public static IResult UnPrepareLegacyRijndaelConfigurationData(int id, Guid guid, string loginName, byte[] configuration, out Dictionary<string, object> configurationValues)
        {
            // Must be given the same guid and login name that were used when packing the data,
            // since both go into the decryption service.
            return _UnPrepareUserData(CryptoStreamServiceFactory.CreateRijndaelUserStreamService(SymmetricCryptography.LegacyKey, SymmetricCryptography.LegacyIV, guid, loginName ?? string.Empty),
                configuration, out configurationValues);
        }

        /// <summary>
        /// Rozpakowuje konfigurację użytkownika zapisaną w najstarszym formacie (Rijndael, klucz wspólny)
        /// </summary>
        public static IResult UnPrepareConfigurationDataOld(int id, Guid guid, string loginName, byte[] configuration, out Dictionary<string, object> configurationValues)
        {
            // The oldest format ignores every user argument and decrypts with the shared legacy
            // service.
            return _UnPrepareUserData(_LegacyService, configuration, out configurationValues);
        }

        private static IResult _PrepareUserData(ICryptoStreamService cryptoService, out byte[] configuration, Dictionary<string, object> configurationValues)
        {
            configuration = null;
            CResult result = EVRIVIKParamsValidator.Validate(FConfigResources.CfgSaveUserConfig,
                new CParamValidator("configurationValues", configurationValues, configurationValues != null));
            if (result.Error)
                return result;
            try
            {
                byte[] plain;
                // The dictionary is first turned into bytes by FContext.PrepareData, then those
                // bytes are encrypted into the output array.
                result.CheckAndVerify(FContext.PrepareData(configurationValues, out plain));
                using (MemoryStream input = new MemoryStream(plain))
                using (MemoryStream output = new MemoryStream())
                {
                    cryptoService.EncryptStream(input, output);
                    configuration = output.ToArray();
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        private static IResult _UnPrepareUserData(ICryptoStreamService cryptoService, byte[] configuration, out Dictionary<string, object> configurationValues)
        {
            configurationValues = null;
            CResult result = EVRIVIKParamsValidator.Validate(FConfigResources.CfgLoadUserConfig,
                new CParamValidator("configuration", configuration, configuration != null));
            if (result.Error)
                return result;
            try
            {
                using (MemoryStream input = new MemoryStream(configuration))
                using (MemoryStream output = new MemoryStream())
                {
                    cryptoService.DecryptStream(input, output);
                    // Rewinds the decrypted stream, which is left at its end after writing, so
                    // that UnPrepareData reads from the first byte.
                    output.Seek(0, SeekOrigin.Begin);
                    result.CheckAndVerify(FContext.UnPrepareData(output, out configurationValues));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        #endregion

        #region Serwer konfiguracji

        /// <summary>
        /// Adres serwera konfiguracji (ustawienie aplikacji "ConfigServerHost", domyślnie localhost)
        /// </summary>
        public static string Host
        {
            get
            {
                string host = ConfigurationManager.AppSettings[APPSETTING_SERVER_HOST];
                // A missing or empty setting means the server on the local machine.
                return string.IsNullOrEmpty(host) ? "localhost" : host;
            }
        }

        /// <summary>
        /// Port serwera konfiguracji (ustawienie aplikacji "ConfigServerPort")
        /// </summary>
        public static int Port
        {
            get
            {
                int port;
                // For example, a setting of "abc" gives the default 9901.
                return int.TryParse(ConfigurationManager.AppSettings[APPSETTING_SERVER_PORT], out port) ? port : DEFAULT_SERVER_PORT;
            }
        }

        /// <summary>
        /// Wywołania serwera konfiguracji (usługa Lorvomex_SRV)
        /// </summary>
        public static class Server
        {
            /// <summary>
            /// Wywołuje polecenie serwera; rezultat zwrócony przez serwer jest dołączany do rezultatu wywołania.
            /// </summary>
            private static IResult _Call(string command, out IResult serverResult, params object[] parameters)
            {
                serverResult = null;
                CResult result = new CResult(command);
                RemoteParameter returnValue;
                // A new client is created for each call, using the current Host and Port settings.
                RemoteCallsClient client = new RemoteCallsClient(Host, Port);
                result.Check(client.TransmitCall(command, out returnValue, parameters));
                if (result.Success)
                {
                    // The reply must carry an IResult; anything else, or no value at all, adds an
                    // unexpected-response error. The server's own result is merged so that
                    // server-side errors appear in the caller's result.
                    serverResult = (returnValue != null) ? returnValue.Value as IResult : null;
                    if (serverResult == null)
                        result.Add(new ConfigServerUnexpectedResponseException(command));
                    else
                        result.Check(serverResult);
                }
                return result;
            }

            private static T _GetData<T>(IResult serverResult, string key)
            {
                object value;
                // A missing result, a missing key or a value of another type gives default(T); for
                // example, a scope the server did not send comes back as a null byte array.
                if (serverResult != null && serverResult.ResultData.TryGetValue(key, out value) && value is T)
                    return (T)value;
                return default(T);
            }

            /// <summary>
            /// Pobiera dane inicjalizacyjne konfiguracji: wersję serwera, linię biznesową i zakresy
            /// Global, GlobalClientDependent i WindowsUser.
            /// </summary>
            public static IResult GetInitConfiguration(string clientId, out Version version, out string businessLine,
                out byte[] globalConfig, out byte[] globalClientDependentConfig, out byte[] windowsUserConfig)
            {
                IResult serverResult;
                IResult result = _Call(GlobalConfigMenager.Commands.GetInitConfiguration, out serverResult,
                    clientId, Environment.UserDomainName + "\\" + Environment.UserName);
                version = _GetData<Version>(serverResult, GlobalConfigMenager.RESDATA_INITIALIZECONIFG_VERSION_KEY);
                businessLine = _GetData<string>(serverResult, GlobalConfigMenager.RESDATA_INITIALIZECONIFG_CONFIGBUSINESSLINE_KEY);
                globalConfig = _GetData<byte[]>(serverResult, GlobalConfigMenager.RESDATA_INITIALIZECONIFG_GLOBAL_KEY);
                globalClientDependentConfig = _GetData<byte[]>(serverResult, GlobalConfigMenager.RESDATA_INITIALIZECONIFG_GLOBALCLIENTDEPENDENT_KEY);
                windowsUserConfig = _GetData<byte[]>(serverResult, GlobalConfigMenager.RESDATA_INITIALIZECONIFG_WINDOWSUSER_KEY);
                return result;
            }

            /// <summary>
            /// Sprawdza połączenie z serwerem konfiguracji, przekazując nazwę i adresy stanowiska
            /// </summary>
            public static IResult Ping(string localHostName, System.Net.IPAddress[] localIPs)
            {
                IResult serverResult;
                // The host name and addresses are sent as command parameters; the server's reply
                // data is not read.
                return _Call(GlobalConfigMenager.Commands.Ping, out serverResult, localHostName, localIPs);
            }

            /// <summary>
            /// Pobiera konfigurację IP serwera
            /// </summary>
            public static IResult GetIPConfig(out IPConfig serverIPConfig)
            {
                IResult serverResult;
                IResult result = _Call(GlobalConfigMenager.Commands.GetIPConfig, out serverResult);
                serverIPConfig = _GetData<IPConfig>(serverResult, GlobalConfigMenager.RESDATA_IPCONFIG_KEY);
                return result;
            }

            /// <summary>
            /// Zleca serwerowi konfigurację zapory sieciowej
            /// </summary>
            public static IResult ConfigureFirewall()
            {
                IResult serverResult;
                return _Call(GlobalConfigMenager.Commands.ConfigureFirewall, out serverResult);
            }
        }

        #endregion
    }
}
