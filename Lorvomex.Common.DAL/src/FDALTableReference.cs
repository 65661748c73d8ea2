using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Resources;

namespace Lorvomex.Common.DAL {
    /// <summary>
    /// Klasa obsługująca usługę references, służy do referowania rekordów tabel przez wiele aplikacji
    /// </summary>
    [Obsolete("Użycie referencji zostało wyłączone")]
    [ObsoleteFrom("12.0.32.0")]
    public static class FDALTableReference {
        /// <summary>
        /// Suffix that GetRefTableName appends to a client table name.
        /// </summary>
        public const string _Ref = "Ref";
        public const string _App = "App";

        /// <summary>
        /// Name of a virtual column present in tables configured for references.
        /// </summary>
        const string _IsReferenceTable = "IsReferenceTable"; // nazwa kolumny wirtualnej dostaraczonej w dyskretnie skonfigurowanych tabelach
        static readonly int _AppLen;

        static FDALTableReference () {
            // The 36 comes from Guid.Empty in "D" format: 32 hex digits plus 4 hyphens. That
            // length caps application identifiers in TruncateApp.
            _AppLen = Guid.Empty.ToString("D").Length;
        }

        /// <summary>
        /// The body is empty, but calling any static member first runs the static constructor. That
        /// guarantees _AppLen is set before use.
        /// </summary>
        public static void StaticConstruct () {
        }

        /// <summary>
        /// Handler zdarzenia FCommonServer.SessionOpened
        /// </summary>
        /// <param name="sender">Źródło zdarzenia</param>
        /// <param name="e">Argumenty zdarzenia</param>
        static void FCommonServer_SessionOpened (object sender, SessionArgs e) {
        }

        /// <summary>
        /// Obsługa zdarzenia FirmLoggingOff
        /// </summary>
        /// <param name="sender">Źródło zdarzenia</param>
        /// <param name="args">Argumenty zdarzenia</param>
        /// <returns>Rezultat operacji</returns>
        static IResult FApplication_FirmLoggingOff (object sender, EventArgs args) {
            // On firm log-off, the DataSet held in the current session is passed to SaveDataSet.
            // Touching m_SessionData here creates session data if there was none.
            return SaveDataSet(m_SessionData.m_DSReferences);
        }

        /// <summary>
        /// Obsługa zdarzenia FirmLoggedOn
        /// </summary>
        /// <param name="sender">Źródło zdarzenia</param>
        /// <param name="args">Argumenty zdarzenia</param>
        /// <returns>Rezultat operacji</returns>
        static IResult FApplication_FirmLoggedOn (object sender, EventArgs args) {
            return CheckAndLoadDataSet();
        }

        /// <summary>
        /// Inicjalizacja serwisu 
        /// </summary>
        /// <returns>Rezultat operacji</returns>
        public static CResult Initialize () {
            CResult result = CResult.New(DALResource.ServiceInitialization);
            return result;
        }

        /// <summary>
        /// Dezinicjalizacja serwisu
        /// </summary>
        /// <returns>Rezultat operacji</returns>
        public static CResult Deinitialize () {
            CResult result = CResult.New(DALResource.ServiceDeinitialization);
            return result;
        }

        static IResult CheckAndLoadDataSet () {
            CResult result = CResult.New("CheckAndLoadDataSet");
            return result;
        }

        static string _DataSetConfig {
            // The configuration key is built from the class name, giving
            // "FDALTableReference.DataSet". Renaming the class changes the key that FConfigDB
            // reads.
            get { return typeof(FDALTableReference).Name + ".DataSet"; }
        }

        static IResult LoadDataSet (out DataSet ds) {
            CResult result = CResult.New("LoadDataSet");
            // The out DataSet comes from FConfigDB under the key from _DataSetConfig, and its
            // result is merged into this one.
            return result.Check(FConfigDB.LoadData(_DataSetConfig, out ds));
        }

        static IResult SaveDataSet (DataSet ds) {
            // Validates only that ds is non-null and returns that validation result.
            CResult result = EVRIVIKParamsValidator.Validate("SaveDataSet", new CParamValidator("ds", ds));
            return result;
        }

        static SessionData m_SessionData {
            get {
                // Renaming the class changes this key, so data stored under the old name is no
                // longer found.
                string name = typeof(FDALTableReference).Name;
                // The session store is keyed by the class name. The first access in a session
                // creates a fresh SessionData, and later accesses in the same session return that
                // instance.
                SessionData data = FCommonServer.CurrentSession.GetData<SessionData>(name);
                if (data == null) {
                    data = new SessionData();
                    FCommonServer.CurrentSession[name] = data;
                }
                return data;
            }
        }

        private class SessionData {
            public bool m_Initializing;
            /// <summary>
            /// This starts as a result carrying a not-initialized exception, so the session reads
            /// as not initialized until it is replaced.
            /// </summary>
            public CResult m_Initialized = new CResult(typeof(FDALTableReference).Name, new EVRIVIKNotInitializedException());
            public Dictionary<string, DataTable> m_ReferenceTables;
            public Dictionary<DataTable, ICollection<Guid>> m_StartedTables;
            public DataSet m_DSReferences;
            public bool m_DataSetLoaded;
            public bool m_PluginService = true;

            public SessionData () {
                // Calls Clear so the collections and the DataSet are non-null as soon as the
                // object exists.
                Clear();
            }

            /// <summary>
            /// Replaces the collections and the DataSet with new empty instances and resets
            /// m_DataSetLoaded. It leaves m_Initializing, m_Initialized and m_PluginService
            /// unchanged.
            /// </summary>
            public void Clear () {
                m_ReferenceTables = new Dictionary<string, DataTable>();
                m_StartedTables = new Dictionary<DataTable, ICollection<Guid>>();
                m_DSReferences = new DataSet("DSReferences");
                m_DataSetLoaded = false;
            }
        }
        /// <summary>
        /// Pobiera nazwę dla tabeli referencji do kliented props. ext. na podstawie tabeli danych klienta
        /// </summary>
        /// <param name="dtClient">Tabela danych klienta</param>
        /// <returns>Nazwa dla tabeli referencji</returns>
        public static string GetRefTableName (string dtClientName) {
            // Appends "Ref": "Orders" becomes "OrdersRef". In C#, a null name concatenates to just
            // "Ref".
            return dtClientName + _Ref;
        }

        /// <summary>
        /// Pobiera konfigurację złączenia parent-child dla tabeli klienta i referencji do niej jeśli tabele poprawne i implementuje właściwy interface
        /// </summary>
        /// <param name="dtClient">Tabela klienta</param>
        /// <param name="join">Obiekt z definicją złączenia</param>
        /// <returns>Informacje o rezultacie wykonania metody</returns>
        public static IResult GetJoinForApp (DataTable dtClient, SSJoinType joinType, out IJoinCriteria join) {
            CResult result = EVRIVIKParamsValidator.Validate("GetJoinForApp", new CParamValidator("dtClient", dtClient));
            // join is always null on return, whatever the validation outcome.
            join = null;
            return result;
        }

        /// <summary>
        /// Pobiera konfigurację złączenia parent-child dla tabeli klienta i referencji do niej
        /// </summary>
        /// <param name="dtClient">Tabela klienta</param>
        /// <param name="join">Obiekt z definicją złączenia</param>
        /// <returns>Informacje o rezultacie wykonania metody</returns>
        public static IResult GetJoin (DataTable dtClient, SSJoinType joinType, out IJoinCriteria join) {
            CResult result = EVRIVIKParamsValidator.Validate("GetJoin", new CParamValidator("dtClient", dtClient));
            // join is always null on return, whatever the validation outcome.
            join = null;
            return result;
        }

        /// <summary>
        /// Pobiera tabelę referencji na podstawie tabeli danych
        /// </summary>
        /// <param name="dtClient">Tabela danych</param>
        /// <param name="dtReference">Tabela referencji</param>
        /// <returns>Informacje o rezultacie wykonania akcji</returns>
        static IResult PrepareReferenceTable (DataTable dtClient, out DataTable dtReference) {
            CResult result = EVRIVIKParamsValidator.Validate("PrepareReferenceTable", new CParamValidator("dtClient", dtClient));
            // dtReference is always null on return.
            dtReference = null;
            return result;
        }

        /// <summary>
        /// Sprawdza czy kolumna prymitywna /niepochodna (key) wchodząca w PK tabeli
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        static bool CheckColumnForReference (DataColumn c) {
            // Always returns false, so no column qualifies.
            return false;
        }

        /// <summary>
        /// Pobiera konfigurację referencji (parent-child) dla tabeli klienta i referencji
        /// </summary>
        /// <param name="dtClient">Tabela klienta</param>
        /// <param name="dtReference">Tabela referencji</param>
        /// <returns>Informacje o rezultacie wykonania akcji</returns>
        static IResult _GetReferenceTable (DataTable dtClient, out DataTable dtReference) {
            CResult result = EVRIVIKParamsValidator.Validate("_GetReferenceTable", new CParamValidator("dtClient", dtClient));
            dtReference = null;
            return result;
        }

        static void ClearReferenceTableCache () {
        }

        static void ClearReferenceTableCache (string tableName) {
        }

        /// <summary>
        /// Pobiera tabelę referencji dla niej na podstawie tabeli danych
        /// </summary>
        /// <param name="dtClient">Tabela danych</param>
        /// <param name="dtReference">Tabela referencji</param>
        /// <returns>Informacje o rezultacie wykonania metody</returns>
        public static IResult GetReferenceTable (DataTable dtClient, out DataTable dtReference) {
            CResult result = EVRIVIKParamsValidator.Validate("GetReferenceTable", new CParamValidator("dtClient", dtClient));
            // dtReference is always null on return, so callers must handle a null table.
            dtReference = null;
            return result;
        }

        /// <summary>
        /// Sprawdza czy plugin jest serwisem referencji tabel
        /// </summary>
        /// <param name="plugin"></param>
        /// <returns></returns>
        static bool IsPluginTableReferenceService (IDALPlugin plugin) {
            // A null plugin throws here. Matches the same reserved command name that
            // InstallTableReferenceService sends.
            return plugin.ServedCommands.Contains("EVRIVIKReservedCommandInstallTableReferenceService");
        }

        /// <summary>
        /// Instaluje usługę referencji dla nowo zainstalowanej tabeli
        /// </summary>
        /// <param name="dtClient"></param>
        /// <param name="plugin"></param>
        /// <returns></returns>
        internal static IResult OnInstalledClientTable (DataTable dtClient, IDALPlugin plugin) {
            // Both dtClient and plugin must be non-null.
            CResult result = EVRIVIKParamsValidator.Validate("OnInstalledClientTable", new CParamValidator("dtClient", dtClient), new CParamValidator("plugin", plugin));
            return result;
        }

        /// <summary>
        /// Deinstaluje usługę referencji dla odinstalowywaneej tabeli
        /// </summary>
        /// <param name="dtClient"></param>
        /// <param name="plugin"></param>
        /// <returns></returns>
        internal static IResult OnUnInstallingClientTable (DataTable dtClient, IDALPlugin plugin) {
            // Both dtClient and plugin must be non-null.
            CResult result = EVRIVIKParamsValidator.Validate("OnUnInstallingClientTable", new CParamValidator("dtClient", dtClient), new CParamValidator("plugin", plugin));
            return result;
        }

        /// <summary>
        /// Instaluje referencje do tabel dla tabeli
        /// </summary>
        /// <param name="dtClient">Tabela</param>
        /// <param name="plugRegs">Pluginy do zainstalowania</param>
        /// <returns>Rezultat operacji</returns>
        public static IResult InstallTableReferenceService (DataTable dtClient, params IDALPluginRegistration[] plugRegs) {
            CResult result = EVRIVIKParamsValidator.Validate("InstallTableReferenceService", new CParamValidator("dtClient", dtClient));
            try {
                ICollection regs;
                // A null or empty plugRegs means every plugin in DALRegistry is considered, not
                // none.
                if (plugRegs == null || plugRegs.Length == 0) {
                    regs = DALRegistry.RegisteredPlugins.Values;
                } else {
                    regs = plugRegs;
                }
                foreach (IDALPluginRegistration reg in regs) {
                    IDALPlugin plugin = reg.Instance;
                    // Only plugins that list the reserved command receive it, and the others are
                    // skipped without a message. The command string must match the one in
                    // IsPluginTableReferenceService.
                    if (plugin.ServedCommands.Contains("EVRIVIKReservedCommandInstallTableReferenceService")) {
                        // Each plugin's result is merged into result and the loop moves on, so one
                        // plugin's error does not stop the rest.
                        result.Check(DALExec.Execute(new CDALIntRequest("EVRIVIKReservedCommandInstallTableReferenceService", dtClient), plugin));
                    }
                }
            }
            catch (Exception e) {
                result.Add(e);
            }
            return result;
        }

        public static IResult InstallTableReferenceService (params IDALPluginRegistration[] plugRegs) {
            CResult result = EVRIVIKParamsValidator.Validate("InstallTableReferenceService");
            return result;
        }

        /// <summary>
        /// Dezinstaluje referencje do tabel dla tabeli
        /// </summary>
        /// <param name="dtClient">Tabela</param>
        /// <param name="plugRegs">Pluginy do odinstalowania</param>
        /// <returns>Rezultat operacji</returns>
        public static IResult UnInstallTableReferenceService (DataTable dtClient, params IDALPluginRegistration[] plugRegs) {
            CResult result = EVRIVIKParamsValidator.Validate("UnInstallTableReferenceService", new CParamValidator("dtClient", dtClient));
            return result;
        }

        /// <summary>
        /// Dezinstaluje referencje do tabel 
        /// </summary>
        /// <param name="plugRegs">Pluginy do odinstalowania</param>
        /// <returns>Rezultat operacji</returns>
        public static IResult UnInstallTableReferenceService (params IDALPluginRegistration[] plugRegs) {
            CResult result = EVRIVIKParamsValidator.Validate("UnInstallTableReferenceService");
            return result;
        }

        private static string TruncateApp (string app) {
            // Keeps at most the first _AppLen (36) characters. A 40-character id becomes its first
            // 36, and a shorter id is returned whole. A null app throws at app.Length.
            return app.Substring(0, app.Length < _AppLen ? app.Length : _AppLen);
        }

        /// <summary>
        /// Pobiera identyfikator aplikacji
        /// </summary>
        /// <returns>Identyfikator</returns>
        public static string GetApp () {
            // Every caller that identifies the current application through GetApp gets the same
            // value, at most 36 characters long.
            return TruncateApp(FApplication.InstanceId);
        }

        /// <summary>
        /// Sprawdza czy rekord tabeli zablokowany przez aplikację
        /// </summary>
        /// <param name="dt">Tabela danych</param>
        /// <param name="guid">Guid sprawdzanego rekordu</param>
        /// <param name="apps">Identyfikator aplikacji innych niż aplikacja uruchomiona</param>
        /// <returns>Rezultat operacji</returns>
        public static IResult _GetTableReference (DataTable dt, Guid guid, bool skipThisInstance, out string strApps) {
            CResult result = new CResult("ValidateDataEventHandler");
            // strApps is set to an empty string, not null.
            strApps=string.Empty;
            return result;
        }

        public static IResult _GetTableReference (DataTable dt, Guid guid, out List<string> apps) {
            CResult result = EVRIVIKParamsValidator.Validate("_GetTableReference",
                new CParamValidator("dt", dt),
                new CParamValidator("guid", guid, Guid.Empty)
                );
            // apps is set to null on return.
            apps = null;
            return result;
        }

        public static IResult GetTableReference (DataTable dt, out List<Guid> guids) {
            // Wraps the current application's truncated id in a one-element collection, so only
            // references held by this application are asked for.
            return _GetTableReference(dt, new string[] { GetApp() }, out guids);
        }

        public static IResult IsTableReference (DataTable dt, Guid guid, out bool reference) {
            CResult result = EVRIVIKParamsValidator.Validate("IsTableReference",
                new CParamValidator("dt", dt),
                new CParamValidator("guid", guid, Guid.Empty));
            // reference is set to false on return.
            reference = false;
            return result;
        }

        public static IResult GetTableReference (DataTable dt, ICollection<Guid> checkGuids, ICollection<string> apps, out IList havingGuids) {
            CResult result = EVRIVIKParamsValidator.Validate("GetTableReference", new CParamValidator("dt", dt));
            // havingGuids is set to null on return.
            havingGuids = null;
            return result;
        }

        /// <summary>
        /// Pobiera tabelę zawierającą rekordy referencji z tabeli danych
        /// </summary>
        /// <param name="dt">Tabela klienta</param>
        /// <param name="guids">Obiekty poszukiwane</param>
        /// <param name="apps">Identyfikatory aplikacji</param>
        /// <param name="dtRef">Tabela referencji</param>
        /// <returns>Informacje o rezultacie wykonania metody</returns>
        private static IResult _GetTableReference (DataTable dt, ICollection<Guid> guids, ICollection<string> apps, out DataTable dtRef) {
            CResult result = EVRIVIKParamsValidator.Validate("_GetTableReference",
                new CParamValidator("dt", dt));
            // dtRef is set to null on return.
            dtRef = null;
            return result;
        }

        /// <summary>
        /// apps must be non-null and contain at least one entry.
        /// </summary>
        public static IResult _GetTableReference (DataTable dt, ICollection<string> apps, out List<Guid> guids) {
            CResult result = EVRIVIKParamsValidator.Validate("_GetTableReference",
                new CParamValidator("dt", dt),
                new CParamValidator("apps", apps != null && apps.Count > 0));
            guids = null;
            return result;
        }

        /// <summary>
        /// guids must be non-null and contain at least one entry.
        /// </summary>
        public static IResult _GetTableReference (DataTable dt, ICollection<Guid> guids, out List<string> apps) {
            CResult result = EVRIVIKParamsValidator.Validate("_GetTableReference",
                new CParamValidator("dt", dt),
                new CParamValidator("guids", guids != null && guids.Count > 0));
            apps = null;
            return result;
        }

        public static IResult _GetTableReference (DataTable dt, ICollection<Guid> guids, out Dictionary<Guid, List<string>> apps) {
            CResult result = EVRIVIKParamsValidator.Validate("_GetTableReference",
                new CParamValidator("dt", dt),
                new CParamValidator("guids", guids, guids != null && guids.Count > 0));
            // Unlike the other overloads, apps is set to an empty dictionary rather than null, so
            // callers can enumerate it without a null check.
            apps = new Dictionary<Guid, List<string>>();
            return result;
        }

        public static IResult _GetTableReference (DataTable dt, ICollection<IJoinCriteria> xtraJoins, ICollection<ICondition> xtraConds, out Dictionary<Guid, List<string>> apps) {
            // xtraConds is checked only by the plain validator, without the non-empty condition
            // used by the neighbouring overloads.
            CResult result = EVRIVIKParamsValidator.Validate("_GetTableReference",
                new CParamValidator("dt", dt),
                new CParamValidator("xtraConds", xtraConds));
            apps = null;
            return result;
        }

        /// <summary>
        /// xtraConds must be non-null and non-empty, while xtraJoins is not validated.
        /// </summary>
        public static IResult _GetTableReference (DataTable dt, ICollection<IJoinCriteria> xtraJoins, ICollection<ICondition> xtraConds, out List<string> apps) {
            CResult result = EVRIVIKParamsValidator.Validate("_GetTableReference",
                new CParamValidator("dt", dt),
                new CParamValidator("xtraConds", xtraConds, xtraConds != null && xtraConds.Count > 0));
            apps = null;
            return result;
        }

        public static IResult _GetTableReference (DataTable dt, ICollection<IJoinCriteria> xtraJoins, ICollection<ICondition> xtraConds, out List<Guid> guids) {
            CResult result = EVRIVIKParamsValidator.Validate("_GetTableReference",
                new CParamValidator("dt", dt),
                new CParamValidator("xtraConds", xtraConds, xtraConds != null && xtraConds.Count > 0));
            guids = null;
            return result;
        }

        /// <summary>
        /// Sprawdza czy zestaw rekordów danej tabeli jest zablokowany przez bierzącą aplikację
        /// </summary>
        /// <param name="dt">Tabela danych</param>
        /// <param name="xtraConds">Dyskretyzacja warunków poszukiwania</param>
        /// <param name="count">Liczba referencji</param>
        /// <returns>Informacje o rezultacie wykonania metody</returns>
        public static IResult GetTableReferencesThisAppCount (DataTable dt, ICollection<IJoinCriteria> xtraJoins, ICollection<ICondition> xtraConds, out int count) {
            CResult result = EVRIVIKParamsValidator.Validate("GetTableReferencesThisAppCount",
                new CParamValidator("dt", dt)
                );
            // count is set to -1, which is distinct from any real count of zero or more.
            count = -1;
            return result;
        }

        public static IResult ResolveRefConstraintException (CResult result, string objectName, Guid Id, DataTable table) {
            CResult res = new CResult("ResolveRefConstraintException");
            return res;
        }

        /// <summary>
        /// Dodaje referencje guidów do bazy danych
        /// </summary>
        /// <param name="dt">Tabela danych dla której tworzona jest referencja</param>
        /// <param name="guids">Lista identyfikatorów rekordów do zarezerwowania</param>
        /// <returns>Informacje o wykonniu metody</returns>
        public static IResult AddTableReference (DataTable dt, ICollection<Guid> guids) {
            // Passes FApplication.InstanceId as is, without the truncation to 36 characters that
            // GetApp applies. DeleteTableReference passes GetApp(), so the two identifiers differ
            // when the instance id is longer than 36.
            return _AddTableReference(dt, guids, new string[] { FApplication.InstanceId });
        }

        public static IResult _AddTableReference (DataTable dt, Guid guid, ICollection<string> apps) {
            // Wraps the single guid in a one-element array so the collection overload's validation
            // applies.
            return _AddTableReference(dt, new Guid[] { guid }, apps);
        }

        public static IResult _AddTableReference (DataTable dt, ICollection<Guid> guids, ICollection<string> apps) {
            // dt must be non-null, and guids and apps must both be non-null and non-empty, or
            // validation reports an error.
            CResult result = EVRIVIKParamsValidator.Validate(DALResource.AddTableReference,
                new CParamValidator("dt", dt),
                new CParamValidator("guids", guids, guids != null && guids.Count > 0),
                new CParamValidator("apps", apps, apps != null && apps.Count > 0));
            return result;
        }

        private static IResult __AddTableReference (DataTable dt, ICollection<Guid> guids, ICollection<string> apps) {
            CResult result = new CResult(DALResource.AddTableReference);
            return result;
        }

        /// <summary>
        /// Matches the signatures of __AddTableReference and __DeleteTableReference for guid and
        /// application lists.
        /// </summary>
        private delegate IResult AddDeleteTableReferenceDelegate (DataTable dt, ICollection<Guid> guids, ICollection<string> apps);
        /// <summary>
        /// Matches the signature of __DeleteTableReference that takes join criteria and conditions.
        /// </summary>
        private delegate IResult AddDeleteTableReferenceJCDelegate (DataTable dt, ICollection<IJoinCriteria> xtraJoins, ICollection<ICondition> xtraConds);

        /// <summary>
        /// Usuwa referencje guidów z bazy danych
        /// </summary>
        /// <param name="dt">Tabela danych dla której usuwana jest referencja</param>
        /// <param name="guids">Lista identyfikatorów rekordów do usunięcia rezerwacji</param>
        /// <returns>Informacje o wykonniu metody</returns>
        public static IResult DeleteTableReference (DataTable dt, ICollection<Guid> guids) {
            // Uses the truncated GetApp() identifier, unlike AddTableReference, which passes the
            // raw InstanceId.
            return _DeleteTableReference(dt, guids, new string[] { GetApp() });
        }

        public static IResult _DeleteTableReference (DataTable dt, ICollection<Guid> guids, ICollection<string> apps) {
            // Same rules as adding: dt non-null, with guids and apps both non-null and non-empty.
            CResult result = EVRIVIKParamsValidator.Validate(DALResource.DeleteTableReference,
                new CParamValidator("dt", dt),
                new CParamValidator("guids", guids, guids != null && guids.Count > 0),
                new CParamValidator("apps", apps, apps != null && apps.Count > 0));
            return result;
        }

        private static IResult __DeleteTableReference (DataTable dt, ICollection<Guid> guids, ICollection<string> apps) {
            CResult result = new CResult(DALResource.DeleteTableReference);
            return result;
        }

        public static IResult _DeleteTableReference (DataTable dt, ICollection<IJoinCriteria> xtraJoins, ICollection<ICondition> xtraConds) {
            // xtraConds must be non-null and non-empty, while xtraJoins may be null.
            CResult result = EVRIVIKParamsValidator.Validate(DALResource.DeleteTableReference,
                new CParamValidator("dt", dt),
                new CParamValidator("xtraConds", xtraConds != null && xtraConds.Count > 0));
            return result;
        }

        private static IResult __DeleteTableReference (DataTable dt, ICollection<IJoinCriteria> xtraJoins, ICollection<ICondition> xtraConds) {
            CResult result = new CResult(DALResource.DeleteTableReference);
            return result;
        }

        /// <summary>
        /// Usuwa rekordy z danej tabeli jeśli nie są one referowane przez żadną aplikację
        /// </summary>
        /// <param name="dt">Tabela danych dla której usuwany jest rekord</param>
        /// <param name="xtraConds">Dyskretyzacja warunków poszukiwania</param>
        /// <returns>Informacje o wykonniu metody</returns>
        public static IResult _DeleteTableRecordsNoAnyReference (DataTable dt, ICollection<IJoinCriteria> xtraJoins, ICollection<ICondition> xtraConds) {
            CResult result = EVRIVIKParamsValidator.Validate("_DeleteTableRecordsNoAnyReference",
                new CParamValidator("dt", dt));
            return result;
        }

        private static IResult __DeleteTableRecordsNoAnyReference (DataTable dt, ICollection<IJoinCriteria> xtraJoins, ICollection<ICondition> xtraConds) {
            CResult result = new CResult("__DeleteTableRecordsNoAnyReference");
            return result;
        }
    }
}
