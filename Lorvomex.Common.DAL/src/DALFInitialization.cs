/*
 * Manages the data-access layer's per-session lifecycle: starting and stopping its subsystems,
 * initializing and configuring the registered plugins, and storing the Database-scope
 * configuration in a config-data table. All changing state lives in a CSessionData object kept in
 * the current server session, so each session has its own flags, handlers and cached database
 * Guid. Opening a session hooks firm log-on and log-off events that load the stored configuration,
 * start an asynchronous server-info trace, import external sources, save the configuration back
 * and finally clear it. Most public entry points call Initialize first, which runs once per
 * session and is guarded against concurrent or re-entrant calls. Plugin initialization can fall
 * back to user-facing configuration handlers and retries up to three times.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

using PrilaDex.Tools;

using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;
using Lorvomex.Common.DAL.Validation;
using Lorvomex.Common.Resources;

using EVRIVIK = Lorvomex.Common.DAL.Validation.DSConfigData;

namespace Lorvomex.Common.DAL
{
    public static class DALFInitialization
    {
        #region Session variables

        /// <summary>
        /// Per-session state bag. SessionData creates one instance lazily and keeps it in the
        /// current session under this class's name, so nothing here is shared between sessions.
        /// </summary>
        private class CSessionData
        {
            public DALConfigurationRequiredEventHandler DALConfigurationRequiredHandler;
            public ConfigurationRequiredEventHandler ConfigurationRequiredHandler;
            /// <summary>
            /// The multicast handler fields are combined with += and -= under their own lock
            /// objects. The two configuration handler fields above instead hold at most one
            /// delegate each.
            /// </summary>
            public PluginInitializedEventHandler PluginInitializedHandlers;
            public DataBaseCreatedEventHandler DataBaseCreatedHandlers;
            public ResultEventHandler<EventArgs> NeedClearCachesdHandlers;
            /// <summary>
            /// Initialized records that Initialize completed. Initializing marks a run of
            /// Initialize or Deinitialize in progress, and its object is also the monitor that both
            /// methods lock on.
            /// </summary>
            public BoolLock Initialized = new BoolLock(false);
            public BoolLock Initializing = new BoolLock(false);
            /// <summary>
            /// Cached database identity for this session; Guid.Empty means it has not been read
            /// yet.
            /// </summary>
            public Guid DatabaseGuid = Guid.Empty;
            /// <summary>
            /// Each lock field is initialized with its own boxed integer, so every one is a
            /// distinct object used only as a monitor.
            /// </summary>
            public object DALConfigurationRequiredLock = 1;
            public object ConfigurationRequiredLock = 1;
            public List<ConfigurationInProgressEventHandler> ConfigurationInProgressList = new List<ConfigurationInProgressEventHandler>();
            public object ConfigurationInProgressLock = 1;
            /// <summary>
            /// Working UI configuration passed to ConfigurationInProgress listeners and
            /// configuration handlers. _ConfigureDALPlugins replaces it with a fresh instance on
            /// every configuration round.
            /// </summary>
            public DALUIConfiguration DALUIConfiguration = new DALUIConfiguration();
            public object PluginInitializedHandlersLock = 1;
            public object DataBaseCreatedHandlersLock = 1;
            public object NeedClearCachesHandlersLock = 1;
            /// <summary>
            /// Result of the asynchronous _InfoSnapshot call started at firm log-on. The log-off
            /// handler waits on its handle.
            /// </summary>
            public IAsyncResult SnapshotAsyncResult;
        }

        private static CSessionData SessionData
        {
            // Looks the state up by the class name in the current session and stores a new
            // instance when none exists. The first access in a session therefore creates the state
            // that later accesses in that session see.
            get
            {
                string sKey = typeof(DALFInitialization).Name;
                CSessionData SD = FCommonServer.CurrentSession.GetData<CSessionData>(sKey);
                if (SD == null)
                {
                    SD = new CSessionData();
                    FCommonServer.CurrentSession[sKey] = SD;
                }
                return SD;
            }
        }

        #endregion
        #region Static constructor

        /// <summary>
        /// Runs once, on first use of the class. Session-level hooks are attached here so that
        /// every session opened afterwards wires up the firm events.
        /// </summary>
        static DALFInitialization()
        {
            FCommonServer.SessionOpened += new EventHandler<SessionArgs>(FCommonServer_SessionOpened);
        }

        /// <summary>
        /// Triggers the static setup of the configuration database and upgrader helpers; it does
        /// not touch session state.
        /// </summary>
        public static void StaticConstruct()
        {
            FConfigDB.StaticConstruct();
            FDALUpgrader.StaticConstruct();
        }

        /// <summary>
        /// Attaches the four firm lifecycle handlers each time a session is opened, so the database
        /// configuration is loaded, imported, saved and cleared around firm log-on and log-off.
        /// </summary>
        private static void FCommonServer_SessionOpened(object sender, SessionArgs e)
        {
            FApplication.FirmLoggedOn += new ResultEventHandler<EventArgs>(FApplication_FirmLoggedOn);
            FApplication.FirmLoggedOff += new ResultEventHandler<EventArgs>(FApplication_FirmLoggedOff);
            FApplication.FirmLoggingOff += new ResultEventHandler<EventArgs>(FApplication_FirmLoggingOff);
            FApplication.FirmLoggingOn += new ResultEventHandler<EventArgs>(FApplication_FirmLoggingOn);
        }

        #endregion

        #region Database Configuration

        /// <summary>
        /// Name of the config-data row whose binary column holds the serialized Database-scope
        /// configuration.
        /// </summary>
        private const string DB_CFG_KEY = "Config.Database";

        /// <summary>
        /// Name of the config-data row whose binary column holds the 16 bytes of the database Guid.
        /// </summary>
        private const string DB_GUID_KEY = "Market.Garden";

        /// <summary>
        /// Resets the cached database Guid so the next read queries the database again, and drops
        /// all Database-scope entries. It then waits at most 30 seconds for the server snapshot
        /// started at log-on; if the snapshot has not finished by then, the handler returns anyway.
        /// </summary>
        private static IResult FApplication_FirmLoggedOff(object sender, EventArgs args)
        {
            CResult res = new CResult("DALFinitialization.FApplication_FirmLoggedOff");
            try
            {
                DatabaseGuid = Guid.Empty;
                res.Check(FConfig.ClearScope(ConfigEntryScope.Database));
                if (SessionData.SnapshotAsyncResult != null)
                {
                    SessionData.SnapshotAsyncResult.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(30));
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        /// <summary>
        /// Loads the stored Database-scope configuration and stops if loading fails. The server
        /// snapshot starts only for a root session (empty ParentSessionId) whose common data is not
        /// mirror-only. It runs asynchronously, so log-on does not wait for it.
        /// </summary>
        private static IResult FApplication_FirmLoggingOn(object sender, EventArgs args)
        {
            CResult res = new CResult("DALFinitialization.FApplication_FirmLoggingOn");
            try
            {
                if (! res.Check(LoadDatabaseConfig()))
                    return res;
                SessionState sessionState = FCommonServer.CurrentSession;
                if (string.IsNullOrEmpty(sessionState.ParentSessionId) && 
                    sessionState.CommonDataSessionState != CommonDataState.OnlyMirror)
                {
                    SessionData.SnapshotAsyncResult = FCommonServer.BeginInvoke<EventHandler, EventArgs>(null, new EventHandler(_InfoSnapshot), EventArgs.Empty, null, null);
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        /// <summary>
        /// Writes the current Database-scope configuration back to its config-data row and returns
        /// the save result unchanged to the log-off caller.
        /// </summary>
        private static IResult FApplication_FirmLoggingOff(object sender, EventArgs args)
        {
            return SaveDatabaseConfig();
        }

        /// <summary>
        /// Imports external configuration sources into the Database scope after the firm is logged
        /// on. Failures are collected in the result instead of thrown.
        /// </summary>
        private static IResult FApplication_FirmLoggedOn(object sender, EventArgs args)
        {
            CResult res = CResult.New("DALFInitialization.FApplication_FirmLoggedOn");
            try
            {
                res.Check(FConfig.ImportFromExternalSources(true, ConfigEntryScope.Database));
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        /// <summary>
        /// Reads the Guid once per session and caches it in session state. On a cache miss it loads
        /// the Market.Garden row. Stored bytes that cannot form a Guid raise
        /// DALFInitializationException, and a missing row or null column leads to
        /// _CreateDatabaseGuid. Example: the first call reads the row and caches its value. Later
        /// calls return the cached value without a query until log-off or Deinitialize resets it.
        /// </summary>
        public static Guid DatabaseGuid
        {
            get
            {
                Guid value = SessionData.DatabaseGuid;
                if (value == Guid.Empty)
                {
                    EVRIVIK.ConfigDataDataTable ConfigDataTable = new EVRIVIK.ConfigDataDataTable();
                    CDALRequest Request = new CDALRequest(ConfigDataTable, new CCondition(ConfigDataTable.NameColumn, DB_GUID_KEY));
                    Request.RowsToRetrieve = 1;
                    EVRIVIKUtility.Verify(DALFExec.ExecuteCmd(Request));
                    // Only a result of exactly one row counts as a stored value; zero rows leave
                    // value as Guid.Empty.
                    EVRIVIK.ConfigDataRow ConfigDataRow = ConfigDataTable.Rows.Count == 1 ? ConfigDataTable.Rows[0] as EVRIVIK.ConfigDataRow : null;
                    if (ConfigDataRow != null && !ConfigDataRow.IsNull(ConfigDataTable.BinaryDataColumn))
                    {
                        // The Guid(byte[]) constructor needs exactly 16 bytes. Any other length
                        // turns into the initialization exception below.
                        try { value = new Guid(ConfigDataRow.BinaryData); }
                        catch { throw new DALFInitializationException("Guid bazy uszkodzony"); }
                    }
                    if (value == Guid.Empty)
                        value = _CreateDatabaseGuid();
                    SessionData.DatabaseGuid =  value;
                }
                return value;
            }
            // Private setter used by the log-off handler to clear the cache. It writes straight to
            // session state without querying.
            private set { SessionData.DatabaseGuid = value; }
        }

        /// <summary>
        /// The configuration counts as legacy when auto-detection is not forced and the database
        /// version is lower than FConfig.SystemVersion_FirstAes_2025_2. In that case the legacy
        /// Rijndael reader and writer are used.
        /// </summary>
        private static bool IsLegacyDatabaseConfig()
        {
            return ! FConfig.ForceAutoDetectCryptoAlgorithm && FDatabase.GetDatabaseVersion() < FConfig.SystemVersion_FirstAes_2025_2;
        }

        /// <summary>
        /// Picks the legacy Rijndael reader for legacy databases and the default reader otherwise.
        /// A BadResultException adds its inner result and any other exception is added as an error,
        /// so the method reports failure instead of throwing.
        /// </summary>
        public static IResult LoadDatabaseConfig()
        {
            CResult res = new CResult("LoadDatabaseConfig");
            try
            {
                LoadConfig legacyConfigLoader = IsLegacyDatabaseConfig() ? new LoadConfig(FConfig.LoadLegacyRijndaelConfig) : null;
                _LoadDatabaseConfig(legacyConfigLoader);
            }
            catch (BadResultException brEx)
            {
                res.Add(brEx.Result);
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        /// <summary>
        /// Always reads the stored configuration with the legacy Rijndael reader, whatever the
        /// database version, and collects errors the same way as LoadDatabaseConfig.
        /// </summary>
        internal static IResult LoadLegacyRijndaelDatabaseConfig()
        {
            CResult res = new CResult("LoadLegacyRijndaelDatabaseConfig");
            try
            {
                _LoadDatabaseConfig(FConfig.LoadLegacyRijndaelConfig);
            }
            catch (BadResultException brEx)
            {
                res.Add(brEx.Result);
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        /// <summary>
        /// Reads the Config.Database row and loads its bytes into the Database scope through
        /// loadConfig, or through FConfig.LoadConfig when loadConfig is null. With no row or a null
        /// column it loads an empty dictionary into the scope instead. Every step goes through
        /// Verify, so a failure throws and the public wrappers turn it into a result.
        /// </summary>
        private static void _LoadDatabaseConfig(LoadConfig loadConfig = null)
        {
            EVRIVIK.ConfigDataDataTable ConfigDataTable = new EVRIVIK.ConfigDataDataTable();
            CDALRequest Request = new CDALRequest(ConfigDataTable, new CCondition(ConfigDataTable.NameColumn, DB_CFG_KEY));
            Request.RowsToRetrieve = 1;
            EVRIVIKUtility.Verify(DALFExec.ExecuteCmd(Request));
            EVRIVIK.ConfigDataRow ConfigDataRow = ConfigDataTable.Rows.Count == 1 ? ConfigDataTable.Rows[0] as EVRIVIK.ConfigDataRow : null;
            if (ConfigDataRow != null && !ConfigDataRow.IsNull(ConfigDataTable.BinaryDataColumn))
            {
                using (MemoryStream ms = new MemoryStream(ConfigDataRow.BinaryData))
                {
                    ms.Seek(0, SeekOrigin.Begin);
                    if (loadConfig != null)
                        EVRIVIKUtility.Verify(loadConfig(ms, ConfigEntryScope.Database));
                    else
                        EVRIVIKUtility.Verify(FConfig.LoadConfig(ms, ConfigEntryScope.Database));
                }
            }
            else
            {
                EVRIVIKUtility.Verify(FConfig.LoadConfig(new Dictionary<string, object>(), ConfigEntryScope.Database));
            }
            // Do not import external source on other state than ApplicationState.Loaded!
            if (FApplication.State == ApplicationState.Loaded)
            {
                EVRIVIKUtility.Verify(FConfig.ImportFromExternalSources(true, ConfigEntryScope.Database));
            }
        }

        /// <summary>
        /// Reader signature that fits both FConfig.LoadLegacyRijndaelConfig and FConfig.LoadConfig,
        /// so the caller can choose the format.
        /// </summary>
        private delegate IResult LoadConfig(Stream stream, ConfigEntryScope scopeToLoad);

        /// <summary>
        /// Reader variant that loads into a named context; _SaveDatabaseConfig uses it to read the
        /// stored data into a temporary context.
        /// </summary>
        private delegate IResult LoadConfigWithContext(Stream stream, ConfigEntryScope scope, string contextName);

        /// <summary>
        /// On legacy databases both the legacy Rijndael reader and writer are used; otherwise both
        /// defaults are used. Either way the stored format stays unchanged. Errors are collected as
        /// in the load methods.
        /// </summary>
        public static IResult SaveDatabaseConfig()
        {
            CResult res = new CResult("SaveDatabaseConfig");
            try
            {
                bool legacyConfig = IsLegacyDatabaseConfig();
                LoadConfigWithContext legacyConfigLoader = legacyConfig ? new LoadConfigWithContext(FConfig.LoadLegacyRijndaelConfig) : null;
                SaveConfig legacyConfigSaver = legacyConfig ? new SaveConfig(FConfig.SaveLegacyRijndaelConfig) : null;

                _SaveDatabaseConfig(legacyConfigLoader, legacyConfigSaver);
            }
            catch (BadResultException brEx)
            {
                res.Add(brEx.Result);
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        /// <summary>
        /// Reads the stored blob with the legacy Rijndael reader and, because saveConfig is null,
        /// writes it back with the default FConfig.SaveConfig. The row is thus re-encoded from the
        /// legacy format into the default one.
        /// </summary>
        internal static IResult RecryptDatabaseConfig()
        {
            CResult res = new CResult("RecryptDatabaseConfig");
            try
            {
                _SaveDatabaseConfig(FConfig.LoadLegacyRijndaelConfig, null);
            }
            catch (BadResultException brEx)
            {
                res.Add(brEx.Result);
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        /// <summary>
        /// Writer signature matching both FConfig.SaveLegacyRijndaelConfig and FConfig.SaveConfig.
        /// </summary>
        private delegate IResult SaveConfig(Stream stream, ConfigEntryScope scopeToSave);

        /// <summary>
        /// Read-merge-write cycle for the Config.Database row. The stored bytes are loaded into a
        /// uniquely named temporary context, which is merged with the Database scope. The Database
        /// scope is then serialized back into the same row, which is created if it does not exist
        /// yet. The temporary context is undefined in finally, so it does not outlive the call even
        /// when loading or merging throws.
        /// </summary>
        private static void _SaveDatabaseConfig(LoadConfigWithContext loadConfig = null, SaveConfig saveConfig = null)
        {
            EVRIVIK.ConfigDataDataTable ConfigDataTable = new EVRIVIK.ConfigDataDataTable();
            CDALRequest Request = new CDALRequest(ConfigDataTable, new CCondition(ConfigDataTable.NameColumn, DB_CFG_KEY));
            Request.RowsToRetrieve = 1;
            EVRIVIKUtility.Verify(DALFExec.ExecuteCmd(Request));
            // A missing row becomes a new detached row, which is added to the table after
            // serialization.
            EVRIVIK.ConfigDataRow ConfigDataRow = ConfigDataTable.Rows.Count == 1 ? ConfigDataTable.Rows[0] as EVRIVIK.ConfigDataRow : ConfigDataTable.NewConfigDataRow();
            using (MemoryStream ms = new MemoryStream())
            {
                // For a new row or a null column the stream stays empty, so the reader gets zero
                // bytes.
                if (!ConfigDataRow.IsNull(ConfigDataTable.BinaryDataColumn))
                {
                    EVRIVIKUtility.CopyStream(ConfigDataRow.BinaryData, ms);
                    ms.Seek(0, SeekOrigin.Begin);
                }

                // Prepare context
                string contextName = EVRIVIKUtility.FormatString("$TempConfigSave_{0}$", Guid.NewGuid());
                // The Guid in the context name stops concurrent saves from colliding on the same
                // temporary context.
                CResult.Verify(FContext.DefineContext(contextName));
                try
                {
                    // Load configuration from database to temporary context
                    if (loadConfig != null)
                        CResult.Verify(loadConfig(ms, ConfigEntryScope.Database, contextName));
                    else
                        CResult.Verify(FConfig.LoadConfig(ms, ConfigEntryScope.Database, contextName));

                    // Merge current configuration to temporary one
                    CResult.Verify(FContext.MergeContexts(contextName, ConfigEntryScope.Database.ToString(), ContextMergeType.UseSourceContextValues));
                    // There is no place in the current context to remember what is marked as deleted
                    CResult.Verify(FContext.ClearDeletedEntries(ConfigEntryScope.Database.ToString()));
                }
                finally
                {
                    CResult.Verify(FContext.UnDefineContext(contextName));
                }

                // The same stream held the old blob, so it must be truncated. Example: with a
                // 500-byte old blob and a 300-byte new one, seeking back alone would leave Length
                // at 500, and ToArray would return 200 stale trailing bytes.
                ms.SetLength(0);
                ms.Seek(0, SeekOrigin.Begin);
                // Save resulting configuration to database
                if (saveConfig != null)
                    EVRIVIKUtility.Verify(saveConfig(ms, ConfigEntryScope.Database));
                else
                    EVRIVIKUtility.Verify(FConfig.SaveConfig(ms, ConfigEntryScope.Database));
                ConfigDataRow.BinaryData = ms.ToArray();
                // Only a newly created row needs an identity and a name and must be attached to
                // the table before saving; an existing row is updated in place.
                if (ConfigDataRow.RowState == DataRowState.Detached)
                {
                    ConfigDataRow.Guid = Guid.NewGuid();
                    ConfigDataRow.Name = DB_CFG_KEY;
                    ConfigDataTable.Rows.Add(ConfigDataRow);
                }
                // One reserved save command persists the table, whether the row was just added or
                // modified.
                EVRIVIKUtility.Verify(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", ConfigDataTable));
            }
        }

        /// <summary>
        /// Queries the Market.Garden row again. Only when none exists does it generate a Guid,
        /// store its 16 bytes in a new row with its own row key, and save that row. When a row is
        /// found, nothing is written.
        /// </summary>
        private static Guid _CreateDatabaseGuid()
        {
            Guid g = Guid.Empty;
            // Pobieramy dane z tabeli konfiguracji
            EVRIVIK.ConfigDataDataTable ConfigDataTable = new EVRIVIK.ConfigDataDataTable();
            CDALRequest Request = new CDALRequest(ConfigDataTable, new CCondition(ConfigDataTable.NameColumn, DB_GUID_KEY));
            Request.RowsToRetrieve = 1;
            EVRIVIKUtility.Verify(DALFExec.ExecuteCmd(Request));
            if (ConfigDataTable.Count == 0)
            {
                g = Guid.NewGuid();
                // z konfiguracji nie ma guida wiêc musimy go wygenerowaæ i zapisaæ w konfiguracji
                EVRIVIK.ConfigDataRow ConfigDataRow = ConfigDataTable.NewConfigDataRow();
                // The row key is a separate Guid from the stored value g.
                ConfigDataRow.Guid = Guid.NewGuid();
                ConfigDataRow.Name = DB_GUID_KEY;
                ConfigDataRow.BinaryData = g.ToByteArray();
                ConfigDataTable.Rows.Add(ConfigDataRow);
                EVRIVIKUtility.Verify(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", ConfigDataTable));
            }
            return g;
        }

        #endregion
        #region Initialization

        /// <summary>
        /// Runs the subsystem initializers in order and marks the session initialized only after
        /// all of them succeed. The first failure returns at once with Initialized still false, so
        /// a later call starts over. The lock serializes threads, but Monitor locks are re-entrant.
        /// A nested call on the same thread during initialization therefore gets in, is turned away
        /// by the Initializing flag, and returns its fresh result.
        /// </summary>
        public static IResult Initialize()
        {
            CResult res = CResult.New(DALResource.ServiceInitialization);

            try
            {
                // Nie chcemy przepowiadaæ wywo³añ Initialize w momencie jakiejœ innej w innym w¹tku

                lock (SessionData.Initializing)
                {
                    // Jeœli jestesmy w trakcie zwracamy pusty choæ oznaczony rezyktat (zwracajac wcztesniej niezainicalizowany)
                    if (SessionData.Initialized || SessionData.Initializing)
                        return res;

                    try
                    {
                        // Set inside the try so that the finally clears it whether a step fails,
                        // returns early or throws.
                        SessionData.Initializing.State = true;

                        using (new PerformanceMeterScope("DALFInitialization.Initialize()"))
                        {
                            // Lokalna rejestracja encji, operacji i sekwencji
                            if (! res.Check(DALFRegistration.Initialize()))
                                return res;

                            // Inicjalizacja narzêdzi pluginów
                            if (! res.Check(FDALPlugin.Initialize()))
                                return res;

                            // Inicjalizacja narzêdzi wykonawczych operacji
                            if (! res.Check(DALFExec.Initialize()))
                                return res;

                            // Inicjalizacja narzêdzi instalacyjnych
                            if (! res.Check(FDALInstaller.Initialize()))
                                return res;

                            // Inicjalizacja narzêdzi aktualizacyjnych
                            if (! res.Check(FDALUpgrader.Initialize()))
                                return res;

                            // Inicjalizacja narzêdzi DataHistory
                            if (! res.Check(FDataHistory.Initialize()))
                                return res;

                            // Installed after every subsystem is ready and before the external
                            // registration event fires.
                            TransScope.Helper = new TransactionHelper();
                            // Natychmiast triggerujemy rejestracjê zewnêtrzn¹ - uniektualniamy się w razie deinicjalizacji...
                            if (! res.Check(DALFRegistration.FireRegisterEntitiesEvent()))
                                return res;
                        }

                        // Jesteœmy zainicjalizowani
                        SessionData.Initialized.State = true;
                    }
                    finally
                    {
                        SessionData.Initializing.State = false;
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
        /// Tears subsystems down in its own order, starting by releasing plugin resources. Unlike
        /// Initialize, it does not stop on a failed step: every step runs and its result is
        /// collected. The cached database Guid is always cleared. Initialized is reset only when
        /// all steps succeeded, so a failed teardown leaves the session marked initialized and
        /// Deinitialize can be called again.
        /// </summary>
        public static IResult Deinitialize()
        {
            CResult res = CResult.New(DALResource.ServiceDeinitialization);

            try
            {
                // Nie chcemy przerywaæ wywo³añ Deinitialize w momencie jakiejœ innej inicjalizacji w innym w¹tku
                lock (SessionData.Initializing)
                {
                    // Nie mo¿na deinicjalizowaæ, gdy nie jestesmy zainicjalizowani lub jesteœmy w trakcie...
                    if (!SessionData.Initialized || SessionData.Initializing)
                        return res;

                    try
                    {
                        SessionData.Initializing.State = true;

                        // Deinicjalizuje plugin'y
                        res.Check(ReleaseAllResources());

                        // Deinicjalizacja narzêdzi aktualizacyjnych
                        res.Check(FDALUpgrader.Deinitialize());

                        // Deinicjalizacja narzêdzi instalacyjnych
                        res.Check(FDALInstaller.Deinitialize());

                        // Deinicjalizuje narzêdzia wykonawcze operacji
                        res.Check(DALFExec.Deinitialize());

                        // Deinicjalizacja narzêdzi zwi¹zanych z rejestracj¹ operacji, encji...
                        res.Check(DALFRegistration.Deinitialize());

                        // Deinicjalizacja narzêdzi DataHistory
                        res.Check(FDataHistory.Deinitialize());

                        // Deinicjalizacja narzêdzi pluginów
                        res.Check(FDALPlugin.Deinitialize());

                        SessionData.DatabaseGuid = Guid.Empty;

                        // Jesteœmy finalnie deinitialized
                        if ( res.Success)
                            SessionData.Initialized.State = false;
                    }
                    finally
                    {
                        SessionData.Initializing.State = false;
                    }
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        #endregion
        #region GetConfigurationHandler

        /// <summary>
        /// True when either the current or the obsolete configuration handler is set; each slot
        /// holds a single delegate in session state.
        /// </summary>
        private static bool _HasConfigurationHandler()
        {
            return SessionData.DALConfigurationRequiredHandler != null || SessionData.ConfigurationRequiredHandler != null;
        }

        /// <summary>
        /// Validates the handler and ensures initialization first. A non-default handler replaces
        /// any existing obsolete handler. A default handler is installed only when none is
        /// registered, so it never overrides one set earlier. Example: registering A as default and
        /// then B as non-default leaves B; registering B first and then A as default also keeps B.
        /// </summary>
        [Obsolete("Proszę używać event DALConfigurationRequired")]
        public static IResult RegisterConfigurationHandler(ConfigurationRequiredEventHandler handler, bool defaultHandler)
        {
            CResult res = EVRIVIKParamsValidator.Validate("RegisterConfigurationHandler", new CParamValidator("handler", handler));
            if (!res || !res.Check(Initialize()))
                return res;
            try
            {
                if (SessionData.ConfigurationRequiredHandler != null)
                {
                    if (!defaultHandler)
                    {
                        // The remove accessor ignores its argument and clears the slot, and add
                        // only fills an empty slot. The remove must therefore come first for the
                        // new handler to be stored.
                        ConfigurationRequired -= SessionData.ConfigurationRequiredHandler;
                        ConfigurationRequired += handler;
                    }
                }
                else
                {
                    ConfigurationRequired += handler;
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        #endregion

        #region ConfigurationHandler

        /// <summary>
        /// Holds a single handler. A second add while one is set is silently ignored, and remove
        /// clears the slot whatever delegate is passed.
        /// </summary>
        [Obsolete("Proszę używać event DALConfigurationRequired")]
        public static event ConfigurationRequiredEventHandler ConfigurationRequired
        {
            add
            {
                lock (SessionData.ConfigurationRequiredLock)
                {
                    if (SessionData.ConfigurationRequiredHandler == null)
                        SessionData.ConfigurationRequiredHandler = value;
                }
            }
            remove
            {
                lock (SessionData.ConfigurationRequiredLock)
                {
                    SessionData.ConfigurationRequiredHandler = null;
                }
            }
        }

        /// <summary>
        /// Holds a single handler. A second add throws DALException, and remove clears the slot
        /// whatever delegate is passed.
        /// </summary>
        public static event DALConfigurationRequiredEventHandler DALConfigurationRequired
        {
            add
            {
                lock (SessionData.DALConfigurationRequiredLock)
                {
                    if (SessionData.DALConfigurationRequiredHandler == null)
                        SessionData.DALConfigurationRequiredHandler = value;
                    else
                        throw new DALException("Zdarzenie ma już obsługę");
                }
            }
            remove
            {
                lock (SessionData.DALConfigurationRequiredLock)
                {
                    SessionData.DALConfigurationRequiredHandler = null;
                }
            }
        }

        /// <summary>
        /// Listeners are kept in a list, so the same delegate can be added more than once, and each
        /// remove takes out one occurrence.
        /// </summary>
        public static event ConfigurationInProgressEventHandler ConfigurationInProgress
        {
            add
            {
                lock (SessionData.ConfigurationInProgressLock)
                {
                    SessionData.ConfigurationInProgressList.Add(value);
                }
            }
            remove
            {
                lock (SessionData.ConfigurationInProgressLock)
                {
                    SessionData.ConfigurationInProgressList.Remove(value);
                }
            }
        }

        /// <summary>
        /// Calls every listener in registration order with fresh event args built on the shared UI
        /// configuration. After each call it copies the listener's values back, so later listeners
        /// see earlier changes. An exception from one listener is recorded and the loop moves on to
        /// the next.
        /// </summary>
        public static IResult OnConfigurationInProgress()
        {
            CResult result = new CResult(DALResource.UIConfigurationError);
            try
            {
                foreach (ConfigurationInProgressEventHandler handler in SessionData.ConfigurationInProgressList)
                {
                    try
                    {
                        DALUIConfigurationEventArgs args = new DALUIConfigurationEventArgs(SessionData.DALUIConfiguration);
                        result.Add(handler(null, ref args));

                        SessionData.DALUIConfiguration.CopyFrom(args.UIConfigurationValues);
                    }
                    catch (Exception ex)
                    {
                        result.Add(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        #endregion
        #region Akcje po zainicjalizowaniu pluginów

        #region Plugin initialized event

        /// <summary>
        /// Internal multicast event raised after each successful plugin initialization; add and
        /// remove combine delegates under their own lock.
        /// </summary>
        internal static event PluginInitializedEventHandler PluginInitialized
        {
            add
            {
                lock (SessionData.PluginInitializedHandlersLock)
                {
                    SessionData.PluginInitializedHandlers += value;
                }
            }
            remove
            {
                lock (SessionData.PluginInitializedHandlersLock)
                {
                    SessionData.PluginInitializedHandlers -= value;
                }
            }
        }

        /// <summary>
        /// Notifies listeners, then builds a connection label by joining the plugin's SQLServer and
        /// Database parameters with a dot (server S and database D give S.D) and traces it. All
        /// exceptions are swallowed. A failing listener or parameter lookup skips the trace but
        /// never fails plugin initialization.
        /// </summary>
        private static void OnPluginInitialized(IDALPluginRegistration plugReg)
        {
            try
            {
                if (SessionData.PluginInitializedHandlers != null)
                    SessionData.PluginInitializedHandlers(plugReg);
                DALPluginParameterHolderList pluginParams;

                CResult.Verify(FDALPlugin.GetCurrentParameters(plugReg.RuntimeRegUId, out pluginParams));
                string dalConnectionName = string.Join(".", pluginParams.GetHoldedStringValue("SQLServer"), pluginParams.GetHoldedStringValue("Database"));

                FTrace.TraceInfoEvent("DALPlugin.Connected", DALResource.PluginConnected,
                    plugReg.InstanceName, dalConnectionName);
            }
            catch
            {
            }
        }

        #endregion
        #region Database created event

        /// <summary>
        /// Multicast event for a database creation reported by a plugin; add and remove combine
        /// delegates under their own lock.
        /// </summary>
        public static event DataBaseCreatedEventHandler DataBaseCreated
        {
            add
            {
                lock (SessionData.DataBaseCreatedHandlersLock)
                {
                    SessionData.DataBaseCreatedHandlers += value;
                }
            }
            remove
            {
                lock (SessionData.DataBaseCreatedHandlersLock)
                {
                    SessionData.DataBaseCreatedHandlers -= value;
                }
            }
        }

        /// <summary>
        /// Invokes listeners and traces the new database, discarding any exception. A throwing
        /// listener stops the remaining listeners and the trace.
        /// </summary>
        private static void OnDataBaseCreated(string serverName, string dataBaseName)
        {
            try
            {
                if (SessionData.DataBaseCreatedHandlers!= null)
                    SessionData.DataBaseCreatedHandlers(serverName, dataBaseName);
                FTrace.TraceInfo(DALResource.DataBaseCreated, "Initialization.DatabaseCreated", dataBaseName, serverName);
            }
            catch
            {
            }
        }

        #endregion
        #region Need clear caches event

        /// <summary>
        /// Multicast event for cache invalidation, raised through RaiseClearCachesEvent; add and
        /// remove combine delegates under their own lock.
        /// </summary>
        public static event ResultEventHandler<EventArgs> NeedClearCaches
        {
            add
            {
                lock (SessionData.NeedClearCachesHandlersLock)
                {
                    SessionData.NeedClearCachesdHandlers += value;
                }
            }
            remove
            {
                lock (SessionData.NeedClearCachesHandlersLock)
                {
                    SessionData.NeedClearCachesdHandlers -= value;
                }
            }
        }

        /// <summary>
        /// Invokes all listeners synchronously and discards the IResult each one returns. An
        /// exception from one listener stops the rest and is recorded in the returned result.
        /// </summary>
        public static IResult RaiseClearCachesEvent()
        {
            CResult result = new CResult("FApplication.RaiseClearCahcesEvent");
            try
            {
                if (SessionData.NeedClearCachesdHandlers != null)
                    SessionData.NeedClearCachesdHandlers(null, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        #endregion
        #region Pobranie niezainicjalizowanych plugin'ów z rejestru (i zawieszonych na kludze)

        /// <summary>
        /// Collects critical, user-configured plugins whose IsInitialized reports failure. A
        /// failure caused by a TransactionException is raised as DALFInitializationException with
        /// the DTC-not-configured message. The per-plugin catch records it in res, so scanning
        /// continues and that plugin is not added to the list.
        /// </summary>
        private static IResult GetNotInitializedPlugins(out List<IDALPluginRegistration> plugRegs)
        {
            CResult res = CResult.New(DALResource.GetNotInitializedPlugins);
            plugRegs = new List<IDALPluginRegistration>();

            IResult pluginInitResult;
            foreach (IDALPluginRegistration plugReg in DALRegistry.RegisteredPlugins.Values)
            {
                try
                {
                    // The else belongs to the innermost if. A plugin is added only when it is not
                    // initialized and the failure is not transaction-related.
                    if (plugReg.CriticalPlugin && plugReg.ConfigurationMode == PluginConfigurationMode.byUser)
                        if (!(pluginInitResult = plugReg.Instance.IsInitialized()).Success)
                            if (pluginInitResult.HasErrors(true, typeof(System.Transactions.TransactionException)))
                                throw new DALFInitializationException(pluginInitResult.GetErrors(true, typeof(System.Transactions.TransactionException))[0],
                                    DALResource.DTCNotConfigured);
                            else
                                plugRegs.Add(plugReg);
                }
                catch (Exception ex)
                {
                    res.Add(ex);
                }
            }
            return res;
        }

        /// <summary>
        /// Same check restricted to checkList, but each entry's current state is read through the
        /// live registry by RuntimeRegUId. The same variable can be passed as checkList and
        /// plugRegs: checkList keeps the old list reference while plugRegs is reassigned to a new
        /// list.
        /// </summary>
        private static IResult GetNotInitializedPlugins(IEnumerable<IDALPluginRegistration> checkList, out List<IDALPluginRegistration> plugRegs)
        {
            CResult res = CResult.New(DALResource.GetNotInitializedPlugins);
            plugRegs = new List<IDALPluginRegistration>();

            IResult pluginInitResult;
            foreach (IDALPluginRegistration plugReg in checkList)
            {
                try
                {
                    if (plugReg.ConfigurationMode == PluginConfigurationMode.byUser && plugReg.CriticalPlugin)
                        if (!(pluginInitResult = DALRegistry.RegisteredPlugins[plugReg.RuntimeRegUId].Instance.IsInitialized()).Success)
                            if (pluginInitResult.HasErrors(true, typeof(System.Transactions.TransactionException)))
                                throw new DALFInitializationException(pluginInitResult.GetErrors(true, typeof(System.Transactions.TransactionException))[0],
                                                                DALResource.DTCNotConfigured);
                            else
                                plugRegs.Add(plugReg);
                }
                catch (Exception ex)
                {
                    res.Add(ex);
                }
            }
            return res;
        }

        #endregion
        #region Zestymulowanie inicjalizacji plugin'ów z obslugą UI

        /// <summary>
        /// First tries to initialize plugins with the given parameters. Critical user-configured
        /// plugins still not initialized then need user configuration; without any handler that
        /// becomes an exception recorded in the result. Each round lets the handler edit
        /// parameters, reinitializes and rechecks the remaining plugins, for at most three rounds.
        /// The last plugin initialization result is merged at the end.
        /// </summary>
        public static IResult InitializeDALPluginsWithUI(DALPluginsParametersByGuid pluginsParams)
        {
            CResult res = new CResult(DALResource.InitializeDALPlugins);
            if (!res || !res.Check(Initialize()))
                return res;
            // Kept unchecked here so it can be passed to the configuration handler and merged at
            // the end.
            IResult pluginsInitResult = InitializeDALPlugins(pluginsParams);
            try
            {
                List<IDALPluginRegistration> notInitializedPluginsWithParameters;
                if (!res.Check(GetNotInitializedPlugins(out notInitializedPluginsWithParameters)))
                    return res;
                if (notInitializedPluginsWithParameters.Count > 0)
                {
                    if (_HasConfigurationHandler() == false)
                    {
                        // Jeœli nie ma handlera na wpisywanie parametrów przez usera, to paniczka.
                        throw new DALException(DALResource.CantInitializeDALLayerWithoutConnectionParamsConfiguration);
                    }
                    else
                    {
                        // Odpalamy interakcjê z userem na temat parametrów tak d³ugo, a¿ siê uda, lub 3 razy. 
                        for (int numberOfTries = 0; notInitializedPluginsWithParameters.Count > 0 && numberOfTries < 3; numberOfTries++)
                        {
                            // Example: if one plugin still fails after every round, rounds 0, 1
                            // and 2 run and the loop ends with that plugin left. Its failure
                            // reaches the caller through pluginsInitResult.
                            if (!res.Check(_ConfigureDALPlugins(notInitializedPluginsWithParameters, pluginsInitResult)))
                                return res;
                            // Reinitializes without per-call parameters, so only what is already
                            // stored for each plugin is used.
                            pluginsInitResult = InitializeDALPlugins(null);
                            if (!res.Check(GetNotInitializedPlugins(notInitializedPluginsWithParameters, out notInitializedPluginsWithParameters)))
                                return res;
                        }
                    }
                }
                res.Check(pluginsInitResult);
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        /// <summary>
        /// Runs a configuration round on demand, passing no plugin list and no initialization
        /// result to the handler.
        /// </summary>
        public static IResult ConfigureDALPlugins()
        {
            CResult res = new CResult("ConfigureDALPlugins");
            if (!res || !res.Check(Initialize()))
                return res;
            try
            {
                res.Check(_ConfigureDALPlugins(null, null));
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        /// <summary>
        /// Needs a configuration handler; without one, the result carries an error and an info
        /// entry. Each call starts from a new UI configuration and lets ConfigurationInProgress
        /// listeners fill it. It then calls the DALConfigurationRequired handler when set, else the
        /// obsolete handler. A failed result from the former adds an info message. False from the
        /// latter throws DALPluginNotConfiguredException naming the first not-initialized plugin,
        /// or null when the list is null or empty.
        /// </summary>
        private static IResult _ConfigureDALPlugins(List<IDALPluginRegistration> notInitializedPlugins, IResult pluginsInitializationResult)
        {
            CResult res = new CResult("_ConfigureDALPlugins");

            if (!_HasConfigurationHandler())
            {
                res.Add(new DALException(DALResource.NoDALConfigurationHandler));
                res.AddInfo(DALResource.NoDALConfigurationHandler);
                return res;
            }

            SessionData.DALUIConfiguration = new DALUIConfiguration();

            if (!res.Check(OnConfigurationInProgress()))
                return res;

            if (SessionData.DALConfigurationRequiredHandler != null)
            {
                DALConfigurationRequiredEventArgs args = new DALConfigurationRequiredEventArgs(notInitializedPlugins, pluginsInitializationResult, SessionData.DALUIConfiguration);
                if (!res.Check(SessionData.DALConfigurationRequiredHandler(args)))
                {
                    res.AddInfo(DALResource.DALLayerConnectionParamsConfigurationNotSucceeded);
                    return res;
                }
            }
            else
            {
                // Zestymuluj wpisywanie przez usera parametrów po³¹czenia z DAL.
                if (!SessionData.ConfigurationRequiredHandler(SessionData.DALUIConfiguration))
                    throw new DALPluginNotConfiguredException(DALResource.DALLayerConnectionParamsConfigurationNotSucceeded, notInitializedPlugins != null && notInitializedPlugins.Count > 0 ? notInitializedPlugins[0].Instance : null);
            }

            return res;
        }

        #endregion

        #region Inicjalizacja zestawu plugin'ów

        /// <summary>
        /// Stores main-plugin parameters derived from the configured database info, then
        /// initializes the critical user-configured plugins that are not yet initialized.
        /// </summary>
        public static IResult InitializeMainDALPlugin(IConfiguredDatabaseInfo confDBInfo)
        {
            CResult res = new CResult(DALResource.InitializeDALPlugins);
            if (!res || !res.Check(Initialize()))
                return res;
            try
            {
                if (!res.Check(FDALPlugin.SetMainPluginParametersFromConfiguredDatabases(confDBInfo)))
                    return res;
                if (!res.Check(InitializeDALPlugins(null)))
                    return res;
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        /// <summary>
        /// Same flow as InitializeMainDALPlugin, but it takes explicit parameter holders for the
        /// main plugin instead of configured database info.
        /// </summary>
        public static IResult InitializeMainDALPlugins(DALPluginParameterHolderList paramsHolderList)
        {
            CResult res = new CResult(DALResource.InitializeDALPlugins);
            if (!res || !res.Check(Initialize()))
                return res;
            try
            {
                res.CheckAndVerify(FDALPlugin.SetMainPluginParameters(paramsHolderList));
                if (!res.Check(InitializeDALPlugins(null)))
                    return res;
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        /// <summary>
        /// Applies optional per-plugin parameters, propagates shared parameters, then initializes
        /// each critical user-configured plugin that is not initialized. A failure while setting or
        /// propagating stops the call. Failures of single plugins are collected and the loop keeps
        /// going, so one broken plugin does not block the others.
        /// </summary>
        public static IResult InitializeDALPlugins(DALPluginsParametersByGuid pluginsParams)
        {
            CResult res = new CResult(DALResource.InitializeDALPlugins);
            if (!res || !res.Check(Initialize()))
                return res;
            try
            {
                // Ustawienie parametrów pre plugin z zestawu
                if (pluginsParams != null)
                    res.Check(FDALPlugin.SetPluginsParameters(pluginsParams));

                if (!res)
                    return res;

                if (!res.Check(PropagatePluginsParameters()))
                    return res;

                // Inicjalizacja pluginów niezainicjalizowanych.
                List<IDALPluginRegistration> notInitPlugs;
                res.Check(GetNotInitializedPlugins(out notInitPlugs));
                if (!res)
                    return res;

                foreach(IDALPluginRegistration plugReg in notInitPlugs)
                {
                    DALPluginParameterHolderList pluginParams = null;
                    // TryGetValue leaves pluginParams null when this plugin has no entry.
                    // InitializeDALPlugin then uses stored parameters or initializes without
                    // parameters.
                    if (pluginsParams != null)
                        pluginsParams.TryGetValue(plugReg.RuntimeRegUId, out pluginParams);
                    res.Check(InitializeDALPlugin(plugReg.RuntimeRegUId, pluginParams));
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        /// <summary>
        /// Initializes every registered plugin, not only the critical ones that are not
        /// initialized, with no explicit parameters, and stops at the first failure.
        /// </summary>
        public static IResult InitializeDALPlugins()
        {
            CResult res = new CResult(DALResource.InitializeDALPlugins);
            if (!res || !res.Check(Initialize()))
                return res;

            try
            {
                foreach (Guid plugRegKey in DALRegistry.RegisteredPlugins.Keys)
                {
                    if (!res.Check(InitializeDALPlugin(plugRegKey, null)))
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
        /// Releases resources, then clears the parameters of every registered plugin and traces its
        /// disconnect. The trace needs a successful result so far and either a provider that was
        /// initialized or a label longer than one character; empty server and database give a lone
        /// dot of length 1, so no trace. A failed earlier step keeps res failed, so no later
        /// disconnects are traced. A failed parameter lookup throws and ends the loop.
        /// </summary>
        public static IResult DeinitializeDALPlugins()
        {
            CResult res = new CResult(DALResource.InitializeDALPlugins);
            try
            {
                // Deinicjalizuje wszystkie plugin'y z rejestru
                res.Check(ReleaseAllResources());
                foreach (IDALPluginRegistration plugReg in DALRegistry.RegisteredPlugins.Values)
                {
                    bool ProviderWasInitialized = plugReg.Instance.IsInitialized().Success;

                    DALPluginParameterHolderList pluginParams;
                    CResult.Verify(FDALPlugin.GetCurrentParameters(plugReg.RuntimeRegUId, out pluginParams));
                    string dalConnectionName = string.Join(".", pluginParams.GetHoldedStringValue("SQLServer"), pluginParams.GetHoldedStringValue("Database"));

                    res.Check(FDALPlugin.SetPluginParametersEmpty(plugReg.RuntimeRegUId));

                    if (res)
                        if (ProviderWasInitialized || dalConnectionName.Length > 1)
                            FTrace.TraceInfoEvent("DALPlugin.Disconnected", DALResource.PluginDisconnected,
                                plugReg.InstanceName, dalConnectionName);
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        #endregion
        #region Dostarczenie parametrów plugin'om z rejestru niezdefiniowanym w zestawie

        /// <summary>
        /// A plugin with a non-empty ParamsRegUId takes its parameters from that other registration
        /// and gets them through SetParameters; null parameters are skipped. The first failed
        /// lookup or set stops the method.
        /// </summary>
        public static IResult PropagatePluginsParameters()
        {
            CResult res = new CResult(DALResource.PropagatePluginsParameters);
            if (!res || !res.Check(Initialize()))
                return res;

            try
            {
                // Ustawienie parametrów dla pluginów, gdzie parametry nie zosta³y ustawione, ale te które je mia³y wczeœniej zosta³y ustawione...
                foreach (IDALPluginRegistration plugReg in DALRegistry.RegisteredPlugins.Values)
                {
                    if (plugReg.ParamsRegUId != Guid.Empty)
                    {
                        DALPluginParameterHolderList pluginParams;
                        if (!res.Check(FDALPlugin.GetCurrentParameters(plugReg.ParamsRegUId, out pluginParams)))
                            return res;
                        if (pluginParams != null)
                        {
                            if (! res.Check(plugReg.Instance.SetParameters(pluginParams)))
                                return res;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        #endregion
        #region Incializacja pojedynczego plugin'a i OnDataBaseCreated

        /// <summary>
        /// Initializes one registered plugin. When the registration points to another parameter
        /// registration, those stored parameters replace pluginParams. The plugin is then
        /// initialized with parameters, or without them when none are available. On success
        /// PluginInitialized fires. If the plugin's result data holds DataBaseCreated_DataBase,
        /// DataBaseCreated also fires with that name and the DataBaseCreated_Server value.
        /// </summary>
        public static IResult InitializeDALPlugin(Guid id, DALPluginParameterHolderList pluginParams)
        {
            CResult res = new CResult(DALResource.InitializeDALPlugin);
            if (!res || !res.Check(Initialize()))
                return res;

            try
            {
                // Inicjalizacja wskazanego pluginu
                IDALPluginRegistration plugReg = DALRegistry.RegisteredPlugins[id];
                if (plugReg.ParamsRegUId != Guid.Empty)
                    res.CheckAndVerify(FDALPlugin.GetCurrentParameters(plugReg.ParamsRegUId, out pluginParams));

                if (pluginParams != null)
                {
                    if (! res.Check(plugReg.Instance.Initialize(pluginParams)))
                        return res;
                }
                else
                {
                    if (! res.Check(plugReg.Instance.Initialize()))
                        return res;
                }

                // Pluginy ju¿ s¹ zainicalizowane, wiêc mo¿na oddelegowaæ nasze Initialized zdarzenie
                if (res)
                    OnPluginInitialized(plugReg);

                // Wywo³aj zdarzenie utworzenia nowej bazy danych
                if (res && res.ResultData.ContainsKey("DataBaseCreated_DataBase"))
                    OnDataBaseCreated(
                        (string)res.ResultData["DataBaseCreated_Server"],
                        (string)res.ResultData["DataBaseCreated_DataBase"]);
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        #endregion

        #region Walidacja parametrów konfiguracyjnych poszczególnych i wszystkich plugin'ów

        /// <summary>
        /// Looks up the registration and hands validation to the plugin instance; lookup and
        /// validation errors end up in the result.
        /// </summary>
        public static IResult ValidatePluginParameters(Guid g, DALPluginParameterHolderList pluginParams)
        {
            CResult res = new CResult(DALResource.ValidatePluginParameters);

            if (! res || ! res.Check(Initialize()))
                return res;

            try
            {
                IDALPluginRegistration plugReg = DALRegistry.RegisteredPlugins[g];
                res.Check(plugReg.Instance.ValidateParameters(pluginParams));
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        /// <summary>
        /// Validates each entry separately so that one bad entry does not hide the others. An entry
        /// whose registration is null is reported as an inconsistency and skipped.
        /// ValidatePluginParameters calls Initialize again, which returns at once after the first
        /// successful run.
        /// </summary>
        public static IResult ValidatePluginsParameters(DALPluginsParametersByGuid pluginsParams)
        {
            CResult res = new CResult(DALResource.ValidatePluginParameters);
            if (!res || !res.Check(Initialize()))
                return res;

            foreach (KeyValuePair<Guid, DALPluginParameterHolderList> item in pluginsParams)
            {
                try
                {
                    IDALPluginRegistration plugReg = DALRegistry.RegisteredPlugins[item.Key];
                    if (plugReg == null)
                    {
                        res.Add(new DALFInitializationException(DALResource.CriticalRunTimeDataInconsystence));
                        continue;
                    }
                    res.Check(ValidatePluginParameters(item.Key, item.Value));
                }
                catch (Exception ex)
                {
                    res.Add(ex);
                }
            }
            return res;
        }

        #endregion

        #region Zwalnianie zasobów

        /// <summary>
        /// Sends the reserved release-all command with an empty DataSet. Deinitialize and
        /// DeinitializeDALPlugins call it before plugins are torn down.
        /// </summary>
        public static IResult ReleaseAllResources()
        {
            CResult res = CResult.New("ReleaseAllResources");
            try
            {
                CDALRequest request = new CDALRequest("EVRIVIKReservedCommandReleaseAllResources", new DataSet());
                res.Check(DALFExec.ExecuteCmd(request));
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        #endregion
        #endregion


        /// <summary>
        /// Background task started at log-on. It reads the database server properties and traces
        /// them at Verbose level, one key and value per line separated by two tabs. When reading
        /// fails, it traces the failure description at Information level instead. FirmLoggedOff
        /// waits on this call's handle.
        /// </summary>
        private static void _InfoSnapshot(object sender, EventArgs args)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine();
            ServerProperties properties;
            IResult res = new CResult(FDatabase.GetServerProperties(out properties));
            if (res.Success)
            {
                sb.AppendLine("DB Server Info: ");
                foreach (string k in properties.Keys)
                {
                    sb.AppendLine(String.Format("{0}:\t\t{1}", k, properties[k]));
                }
                sb.AppendLine();
                
                FTrace.TraceEvent(EVRIVIKTraceEventType.Verbose, "DAL.Information", sb.ToString());
            }
            else
            {
                FTrace.TraceEvent(EVRIVIKTraceEventType.Information, "DAL.Information", EVRIVIKUtility.FormatString("Cannot create snapshot: '{0}'", res.FinishedOperationDescription));
            }
        }
    }
}
