/*
 * Rebuilds history triggers on client tables during a module upgrade and, in the nested
 * Replication class, reads the newest replication bookkeeping rows and attaches history tables to
 * a replicated DataSet graph. FillHistoryGraph marks every graph table as DAL-managed and then
 * walks the graph from an entry table through _SolveHistoryDepGraph. For each table the walk
 * merges its history rows into a history table in the same DataSet, then matches every child
 * history row to a parent history row, either syncing modification details or emulating a parent
 * history row. A per-table extended property records tables already visited in a pass, and
 * FillHistoryGraph removes it and restores the earlier DAL-managed flags afterwards. Errors inside
 * the walk are traced and appended as short tags to ReplicationScope.ExtendedInfo instead of being
 * rethrown.
 */
#pragma warning disable 0219

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;
using Lorvomex.Common.Versions;

using System.Text;

namespace Lorvomex.Common.DAL
{
    public static partial class FDataHistory
    {
        /// <summary>
        /// Upgrade handler: when the upgrade passes the 2016_1 system version, it drops and
        /// recreates the history triggers on each DAL-managed, persistent table that provides
        /// history and whose history table already exists. Step results go into one CResult,
        /// exceptions are added to it, and the progress scope is always closed with that result.
        /// </summary>
        internal static IResult ReinstallAllHistoryTriggers(object sender, Defs.ModuleUpgradeParamsEventArgs e)
        {
            // Validation takes no parameters here; an error returns at once, before a progress
            // scope is opened.
            CResult result = EVRIVIKParamsValidator.Validate("ReinstallAllHistoryTriggers");
            if (result.Error)
                return result;

            // The scope has a weight of 1 and is ended in the finally block below, so it is closed
            // even when a step throws.
            using (OperationProgressScope progressScope = new OperationProgressScope("Instalowanie nowej wersji wyzwalaczy tabel historycznych", 1d))
            {
                progressScope.Begin("Instalowanie nowej wersji wyzwalaczy tabel historycznych");
                try
                {
                    // Work is done only when this condition holds; otherwise the method returns
                    // the result without touching any table.
                    if (e.ModuleUpgradeParams.UpgradingModuleToVersion(CyvetroVersions.SystemVersion_LorvomexERP_2016_1))
                    {
                        // Per-table configuration keyed by table name, consulted below when a
                        // table's attribute does not fix the history-writes flag.
                        Dictionary<string, DALTableConfigValue> configValues = new Dictionary<string, DALTableConfigValue>();
                        result.CheckAndVerify(FDALTablesConfig.GetDALTablesConfig(out configValues));

                        DataSet ds;
                        // Every step's result passes through CheckAndVerify on the shared result,
                        // so its errors are reported in what the method returns.
                        result.CheckAndVerify(FDALInstaller.GetTotalDataSet(out ds, false));
                        // The two lists are lowercased so the intersection ignores case: with
                        // tables "Abc" and "STAbc" in the set, entryTables holds "abc" and "stabc"
                        // and historyTables holds "stabc" and "ststabc", so the intersection is
                        // ["stabc"].
                        List<string> entryTables = ds.Tables.Cast<DataTable>().Select(el => el.TableName).Select(el=>el.ToLower()).ToList();
                        List<string> historyTables = ds.Tables.Cast<DataTable>().Select(el => string.Format("ST{0}", el.TableName)).Select(el => el.ToLower()).ToList();
                        List<string> tableToEnableHistory = entryTables.Intersect(historyTables).ToList();

                        foreach (DataTable dTable in ds.Tables)
                        {
                            // The table's settings are read from its extended properties under the
                            // "ExtendedAttribute" key.
                            DALExtendedPropAttribute extRep = GetExtendedPropertyObject<DALExtendedPropAttribute>(dTable, "ExtendedAttribute");
                            // Tables outside DAL management, non-persistent tables and tables
                            // without history are skipped.
                            if (!extRep.DalManaged || !extRep.Persistent || !TableProvidesHistory(dTable))
                                continue;

                            DataTable dtTableH;
                            // The history table schema is built from the client table so its
                            // existence in the database can be checked next.
                            result.CheckAndVerify(FDataHistory.GetHistoryTableSchema(dTable, out dtTableH));
                            bool historyInstalled;
                            result.CheckAndVerify(IsTableInstalled(dtTableH, out historyInstalled));
                            // Triggers are touched only when the history table is installed; they
                            // are dropped before being created so the new version replaces the
                            // existing one.
                            if (historyInstalled)
                            {
                                result.CheckAndVerify(DropHistoryTriggersOnClientTable(dTable));
                                result.CheckAndVerify(CreateHistoryTriggersOnClientTable(dTable));

                                // Flag precedence: a fixed attribute value wins; otherwise a
                                // configuration entry for the table name; otherwise the
                                // attribute's default. E.g. HistoryWritesFixed=false with a config
                                // entry of true gives true even if the attribute says false.
                                bool writesState = false;
                                if (extRep.HistoryWritesFixed)
                                    writesState = extRep.HistoryWritesEnabled;
                                else
                                {
                                    DALTableConfigValue ctv;
                                    if (configValues != null && configValues.TryGetValue(dTable.TableName, out ctv))
                                        writesState = ctv.HistoryWritesEnabled;
                                    else
                                        writesState = extRep.HistoryWritesEnabled;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are recorded in the result rather than rethrown, so the caller
                    // sees them as an error result.
                    result.Add(ex);
                }
                finally
                {
                    progressScope.End(result);
                }
                return result;
            }

        }

        /// <summary>
        /// Zestaw funkcji współpracujących z mechanizmem replikacji.
        /// </summary>
        public static partial class Replication
        {

            #region SingleThread

            /// <summary>
            /// Klucz właściwości rozszerzonej oznaczający tabelę już przetworzoną w bieżącym przejściu
            /// </summary>
            private const string SINGLE_PASS_LOCK = "{3684C38F-171E-4ff9-82C8-EDA4F5DF3C98}";

            #endregion

            #region SessionData

            /// <summary>
            /// Per-session store created on first access: the slot is named "Replication"
            /// (typeof(Replication).Name), and when the current session has no data there a new
            /// CSessionData is stored, so later reads in the same session return that same
            /// instance.
            /// </summary>
            private static CSessionData SessionData
            {
                get
                {
                    string slotName = typeof(Replication).Name;
                    CSessionData sd = FCommonServer.CurrentSession.GetData<CSessionData>(slotName);
                    if (sd == null)
                    {
                        sd = new CSessionData();
                        FCommonServer.CurrentSession[slotName] = sd;
                    }
                    return sd;
                }
            }

            /// <summary>
            /// Session-scoped delegate: reading it before a value is stored throws
            /// DataHistoryInternalErrorException, and the setter stores only the first value, so
            /// later assignments are ignored while one is present.
            /// </summary>
            internal static _RemoveConflictKeysFromDictionary RemoveConflictKeysFromDictionary
            {
                get
                {
                    if (SessionData.RemoveConflictKeysFromDictionary == null)
                        throw new DataHistoryInternalErrorException();
                    return SessionData.RemoveConflictKeysFromDictionary;
                }
                set
                {
                    if (SessionData.RemoveConflictKeysFromDictionary == null)
                        SessionData.RemoveConflictKeysFromDictionary = value;
                }
            }
            #endregion

            /// <summary>
            /// Returns the newest ReplicationDetails row for the given master/slave databases,
            /// target, both policies and direction. Details are left-joined to ReplicationInfo so
            /// the filters can use info columns; enum filters compare their ToString names. row is
            /// null when nothing matches or the read fails.
            /// </summary>
            public static IResult GetLastReplicationDetailsRow(Guid masterDBGuid, Guid slaveDBGuid,
                string replicationTarget, ReplicationPolicyUpdated policy, ReplicationPolicyDeleted policy4Deleted, ReplicationDirection direction, out DSReplication.ReplicationDetailsRow row)
            {
                // row is cleared first so every early exit leaves the caller with null.
                row = null;
                CResult r = new CResult("GetLastReplicationDetailsRow");

                DSReplication ds = new DSReplication();

                var request = DALMaker.MakeJoinReadRequest(
                    ds.ReplicationDetails,
                    DALMaker.MakeSelectItems(new DataTable[] {ds.ReplicationDetails},new DataColumn[0]),
                    new IJoinCriteria[] {
                        new CJoinCriteria(
                            ds.ReplicationDetails, ds.ReplicationInfo,
                            new DataColumn[] { ds.ReplicationDetails.ReplicationInfoIdColumn },
                            new DataColumn[] { ds.ReplicationInfo.IdColumn },
                            SSJoinType.LeftOuter
                            )
                          },
                    new ICondition[] {
                        new CCondition(ds.ReplicationInfo.MasterDbGuidColumn, masterDBGuid),
                        new CCondition(ds.ReplicationInfo.SlaveDbGuidColumn, slaveDBGuid),
                        new CCondition(ds.ReplicationDetails.ReplicationTargetColumn, replicationTarget),
                        new CCondition(ds.ReplicationInfo.PolicyColumn, policy.ToString()),
                        new CCondition(ds.ReplicationInfo.Policy4DeletedColumn, policy4Deleted.ToString()),
                        new CCondition(ds.ReplicationInfo.DirectionColumn, direction.ToString()),
                    },
                    new IOrderedCol[] {
                        new COrderedCol(ds.ReplicationDetails, ds.ReplicationDetails.StartDateColumn, SSOrder.Descending)
                    }
                    );
                // Only the first row is fetched; with the descending StartDate order that is the
                // latest run.
                request.RowsToRetrieve = 1;
                IDALResult rslt = DALFExec.ExecuteCmd(request);
                r.Add(rslt);
                if (rslt.Success)
                {
                    DSReplication.ReplicationDetailsDataTable localDetailsTable = new DSReplication.ReplicationDetailsDataTable();
                    // The join result comes back as table "LastJoinRead";
                    // MissingSchemaAction.Error makes Merge throw if it carries columns the typed
                    // table lacks, and such an exception is not caught in this method.
                    localDetailsTable.Merge(rslt.ResultDataSet.Tables["LastJoinRead"], true, MissingSchemaAction.Error);
                    if (localDetailsTable.Rows.Count > 0)
                        row = (DSReplication.ReplicationDetailsRow)localDetailsTable.Rows[0];
                }
                return r;
            }

            /// <summary>
            /// Same pattern on ReplicationInfo alone: newest row by StartDate for the master, slave
            /// and direction, or null. The read fills localInfoTable directly, so no merge is
            /// needed.
            /// </summary>
            public static IResult GetLastReplicationInfoRow(Guid masterDBGuid, Guid slaveDBGuid, ReplicationDirection direction, out DSReplication.ReplicationInfoRow row)
            {
                row = null;
                CResult r = new CResult("GetLastReplicationInfoRow");
                DSReplication.ReplicationInfoDataTable localInfoTable = new DSReplication.ReplicationInfoDataTable();
                var request = DALMaker.MakeReadRequest(
                    localInfoTable,
                    new CCondition[] {
                        new CCondition(localInfoTable.MasterDbGuidColumn, masterDBGuid),
                        new CCondition(localInfoTable.SlaveDbGuidColumn, slaveDBGuid),
                        new CCondition(localInfoTable.DirectionColumn, direction.ToString())
                    },
                    new IOrderedCol[] {
                        new COrderedCol(localInfoTable, localInfoTable.StartDateColumn, SSOrder.Descending)
                    }
                );
                request.RowsToRetrieve = 1;
                r.Add(DALFExec.ExecuteCmd(request));
                // On a failed read row stays null and the error result is returned.
                if (!r.Success)
                    return r;
                if (localInfoTable.Count > 0)
                    row = localInfoTable[0];
                return r;
            }

            /// <summary>
            /// Convenience overloads: a null table becomes an empty name and a null progress
            /// callback is replaced by a no-op inside the main overload.
            /// </summary>
            public static IResult FillHistoryGraph(DataSet dataObjectsGraph, ReplicationDirection direction, DateTime dataOd, DataTable entryTable)
            {
                return FillHistoryGraph(dataObjectsGraph, direction, dataOd, entryTable == null ? string.Empty : entryTable.TableName, null);
            }

            public static IResult FillHistoryGraph(DataSet dataObjectsGraph, ReplicationDirection direction, DateTime dataOd, DataTable entryTable, ProgressInfo progressInfo)
            {
                return FillHistoryGraph(dataObjectsGraph, direction, dataOd, entryTable == null ? string.Empty : entryTable.TableName, progressInfo);
            }

            public static IResult FillHistoryGraph(DataSet dataObjectsGraph, ReplicationDirection direction, DateTime dataOd, string entryTableName)
            {
                return FillHistoryGraph(dataObjectsGraph, direction, dataOd, entryTableName, null);
            }

            /// <summary>
            /// Funkcja bez efektu
            /// </summary>
            /// <param name="percent"></param>
            /// <param name="msg"></param>
            /// <param name="p"></param>
            private static void _EmptyProgressInfo(decimal percent, string msg, params object[] p)
            {
            }

            /// <summary>
            /// Sets the DalManaged flag on every table of the set and returns each table's previous
            /// flag keyed by table name, which FillHistoryGraph uses to restore the tables that
            /// were not managed before.
            /// </summary>
            private static Dictionary<string, bool> setDalManagedState(DataSet ds, bool dalManagedState)
            {
                Dictionary<string, bool> ret = new Dictionary<string, bool>();
                foreach (DataTable table in ds.Tables)
                {
                    ret.Add(table.TableName, setDalManagedState(table, dalManagedState));
                }
                return ret;
            }

            /// <summary>
            /// Reads DALExtendedPropAttribute from the table's CLR type (inherited included), takes
            /// the first, swaps its DalManaged value and copies the attribute into the table's
            /// extended properties through MoveAttrs2ExtendedProp. Returns the old value; a type
            /// without the attribute throws DALException.
            /// </summary>
            private static bool setDalManagedState(DataTable tab, bool dalManagedState)
            {
                bool prevState = false;
                var reporting = tab.GetType().GetCustomAttributes(typeof(DALExtendedPropAttribute), true)
                    as DALExtendedPropAttribute[];

                if (reporting != null && reporting.Length > 0)
                {
                    var rep = reporting[0];
                    prevState = rep.DalManaged;
                    rep.DalManaged = dalManagedState;
                    DALMaker.MoveAttrs2ExtendedProp(tab, rep);
                }
                else
                {
                    throw new DALException(string.Format("Tabela {0} nie posiada atrybutu {1}", tab.TableName, typeof(DALExtendedPropAttribute).Name));
                }
                return prevState;
            }

            /// <summary>
            /// Funkcja ustawiajaca na istniejacym grafie danych hierarchie REFHISTORY, na tabelach, ktore beda umieszczane
            /// w replikowanym obiekcie EDIT.
            /// </summary>
            /// <param name="dataObjectsGraph">Replikacyjny obiekt typu EDIT, ktory ma juz ustawiony graf tabel danych</param>
            /// <returns>Wynik operacji</returns>
            public static IResult FillHistoryGraph(DataSet dataObjectsGraph, ReplicationDirection direction, DateTime dataOd, string entryTableName, ProgressInfo progressInfo)
            {
                // The second check's condition requires a non-null graph that contains a table
                // named entryTableName.
                CResult result = EVRIVIKParamsValidator.Validate("FillHistoryGraph",
                    new CParamValidator("entryTableName", entryTableName, null, string.Empty),
                    new CParamValidator("dataObjectsGraph/dataObjectsGraph2", dataObjectsGraph, dataObjectsGraph != null && dataObjectsGraph.Tables.Contains(entryTableName))
                );

                try
                {
                    // A no-op callback lets the recursive walk call progressInfo without null
                    // checks.
                    if (progressInfo == null)
                        progressInfo = new ProgressInfo(_EmptyProgressInfo);

                    Dictionary<string, bool> dalManagedStates = null;
                    try
                    {
                        // All tables are switched to DAL-managed for the walk; their previous
                        // states are kept for the finally block.
                        dalManagedStates = setDalManagedState(dataObjectsGraph, true);

                        // The walk starts at the entry table with no parent and no relation, so
                        // the entry table itself gets no parent-history matching.
                        _SolveHistoryDepGraph(progressInfo, direction, dataOd, dataObjectsGraph.Tables[entryTableName], null, null);
                    }
                    finally
                    {
                        // Clearing the visited mark from every table lets a later call walk the
                        // same graph again; only tables recorded as false are switched back, and
                        // history tables added during the walk are not in the map and keep their
                        // flag.
                        foreach (DataTable table in dataObjectsGraph.Tables)
                        {
                            FDataHistory.CleanExtendedPropertyObject(table, SINGLE_PASS_LOCK);
                            if (dalManagedStates != null && dalManagedStates.ContainsKey(table.TableName) && (dalManagedStates[table.TableName] == false))
                            {
                                setDalManagedState(table, false);
                            }
                        }
                    }
                }
                catch (BadResultException brex) { result.Add(brex.Result); }
                catch (Exception ex) { result.Add(ex); }
                // Validation results, BadResultException results and other exceptions all end up
                // in this one result.
                return result;
            }
            /// <summary>
            /// Funkcja dokleja rekurencyjnie na istniejacym grafie danych hierarchie REFHISTORY
            /// Wykorzystuje fakt, ze ST_tablesHierarchy = tablesHierarchy + (pk(ST_table) -> pk(table))
            /// </summary>
            /// <param name="parent">Tabela nadrzedna, ktorej metatabela jest dodawana do bierzacego grafu</param>
            /// <param name="dataTable">Tabela, ktora ma juz mechanizm REFHISTORY</param>
            /// <param name="relation">Zalezonsc w modelu pomiedzy tabela nadrzedna i tabela podrzedna (POSTRZEGAC PRZY DELETOWANIU WIERSZY)</param>
            private static void _SolveHistoryDepGraph(ProgressInfo progressInfo, ReplicationDirection direction, DateTime dataOd, DataTable dataTable, DataTable parent, DataRelation relation)
            {
                // Post-order walk: a table is marked, its child relations are visited first (each
                // child receives this table as parent), then this table's history rows are merged
                // into the graph and matched to the parent's history. Any exception is traced and
                // tagged, never rethrown, so siblings are still processed.
                IResult result;

                // History tables are added to the same DataSet that holds the visited table.
                DataSet ds = dataTable.DataSet;
                try
                {
                    // The table is marked as done before its child tables are visited, so a
                    // table reached twice through different relations, or through a cycle, is
                    // processed once per pass. The mark is removed again by the public
                    // FillHistoryGraph in its finally block.
                    if (dataTable.ExtendedProperties.ContainsKey(SINGLE_PASS_LOCK))
                        return;
                    dataTable.ExtendedProperties.Add(SINGLE_PASS_LOCK, true);

                    progressInfo(0.0M, dataTable.TableName);

                    // Child tables are followed only during a replication that is not the first
                    // one to the slave; otherwise only the table passed in is handled.
                    if (ReplicationScope.ReplicationInProgress && !ReplicationScope.BackgroudRepSettings.FirstReplicationToSlave)
                    {
                        foreach (DataRelation childRelation in dataTable.ChildRelations)
                            _SolveHistoryDepGraph(progressInfo, direction, dataOd, childRelation.ChildTable, dataTable, childRelation);
                    }
                    DataTable dataTableHistory = null;

                    // The table's attributes are copied into extended properties before history
                    // preparation and the attribute lookups below read them from there.
                    DALMaker.MoveAttrs2ExtendedProp(dataTable);

                    // History rows for dataTable are gathered by _FlatHistoryGraphPreparer using
                    // the direction and the start date dataOd.
                    CResult.Verify(_FlatHistoryGraphPreparer(progressInfo, dataTable, direction, dataOd, out dataTableHistory));

                    // From here on dataTableHistory is the history table held in the graph, not
                    // the one filled above.
                    dataTableHistory = _InitHistoryTableInGraph(ds, dataTableHistory);

                    DALExtendedPropAttribute extHrow = null;
                    // Parent matching runs only when this table produced history rows and was
                    // reached through a relation.
                    if (dataTableHistory.Rows.Count > 0 && parent != null)
                    {
                        DALMaker.MoveAttrs2ExtendedProp(parent);
                        DataTable parentHistoryTable;
                        if ((result = GetHistoryTableSchema(parent, out parentHistoryTable)).Error)
                            throw new BadResultException(result);

                        // If the graph lacks the parent's history table, a clone is filled by
                        // _MergeHistoryRecords, added to the graph, and the source rows are
                        // cleared; otherwise the graph's existing instance is used so all children
                        // share one parent history table.
                        if (!ds.Tables.Contains(parentHistoryTable.TableName))
                        {
                            DataTable tableHistory = parentHistoryTable.Clone();
                            _MergeHistoryRecords(parentHistoryTable, tableHistory);
                            ds.Tables.Add(tableHistory);
                            parentHistoryTable.Rows.Clear();
                            parentHistoryTable = tableHistory;
                        }
                        else
                        {
                            parentHistoryTable = ds.Tables[parentHistoryTable.TableName];
                        }
                        // The history table's attribute names the global identifier column read
                        // from each row below.
                        extHrow = GetExtendedPropertyObject<DALExtendedPropAttribute>(dataTableHistory, "ExtendedAttribute");
                        int i = 0;
                        int max = dataTableHistory.Rows.Count;
                        // Progress is reported about every thousandth row: 25,000 rows give
                        // percentCoef 25; 500 rows give 0, raised to 1 so the modulo below never
                        // divides by zero.
                        int percentCoef = (int)(max * 0.001); if (percentCoef == 0) percentCoef = 1;

                        foreach (DataRow hrow in dataTableHistory.Rows)
                        {
                            if (i % percentCoef == 0)
                            {
                                // E.g. i=250 and max=1000 give 25.0 percent.
                                decimal percent = ((decimal)i / max) * 100.0M;
                                progressInfo(percent, "odnajdowanie zmian ({0}) {1}% ({2}/{3})", dataTable.TableName, percent.ToString("##0.0"), i, max);
                            }
                            i++;

                            Guid handle = (Guid)hrow[extHrow.GlobalIdentifierColumn];

                            // Looks for the parent history row whose relation key equals the child
                            // row's foreign key values.
                            DataRow x = _FindParentHistoryRow(parentHistoryTable, hrow, relation);

                            // No parent history row in the graph means one is emulated from the
                            // database; otherwise the existing parent row's details are brought up
                            // to date.
                            if (x == null)
                            {
                                _EmulateDepHistoryOnParentTable(parent, relation, parentHistoryTable, hrow, handle);
                            }
                            else
                            {
                                _SyncHistoryEvents(hrow, x);
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Failures are traced and recorded as a tag such as
                    // "SolveHistoryError(CHILD-PARENT);", added only if ExtendedInfo does not
                    // already contain that text.
                    FTrace.TraceError(ex.Message, "Replication.SolveHistoryGraph");
                    string errTableName = string.Empty;
                    if (dataTable != null && parent != null)
                        errTableName = string.Format("SolveHistoryError({0}-{1});", dataTable.TableName, parent.TableName);
                    else if (dataTable != null)
                        errTableName = string.Format("SolveHistoryError({0});", dataTable.TableName);
                    else
                        errTableName = "SolveHistoryError;";

                    if (!ReplicationScope.ExtendedInfo.ToString().Contains(errTableName))
                        ReplicationScope.ExtendedInfo.Append(errTableName);
                }
                finally
                {
                    // Runs for every call, including one that returned early because the table was
                    // already visited.
                    progressInfo(100.0M, "{0}: przetworzono", dataTable.TableName);
                }
            }
            /// <summary>
            /// Funkcja wyszukuje w tabeli historii tabeli nadrzednej wiersz odpowiadajacy wierszowi historii tabeli podrzednej
            /// </summary>
            /// <param name="parentHistory"></param>
            /// <param name="childHistoryRow"></param>
            /// <param name="relation"></param>
            private static DataRow _FindParentHistoryRow(DataTable parentHistory, DataRow childHistoryRow, DataRelation relation)
            {
                // Finds the parent history row for a child history row: the relation's parent
                // column names form a sort string (columns A,B give "A,B") and the child's values
                // for the child columns are the keys, in matching order. The parent history table
                // must therefore carry the parent's column names. Returns the first match or null.
                StringBuilder sCols = new StringBuilder();
                List<object> lParams = new List<object>();
                foreach (DataColumn col in relation.ParentColumns)
                {
                    if (sCols.Length > 0) sCols.Append(",");
                    sCols.Append(col.ColumnName);
                }
                foreach (DataColumn col in relation.ChildColumns)
                {
                    lParams.Add(childHistoryRow[col.ColumnName]);
                }
                DataRowView[] findHRows = new DataRowView[] { };
                // DefaultView is shared by the table, so its sort is restored in the finally block
                // even if FindRows throws.
                string oldHistoryTableSort = parentHistory.DefaultView.Sort;
                try
                {
                    parentHistory.DefaultView.Sort = sCols.ToString();
                    // FindRows needs exactly one key value per sort column, which holds when both
                    // relation column lists have the same length.
                    findHRows = parentHistory.DefaultView.FindRows(lParams.ToArray());
                }
                finally
                {
                    parentHistory.DefaultView.Sort = oldHistoryTableSort;
                }
                if (findHRows.Length == 0) 
                    return null;
                return findHRows[0].Row;
            }
            /// <summary>
            /// Funkcja laczaca dla obiektow edycji dwie tablice danych, o tym samym schemacie, i rodzaju historii,
            /// z zachowanie spojnosci po konflikcie w PK ( sekwencji hierarchii REFHISTORY)
            /// </summary>
            /// <param name="src">Tabela zrodlowa, ktorej wiersze sa dodawane do tabeli docelowej</param>
            /// <param name="dst">Źródło konfliktu, a jednoczesnie i miejsce docelowe dodawanych wierszy.</param>
            private static void _MergeHistoryRecords(DataTable src, DataTable dst)
            {
                // Copies src rows into dst after renumbering sequence ids so the two sets cannot
                // collide: dst ids become even and src ids odd. Both tables must name the same
                // global identifier column or an exception is thrown. A row that still violates a
                // constraint is matched to the dst row with the same global identifier, which is
                // then updated through _SyncHistoryEvents.
                DALExtendedPropAttribute extSrc = FDataHistory.GetExtendedPropertyObject<DALExtendedPropAttribute>(src, "ExtendedAttribute"); /* z atr tabeli Src_OFR_PL */
                DALExtendedPropAttribute extDst = FDataHistory.GetExtendedPropertyObject<DALExtendedPropAttribute>(dst, "ExtendedAttribute"); /* z atr tabeli STOFR_PL */
                if (extSrc.GlobalIdentifierColumn != extDst.GlobalIdentifierColumn)
                    throw new Exception("Tables not the same");

                // pobierz max SEQ_ID dotychczasowych wierszy tabeli docelowej i wielokrotnie ten sam zakres sekwencji na tabelę docelową 
                DataRow[] foundRows = dst.Select(string.Format("{0}=max({1})", SEQUENCE_ID_COLUMN_NAME, SEQUENCE_ID_COLUMN_NAME));
                // An empty table yields no rows, so the offset stays 0; an odd maximum is rounded
                // up so the offset stays even.
                int seqCoef = 0;
                if (foundRows.Length > 0)
                {
                    seqCoef = (int)foundRows[0][SEQUENCE_ID_COLUMN_NAME];
                    if (seqCoef % 2 == 1)
                        seqCoef += 1;
                }
                // Example: dst ids 1,2,3 give max 3, offset 4, new ids 6,8,10.
                foreach (DataRow dr in dst.Rows)
                {
                    dr[SEQUENCE_ID_COLUMN_NAME] = seqCoef + (2 * (int)dr[SEQUENCE_ID_COLUMN_NAME]);
                    // Accepting each row keeps the renumbering from showing up as a pending
                    // modification.
                    dr.AcceptChanges();
                }
                // pobierz max SEQ_ID dotychczasowych wierszy tabeli zrodlowej i wielokrotnie na tabelę zrodlową, inny zakres sekwencji oraz o jeden na wieler wiekszy
                foundRows = src.Select(string.Format("{0}=max({1})", SEQUENCE_ID_COLUMN_NAME, SEQUENCE_ID_COLUMN_NAME));
                // Example: src ids 1,2 give max 2, offset 2, new ids 2+2+1=5 and 2+4+1=7, odd and
                // so distinct from every even dst id.
                seqCoef = 0;
                if (foundRows.Length > 0)
                {
                    seqCoef = (int)foundRows[0][SEQUENCE_ID_COLUMN_NAME];
                    if (seqCoef % 2 == 1)
                        seqCoef += 1;
                }
                // mnoze switche w obiektach historii, zeby nie zglaszaly konfliktow przy kolizjach ROWID DB_GUID
                foreach (DataRow dr in src.Rows)
                {
                    dr[SEQUENCE_ID_COLUMN_NAME] = seqCoef + (2 * (int)dr[SEQUENCE_ID_COLUMN_NAME]) + 1;
                    dr.AcceptChanges();
                }

                // Each src row is copied by value into a new dst row; a ConstraintException skips
                // that row's insert and falls through to the sync in the catch.
                foreach (DataRow drSRC in src.Rows)
                {
                    DataRow drNew = null;
                    try
                    {
                        drNew = dst.NewRow();
                        drNew.ItemArray = drSRC.ItemArray;
                        dst.Rows.Add(drNew);
                        drNew.AcceptChanges(); // jesli nie wyrzuci wyjatku, to zmienione dane zostana laczone poprawnie
                    }
                    catch (ConstraintException cex)
                    {
                        Guid handleSrcId = (Guid)drSRC[extSrc.GlobalIdentifierColumn];
                        // The identifier is matched as a quoted string in a DataTable filter
                        // expression.
                        DataRow[] findRows = dst.Select(EVRIVIKUtility.FormatString("{0} = '{1}'", extDst.GlobalIdentifierColumn, handleSrcId));
                        if (findRows.Length > 0)
                        {
                            _SyncHistoryEvents(drSRC, findRows[0]);
                        }
                    }
                }
            }

            /// <summary>
            /// Moves a freshly filled history table into the graph: when the graph has no table of
            /// that name, a schema clone receives the renumbered rows, is added, and the source is
            /// emptied; otherwise the rows are merged into the existing graph table. The returned
            /// table is the one in the graph, with all changes accepted.
            /// </summary>
            private static DataTable _InitHistoryTableInGraph(DataSet ds, DataTable dataTableHistory)
            {
                DataTable destTableHistory;
                // merge dataTableHistory -> tabela historii w grafie
                if (!ds.Tables.Contains(dataTableHistory.TableName))
                {
                    DataTable dtH = dataTableHistory.Clone();
                    _MergeHistoryRecords(dataTableHistory, dtH);
                    ds.Tables.Add(dtH);
                    // The rows now live in the graph table, so the caller's table is emptied.
                    dataTableHistory.Rows.Clear();
                    destTableHistory = dtH;
                }
                else
                {
                    _MergeHistoryRecords(dataTableHistory, ds.Tables[dataTableHistory.TableName]);
                    destTableHistory = ds.Tables[dataTableHistory.TableName];
                }
                destTableHistory.AcceptChanges();
                return destTableHistory;
            }
            /// <summary>
            /// Funkcja synchronizuje pojedyncze zdarzenia na dwu wierszach danych i ich historii
            /// W ten sposob zapewnia spojnosc hierarchii dla modyfikacji w powiazanych tabelach
            /// </summary>
            /// <param name="hrow"></param>
            /// <param name="lastParentHistoryRow"></param>
            private static void _SyncHistoryEvents(DataRow hrow, DataRow lastParentHistoryRow)
            {
                // Brings the parent history row up to date only when it is older: parent 10:00 and
                // child 10:05 copies the child's details into the parent as an update; equal or
                // newer parent times leave it unchanged.
                DateTime parentModificationDateTime = (DateTime)lastParentHistoryRow[LAST_MODIFIED_COLUMN_NAME];
                DateTime childModificationDateTime = (DateTime)hrow[LAST_MODIFIED_COLUMN_NAME];
                if (parentModificationDateTime < childModificationDateTime)
                {
                    _CopyHistoryDetails(hrow, lastParentHistoryRow, FDataHistory.ModificationType.Updated);
                }
            }

            /// <summary>
            /// Funkcja wywoływana dla wiersza historii tabeli podrzędnej, dla którego nie znaleziono wiersza historii tabeli nadrzędnej.
            /// Wyszukuje ostatni wiersz historii tabeli nadrzędnej (w historii, a gdy go brak - poprzez dane rzeczywiste)
            /// i w razie potrzeby dodaje go do tabeli historii nadrzędnej w grafie.
            /// </summary>
            private static void _EmulateDepHistoryOnParentTable(DataTable parent, DataRelation relation, DataTable parentHistory, DataRow childHistoryRow, Guid handle)
            {
                // For a child history row without a parent history row in the graph: finds the
                // parent's latest history row (from history by key, or else through the real
                // parent row and its global id) and, when the checks allow, copies it into the
                // graph's parent history table. Any failure is traced and tagged, not rethrown.
                try
                {
                    IResult result;
                    List<ICondition> paramList = new List<ICondition>();
                    DataTable dataTable;
                    // pobierz sql dla parent table na podstawie relacji child
                    HistoryType childHistoryRowDetailType = HistoryType.None;

                    // Conditions pair child and parent columns by position and stop at the shorter
                    // list, using the child's value against the parent table's column of the same
                    // name.
                    for (int i = 0; i < relation.ChildColumns.Length; i++)
                    {
                        if (i >= relation.ParentColumns.Length) break;
                        paramList.Add(new CCondition(parent.Columns[relation.ParentColumns[i].ColumnName], childHistoryRow[relation.ChildColumns[i].ColumnName]));
                    }

                    // szukaj pojedynczego wiersza w historii tabeli parent
                    if ((result = GetRowsFromHistory(parentHistory, Guid.Empty, false, 1, out dataTable,
                        paramList.ToArray())).Error)
                        throw new BadResultException(result);

                    // jeżeli nie istnieje w historii, szukaj w danych rzeczywistych
                    if (dataTable.Rows.Count == 0)
                    {
                        DataTable parentTable = parent.Clone();
                        // pobierz sql dla parent table na podstawie relacji child     
                        paramList.Clear();
                        for (int i = 0; i < relation.ChildColumns.Length; i++)
                        {
                            if (i >= relation.ParentColumns.Length) break;
                            paramList.Add(new CCondition(parentTable.Columns[relation.ParentColumns[i].ColumnName], childHistoryRow[relation.ChildColumns[i].ColumnName]));
                        }
                        // szukaj wiersza danych w tabeli parent w danych rzeczywistych
                        var dataRequest = new CDALRequest(parentTable, paramList.ToArray());
                        if ((result = DALFExec.ExecuteCmd(dataRequest)).Error)
                            throw new BadResultException(result);

                        if (parentTable.Rows.Count == 0)
                        {
                            // tablica nadrzedna w grafie nie istnieje w DB nie istnieje, nie ma potrzeby wykonywania emulacji REFHISTORY
                            return;
                        }

                        DALExtendedPropAttribute extParentTable = GetExtendedPropertyObject<DALExtendedPropAttribute>(parentTable, "ExtendedAttribute");

                        if ((result = GetRowsFromHistory(parentHistory, (Guid)parentTable.Rows[0][extParentTable.GlobalIdentifierColumn], false, 1, out dataTable,
                            new ICondition[] { })).Error)
                            throw new BadResultException(result);

                        if (dataTable.Rows.Count == 0)
                        {
                            // tablica nadrzedna w grafie istnieje, ale nie istnieje jej historia
                            return;
                        }
                    }

                    // The child's history kind is read before the parent tip's, for the
                    // comparisons below.
                    if ((result = GetHistoryRowDetailType(childHistoryRow, out childHistoryRowDetailType)).Error)
                        throw new BadResultException(result);

                    // szukaj pojedynczego wiersza danych i jego historii korzystajac z API DataHistory, wewnatrz naszym grafie Dataset
                    // Find Parent
                    DataRow parentHistoryTipRow = dataTable.Rows[0];

                    HistoryType parentHistoryTipRowDetailType = HistoryType.None;
                    if ((result = GetHistoryRowDetailType(parentHistoryTipRow, out parentHistoryTipRowDetailType)).Error)
                        throw new BadResultException(result);

                    Guid parentHistoryTipRowDetailHandle;
                    if ((result = GetHistoryRowDetailHandle(parentHistoryTipRow, out parentHistoryTipRowDetailHandle)).Error)
                        throw new BadResultException(result);

                    // A child and parent both recorded as inserted need no emulated parent row.
                    if (childHistoryRowDetailType == parentHistoryTipRowDetailType &&
                        childHistoryRowDetailType == HistoryType.Inserted)
                    {
                        // nie wykreuj nowych wierszy w drzewie replikacji
                        return;
                    }

                    // A parent tip that is an insert or a delete is never copied; when both rows
                    // share the DB_GUID value, the pair is also traced as an inconsistency.
                    if (parentHistoryTipRowDetailType == HistoryType.Inserted ||
                        parentHistoryTipRowDetailType == HistoryType.Deleted)
                    {
                        if (Equals(parentHistoryTipRow[DB_GUID_COLUMN_NAME], childHistoryRow[DB_GUID_COLUMN_NAME]))
                        {
                            FTrace.TraceError(EVRIVIKUtility.FormatString("Data inconsistency detected beetwen tables '{0}' -> '{1}'. Row handle: '{2}'",
                            relation.ParentTable.TableName, relation.ChildTable.TableName, handle), "Replication.InconsistencyOfHistoricalData");
                        }
                        // nie wykreuj nowych wierszy w drzewie replikacji
                        return;
                    }

                    // The graph's parent history table is searched for a row whose global
                    // identifier equals the tip's detail handle; only when none exists is the tip
                    // copied in.
                    DALExtendedPropAttribute extHist = GetExtendedPropertyObject<DALExtendedPropAttribute>(parentHistory, "ExtendedAttribute");

                    // szukaj wśród tabeli parent historii odpowiedniego wiersza 
                    DataRow[] foundParentHistoryRow = parentHistory.Select(
                        EVRIVIKUtility.FormatString("{0} = '{1}'", extHist.GlobalIdentifierColumn, parentHistoryTipRowDetailHandle));

                    if (foundParentHistoryRow.Length == 0)
                    {
                        // The tip takes the child's details under its own modification type, or
                        // Updated when that column is null or DBNull.
                        if (parentHistoryTipRow[MODIFICATION_TYPE_COLUMN_NAME] != null && !Convert.IsDBNull(parentHistoryTipRow[MODIFICATION_TYPE_COLUMN_NAME]))
                            _CopyHistoryDetails(childHistoryRow, parentHistoryTipRow, (ModificationType)parentHistoryTipRow[MODIFICATION_TYPE_COLUMN_NAME]);
                        else
                            _CopyHistoryDetails(childHistoryRow, parentHistoryTipRow, ModificationType.Updated);

                        // Every column except the sequence id is copied, so the new row's sequence
                        // id is left to the table.
                        DataRow dr = parentHistory.NewRow();
                        foreach (DataColumn dc in parentHistory.Columns)
                        {
                            if (dc.ColumnName == SEQUENCE_ID_COLUMN_NAME)
                                continue;
                            dr[dc] = parentHistoryTipRow[dc.ColumnName];
                        }
                        parentHistory.Rows.Add(dr);
                        dr.AcceptChanges(); // jesli nie wyrzuci wyjatku, to zmienione dane zostana laczone poprawnie
                        // opróżnij przetworzoną tablicę zróddłową
                        dataTable.Rows.Clear();
                    }
                }
                catch (BadResultException brex)
                {
                    // Each error of the failed result is traced before a "HistoryError(CHILD);"
                    // tag is added once to ExtendedInfo.
                    Exception[] erInfo = brex.Result.GetErrors(true);
                    foreach (Exception ex in erInfo)
                        FTrace.TraceError(ex.Message, "Replication.HistoryEmulation");
                    string errTableName = string.Empty;
                    if (childHistoryRow != null && childHistoryRow.Table != null)
                        errTableName = string.Format("HistoryError({0});", childHistoryRow.Table.TableName);
                    else
                        errTableName = "HistoryError;";

                    if (!ReplicationScope.ExtendedInfo.ToString().Contains(errTableName))
                        ReplicationScope.ExtendedInfo.Append(errTableName);
                }
                catch (Exception ex)
                {
                    // Any other exception is traced and tagged the same way.
                    FTrace.TraceError(ex.Message, "Replication.HistoryEmulation");
                    string errTableName = string.Empty;
                    if (childHistoryRow != null && childHistoryRow.Table != null)
                        errTableName = string.Format("HistoryError({0});", childHistoryRow.Table.TableName);
                    else
                        errTableName = "HistoryError;";

                    if (!ReplicationScope.ExtendedInfo.ToString().Contains(errTableName))
                        ReplicationScope.ExtendedInfo.Append(errTableName);
                }

            }

            /// <summary>
            /// Jak wyżej, lecz działajaca na refHISTORY
            /// </summary>
            /// <param name="parent"></param>
            /// <param name="parentHistory"></param>
            /// <param name="refHistoryRow"></param>
            /// <param name="globalIdentifierColumn"></param>
            /// <param name="handle"></param>
            private static void _EmulateRefHistoryOnParentTable(DataTable parent, DataTable parentHistory, DataRow refHistoryRow, string globalIdentifierColumn, Guid handle)
            {
                // Like the dependency variant, but the parent history row is found by one
                // condition: the parent's global identifier column equal to the ref row's value.
                // With no history row it stops; otherwise that row, minus its sequence id, is
                // added to parentHistory. Failures are traced and tagged
                // "RefHistoryError(TABLE);".
                try
                {
                    IResult result;
                    List<ICondition> paramList = new List<ICondition>();
                    DataTable dataTable;

                    // na przykładzie tabeli KPL_OPK
                    paramList.Add(new CCondition(parent.Columns[globalIdentifierColumn], refHistoryRow[globalIdentifierColumn]));

                    // szukaj pojedynczego wiersza w historii tabeli parent
                    if ((result = GetRowsFromHistory(parentHistory, Guid.Empty, false, 1, out dataTable,
                        paramList.ToArray())).Error)
                        throw new BadResultException(result);

                    // No history row for the identifier ends the method, so nothing is added
                    // further down the tree.
                    if (dataTable.Rows.Count == 0)
                    {
                        // tablica nadrzedna w grafie nie istnieje w DB znaczy, że nalezy zatrzymac sie dalej nie schodzić w DRZEWIE
                        return;
                    }

                    DataRow parentHistoryRow = dataTable.Rows[0];
                    DataRow refHistoryTableRow = parentHistory.NewRow();
                    foreach (DataColumn dc in parentHistory.Columns)
                    {
                        if (dc.ColumnName == SEQUENCE_ID_COLUMN_NAME)
                            continue;
                        refHistoryTableRow[dc] = parentHistoryRow[dc.ColumnName];
                    }
                    parentHistory.Rows.Add(refHistoryTableRow);
                    // Accepting the row keeps the emulated copy from counting as a pending insert
                    // in the graph.
                    refHistoryTableRow.AcceptChanges(); // jesli nie wyrzuci wyjatku, to zmienione dane zostana laczone poprawnie
                    // opróżnij przetworzoną tablicę zróddłową
                    dataTable.Rows.Clear();
                }
                catch (BadResultException brex)
                {
                    // Each error of the failed result is traced, then the tag is appended only if
                    // ExtendedInfo lacks it.
                    Exception[] erInfo = brex.Result.GetErrors(true);
                    foreach (Exception ex in erInfo)
                        FTrace.TraceError(ex.Message, "Replication.HistoryEmulation");
                    string errTableName = string.Empty;
                    if (refHistoryRow != null && refHistoryRow.Table != null)
                        errTableName = string.Format("RefHistoryError({0});", refHistoryRow.Table.TableName);
                    else
                        errTableName = "RefHistoryError;";

                    if (!ReplicationScope.ExtendedInfo.ToString().Contains(errTableName))
                        ReplicationScope.ExtendedInfo.Append(errTableName);
                }
                catch (Exception ex)
                {
                    // Any other exception is traced and tagged the same way, so the caller never
                    // sees it.
                    FTrace.TraceError(ex.Message, "Replication.HistoryEmulation");
                    string errTableName = string.Empty;
                    if (refHistoryRow != null && refHistoryRow.Table != null)
                        errTableName = string.Format("RefHistoryError({0});", refHistoryRow.Table.TableName);
                    else
                        errTableName = "RefHistoryError;";

                    if (!ReplicationScope.ExtendedInfo.ToString().Contains(errTableName))
                        ReplicationScope.ExtendedInfo.Append(errTableName);
                }

            }
        }
    }
}
