using System;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;
using System.Data;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Application;
using System.Collections.Generic;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.Essets;
using FCriteria = Lorvomex.Common.Criteria.FCriteria;
using Lorvomex.Common.Conflicts;
using System.Data.SqlTypes;


namespace Lorvomex.Common.StructTree.Struct
{
    public static partial class FClasifications
    {
        /// <summary>
        /// Column and table naming patterns for classification data; the format strings take their
        /// value through String.Format's {0} placeholder.
        /// </summary>
        const string ClasificationElementIdColumnName_ = "ElementId";
        const string ClasificationDimensionColumnNameFormat = "CDim_{0}";
        const string ClasificationsViewPrefix = "KL_VIEW_";
        const string ClasificationTableNameFormat = "Clasification{0}";
        /// <summary>Dla zgodności wstecz</summary>
        const string FK_Clasification_Elements_CDim_Regex = @"^FK_Clasification\d+_Elements_CDim";
        /// <summary>
        /// Fallback column that GuidColName uses when the classified table's attributes name no
        /// global identifier column; it must be of type Guid to be accepted.
        /// </summary>
        const string ClasGuidColumnName = "Guid";

        /// <summary>
        /// Fixed identifier of the classification element kind: _InstallClasificationEK assigns it
        /// to the new element kind, and Initialize looks the element kind up by it and fails if
        /// none is found.
        /// </summary>
        public readonly static Guid ClasificationsElementKindGuid = new Guid("{3D998726-59FB-4246-92DD-87A4F5E07030}");

        /// <summary> Operacja potrzebna do ustawienia wymiarów klasyfikacji </summary>
        public readonly static Guid DefineClasificationDimsOperationGuid = new Guid("{B8BF9A1C-2FAD-4287-A38F-F73187F4617C}");

        /// <summary> Sortowanie wymiarów w klasyfikacji </summary>
        public readonly static Guid ClassBIDimsOrdering = new Guid("{00FFA85D-1A31-4AB0-B42C-02F0E5EF97A5}");

        static bool reinstallClasificationsTriggers = false;

        const string Config_Key_Data_Version = "{C9EEF5BC-3A0A-444d-9F6B-C08D58036305}";
        /// <summary>
        /// Global-event keys that FCommonServer_SessionOpened subscribes to through FContext, all
        /// under the same notification context name.
        /// </summary>
        const string GE_CHANGED_CLASDEF_KEY = "GlobalEvent_FClasifications.ChagedCClasDef_{B0D59F72-DD09-4f08-97D2-3F448B717FD2}";
        const string GE_CHANGED_CLASIFICATION_KEY = "GlobalEvent_FClasifications.ChagedCClasification_{D3CBDA8B-C26D-4846-865E-0AAD60A354B1}";
        const string GE_RECORDS_CLASIFIED_KEY = "GlobalEvent_FClasifications.RecordsClasified_{451D8308-A6C2-49B3-AF28-163DE69CCDDA}";

        /// <summary>
        /// Dane klasyfikacji przechowywane w bieżącej sesji
        /// </summary>
        static CSessionData SessionData
        {
            // Lazily creates one CSessionData per session, stored under the key "FClasifications"
            // (the type name), so every later access in the same session gets the same object.
            get
            {
                String key = typeof(FClasifications).Name;
                CSessionData data = FCommonServer.CurrentSession.GetData<CSessionData>(key);
                if (data == null)
                {
                    data = new CSessionData();
                    FCommonServer.CurrentSession[key] = data;
                }
                return data;
            }
        }

        /// <summary>
        /// Obsolete lower-case alias that returns the same schema copy as
        /// ClasificationTablesDataSet.
        /// </summary>
        [Obsolete("Proszę używać property ClasificationTablesDataSet")]
        [ObsoleteFrom("12.0.37.0")]
        public static DataSet clasificationTablesDataSet
        {
            get
            {
                // Clone copies only the structure (tables, columns, constraints, relations) and no
                // rows, so callers cannot change the session's own DataSet through this property.
                return SessionData.ClasificationTablesDataSet.Clone();
            }
        }

        public static DataSet ClasificationTablesDataSet
        {
            get
            {
                // Returns a schema-only copy of the session's classification tables; it is only
                // meaningful between InitializeClasificationsDS and DeinitializeClasificationDS,
                // which sets the session DataSet to null.
                return SessionData.ClasificationTablesDataSet.Clone();
            }
        }

        static FClasifications()
        {
            // Runs once per type load; the real per-session wiring happens in
            // FCommonServer_SessionOpened each time a session opens.
            FCommonServer.SessionOpened += FCommonServer_SessionOpened;
        }

        /// <summary>
        /// Wymuszanie inicjalizacji FClasifications
        /// </summary>
        public static void StaticConstruct() { } // wymuszanie konstruktora statycznego

        /// <summary>
        /// Wires the firm and DAL lifecycle handlers for the opened session; setup is deferred to
        /// FirmLoggedOn, so nothing classification-related is built here.
        /// </summary>
        static void FCommonServer_SessionOpened(object sender, SessionArgs e)
        {
            FApplication.FirmLoggedOn += FApplication_FirmLoggedOn;
            FApplication.FirmLoggedOff += FApplication_FirmLoggedOff;
            FApplication.FirmLoggingOff += FApplication_FirmLoggingOff;
            DALFRegistration.RegisterEntitiesEvent += DALFRegistration_RegisterEntitiesEvent;
            
            FDimensions.DimensionChanged += FDimensions_DimensionChanged;

            // Subscribes to remote notifications for definition changes, classification changes
            // and classified records; Verify checks each subscription result.
            EVRIVIKUtility.Verify(FContext.SubscribeForValueChanges(_ClasDefChangedRemotelyEventHandler, GE_CHANGED_CLASDEF_KEY, "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}"));
            EVRIVIKUtility.Verify(FContext.SubscribeForValueChanges(_ClasificationChangedRemotelyEventHandler, GE_CHANGED_CLASIFICATION_KEY, "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}"));
            EVRIVIKUtility.Verify(FContext.SubscribeForValueChanges(_RecordsClasifiedRemotelyEventHandler, GE_RECORDS_CLASIFIED_KEY, "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}"));

            // Hooks the session's dictionary-value refresher so a refresh of classification
            // dictionary values is re-announced as a records-classified event.
            SessionData.ClasificationsDictValuesRefresher.ClasificationDictValuesRefreshed += ClasificationsDictValuesRefresher_ClasificationDictValuesRefreshed;
        }

        
        private static void ClasificationsDictValuesRefresher_ClasificationDictValuesRefreshed(Object sender, DataChangedEventArgs e)
        {
            // Raises RecordsClasified for the refreshed classification id with an empty record
            // list and change type Modify, so listeners learn the classification changed without
            // any specific records named.
            CResult.Verify(InvokeRecordsClasified(new RecordsClasifiedEventArgs(e.Id, new IIdentifier[] { }, DataChangeType.Modify)));
        } // ClasificationsDictValuesRefresher_ClasificationDictValuesRefreshed


        /// <summary>
        /// Only a Modify change clears the dimension-related cache; other change types are ignored
        /// here, and the returned result is always the fresh, error-free one.
        /// </summary>
        static IResult FDimensions_DimensionChanged(Object sender, DimensionChangedEventArgs args)
        {
            CResult result = new CResult("FDimensions_DimensionChanged");

            if (args.ChangeType == DataChangeType.Modify)
            {
                SessionData.ClearCacheOnDimensionChanged(args.Id, args.ChangeType);
            }

            return result;
        } // FDimensions_DimensionChanged


        /// <summary>
        /// Runs before logoff completes and drops only the classification tables; the later
        /// FirmLoggedOff handler calls Deinitialize, whose own DeinitializeClasificationDS call
        /// then returns at once because ClasificationsDSinitialized is already false.
        /// </summary>
        static IResult FApplication_FirmLoggingOff(object sender, EventArgs args)
        {
            return DeinitializeClasificationDS();
        } // FApplication_FirmLoggingOff


        static IResult FApplication_FirmLoggedOff(object sender, EventArgs args)
        {
            return Deinitialize();
        } // FApplication_FirmLoggedOff


        /// <summary>
        /// Firm log-on triggers the full Initialize; repeated log-on events return early once
        /// Initialized is set.
        /// </summary>
        static IResult FApplication_FirmLoggedOn(object sender, EventArgs args)
        {
            return Initialize();
        } // FApplication_FirmLoggedOn


        static IResult DALFRegistration_RegisterEntitiesEvent(DALFRegistration.RegisterEntitiesEventArgs e)
        {
            // Registers the typed DataSetClasifications schema with the DAL whenever entity
            // registration is requested.
            return DALFRegistration.RegisterEntitiesDefault(new DataSetClasifications());
        } // DALFRegistration_RegisterEntitiesEvent


        /// <summary>
        /// Inicjalizuje podsystem klasyfikacji w bieżącej sesji
        /// </summary>
        /// <returns></returns>
        public static IResult Initialize()
        {
            // Result object that collects every sub-step's outcome; callers judge success from it
            // rather than from exceptions.
            CResult result = CResult.New(ClasificationsResources.ClasificationInitialize);
            // Deinitialize takes the lock on the same Initialized member, so setup and teardown
            // serialize. Monitor locks are re-entrant, so a nested call on the same thread gets
            // past the lock and is stopped only by the Initializing flag.
            lock (SessionData.Initialized)
            {
                if (SessionData.Initialized)
                    return result;

                if (SessionData.Initializing)
                    return result;

                try
                {
                    // Set before any sub-initialization so re-entrant calls triggered by the steps
                    // below return immediately; the finally block always resets it.
                    SessionData.Initializing = true;

                    // Najpierw inicjalizujemy podsystemy Klasyfikacji
                    result.CheckAndVerify(FScalars.Initialize());

                    // Scalars, dimensions, element kinds and operations are initialized before the
                    // element-kind lookup and operation checks below, which use them.
                    result.CheckAndVerify(FDimensions.Initialize());

                    result.CheckAndVerify(FElementKind.Initialize());

                    result.CheckAndVerify(FEKOperations.Initialize());
                    // Undone in the finally block whenever Initialized did not end up true, so a
                    // failed start leaves no permission relation behind.
                    FEKOperations.RegisterPermissionRelations(new string[] { ClasificationsResources.DefineClasificationDimsOperationShortcut });

                    // Handler lists are created only when missing, so handlers added earlier in
                    // the same session survive a deinitialize/initialize cycle.
                    if (SessionData.ClasificationDefAddOrRemoveHandlers == null)
                        SessionData.ClasificationDefAddOrRemoveHandlers = new List<ClasificationDefAddOrRemoveEventHandler>();

                    if (SessionData.ClasificationDefChangeHandlers == null)
                        SessionData.ClasificationDefChangeHandlers = new List<ClasificationDefChangeEventHandler>();

                    if (SessionData.ClasificationChangeHandlers == null)
                        SessionData.ClasificationChangeHandlers = new List<ClasificationChangeEventHandler>();

                    // Sprawdzamy czy istnieje ekosystem definiujący elementy klasyfikacji
                    Guid classGuid = ClasificationsElementKindGuid;
                    IElementKind elementKind = null;

                    // The element kind is created by Install; when it is absent, an exception is
                    // added and the method returns, leaving Initialized false, so the finally
                    // block unregisters the permission relations.
                    result.CheckAndVerify(FElementKind.GetElementKindByGuid(classGuid, out elementKind));

                    if (elementKind == null)
                    {
                        result.Add(new ClasificationEKNotExistsException());
                        return result;
                    }

                    // Sprawdzamy operacje klasyfikacji
                    result.CheckAndVerify(CheckClasificationsOperations(elementKind.Id));

                    // Builds the session DataSet of classification tables; it has its own flags,
                    // so the firm-logging-off handler can drop it separately.
                    result.CheckAndVerify(InitializeClasificationsDS());

                    // Recreated on every successful start because Deinitialize clears it and sets
                    // it to null.
                    SessionData.GetElementsHandlers = new Dictionary<IIdentifier, GetElementsHandler>();

                    UserInfosUtility.AddDALExceptionUserInfo(
                                new DALExceptionUserInfo(
                                       FK_Clasification_Elements_CDim_Regex,
                                       ClasificationsResources.FK_Clasification_Elements_CDim_UserInfo));

                    // Rejestrowanie klasy instancji klasyfikacji oraz definicji klasyfikacji w FCriteria (Copy/Paste dla wzorców dokumentów - specyfikacji)
                    result.CheckAndVerify(FCriteria.RegisterObject(
                        "Definicja klasyfikacji", typeof(CClasificationDef),
                        new FCriteria.CriterionConditionFieldsDelegate(GetCDCriterionConditionFields)
                        , new FCriteria.SimilarObjectsEventHandler(GetCDSimilarObjects)
                        , new FCriteria.SimilarObjectsIdEventHandler(GetCDSimilarObjectsId)));

                    result.CheckAndVerify(FCriteria.RegisterObjectForGuidAgreement(FCriteria.EntityKind.ClasificationDefinition, "Definicja klasyfikacji", typeof(CClasificationDef), null, typeof(DataSetClasifications.ClasificationsDefDataTable), null, _GetClasificationsDefReader, _GetClasificationDef));

                    result.CheckAndVerify(FConflicts.RegisterObject(
                                    "Definicja klasyfikacji", typeof(CClasificationDef),
                                    _GetClasificationDef,
                                    _SaveClasificationDef,
                                    _RemoveClasificationDef,
                                    GetCDTableAndJoinCriteria,
                                    GetCDConflictColumns));

                    // Same registrations for classification instances, using the instance data
                    // table and delegates.
                    result.CheckAndVerify(FCriteria.RegisterObject(
                        "Instancja klasyfikacji", typeof(CClasification),
                        new FCriteria.CriterionConditionFieldsDelegate(GetClasCriterionConditionFields)
                        , new FCriteria.SimilarObjectsEventHandler(GetClasSimilarObjects)
                        , new FCriteria.SimilarObjectsIdEventHandler(GetClasSimilarObjectsId)));

                    result.CheckAndVerify(FCriteria.RegisterObjectForGuidAgreement(FCriteria.EntityKind.ClasificationDefinition, "Instancja klasyfikacji", typeof(CClasification), null, typeof(DataSetClasifications.ClasificationsDataTable), null, _GetClasificationsReader, _GetClasification));

                    // Initialized becomes true only if every step succeeded; any recorded error
                    // leaves the subsystem uninitialized so a later log-on can retry.
                    if (result.Success)
                        SessionData.Initialized.State = true;
                }
                catch (Exception ex)
                {
                    result.Add(ex);
                }
                finally
                {
                    if (!SessionData.Initialized.State)
                    {
                        FEKOperations.UnregisterPermissionRelations(new string[] { ClasificationsResources.DefineClasificationDimsOperationShortcut });
                    }
                    SessionData.Initializing = false;
                }
            }

            return result;
        }


        /// <summary>
        /// Builds SessionData.ClasificationTablesDataSet from all stored classifications, using the
        /// same guard pattern as Initialize but with its own pair of flags.
        /// </summary>
        static IResult InitializeClasificationsDS()
        {
            CResult result = CResult.New(ClasificationsResources.ClasificationInitialize);
            lock (SessionData.ClasificationsDSinitialized)
            {
                if (SessionData.ClasificationsDSinitialized)
                    return result;

                if (SessionData.ClasificationsDSinitializing)
                    return result;

                try
                {
                    SessionData.ClasificationsDSinitializing = true;
                    // Fresh symbol map and DataSet for each build; the previous DataSet, if any,
                    // was set to null by DeinitializeClasificationDS.
                    SessionData.DimsSymbols = new Dictionary<int, string>();

                    SessionData.ClasificationTablesDataSet = new DataSet("Klasyfikacje");

                    DataSetClasifications.ClasificationsDataTable tmpTable;
                    // If reading the classification list fails, the method returns with the new
                    // empty DataSet already in session data but ClasificationsDSinitialized still
                    // false.
                    result.Add(_GetAllClasifications(out tmpTable));
                    if (!result.Success)
                        return result;

                    _ = new DALExtendedPropAttribute().ProvideHistory;

                    for (int i = 0; i < tmpTable.Count; i++)
                    {
                        DataTable tmpClasificationDataTable;
                        // Builds one table per classification row without a classified table; the
                        // first error stops the loop, and tables added before it stay in the
                        // DataSet.
                        if (result.Check(_CreateClasificationDataTable(new CClasification(tmpTable[i]), false, out tmpClasificationDataTable, null)).Error)
                            return result;

                        if (tmpClasificationDataTable != null)
                        {
                            // A DataTable may belong to only one DataSet, so a schema-only clone
                            // is added rather than the table itself.
                            tmpClasificationDataTable = tmpClasificationDataTable.Clone();
                            SessionData.ClasificationTablesDataSet.Tables.Add(tmpClasificationDataTable);
                        }
                    }

                    // DAL registration happens only when at least one classification table was
                    // built; with zero classifications the DataSet stays empty and unregistered.
                    if (SessionData.ClasificationTablesDataSet.Tables.Count > 0)
                        result.Add(DALFRegistration.RegisterEntitiesDefault(SessionData.ClasificationTablesDataSet));

                    if (result.Error)
                        return result;

                    // Cached default dimension values are dropped so they are rebuilt against the
                    // new tables before the DataSet is marked initialized.
                    SessionData.CachedDimensionsDefaultValues.Clear();
                    if (result.Success)
                        SessionData.ClasificationsDSinitialized.State = true;
                }
                catch (Exception ex)
                {
                    result.Add(ex);
                }
                finally
                {
                    SessionData.ClasificationsDSinitializing = false;
                }
            }

            return result;
        }


        /// <summary>
        /// Tworzy tabelę klasyfikacji na podstawie wiersza klasyfikacji.
        /// <para>
        /// Jeżeli tabela o nazwie klasyfikacji istnieje już w danych sesyjnych, zwracana jest jej kopia schematu.
        /// </para>
        /// </summary>
        /// <param name="row">
        /// Wiersz klasyfikacji na podstawie której będzie utworzona instancja tabeli klasyfikacji
        /// </param>
        /// <param name="table">
        /// Referencja do tabeli która będzie utworzona
        /// </param>
        /// <returns>Rezultat operacji</returns>
        static IResult _CreateTableFromRow(DataSetClasifications.ClasificationsRow row, out DataTable table)
        {
            // The result description embeds the row's Guid so errors point to the classification
            // concerned.
            CResult result = new CResult(String.Format("Utworzenie instancji tabeli klasyfikującej dla klasyfikacji Guid = {0}", row.Guid));
            table = null;

            String tblName = _GetClasificationTableName(row);
            // When the session DataSet already holds a table with this classification's name, its
            // schema is cloned; otherwise the table is built from the classified table.
            if (SessionData.ClasificationTablesDataSet.Tables.Contains(tblName))
            {
                table = SessionData.ClasificationTablesDataSet.Tables[tblName].Clone();
            }
            else
            {
                CClasification cl = new CClasification(row);

                DataTable clasifiedTable = null;
                // The classified table is needed to build the classification table's relation
                // columns; on error the method returns with table still null.
                if (result.Check(_GetClasifiedTableWithCheck(cl, out clasifiedTable)).Error)
                    return result;
                
                // A schema copy of the classified table is passed so building the classification
                // table does not attach anything to the original.
                result.Check(_CreateClasificationDataTable(cl, false, out table, clasifiedTable.Clone()));

                if (table != null)
                    table = table.Clone();
            }

            return result;
        }


        /// <summary>
        /// Deinitializes all the clasification-related tables, releasing the memory they occupy
        /// in the session, and unregistering them from the DAL.
        /// <para>This method does nothing if the status is not initialized; on success it sets
        /// the state value to not initialized (false).
        /// </para>
        /// </summary>
        /// <returns></returns>
        public static IResult Deinitialize()
        {
            CResult result = CResult.New(ClasificationsResources.ClasificationDeinitialize);
            lock (SessionData.Initialized)
            {
                // Nothing to do when not initialized; the Initializing flag also blocks teardown
                // while setup or another teardown is running.
                if (!SessionData.Initialized)
                    return result;

                if (SessionData.Initializing)
                    return result;

                try
                {
                    SessionData.Initializing = true;

                    if (!result)
                        return result;

                    // Session operation id and caches are dropped before the tables so no cached
                    // data refers to tables about to be removed.
                    SessionData.DefineClasificationsOperationId = null;

                    SessionData.ClearCache();

                    // If table teardown fails, Initialized stays true and GetElementsHandlers is
                    // kept, so a later call can try again.
                    result.Check(DeinitializeClasificationDS());
                    if (!result.Success)
                        return result;

                    // Set to null after clearing; Initialize creates a new dictionary on the next
                    // start.
                    SessionData.GetElementsHandlers.Clear();
                    SessionData.GetElementsHandlers = null;

                    SessionData.Initialized.State = false;
                }
                catch (Exception ex)
                {
                    result.Add(ex);
                }
                finally
                {
                    SessionData.Initializing = false;
                }
            }

            return result;
        }


        /// <summary>
        /// Strips and unregisters the classification tables in the session DataSet, then drops the
        /// DataSet; Deinitialize also calls it, and a second call is a no-op once
        /// ClasificationsDSinitialized is false.
        /// </summary>
        static IResult DeinitializeClasificationDS()
        {
            CResult result = CResult.New(ClasificationsResources.ClasificationDeinitialize);
            lock (SessionData.ClasificationsDSinitialized)
            {
                if (!SessionData.ClasificationsDSinitialized)
                    return result;

                if (SessionData.ClasificationsDSinitializing)
                    return result;

                try
                {
                    SessionData.ClasificationsDSinitializing = true;

                    if (SessionData.ClasificationTablesDataSet != null)
                    {
                        List<String> tableNamesOfClasificationPluginsBehaviorEnum = null;

                        // The plugin-behavior table list is read except during a database upgrade
                        // whose parameters target a version below 14.0. In that case the list
                        // stays null and each table is judged by its name prefix alone.
                        if (!DatabaseUpgradingScope.Upgrading || DatabaseUpgradingScope.ModulesUpgradeParams == null ||
                                            DatabaseUpgradingScope.ModulesUpgradeParams.TargetSystemVersion >= new System.Version(14, 0))
                        {
                            if (!result.Check(_GetAllClasificationsTableNames(out tableNamesOfClasificationPluginsBehaviorEnum)).Success)
                                return result;
                        }

                        // Odczepujemy relacje i klucze od tabel klasyfikacji przed ich wyrejestrowaniem

                        List<String> tableNamesOfClasificationPluginsBehaviorEnum_copy = new List<String> { };
                        foreach (DataTable table in SessionData.ClasificationTablesDataSet.Tables)
                        {
                            // Tables named in the list are kept; others are kept only if their
                            // first 13 characters equal "clasification" in any letter case.
                            // Example: "Clasification5" is kept, "KL_VIEW_5" is queued for
                            // removal, and a name of exactly 13 characters is also removed because
                            // it is not longer than 13.
                            if (tableNamesOfClasificationPluginsBehaviorEnum == null || !tableNamesOfClasificationPluginsBehaviorEnum.Contains(table.TableName))
                            {
                                // Sprawdzamy prefix w nazwie Clasification, aby tabele spoza klasyfikacji zostały usunięte z DataSet'u
                                String clasificationPrefix = "";
                                if (table.TableName.Length > 13)
                                    clasificationPrefix = table.TableName.Substring(0, 13);

                                if (clasificationPrefix.ToLower() != "clasification")
                                {
                                    tableNamesOfClasificationPluginsBehaviorEnum_copy.Add(table.TableName);
                                    continue;
                                }
                            }

                            // Constraints and relations are cleared on every kept table before the
                            // DAL unregisters them.
                            table.Constraints.Clear();
                            table.ChildRelations.Clear();
                            table.ParentRelations.Clear();
                        }

                        // Removal happens after the loop because changing the Tables collection
                        // while it is being enumerated would make the enumerator throw; tables
                        // removed here are not passed to UnregisterEntities.
                        foreach (String tableName in tableNamesOfClasificationPluginsBehaviorEnum_copy)
                            SessionData.ClasificationTablesDataSet.Tables.Remove(tableName);

                        // On an unregistration error the method returns with the DataSet still in
                        // place and the initialized flag still true.
                        result.Check(DALFRegistration.UnregisterEntities(SessionData.ClasificationTablesDataSet));
                        if (!result)
                            return result;

                        // After this the DataSet is null until InitializeClasificationsDS runs
                        // again, so ClasificationTablesDataSet cannot be used in the meantime.
                        SessionData.ClasificationTablesDataSet.Tables.Clear();
                        SessionData.ClasificationTablesDataSet = null;
                    }

                    if (!result.Success)
                        return result;

                    // Clears only the classification part of the session cache; the rest is
                    // cleared by Deinitialize through ClearCache.
                    SessionData.ClearClasificationsCacheOnly();

                    SessionData.ClasificationsDSinitialized.State = false;
                }
                catch (Exception ex)
                {
                    result.Add(ex);
                }
                finally
                {
                    SessionData.ClasificationsDSinitializing = false;
                }
            }

            return result;
        }


        /// <summary>
        /// Swaps one classification table in the session DataSet and in DAL and history
        /// registration; it does nothing while the classification DataSet is not initialized, and
        /// it locks the same flag used for building and dropping that DataSet.
        /// </summary>
        static IResult _ReplaceTablesInCache(DataSetClasifications.ClasificationsRow crow, DataTable clasificationDataTableOld, DataTable clasificationDataTable)
        {
            CResult result = CResult.New("Wymiana tabeli klasyfikacji w danych sesyjnych");
            
            lock (SessionData.ClasificationsDSinitialized)
            {
                if (!SessionData.ClasificationsDSinitialized)
                    return result;

                try
                {
                    // The classification row is cached first, before any table work, so it is in
                    // the cache even if a later step records an error.
                    SessionData.AddClasToCache(crow);

                    if (SessionData.ClasificationTablesDataSet != null)
                    {
                        // jeżeli w DataSet'cie istnieje tabela o takiej nazwie to jest wymieniana
                        if (SessionData.ClasificationTablesDataSet.Tables.Contains(clasificationDataTableOld.TableName))
                        {
                            DataTable dt = SessionData.ClasificationTablesDataSet.Tables[clasificationDataTableOld.TableName];
                            // Removes every constraint except the table's primary key. The index
                            // advances only when a constraint is kept, because RemoveAt shifts the
                            // next one into the same slot. Example: [PK, FK1, UQ] keeps PK at
                            // index 0, then removes FK1 and UQ in turn at index 1.
                            for (int i = 0; i < dt.Constraints.Count; )
                            {
                                if (dt.Constraints[i].ConstraintName == _PrimaryKeyName(dt.TableName))
                                    i++;
                                else
                                    dt.Constraints.RemoveAt(i);
                            }
                            dt.ParentRelations.Clear();
                            dt.ChildRelations.Clear();

                            // The old table is removed by name before the new one is checked, so a
                            // new table with the same name as the old one is still added.
                            SessionData.ClasificationTablesDataSet.Tables.Remove(clasificationDataTableOld.TableName);
                        }

                        // dodanie nowej tabeli
                        if (!SessionData.ClasificationTablesDataSet.Tables.Contains(clasificationDataTable.TableName))
                            SessionData.ClasificationTablesDataSet.Tables.Add(clasificationDataTable);
                    }

                    #region Wyrejestrowanie usuwanej tabeli z DAL'a

                    // The old table is unregistered through a temporary DataSet holding a clone,
                    // because a DataTable can belong to only one DataSet.
                    DataSet dsWithOld = new DataSet();
                    dsWithOld.Tables.Add(clasificationDataTableOld.Clone());
                    result.Add(DALFRegistration.UnregisterEntities(dsWithOld));

                    // Przerejestrowanie nowej - z historią (wersjonowaniem)
                    result.Add(DALFRegistration.RegisterEntity(clasificationDataTable));
                    result.Add(DALFRegistration.AddPluginsWithServedCommands(clasificationDataTable.TableName, DALRegistry.DefaultPlugins));

                    DataTable versionedTable;
                    // The old table's history schema is unregistered and removed from the history
                    // cache, then the new table's history schema, if it has one, is registered.
                    result.Check(FDataHistory.GetHistoryTableSchema(clasificationDataTableOld, out versionedTable));
                    result.Add(DALFRegistration.UnregisterEntity(versionedTable));
                    FDataHistory.RemoveTableFromCache(clasificationDataTableOld); // Czyścimy cache z definicji tabeli(historycznej)
                    result.Check(FDataHistory.GetHistoryTableSchema(clasificationDataTable, out versionedTable));
                    if (versionedTable != null)
                        result.Add(DALFRegistration.RegisterEntity(versionedTable));

                    #endregion
                }
                catch (Exception ex)
                {
                    result.Add(ex);
                }                
            }
            return result;
        }

        /// <summary>
        /// Creates the classification element kind with the fixed ClasificationsElementKindGuid and
        /// owner "CMN", using the shortcut resource as both name and shortcut; id is set even if
        /// saving reports an error.
        /// </summary>
        static IResult _InstallClasificationEK(out IIdentifier id)
        {
            CResult result = new CResult("_InstallClasificationEK");
            id = null;

            IElementKind elementKind = null;
            result.Check(FElementKind.NewElementKind(out elementKind));
            if (!result)
                return result;

            elementKind.Name = ClasificationsResources.ClasificationsElementKindShortcut;
            elementKind.Shortcut = ClasificationsResources.ClasificationsElementKindShortcut;
            elementKind.Id.GuidId = ClasificationsElementKindGuid;
            elementKind.Owner = "CMN";

            result.Check(FElementKind.SaveElementKind(elementKind));
            id = elementKind.Id;

            return result;
        }

        public static IResult Install(IModuleInstallParams installParams)
        {
            CResult result = new CResult("Install");
            try
            {
                // Installation runs only for target versions at or above
                // FirstCommonDatabaseVersion; for older targets the result stays empty and nothing
                // is installed.
                if (installParams.TargetVersion.Version >= FDALUpgrader.FirstCommonDatabaseVersion)
                {
                    IIdentifier classekId = null;
                    result.CheckAndVerify(_InstallClasificationEK(out classekId));

                    List<IOperation> ops = new List<IOperation>();
                    // Builds the single dimension-definition operation with its fixed Guid and
                    // resource texts.
                    COperation operationToWork = new COperation();
                    operationToWork.Id = new CIdentifier(DefineClasificationDimsOperationGuid);
                    operationToWork.Shortcut = ClasificationsResources.DefineClasificationDimsOperationShortcut;
                    operationToWork.Name = ClasificationsResources.DefineClasificationDimsOperationShortcut;
                    operationToWork.Description = ClasificationsResources.DefineClasificationDimsOperationDescription;
                    ops.Add(operationToWork);

                    bool isAlreadySecured = false;
                    result.CheckAndVerify(FPermissions.IsElementKindAlreadySecured(classekId, out isAlreadySecured));

                    // An element kind not yet secured is secured together with the operation over
                    // all data sets; one already secured only has the operation added.
                    if (!isAlreadySecured)
                        result.CheckAndVerify(FPermissions.SecureElementKind(classekId, FEssets.AllDataSetName, "", ops));
                    else
                        result.CheckAndVerify(FEKOperations.AddOperation(ops.ToArray(), classekId));
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        #region Metody dotyczące kolumn relacji tabeli klasyfikowanej

        /// <summary>
        /// Resolves the classified-table column that classification relations point to. An
        /// int-keyed classification must name its column, and that column must be Int32; a
        /// Guid-keyed classification with a named column needs it to be Guid. With no column named,
        /// it falls back to GuidColName. Example: UseIntFK with FKColumnName "RecId" of type Int64
        /// throws.
        /// </summary>
        static DataColumn FKColumn(IClasification ic, DataTable dtRecords)
        {
            if (ic.UseIntFK && String.IsNullOrEmpty(ic.FKColumnName))
                throw new ClasificationException("Klasyfikacja z relacjami na kolumnach typu int, nie określa nazwy kolumny w tabeli klasyfikowanej, która jest konieczna do utworzenia relacji");

            if (String.IsNullOrEmpty(ic.FKColumnName)) // Szukamy klasyfikacje sprzed zmian z FKColumn
            {
                // Classifications with no FK column name are related through the classified
                // table's global identifier column.
                return dtRecords.Columns[GuidColName(dtRecords)];
            }
            else if (!dtRecords.Columns.Contains(ic.FKColumnName))
            {
                // A named FK column must exist in the classified table; the type checks below
                // assume it does.
                throw new ClasificationException("Tabela {0} nie posiada kolumny {1}, która jest w klasyfikacji określona do utworzenia relacji", dtRecords.TableName, ic.FKColumnName);
            }

            if (ic.UseIntFK && dtRecords.Columns[ic.FKColumnName].DataType != typeof(int))
                throw new ClasificationException("Wymagana kolumna '{0}' tabeli klasyfikowanej '{1}' powinna mieć typ Int32", ic.FKColumnName, dtRecords.TableName);

            if (!ic.UseIntFK && dtRecords.Columns[ic.FKColumnName].DataType != typeof(Guid))
                throw new ClasificationException("Wymagana kolumna '{0}' tabeli klasyfikowanej '{1}' powinna mieć typ Guid", ic.FKColumnName, dtRecords.TableName);

            return dtRecords.Columns[ic.FKColumnName];
        }

        

        /// <summary>
        /// Zwraca nazwę kolumny przechowującej identyfikatory które będą użyte w relacjach instancji <see cref="CClasification"/>
        /// </summary>
        /// <param name="dtRecords">Tabela klasyfikowana</param>
        /// <returns>Nazwa kolumny z identyfikatorami</returns>
        static String GuidColName(DataTable dtRecords)
        {
            #region Zabezpieczenia

            // A null table yields an empty name instead of an exception.
            if (dtRecords == null)
                return String.Empty;

            #endregion

            String guidColumnName = String.Empty;

            // Jako że klasyfikowana tabela może mieć zdefiniowane w atrybutach globalne identyfikatory w kolumnie innej niż Guid.
            // Sprawdzamy czy taka kolumna istnieje
            DALExtendedPropAttribute[] attributes = null;
            // A DALExtendedPropAttribute stored in the table's ExtendedProperties under
            // "ExtendedAttribute" takes precedence over attributes declared on the table's runtime
            // type, including inherited ones.
            if (dtRecords.ExtendedProperties.Contains("ExtendedAttribute") &&
                dtRecords.ExtendedProperties["ExtendedAttribute"] is DALExtendedPropAttribute)
            {
                attributes = new DALExtendedPropAttribute[] { dtRecords.ExtendedProperties["ExtendedAttribute"] as DALExtendedPropAttribute };
            }
            else
            {
                attributes = dtRecords.GetType().GetCustomAttributes(typeof(DALExtendedPropAttribute), true) as DALExtendedPropAttribute[];
            }
            // Only the first attribute found is consulted for the global identifier column name.
            if (attributes != null && attributes.Length > 0 && attributes[0] != null)
                guidColumnName = attributes[0].GlobalIdentifierColumn;

            // A column named by the attribute must exist and be of type Guid, otherwise an
            // exception is thrown. With no such name, the "Guid" column is used if it is
            // Guid-typed, and any other table throws. Example: no attribute and a string-typed
            // "Guid" column throws.
            if (!String.IsNullOrEmpty(guidColumnName))
            {
                if (!dtRecords.Columns.Contains(guidColumnName))
                    throw new ClasificationException("Tabela {0} nie posiada kolumny {1}, która jest w atrybutach tabeli określona jako zawierająca globalny identyfikator",
                                    dtRecords.TableName, guidColumnName);

                if (dtRecords.Columns[guidColumnName].DataType != typeof(Guid))
                    throw new ClasificationException("Kolumna {0} w tabeli {1} nie jest typu Guid, a w atrybutach tabeli jest określona jako zawierająca globalny identyfikator",
                                    guidColumnName, dtRecords.TableName);
            }
            else if (dtRecords.Columns.Contains(ClasGuidColumnName) && dtRecords.Columns[ClasGuidColumnName].DataType == typeof(Guid))
            {
                guidColumnName = ClasGuidColumnName;
            }
            else
            {
                throw new ClasificationException("Dla tabeli {0} nie można określić kolumny zawierającej globalny identyfikator", dtRecords.TableName);
            }

            return guidColumnName;
        } // GuidColName

        #endregion
    }
}
