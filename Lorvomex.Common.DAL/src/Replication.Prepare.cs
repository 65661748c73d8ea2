using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Implementuje funkcje związane z śledzeniem zmian w danych
    /// </summary>
    public static partial class FDataHistory
    {
        /// <summary>
        /// Implementuje funkcje związane z replikacją danych na poziomie danych.
        /// </summary>
        public static partial class Replication
        {
            #region CSessionData Class

            /// <summary>
            /// Per-session holder of the delegate that strips conflicting keys from a history
            /// dictionary before the rows are merged.
            /// </summary>
            private class CSessionData
            {
                public _RemoveConflictKeysFromDictionary RemoveConflictKeysFromDictionary;

                public CSessionData()
                {
                }
            }

            /// <summary>
            /// Takes the history table and removes from the dictionary, in place, the handles found
            /// to be in conflict between master and slave.
            /// </summary>
            internal delegate IResult _RemoveConflictKeysFromDictionary(DataTable dt, ref Dictionary<Guid, DataRow> dictionary);

            #endregion

            #region Internals

            //Funkcja kopiuje ogólne informacje zawarte w wierszu danych historii z jednego wiersza do drugiego.
            //Funkcja używana jest przez funkcje budujące dane dziennika, bo wiele wierszy zawiera takie same informacje.
            //srcRow jest wierszem na podstawie którego budowany jest wiersz wynikowy w dstRow.
            private static void _CopyHistoryDetails(DataRow srcRow, DataRow dstRow, ModificationType modificationType)
            {
                // The row state is captured first so that the column writes below do not leave the
                // row marked as changed.
                DataRowState dstState = dstRow.RowState;
                try
                {
                    dstRow[LAST_MODIFIED_COLUMN_NAME] = srcRow[LAST_MODIFIED_COLUMN_NAME];
                    dstRow[MODIFICATION_TYPE_COLUMN_NAME] = (int)modificationType;

                    dstRow[MODIFIED_BY_COLUMN_NAME] = srcRow[MODIFIED_BY_COLUMN_NAME];
                    dstRow[HOST_COLUMN_COLUMN_NAME] = srcRow[HOST_COLUMN_COLUMN_NAME];
                    dstRow[CLIENT_COLUMN_NAME] = srcRow[CLIENT_COLUMN_NAME];
                    dstRow[SERVER_COLUMN_NAME] = srcRow[SERVER_COLUMN_NAME];
                    
                    dstRow[REPLICATION_ID_COLUMN_NAME] = srcRow[REPLICATION_ID_COLUMN_NAME];
                }
                finally
                {
                    // The original state is put back after the copy. An Added row stays Added and
                    // a Modified row stays Modified, so the later save still inserts or updates
                    // it. An Unchanged row is committed again so the copied values do not show up
                    // as edits.
                    switch (dstState)
                    {
                        case DataRowState.Added:
                            dstRow.AcceptChanges();
                            dstRow.SetAdded();
                            break;

                        case DataRowState.Modified:
                            dstRow.AcceptChanges();
                            dstRow.SetModified();
                            break;

                        case DataRowState.Unchanged:
                            dstRow.AcceptChanges();
                            break;
                    }
                }
            }

            //pobiera dane z kolekcji DataHistory najbezpośrednio związanej z tabelą danych dataTable.
            //zwracane wiersze to: wiersze utworzone w okresie między lastReplication i bieżącą datą
            //wiersze usunięte w okresie nie dłuższym niż dany w konfiguracji replikacji (sys.MAXTIMEDIFF)
            //Grupy wierszy dla danego ID wiersza danych DataHistory i Details są scalane w postaci sumarycznego wiersza określającego ostateczną zmianę na danych w danym okresie.
            private static IResult _FlatHistoryGraphPreparer(ProgressInfo progressInfo, DataTable graphEntry, ReplicationDirection direction, DateTime dataOd, out DataTable graphEntryHistory)
            {
                #region Opis
                //Funkcja zwraca dane dziennika danego wezla drzewa obiektow, ale tylko w odniesieniu do zmian zachodzących na danych od dnia ostatniej replikacji w danej bazie.
                //To powoduje, że obsługiwane są dwa przypadki:
                //1. jeżeli wychodzimy z master-a w kierunku slave (tj. szukamy w master zmian do wysłania) zwracamy dane dziennika od dnia ostatniej replikacji w slave
                //2. jeżeli wychodzimy ze slave-a w kierunku mastera (tj. szukamy w slave zmian do wysłania) zwracamy dane dziennika od dnia ostatniej replikacji w master    
                #endregion

                #region Szukanie dat ostatnich replikacji

                graphEntryHistory = graphEntry.Clone();

                // Both dates start at dataOd. A caller-given date therefore overrides the
                // per-object last replication dates, which are only looked up when dataOd is
                // MinValue.
                CResult res = new CResult("_FlatHistoryGraphPreparer");
                DateTime lastReplicationDateInMaster = dataOd;
                DateTime lastReplicationDateInSlave = dataOd;
                ReplicationData repData = ReplicationData.ExcludeThisPair;

                // With no start date given, only the date of the database this session belongs to
                // is read. The other date stays at MinValue unless the background branch below
                // fills it in.
                if (dataOd == EVRIVIKDateTime.MinValue)
                {
                    if (FCommonServer.CurrentSession.SessionId == ReplicationScope.MasterSessionId)
                    {
                        lastReplicationDateInMaster = ReplicationScope.LastReplicationStartDateInMasterForObject(graphEntry.TableName);
                    }
                    else if (FCommonServer.CurrentSession.SessionId == ReplicationScope.SlaveSessionId)
                    {
                        lastReplicationDateInSlave = ReplicationScope.LastReplicationStartDateInSlaveForObject(graphEntry.TableName);
                    }
                }

                #endregion

                #region wyjątek 

                if (ReplicationScope.ReplicationInProgress)
                {
                    // This applies only to background replication toward the slave without a
                    // manual date. Here both last replication dates are needed, so each one is
                    // read under its own session.
                    if (ReplicationScope.BackgroundReplication && (direction == ReplicationDirection.Slave) && (dataOd == EVRIVIKDateTime.MinValue))
                    {
                        if (FCommonServer.CurrentSession.SessionId != ReplicationScope.MasterSessionId)
                        {
                            using (new SessionScope(ReplicationScope.MasterSessionId))
                            {
                                lastReplicationDateInMaster = ReplicationScope.LastReplicationStartDateInMasterForObject(graphEntry.TableName);
                            }
                        }
                        if (FCommonServer.CurrentSession.SessionId != ReplicationScope.SlaveSessionId)
                        {
                            using (new SessionScope(ReplicationScope.SlaveSessionId))
                            {
                                lastReplicationDateInSlave = ReplicationScope.LastReplicationStartDateInSlaveForObject(graphEntry.TableName);
                            }
                        }

                        // If the slave replicated earlier than the master, the master read is
                        // moved back to the slave's date so no change in between is skipped. Rows
                        // of the active run are then excluded.
                        if (lastReplicationDateInSlave < lastReplicationDateInMaster)
                        {
                            lastReplicationDateInMaster = lastReplicationDateInSlave;
                            repData = ReplicationData.ExcludeActive;
                        }
                        else
                        {
                            DataTable tabHistorii0;
                            // Only service tables and history container tables have a history
                            // schema. Any other table type stops the preparation with an
                            // exception.
                            DataTableType tabType = RecognizeDataTable(graphEntry);
                            switch (tabType)
                            {
                                case DataTableType.ServiceDataTable:
                                    res.Check(GetHistoryTableSchema(graphEntry, out tabHistorii0));
                                    break;

                                case DataTableType.HistoryContainerTable:
                                    tabHistorii0 = graphEntry.Clone();
                                    break;

                                default:
                                    throw new DataHistoryNotDefinedForTableException(graphEntry);
                            }


                            // variant counts master history rows written for the slave database
                            // since the master's last replication. written counts slave history
                            // rows with an empty replication id since the slave's last
                            // replication.
                            int variant = 0;
                            int written = 0;
                            using (new SessionScope(ReplicationScope.MasterSessionId))
                            {
                                CDALRequest request = DALMaker.MakeReadRequest(tabHistorii0
                                    , new ICondition[]{
                                      new CCondition(tabHistorii0.Columns[LAST_MODIFIED_COLUMN_NAME], SSOperationType.GreaterOrEqual, lastReplicationDateInMaster),
                                      new CCondition(tabHistorii0.Columns[DB_GUID_COLUMN_NAME], ReplicationScope.SlaveDBGuid)
                                    }
                                );
                                res.Check(DALFExec.ExecuteCmd(request));
                                variant = tabHistorii0.Rows.Count;
                            }

                            if (variant > 0)
                            {
                                // The same schema table is reused for the second read, so the rows
                                // from the master read must be cleared before the slave count is
                                // taken.
                                tabHistorii0.Rows.Clear();
                                using (new SessionScope(ReplicationScope.SlaveSessionId))
                                {
                                    CDALRequest request = DALMaker.MakeReadRequest(tabHistorii0
                                        , new ICondition[]{
                                      new CCondition(tabHistorii0.Columns[LAST_MODIFIED_COLUMN_NAME], SSOperationType.GreaterOrEqual, lastReplicationDateInSlave), 
                                      new CCondition(tabHistorii0.Columns[REPLICATION_ID_COLUMN_NAME], Guid.Empty) 
                                    }
                                    );
                                    res.Check(DALFExec.ExecuteCmd(request));
                                    written = tabHistorii0.Rows.Count;
                                }

                                // If the slave holds fewer such rows than the master recorded for
                                // it, the active run's rows are excluded from the history.
                                if (written < variant)
                                {
                                    repData = ReplicationData.ExcludeActive;
                                }
                            }
                        }
                    }
                }
                #endregion

                #region wyjatek 2.0

                // This is checked after the branch above and can only set ExcludeActive, never
                // clear it. It applies when a manual date is given or when background replication
                // goes toward the master, as long as the settings do not report CDRestored.
                if (ReplicationScope.ReplicationInProgress)
                {
                    if (!ReplicationScope.BackgroudRepSettings.CDRestored)
                        if (dataOd != EVRIVIKDateTime.MinValue || (ReplicationScope.Direction == ReplicationDirection.Master && ReplicationScope.BackgroundReplication))  // jeżeli jest replikacja na żądanie i do tego replikacja w oparciu o filtr fine
                            repData = ReplicationData.ExcludeActive;
                }

                #endregion

                // History is read with the date belonging to this session's database. A session
                // that is neither master nor slave ends with an exception, not an error result.
                if (FCommonServer.CurrentSession.SessionId == ReplicationScope.MasterSessionId)
                {
                    res = new CResult(_ReadFromReplicationInfo(lastReplicationDateInMaster, graphEntry, repData, out graphEntryHistory));
                    // Rows of the previous pair run are dropped only when no manual date was
                    // given.
                    if (res.Success && dataOd == EVRIVIKDateTime.MinValue)
                    {
                        FilterRowsFromLastReplication(ref graphEntryHistory);
                    }
                }
                else if (FCommonServer.CurrentSession.SessionId == ReplicationScope.SlaveSessionId)
                {
                    res = new CResult(_ReadFromReplicationInfo(lastReplicationDateInSlave, graphEntry, repData, out graphEntryHistory));
                    if (res.Success && dataOd == EVRIVIKDateTime.MinValue)
                    {
                        FilterRowsFromLastReplication(ref graphEntryHistory);
                    }
                }
                else
                {
                    throw new Exception("Session is neither Master nor Slave");
                }
                return res;
            }

            // usuwam ze zbioru historii wiersze ostatniej pary replikacji z danymi DBGUID - sluzy to tylko do replikacji w trybie Fine
            // wówczas nie wysyłam wszystkich zmian od daty ostatniej replikacji ale tylko zmiany od podanej ręcznie daty
            // i nie nadpisuje mi to nowszych zmian na gałeziu tylko z obecnej pary bo zmiany nowsze są znacznie nowsze
            // gdy replikuje bez limitu daty to mam zmiany nowsze od daty ostatniej replikacji 
            private static void FilterRowsFromLastReplication(ref DataTable graphEntryHistory)
            {
                // Without a recorded last run for this master/slave pair, nothing is filtered.
                DSReplication.ReplicationInfoRow repInfoRow = ReplicationScope.ReadLastReplicationRow(ReplicationScope.MasterDBGuid, ReplicationScope.SlaveDBGuid);
                if (repInfoRow == null) return;

                Guid repGuid = repInfoRow.ReplicationProcessId;
                // The index advances only when no row was removed, because RemoveAt shifts the
                // next row into position i.
                for (int i = 0; i < graphEntryHistory.Rows.Count; )
                {
                    DataRow row = graphEntryHistory.Rows[i];
                    Guid lastModifyReplGuid;
                    EVRIVIKUtility.Verify(GetHistoryRowReplicationGuid(row, out lastModifyReplGuid));
                    if (lastModifyReplGuid == repGuid)
                    {
                        graphEntryHistory.Rows.RemoveAt(i);
                    }
                    else
                    {
                        i++;
                    }
                }
            }
            /// <summary>
            /// Reads the last change of each row since sinceDate, in ascending order.
            /// </summary>
            private static IResult _ReadFromReplicationInfo(DateTime sinceDate, DataTable graphEntry, ReplicationData replicationData, out DataTable graphEntryHistory)
            {
                return GetLastChangeForEachRowSince(graphEntry, sinceDate, replicationData, true, SSOrder.Ascending, out graphEntryHistory);
            }
            #endregion

            #region PrepareReplication

            /// <summary>
            /// Procedura przetwarza schemat tabel uczestniczacych w replikacji w taki sposób, aby niemożliwe było powstanie konfliktów (wystąpienie instancji o tym samym uid).
            /// </summary>
            /// <param name="masterTable"> Reprezentacja tabeli w bazie Master (tabela traktowana nie jako obiekt replikowany ale jako kontener na dane w tabeli replikowanej).</param>
            /// <param name="slaveTable">Reprezentacja tabeli w bazie Slave (tabela traktowana nie jako obiekt replikowany ale jako kontener na dane w tabeli replikowanej).</param>
            /// <param name="masterSessionId">Sesja klienta na instancję bazy Master.</param>
            /// <param name="slaveSessionId">Sesja klienta na instancję bazy Slave.</param>
            /// <param name="uniqueColumnName">Nazwa kolumny, która musi mieć unikalne wartości.</param>
            /// <param name="graphPreparerDelegate">Metoda odpowiedzialna za przekopiowanie do masterHistory i slaveHistory danych z master i slave.</param>
            /// <param name="progressInfo">Metoda informująca o postępie replikacji</param>
            /// <param name="masterhistory">Wynik: kopia z masterTable przygotowana do replikacji (usunięte sprzeczności zostają przeniesione do tabel podanych w adresie conflictsTable)</param>
            /// <param name="slavehistory">Wynik: kopia ze slaveTable przygotowana do replikacji (usunięte sprzeczności zostają przeniesione do tabel podanych w adresie conflictsTable).</param>
            /// <returns></returns>
            public static IResult PrepareReplicationEx(ref DataTable masterTable, ref DataTable slaveTable
                , string uniqueColumnName
                , string masterSessionId
                , string slaveSessionId
                , PrepareHistoryDataGraphDelegate graphPreparerDelegate
                , ProgressInfo progressInfo
                , out DataTable masterhistory
                , out DataTable slavehistory)
            {
                // Replicates in both directions from the last replication dates, with no outer
                // join criteria.
                return PrepareReplicationEx(ref masterTable, ref slaveTable, uniqueColumnName, masterSessionId, slaveSessionId, graphPreparerDelegate, ReplicationDirection.Both, EVRIVIKDateTime.MinValue, null, null, progressInfo, out masterhistory, out slavehistory);
            }

            /// <summary>
            /// Runs only for tables whose extended attribute names a global identifier column. If
            /// that column is part of the primary key, the key already keeps rows apart and nothing
            /// is done.
            /// </summary>
            private static void ObsluzZmianeGuidow(DataTable slaveTable, Dictionary<Guid, DataRow> masterRows)
            {
                // specjalnie dla assistantów!!!
                // można zdefiniować globalną kolumnę która posiada pewny unikalny klucz, jak do tej pory mogła na nią wskazywać extended property ale ono tak miało działać jak wyżej
                // ale zawsze uzywalo sie tych kolumn jako prim key więc wszystko działało
                // jak rozpatrywaliśmy replikację miedzy bazami pocztowymi to powstał problem ze guidem_id i dbguid, doszliśmy do wniosku że dla odpowiednich tabel trzeba wskazać, kolumnę globalną, a w sytuacji gdy guid lokalny pokrywa się ze zdalnym, ale wskazują na cos innego (bo oba w indrkatorach i kontrahentach są unikalne i mogą wskazywac na różne wierrze to należy usunać wiersza master
                DALExtendedPropAttribute extAttr = null;
                if (slaveTable.ExtendedProperties.ContainsKey("ExtendedAttribute"))
                    extAttr = new DALExtendedPropAttribute((DALExtendedPropAttribute)slaveTable.ExtendedProperties["ExtendedAttribute"]);
                
                DataColumn globalColumn = null;
                if (extAttr != null && extAttr.GlobalIdentifierColumn != String.Empty)
                    globalColumn = slaveTable.Columns[extAttr.GlobalIdentifierColumn];

                if (globalColumn == null)
                    return;

                // The primary key is taken from the first UniqueConstraint marked as primary key.
                // If there is none, the method returns without changes.
                List<string> primKey = new List<string>(); // tu budujemy sobie primKey
                foreach (Constraint co in slaveTable.Constraints)
                {
                    if (co is UniqueConstraint)
                    {
                        UniqueConstraint uc = (UniqueConstraint)co;
                        if (!uc.IsPrimaryKey) continue;
                        foreach (DataColumn col in uc.Columns)
                        {
                            if (col == globalColumn)
                            {
                                return;
                            }
                            primKey.Add(col.ColumnName);
                        }
                        break;

                    }
                }
                if (primKey.Count == 0) // nie ma innej niż globalna w kluczu
                    return;
                // slownik per klucz bez globalki i usuwamy w pętli wiersze ze starym globalnym id
                Dictionary<string, Guid> keyBookmark = new Dictionary<string, Guid>();
                List<Guid> keysToDel = new List<Guid>();
                foreach (KeyValuePair<System.Guid, DataRow> pair in masterRows)
                {
                    // sprawdzam czy jest wiersz gdy taki sam klucz i przed gdy usunoł i dodano w mastrze co z reguły oznacza 
                    // że wiersz został rozdzielony na inny guid
                    System.Text.StringBuilder sklGlob = new System.Text.StringBuilder();
                    if (pair.Value[MODIFICATION_TYPE_COLUMN_NAME] == null) continue;
                    foreach (string kol in primKey)
                    {
                        // The key parts are joined with a trailing ";" each. For example, key
                        // columns holding 12 and "A" give "12;A;".
                        sklGlob.Append(pair.Value[kol].ToString());
                        sklGlob.Append(";");
                    }
                    string klucz = sklGlob.ToString();
                    if (keyBookmark.ContainsKey(klucz))
                    {
                        // A repeated key is acted on only for an Updated row. Other modification
                        // types leave the bookmark as it is.
                        if ((ModificationType)pair.Value[MODIFICATION_TYPE_COLUMN_NAME] != ModificationType.Updated)
                        {
                            continue;
                        }

                        // The same key now points to a different global id. The earlier id is
                        // queued for removal from masterRows, so that row is not carried to the
                        // slave.
                        if (keyBookmark[klucz] != (Guid)pair.Value[globalColumn.ColumnName])
                        {
                            // wiersz bedzie usuniety z master dlatego nie przenosimy go do slave bo i tak tam nie bylo
                            keysToDel.Add(keyBookmark[klucz]);
                            keyBookmark.Remove(klucz);

                        }
                    }
                    keyBookmark.Add(klucz, (Guid)pair.Value[globalColumn.ColumnName]);
                }
                // Removal happens after the loop because the dictionary cannot change while it is
                // being enumerated.
                foreach (Guid cc in keysToDel)
                {
                    if (masterRows.ContainsKey(cc))
                        masterRows.Remove(cc);
                }
            }

            /// <summary>
            /// Procedura przetwarza schemat tabel uczestniczacych w replikacji w taki sposób, aby niemożliwe było powstanie konfliktów (wystąpienie instancji o tym samym uid).
            /// </summary>
            /// <param name="masterTable"> Reprezentacja tabeli w bazie Master (tabela traktowana nie jako obiekt replikowany ale jako kontener na dane w tabeli replikowanej).</param>
            /// <param name="slaveTable">Reprezentacja tabeli w bazie Slave (tabela traktowana nie jako obiekt replikowany ale jako kontener na dane w tabeli replikowanej).</param>
            /// <param name="masterSessionId">Sesja klienta na instancję bazy Master.</param>
            /// <param name="slaveSessionId">Sesja klienta na instancję bazy Slave.</param>
            /// <param name="uniqueColumnName">Nazwa kolumny, która musi mieć unikalne wartości.</param>
            /// <param name="graphPreparerDelegate">Metoda odpowiedzialna za przekopiowanie do masterHistory i slaveHistory danych z master i slave.</param>
            /// <param name="masterHistory">Wynik: kopia z masterTable przygotowana do replikacji (usunięte sprzeczności zostają przeniesione do tabel podanych w adresie conflictsTable)</param>
            /// <param name="slaveHistory">Wynik: kopia ze slaveTable przygotowana do replikacji (usunięte sprzeczności zostają przeniesione do tabel podanych w adresie conflictsTable).</param>
            /// <returns></returns>
            public static IResult PrepareReplicationEx(
                                                      ref DataTable masterTable
                                                    , ref DataTable slaveTable
                                                    , string uniqueColumnName
                                                    , string masterSessionId
                                                    , string slaveSessionId
                                                    , PrepareHistoryDataGraphDelegate graphPreparerDelegate
                                                    , ReplicationDirection direction
                                                    , DateTime dataOd
                                                    , List<CJoinCriteria> LeftOuterJoinCriteria
                                                    , List<CCondition> LeftOuterJoinCriteriaConditions
                                                    , ProgressInfo progressInfo
                                                    , out DataTable masterHistory
                                                    , out DataTable slaveHistory)
            {
                // The out tables stay null when validation fails, so callers must check the result
                // before using them.
                masterHistory = null; slaveHistory = null;
                CResult result = EVRIVIKParamsValidator.Validate("Replikacja", new CParamValidator("masterTable", masterTable)
                                                                          , new CParamValidator("slaveTable", slaveTable)
                ); 
                if (!result.Success)
                    return result;
                try
                {
                    // A null preparer falls back to the flat history graph preparer, and a null
                    // progress callback falls back to a no-op.
                    if (graphPreparerDelegate == null) graphPreparerDelegate = _FlatHistoryGraphPreparer;
                    if (progressInfo == null) progressInfo = new ProgressInfo(_EmptyProgressInfo);

                    masterHistory = null;
                    //Budowanie koordynat danych rzeczywistych
                    if (direction != ReplicationDirection.Master)
                        using (new SessionScope(masterSessionId))
                        {
                            _InvokePreparerSafe(progressInfo, graphPreparerDelegate, masterTable, direction, dataOd, LeftOuterJoinCriteria, LeftOuterJoinCriteriaConditions, out masterHistory);
                    }
                    else
                    {
                        masterHistory = masterTable.Clone(); masterHistory.Rows.Clear();
                    }
                    slaveHistory = null;
                    if (direction != ReplicationDirection.Slave)
                        using (new SessionScope(slaveSessionId))
                        {
                            _InvokePreparerSafe(progressInfo, graphPreparerDelegate, slaveTable, direction, dataOd, LeftOuterJoinCriteria, LeftOuterJoinCriteriaConditions, out slaveHistory);
                    }
                    else
                    {
                        slaveHistory = slaveTable.Clone(); slaveHistory.Rows.Clear();
                    }
                    
                    Dictionary<Guid, DataRow> masterRows;
                    // Rows are indexed by handle. Slave-side conflict data is checked against the
                    // master's keys under the slave session, and the slave's keys under the master
                    // session.
                    _IndexRowsByHandle(masterHistory, uniqueColumnName, out masterRows);
                    //Na koniec wszystkie dane w masterRows nie zawierają kluczy wstępnie wykryte jako sprzeczności pomiędzy master i slave.
                    using (new SessionScope(slaveSessionId))
                    {
                        result.Check(RemoveConflictKeysFromDictionary(masterHistory, ref masterRows));
                    }

                    Dictionary<Guid, DataRow> slaveRows;
                    _IndexRowsByHandle(slaveHistory, uniqueColumnName, out slaveRows);
                    //Na koniec wszystkie dane w slaveRows nie zawierają kluczy wstępnie wykryte jako sprzeczności pomiędzy master i slave.
                    using (new SessionScope(masterSessionId))
                    {
                        result.Check(RemoveConflictKeysFromDictionary(slaveHistory, ref slaveRows));
                    }

                    DSReplication.ReplicationInfoRow lastReplicationMaster = ReplicationScope.LastReplicationMaster;
                    DSReplication.ReplicationInfoRow lastReplicationSlave = ReplicationScope.LastReplicationSlave;

                    // incremental runs across both loops against the shared rowsCount, so progress
                    // goes from 0 to 100 over master and slave rows together.
                    int incremental = 0;
                    int rowsCount = masterRows.Count + slaveRows.Count;
                    // Progress is reported about every 0.1% of the rows. For example, 2500 rows
                    // give stepMod 2. Fewer than 1000 rows give 0, which is raised to 1 so the
                    // modulo never divides by zero.
                    int stepMod = (int)(rowsCount * 0.001);
                    if (stepMod == 0) stepMod = 1;

                    try
                    {
                        if (rowsCount > 0)
                        {
                            //Budowanie tabel wynikowych replikacji
                            using (new SessionScope(masterSessionId))
                            {
                                // Master rows are restored into slaveTable under the master
                                // session, and slave rows into masterTable under the slave
                                // session.
                                ObsluzZmianeGuidow(slaveTable, masterRows);
                                foreach (KeyValuePair<System.Guid, DataRow> pair in masterRows)
                                {
                                    if ((incremental % stepMod) == 0)
                                    {
                                        // For example, 250 of 2500 rows gives 10.0.
                                        decimal prog = (decimal)incremental / rowsCount * 100;
                                        progressInfo(prog, "przetwarzanie {0}%", prog.ToString("##0.0"));
                                    }
                                    incremental++;
                                    bool found = slaveRows.ContainsKey(pair.Key);
                                    //Dla konfliktujących replikacji szukamy zwycięzcy wg. zadanej polityki (domyślnie master wins)
                                    if (found)
                                    {
                                        // Resolving a conflict removes the handle from slaveRows,
                                        // so the slave loop below never restores that row a second
                                        // time.
                                        _ResolveMasterSlaveConflict(pair.Key, masterRows, slaveRows, masterTable, slaveTable); //może zmienić zachowany zbiór slaverows!
                                    }
                                    //Jeżeli to zmiana nowa (któa nie ma opisu w b. slave) wkleja ją do b. slave
                                    else
                                    {
                                        _RestoreRowInTable(ReplicationTarget.Master, pair.Key, pair.Value, slaveTable, false);
                                    }
                                }
                            }
                            using (new SessionScope(slaveSessionId))
                            {
                                ObsluzZmianeGuidow(masterTable, slaveRows);
                                foreach (KeyValuePair<System.Guid, DataRow> pair in slaveRows)
                                {
                                    if ((incremental % stepMod) == 0)
                                    {
                                        decimal prog = (decimal)incremental / rowsCount * 100;
                                        progressInfo(prog, "przetwarzanie {0}%", prog.ToString("##0.0"));
                                    }
                                    incremental++;
                                    // The slave loop restores every handle still left, because all
                                    // shared handles were removed in the master loop.
                                    _RestoreRowInTable(ReplicationTarget.Slave, pair.Key, pair.Value, masterTable, false);
                                }
                            }
                        }
                    }
                    finally
                    {
                        // The final 100% report always runs, even when the restore loops throw.
                        progressInfo(100.0m, "gotowe");
                    }
                }
                catch (BadResultException be)
                {
                    // Failures are returned in the result rather than thrown. masterHistory and
                    // slaveHistory may then hold partial data.
                    result.Add(be.Result);
                }
                catch (Exception er)
                {
                    result.Add(er);
                }
                return result;
            }

            /// <summary>
            /// Keeps one history row per handle, choosing the newest by last modified date.
            /// </summary>
            private static void _IndexRowsByHandle(DataTable history, string uniqueColumnName, out Dictionary<Guid, DataRow> indexedRows)
            {
                indexedRows = new Dictionary<Guid, DataRow>(history.Rows.Count);
                //Fallback - w alpha wersji DataHistoryDetail nie było; wiersze wyliczane były na potrzeby DataHistory i mogły zawierać pseudowiersze dla poszczególnych kolumn
                //występujące jednokrotnie (niezależnie od zmian w danych)
                bool alfaMode = ReplicationScope.DeletedPolicy == ReplicationPolicyDeleted.DeletedAsNotExist;

                foreach (DataRow dr in history.Rows)
                {
                    Guid uid;
                    EVRIVIKUtility.Verify(GetHistoryRowDetailHandle(dr, out uid));

                    HistoryType histType;
                    EVRIVIKUtility.Verify(GetHistoryRowDetailType(dr, out histType));
                    switch (histType)
                    {
                        case HistoryType.Inserted:
                        case HistoryType.Updated:
                            {
                                if (!indexedRows.ContainsKey(uid))
                                {
                                    indexedRows.Add(uid, dr);
                                }
                                else
                                {
                                    // When the dates are equal, _ChooseNewer keeps the row met
                                    // later.
                                    indexedRows[uid] = _ChooseNewer(indexedRows[uid], dr); //powinno pozostać dane ostatnio modyfikowane
                                }
                            }
                            break;

                        case HistoryType.Deleted:
                            {
                                if (!alfaMode)
                                {
                                    if (!indexedRows.ContainsKey(uid))
                                    {
                                        indexedRows.Add(uid, dr);
                                    }
                                    else
                                    {
                                        indexedRows[uid] = _ChooseNewer(indexedRows[uid], dr); //powinno pozostać dane ostatnio modyfikowane
                                    }
                                }
                            }
                            break;
                    }
                }
            }

            //Wybiera nowszy z dwu wierszy wzgledem daty modyfikacji
            private static DataRow _ChooseNewer(DataRow row1, DataRow row2)
            {
                DateTime lastModified1;
                EVRIVIKUtility.Verify(GetHistoryRowDetailLastModified(row1, out lastModified1));

                DateTime lastModified2;
                EVRIVIKUtility.Verify(GetHistoryRowDetailLastModified(row2, out lastModified2));

                if (lastModified1 > lastModified2)
                    return row1;
                return row2;
            }


            private static void _RestoreRowInTable(ReplicationTarget replicationTarget, Guid handle, DataRow dataRow, DataTable dstTable, bool simpleCrossCheck)
            {

                HistoryType histType;
                EVRIVIKUtility.Verify(GetHistoryRowDetailType(dataRow, out histType));

                DataRowState rowState = DataRowState.Added;

                // Only Deleted, Modified and the three CreatedFrom types are accepted. Any other
                // history type throws an internal error.
                switch (histType)
                {
                    case HistoryType.Deleted:
                        rowState = DataRowState.Deleted;
                        break;
                    case HistoryType.Updated:
                        rowState = DataRowState.Modified;
                        break;
                    case HistoryType.Inserted:
                    case HistoryType.Restored:
                    case HistoryType.Replicated:
                        rowState = DataRowState.Added;
                        break;
                    default:
                        throw new DataHistoryInternalErrorException();
                }

                if (rowState != DataRowState.Unchanged)
                {
                    EVRIVIKUtility.Verify(RestoreRowInOriginalTable(dataRow, rowState, ref dstTable));
                    if (rowState == DataRowState.Deleted)
                    {
                        // The client of a deleted row is recorded in the target table's properties
                        // under its handle. ExtendedProperties.Add throws if the same handle is
                        // added twice to one table.
                        dstTable.ExtendedProperties.Add(handle, dataRow[CLIENT_COLUMN_NAME]);
                    }
                }
            }


            private static void _ResolveMasterSlaveConflict(Guid handle, Dictionary<Guid, DataRow> masterRows, Dictionary<Guid, DataRow> slaveRows, DataTable masterTable, DataTable slaveTable)
            {
                DataRow masterRow = masterRows[handle];
                DataRow slaveRow = slaveRows[handle];

                DateTime masterLastModified;
                EVRIVIKUtility.Verify(GetHistoryRowDetailLastModified(masterRow, out masterLastModified));

                DateTime slaveLastModified;
                EVRIVIKUtility.Verify(GetHistoryRowDetailLastModified(slaveRow, out slaveLastModified));

                ReplicationTarget repWinner;
                // Under NewerWins, equal dates go to the master.
                switch (ReplicationScope.UpdatedPolicy)
                {
                    case ReplicationPolicyUpdated.MasterWins:
                        repWinner = ReplicationTarget.Master;
                        break;
                    case ReplicationPolicyUpdated.SlaveWins:
                        repWinner = ReplicationTarget.Slave;
                        break;
                    case ReplicationPolicyUpdated.NewerWins:
                        repWinner = (masterLastModified >= slaveLastModified ? ReplicationTarget.Master : ReplicationTarget.Slave);
                        break;
                    default:
                        throw new DataHistoryInternalErrorException();
                }
                if (repWinner == ReplicationTarget.Master)
                {
                    _RestoreRowInTable(repWinner, handle, masterRow, slaveTable, false);
                }
                else
                {
                    _RestoreRowInTable(repWinner, handle, slaveRow, masterTable, false);
                }
                // The handle is removed after resolution whichever side won, so the slave pass
                // skips it.
                slaveRows.Remove(handle);
            }

            private static void _InvokePreparerSafe(ProgressInfo progressInfo, PrepareHistoryDataGraphDelegate graphPreparerDelegate, DataTable masterTable, ReplicationDirection direction, DateTime dataOd, List<CJoinCriteria> LeftOuterJoinCriteria, List<CCondition> LeftOuterJoinCriteriaConditions, out DataTable masterHistory)
            {
                // Any failure inside the preparer, including a bad result, is rethrown wrapped
                // together with the delegate.
                if (graphPreparerDelegate == null || masterTable == null) throw new ArgumentException();
                try
                {
                    //Dane wejściowe: w masterHistory zdefiniowany typ kolumn; porównuj tylko te kolumny które zaczynają się od prefiksu reprezentującego oryginalną nazwę kolumny.
                    EVRIVIKUtility.Verify(graphPreparerDelegate(progressInfo, masterTable, direction, dataOd, out masterHistory));
                }
                catch (Exception er)
                {
                    throw new DataHistoryDelegateInvokeFailedException(graphPreparerDelegate, er);
                }
            }

            #endregion
        }

    }
}
