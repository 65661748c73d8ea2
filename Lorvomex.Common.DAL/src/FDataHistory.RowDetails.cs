using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;
using System.Data;
using System.Security.Permissions;
using Lorvomex.Common.Resources;
using Lorvomex.Common.Versions;

namespace Lorvomex.Common.DAL
{
    public static partial class FDataHistory
    {
        #region "History data row manipulation"
        /// <summary>
        /// Accesory
        /// </summary>
        public static IResult GetHistoryRowDetailType(DataRow historyRow, out HistoryType historyType)
        {
            // Each getter sets its out value to a default before validating. A caller therefore
            // always gets a defined value, even when an error is returned.
            historyType = HistoryType.None;
            CResult result = EVRIVIKParamsValidator.Validate(DALResource.GetHistoryRowDetailType, new CParamValidator("historyRow", historyRow));
            if (result.Error)
                return result;
            try
            {
                //historyRow validation
                if (!historyRow.Table.Columns.Contains(MODIFICATION_TYPE_COLUMN_NAME))
                    throw new DataHistoryRowNotValidException(historyRow);
                // The exact type check means a value boxed as anything other than Int32 is
                // rejected as an invalid row. Without it, the enum cast would fail with an
                // InvalidCastException instead.
                if (historyRow.IsNull(MODIFICATION_TYPE_COLUMN_NAME) || historyRow[MODIFICATION_TYPE_COLUMN_NAME].GetType() != typeof(Int32))
                    throw new DataHistoryRowNotValidException(historyRow);
                //end of historyRow validation
                switch ((ModificationType)historyRow[MODIFICATION_TYPE_COLUMN_NAME])
                {
                    case ModificationType.Inserted:
                        historyType = HistoryType.Inserted;
                        break;
                    case ModificationType.Deleted:
                        historyType = HistoryType.Deleted;
                        break;
                    case ModificationType.Updated:
                        historyType = HistoryType.Updated;
                        break;
                    case ModificationType.Restored:
                        historyType = HistoryType.Restored;
                        break;
                    // Any code outside the four known modification types maps to None. It does not
                    // produce an error.
                    default:
                        historyType = HistoryType.None;
                        break;
                }
            }
            catch (Exception exception)
            {
                result.Add(exception);
            }

            return result;
        }




        /// <summary>
        /// Accesory
        /// </summary>
        public static IResult GetHistoryRowReplicationGuid(DataRow historyRow, out Guid replicationGuid)
        {
            replicationGuid = Guid.Empty;
            CResult result = EVRIVIKParamsValidator.Validate("FDataHistory,GetHistoryRowReplicationGuid", new CParamValidator("historyRow", historyRow));
            if (result.Error)
                return result;
            try
            {
                //historyRow validation
                if (!historyRow.Table.Columns.Contains(REPLICATION_ID_COLUMN_NAME))
                    throw new DataHistoryRowNotValidException(historyRow);
                // Only a non-null Guid is accepted. Guid.Empty passes this check and is returned
                // as is.
                if (historyRow.IsNull(REPLICATION_ID_COLUMN_NAME) || historyRow[REPLICATION_ID_COLUMN_NAME].GetType() != typeof(Guid))
                    throw new DataHistoryRowNotValidException(historyRow);
                //end of historyRow validation
                replicationGuid = (Guid)historyRow[REPLICATION_ID_COLUMN_NAME];
            }
            catch (Exception exception)
            {
                result.Add(exception);
            }

            return result;
        }




        /// <summary>
        /// Accesory
        /// Dane o operatorze ktory dokonal modyfikacji danych
        /// </summary>
        public static IResult GetHistoryRowDetailModifiedBy(DataRow historyRow, out IIdentifier modifiedBy)
        {
            modifiedBy = CIdentifier.Empty;
            CResult result = EVRIVIKParamsValidator.Validate(DALResource.GetHistoryRowDetailModifiedBy, new CParamValidator("historyRow", historyRow));
            if (result.Error)
                return result;
            try
            {
                //historyRow validation
                if (!historyRow.Table.Columns.Contains(MODIFIED_BY_COLUMN_NAME))
                    throw new DataHistoryRowNotValidException(historyRow);
                if (historyRow.IsNull(MODIFIED_BY_COLUMN_NAME) || historyRow[MODIFIED_BY_COLUMN_NAME].GetType() != typeof(Guid))
                    throw new DataHistoryRowNotValidException(historyRow);
                //end of historyRow validation
                modifiedBy = new CIdentifier((Guid)historyRow[MODIFIED_BY_COLUMN_NAME]);
            }
            catch (Exception exception)
            {
                result.Add(exception);
            }

            return result;

        }

        /// <summary>
        /// Przypisanie operatora, ktory wygenerowal zmiane danych
        /// </summary>
        /// <param name="historyRow"></param>
        /// <param name="modifiedBy"></param>
        /// <returns></returns>
        internal static IResult SetHistoryRowDetailModifiedBy(DataRow historyRow, IIdentifier modifiedBy)
        {
            // A null or empty identifier fails validation, and in that case the column is never
            // written.
            CResult result = EVRIVIKParamsValidator.Validate(DALResource.SetHistoryRowDetailModifiedBy, new CParamValidator("historyRow", historyRow), new CParamValidator("modifiedBy", modifiedBy, !CIdentifier.IsNullOrEmpty(modifiedBy)));
            if (result.Error)
                return result;
            try
            {
                //historyRow validation
                if (!historyRow.Table.Columns.Contains(MODIFIED_BY_COLUMN_NAME) || historyRow.Table.Columns[MODIFIED_BY_COLUMN_NAME].DataType != typeof(Guid))
                    throw new DataHistoryRowNotValidException(historyRow);
                //end of historyRow validation
                historyRow[MODIFIED_BY_COLUMN_NAME] = modifiedBy.GuidId;
            }
            catch (Exception exception)
            {
                result.Add(exception);
            }

            return result;

        }




        /// <summary>
        /// Accesory
        /// </summary>
        public static IResult GetHistoryRowDetailHost(DataRow historyRow, out string host)
        {
            host = string.Empty;
            CResult result = EVRIVIKParamsValidator.Validate(DALResource.GetHistoryRowDetailHost, new CParamValidator("historyRow", historyRow));
            if (result.Error)
                return result;
            try
            {
                //historyRow validation
                if (!historyRow.Table.Columns.Contains(HOST_COLUMN_COLUMN_NAME))
                    throw new DataHistoryRowNotValidException(historyRow);
                if (historyRow.IsNull(HOST_COLUMN_COLUMN_NAME) || historyRow[HOST_COLUMN_COLUMN_NAME].GetType() != typeof(String))
                    throw new DataHistoryRowNotValidException(historyRow);
                //end of historyRow validation
                host = (string)historyRow[HOST_COLUMN_COLUMN_NAME];
            }
            catch (Exception exception)
            {
                result.Add(exception);
            }

            return result;
        }

        /// <summary>
        /// Accesory
        /// </summary>
        public static IResult GetHistoryRowDetailClient(DataRow historyRow, out string client)
        {
            client = string.Empty;
            CResult result = EVRIVIKParamsValidator.Validate(DALResource.GetHistoryRowDetailClient, new CParamValidator("historyRow", historyRow));
            if (result.Error)
                return result;
            try
            {
                //historyRow validation
                if (!historyRow.Table.Columns.Contains(CLIENT_COLUMN_NAME))
                    throw new DataHistoryRowNotValidException(historyRow);
                if (historyRow.IsNull(CLIENT_COLUMN_NAME) || historyRow[CLIENT_COLUMN_NAME].GetType() != typeof(String))
                    throw new DataHistoryRowNotValidException(historyRow);
                //end of historyRow validation
                client = (string)historyRow[CLIENT_COLUMN_NAME];
            }
            catch (Exception exception)
            {
                result.Add(exception);
            }

            return result;
        }

        /// <summary>
        /// Accesory
        /// </summary>
        public static IResult GetHistoryRowDetailServer(DataRow historyRow, out string server)
        {
            server = string.Empty;
            CResult result = EVRIVIKParamsValidator.Validate(DALResource.GetHistoryRowDetailServer, new CParamValidator("historyRow", historyRow));
            if (result.Error)
                return result;
            try
            {
                //historyRow validation
                if (!historyRow.Table.Columns.Contains(SERVER_COLUMN_NAME))
                    throw new DataHistoryRowNotValidException(historyRow);
                if (historyRow.IsNull(SERVER_COLUMN_NAME) || historyRow[SERVER_COLUMN_NAME].GetType() != typeof(String))
                    throw new DataHistoryRowNotValidException(historyRow);
                //end of historyRow validation
                server = (string)historyRow[SERVER_COLUMN_NAME];
            }
            catch (Exception exception)
            {
                result.Add(exception);
            }

            return result;
        }

        #endregion

        #region Interface of Settings class during Save Operation

        /// <summary>
        /// Writes the deferred history rows for a table that is being saved. It runs only on the
        /// client side, and only for a table that is not itself a history table. Whatever happens,
        /// the finally block removes the history extension, the lazy-save data and the lazy-save
        /// configuration from the table's extended properties.
        /// </summary>
        internal static IResult ProcessLazySave(DataTable dt)
        {
            CResult result = EVRIVIKParamsValidator.Validate(DALResource.History_ProcessLazySave, new CParamValidator("dt", dt));
            if (result.Error)
                return result;

            bool cleanUpHistoryData = true;
            try
            {
                if (SessionData.ProcessingOnClientSide)
                {
                    bool isHistoryTable = TableProvidesHistory(dt);

                    DALExtendedPropAttribute extPropAttr = GetExtendedPropertyObject<DALExtendedPropAttribute>(dt, "ExtendedAttribute");
                    if (extPropAttr == null)
                        throw new DataHistoryInternalErrorException();

                    // A table that already carries a history extension, or that is itself a
                    // history table, is skipped. This keeps history from being written for history
                    // tables.
                    if (!dt.ExtendedProperties.ContainsKey(HISTORY_EXTENSION_NAME)
                        && !extPropAttr.HistoryTable) //if we are not processing history table
                    {
                        LazySaveConfData lazySaveConfData = GetExtendedPropertyObject<LazySaveConfData>(dt, HISTORY_LAZY_SAVE_CONF);
                                                
                        result.Check(MakeHistoryTableExtension(dt));
                        if (result.Success)
                        {
                            DataTable historyTable = GetExtendedPropertyObject<DataTable>(dt, HISTORY_EXTENSION_NAME);
                            try
                            {
                                // Each key is the saved data row. Each value holds the state and
                                // modification stamp captured for that row before the save.
                                Dictionary<DataRow, DataForLazySave> dataRows = GetExtendedPropertyObject<Dictionary<DataRow, DataForLazySave>>(dt, HISTORY_DATA4LAZY_SAVE);

                                if (dataRows != null)
                                {
                                    foreach (KeyValuePair<DataRow, DataForLazySave> pair in dataRows)
                                    {
                                        // Only rows captured as Modified produce a history row
                                        // here.
                                        if (pair.Value.State == DataRowState.Modified)
                                        {
                                            DataRow historyRow = historyTable.NewRow();

                                            // Copies only the columns that both the history table
                                            // and the data table have. History-only columns keep
                                            // their defaults.
                                            foreach (DataColumn column in historyTable.Columns)
                                            {
                                                if (dt.Columns.Contains(column.ColumnName))
                                                    historyRow[column.ColumnName] = pair.Key[column.ColumnName];
                                            }
                                            historyTable.Rows.Add(historyRow);
                                            // Accepting the new row moves it from Added to
                                            // Unchanged. The stamp assignment below then puts it
                                            // into Modified, with the stamp as its only change.
                                            historyRow.AcceptChanges();
                                            switch (pair.Value.State)
                                            {
                                                case DataRowState.Added:
                                                case DataRowState.Modified:
                                                    historyRow[LAST_MODIFIED_COLUMN_NAME] = pair.Value.ModificationStamp;
                                                    break;
                                            }
                                        }
                                    }
                                }

                                if (historyTable.Rows.Count > 0)
                                {
                                    // In deferred mode the history table is handed over to the
                                    // write queue. For that reason its rows are not cleared in the
                                    // finally block.
                                    if (SessionData.DefferedWriteActive)
                                    {
                                        cleanUpHistoryData = false;
                                        DefferedWritePackage dwp;
                                        QueueForDefferedWrite(historyTable, out dwp);
                                        if (dwp != null)
                                            dwp.Ready2Save = true;
                                    }
                                    else
                                    {
                                        // Inside an accumulation scope, identity parameters are
                                        // passed so the save joins the accumulated commands.
                                        // Outside a scope, the history table is saved directly.
                                        if (DALCommandAccumulationScope.CurrentScope != null)
                                        {
                                            List<DALParameter> parameters = DALCommandAccumulationScope.CreateIdentityGlobalInputParameters(historyTable);
                                            CDALRequest request = new CDALRequest("EVRIVIKReservedCommandSave", historyTable, parameters.ToArray());
                                            result.Check(DALFExec.ExecuteCmd(request));
                                        }
                                        else
                                            result.Check(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", historyTable));
                                    }
                                }
                            }
                            finally
                            {
                                if (cleanUpHistoryData)
                                    historyTable.Rows.Clear();
                                CleanExtendedPropertyObject(dt, HISTORY_EXTENSION_NAME);
                                CleanExtendedPropertyObject(dt, HISTORY_DATA4LAZY_SAVE);
                                CleanExtendedPropertyObject(dt, HISTORY_LAZY_SAVE_CONF);
                                //niektóre tabele nie maj¹ AcceptChanges() we wczytywaniu danych (na przyk³ad Deleted). Je¿eli nie by³o explicit wczytania AcceptChanges() to te¿ nie wykonujemy, poniewa¿ muszê mieæ zapisane dane do historii
                                //bez wczytania danych przez Fill Table ni¿ nie wolno wczytywaæ, poniewa¿ stanem kolumn s¹ domatl¹ci Added.
                                bool acceptChanges = GetExtendedPropertyObject<bool>(dt, MODIFIED_DATA_READ);
                                // The source table accepts its changes only when the
                                // modified-data-read flag was set. Without that flag, the row
                                // states are left as they are.
                                if (acceptChanges)
                                    dt.AcceptChanges(); 
                                CleanExtendedPropertyObject(dt, MODIFIED_DATA_READ);
                                if (cleanUpHistoryData) 
                                    historyTable = null;
                            }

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



        #endregion

        #region "History manipulation methods"

        /// <summary>
        /// Pobiera historyczne wiersze które zawieraj¹ informacje 
        /// o podanych zmianach wykonanych od podanego punktu w czasie 
        /// (odpowiednio dla LastChange = Equal: >= ; NotEqual: < )
        /// </summary>
        public static IResult GetLastChangeForEachRowSince(DataTable dataTable, DateTime timeStamp, Lorvomex.Common.DAL.FDataHistory.ReplicationData replicationData, bool withoutConflicts, out DataTable requestedHistory)
        {
            // The "since" overloads default to descending order, and they use EVRIVIKDateTime.MaxValue
            // as the upper bound.
            return GetLastChangeForEachRowSince(dataTable, timeStamp, replicationData, withoutConflicts, SSOrder.Descending, out requestedHistory);
        }

        /// <summary>
        /// Pobiera historyczne wiersze które zawieraj¹ informacje 
        /// o podanych zmianach wykonanych od podanego punktu w czasie 
        /// (odpowiednio dla LastChange = Equal: >= ; NotEqual: < )
        /// </summary>
        public static IResult GetLastChangeForEachRowSince(DataTable dataTable, DateTime timeStamp, Lorvomex.Common.DAL.FDataHistory.ReplicationData replicationData, bool withoutConflicts, SSOrder ssOrder, out DataTable requestedHistory)
        {
            return GetLastChangeForEachRowBetween(dataTable, timeStamp, EVRIVIKDateTime.MaxValue, replicationData, withoutConflicts, ssOrder, out requestedHistory);
        }

        /// <summary>
        /// Pobiera historyczne wiersze które zawieraj¹ informacje
        /// o podanych zmianach do podanego punktu w czasie
        /// (odpowiednio dla LastChange = Equal: <= ; NotEqual: > )
        /// </summary>

        public static IResult GetLastChangeForEachRowTill(DataTable dataTable, DateTime timeStamp, out DataTable requestedHistory)
        {
            return GetLastChangeForEachRowTill(dataTable, timeStamp, FDataHistory.ReplicationData.Include, out requestedHistory);
        }


        /// <summary>
        /// Pobiera historyczne wiersze które zawieraj¹ informacje 
        /// o podanych zmianach wykonanych od podanego punktu w czasie 
        /// (odpowiednio dla LastChange = Equal: <= ; NotEqual: > )
        /// </summary>
        public static IResult GetLastChangeForEachRowTill(DataTable dataTable, DateTime timeStamp, Lorvomex.Common.DAL.FDataHistory.ReplicationData replicationData, out DataTable requestedHistory)
        {
            // The "till" overloads use EVRIVIKDateTime.MinValue as the lower bound. They always pass
            // false for withoutConflicts.
            return GetLastChangeForEachRowBetween(dataTable, EVRIVIKDateTime.MinValue, timeStamp, false, replicationData, out requestedHistory);

        }

        /// <summary>
        /// Pobiera historyczne wiersze które zawieraj¹ informacje 
        /// o podanych zmianach wykonanych od podanego punktu w czasie 
        /// </summary>
        public static IResult GetLastChangeForEachRowBetween(DataTable dataTable, DateTime fromDate, DateTime toDate, bool withoutConflicts, out DataTable requestedHistory)
        {
            return GetLastChangeForEachRowBetween(dataTable, fromDate, toDate, withoutConflicts, Lorvomex.Common.DAL.FDataHistory.ReplicationData.Include, out requestedHistory);
        }

        /// <summary>
        /// Pobiera historyczne wiersze które zawieraj¹ informacje 
        /// o podanych zmianach wykonanych od podanego punktu w czasie 
        /// (odpowiednio dla LastChange = Equal: <= ; NotEqual: > )
        /// </summary>
        public static IResult GetLastChangeForEachRowBetween(DataTable dataTable, DateTime fromDate, DateTime toDate, bool withoutConflicts, Lorvomex.Common.DAL.FDataHistory.ReplicationData replicationData, out DataTable requestedHistory)
        {
            return GetLastChangeForEachRowBetween(dataTable, fromDate, toDate, replicationData, withoutConflicts, SSOrder.Descending, out requestedHistory);
        }

        /// <summary>
        /// Pobiera historyczne wiersze które zawieraj¹ informacje 
        /// o podanych zmianach wykonanych od podanego punktu w czasie 
        /// </summary>
        public static IResult GetLastChangeForEachRowBetween(DataTable dataTable, DateTime fromDate, DateTime toDate, FDataHistory.ReplicationData replicationData, bool withoutConflicts, SSOrder ssOrder, out DataTable requestedHistory)
        {
            // Reduces the table's history in the given range to one row per record, keyed by the
            // global identifier column. Replication-made changes are filtered according to
            // replicationData. On any error, requestedHistory is returned as null.
            requestedHistory = null;
            CResult result = EVRIVIKParamsValidator.Validate("Pobranie zmian w tabeli", new CParamValidator("dataTable", dataTable));
            if (!result)
                return result;

            try
            {
                result.Check(GetTableHistoryChangesOfTypeBetween(dataTable, HistoryType.Any, fromDate, toDate, -1, withoutConflicts, replicationData, ssOrder, Guid.Empty, out requestedHistory));
                if (result.Success)
                {
                    // This guard is needed because the do-while loop below reads Rows[start]
                    // before it checks the bound. With an empty table that read would be out of
                    // range.
                    if (requestedHistory.Rows.Count > 0)
                    {
                        Dictionary<Guid, bool> identityRowsProcessed = new Dictionary<Guid, bool>();

                        DALExtendedPropAttribute extPropAttr = GetExtendedPropertyObject<DALExtendedPropAttribute>(dataTable, "ExtendedAttribute");
                        List<DataRow> rowsToRemove = new List<DataRow>();
                        // When no replication is running, replId is Guid.Empty.
                        Guid replId = ReplicationScope.ReplicationInProgress ? ReplicationScope.ReplicationId : Guid.Empty;

                        int start, finish, step;
                        // The loop always visits rows from the newest change to the oldest.
                        // Descending walks forward from index 0. Ascending walks backward from the
                        // last index, so for 3 rows it visits 2, 1, 0 and stops when start reaches
                        // -1. The first row seen for each key is the one kept.
                        switch (ssOrder)
                        {
                            case SSOrder.Ascending:
                                start = requestedHistory.Rows.Count - 1;
                                finish = -1;
                                step = -1;
                                break;
                            case SSOrder.Descending:
                                start = 0;
                                finish = requestedHistory.Rows.Count;
                                step = 1;
                                break;
                            default:
                                throw new DataHistoryInternalErrorException();

                        }

                        do
                        {
                            DataRow currentRow = requestedHistory.Rows[start];
                            Guid currentRowKey = (Guid)currentRow[extPropAttr.GlobalIdentifierColumn];
                            ModificationType currentRowState = (ModificationType)currentRow[MODIFICATION_TYPE_COLUMN_NAME];
                            Guid revCurRowId = (Guid)currentRow[REPLICATION_ID_COLUMN_NAME];
                            bool revCurRowExists = (revCurRowId != Guid.Empty);
                            DateTime modifiedAt = (DateTime)currentRow[LAST_MODIFIED_COLUMN_NAME];

                            switch (replicationData)
                            {
                                case FDataHistory.ReplicationData.Exclude:
                                    {
                                        // A filtered replication row still marks its key as
                                        // processed. Because of that, every older change of the
                                        // same record is dropped too, not only the replication
                                        // row. This applies to all three exclusion cases.
                                        if (revCurRowExists)
                                        {
                                            if (!identityRowsProcessed.ContainsKey(currentRowKey))
                                                identityRowsProcessed.Add(currentRowKey, true);

                                            rowsToRemove.Add(currentRow);

                                            continue;
                                        }
                                        break;
                                    }
                                case FDataHistory.ReplicationData.ExcludeActive:
                                    {
                                        // When no replication is running, replId is Guid.Empty. In
                                        // that case no row is removed here.
                                        if (replId != Guid.Empty && revCurRowId == replId)
                                        {
                                            if (!identityRowsProcessed.ContainsKey(currentRowKey))
                                                identityRowsProcessed.Add(currentRowKey, true);
                                            rowsToRemove.Add(currentRow);
                                            continue;
                                        }
                                        break;
                                    }
                                case FDataHistory.ReplicationData.IncludeFromActiveReplication:
                                    {
                                        // Only while a replication is running: rows made by any
                                        // other replication are dropped. Rows with no replication
                                        // id are kept.
                                        if (replId != Guid.Empty && revCurRowExists && revCurRowId != replId)
                                        {
                                            if (!identityRowsProcessed.ContainsKey(currentRowKey))
                                                identityRowsProcessed.Add(currentRowKey, true);
                                            rowsToRemove.Add(currentRow);
                                            continue;
                                        }
                                        break;
                                    }
                                default:
                                    break;
                            }

                            // A key seen for the second time belongs to an older change than the
                            // one already kept, so that row is marked for removal.
                            if (!identityRowsProcessed.ContainsKey(currentRowKey))
                            {
                                identityRowsProcessed.Add(currentRowKey, true);
                            }
                            else
                            {
                                rowsToRemove.Add(currentRow);
                            }


                        } while ((start += step) != finish);

                        // Rows are removed only after the walk, so the indexes used by the loop
                        // stay valid. BeginLoadData suspends notifications, index maintenance and
                        // constraints during the bulk removal.
                        requestedHistory.BeginLoadData();
                        try
                        {
                            foreach (DataRow deletedRow in rowsToRemove)
                                requestedHistory.Rows.Remove(deletedRow);
                        }
                        finally
                        {
                            requestedHistory.EndLoadData();
                        }
                    }
                    // An empty result raises a warning only outside replication.
                    if (requestedHistory.Rows.Count == 0 && !ReplicationScope.ReplicationInProgress)
                    {
                        result.Add(new DataHistoryNoDataWarning());
                    }
                    // Only a background slave replication records the last sequence id, and only
                    // when rows remain.
                    if (ReplicationScope.ReplicationInProgress && ReplicationScope.BackgroundReplication && ReplicationScope.Direction == ReplicationDirection.Slave && requestedHistory.Rows.Count > 0)
                    {
                        result.Check(SaveLastSeqIds(requestedHistory, ssOrder));
                    }
                }
            }
            catch (Exception exception)
            {
                result.Add(exception);
            }
            finally
            {
                if (result.Error)
                    requestedHistory = null;

            }
            return result;
        }

        /// <summary>
        /// Records the sequence id of the row the filtering loop visited last. That is the last row
        /// for descending order and the first row for ascending order. The id is stored under the
        /// slave session. Ids of zero or less are not recorded.
        /// </summary>
        private static IResult SaveLastSeqIds(DataTable requestedHistory, SSOrder ssOrder)
        {
            CResult result = new CResult("SaveLastSeqIds");
            using (new SessionScope(ReplicationScope.SlaveSessionId))
            {

                int sequenceId = -1;
                if (ssOrder == SSOrder.Descending)
                    sequenceId = (int)requestedHistory.Rows[requestedHistory.Rows.Count - 1][SEQUENCE_ID_COLUMN_NAME];
                else
                    sequenceId = (int)requestedHistory.Rows[0][SEQUENCE_ID_COLUMN_NAME];

                if (sequenceId > 0)
                    ReplicationScope.AddLastId(requestedHistory.TableName, sequenceId);
            }
            return result;
        }

        /// <summary>
        /// Maps a history table to a schema-only copy of its registered original entity. Results
        /// are cached per history table name under a lock on the cache. The cache stores a clone
        /// and every hit returns a new clone, so callers never share one DataTable instance.
        /// </summary>
        internal static IResult GetOriginalTableSchema(DataTable historyTable, out DataTable originalTable)
        {
            originalTable = null;
            CResult result = EVRIVIKParamsValidator.Validate(DALResource.GetHistoryTableSchema, new CParamValidator("historyTable", historyTable));
            if (result.Error)
                return result;
            try
            {
                lock (SessionData.ReverseTableSchemaCache)
                {
                    bool cached = SessionData.ReverseTableSchemaCache.Hit(historyTable.TableName);

                    if (!cached)
                    {
                        // Take name of the registered entity from the table name
                        DALExtendedPropAttribute extPropAttr = GetExtendedPropertyObject<DALExtendedPropAttribute>(historyTable, "ExtendedAttribute");
                        if (extPropAttr != null && extPropAttr.HistoryTable)
                        {
                            // The entity name is the table name with everything from the last
                            // occurrence of the extension removed. lastPos must be greater than 0,
                            // so a name that starts with the extension is rejected as invalid.
                            int lastPos = historyTable.TableName.LastIndexOf(HISTORY_TABLE_NAME_EXTENSION);
                            if (lastPos > 0)
                            {
                                string entityName = historyTable.TableName.Remove(lastPos);

                                //Check if original table exists
                                if (DALRegistry.RegisteredEntities.ContainsKey(entityName))
                                {
                                    originalTable = DALRegistry.RegisteredEntities[entityName].Clone();
                                    SessionData.ReverseTableSchemaCache[historyTable.TableName] = originalTable.Clone();
                                }
                                else
                                {
                                    result.Add(new DataHistoryTableNotValidException(historyTable));
                                }
                            }
                            else
                                result.Add(new DataHistoryTableNotValidException(historyTable));
                        }
                        else
                            result.Add(new DataHistoryTableNotValidException(historyTable));
                    }
                    else
                    {
                        originalTable = SessionData.ReverseTableSchemaCache[historyTable.TableName].Clone();
                    }
                }
            }
            catch (Exception exception)
            {
                result.Add(exception);
            }
            finally
            {
                // Any error, including an unregistered entity, leaves originalTable null.
                if (result.Error)
                    originalTable = null;
            }
            return result;
        }

        /// <summary>
        /// Fetch the row from the original table based on the history data (row)
        /// </summary>
        public static IResult GetOriginalRow(DataRow historyRow, out DataRow originalRow)
        {
            originalRow = null;
            // Validates the handle first. The original row is fetched only when the history row
            // carries a valid handle.
            CResult result = EVRIVIKParamsValidator.Validate(DALResource.GetOriginalRow, new CParamValidator("historyRow", historyRow != null));
            if (!result)
                return result;
            try
            {
                //Weryfikuje poprawnosc danych w historyRow.
                //Zwraca error w przypadku ich niepoprawnosci.
                Guid handle;
                result.Add(GetHistoryRowDetailHandle(historyRow, out handle));
                if (result.Success)
                {
                    result.Append(GetOriginalRow(historyRow.Table, handle, out originalRow));
                }
            }
            catch (Exception exception)
            {
                result.Add(exception);
            }

            return result;
        }

        /// <summary>
        /// Loads at most one row whose global identifier equals historyHandle. The row is loaded
        /// into a fresh clone, never into the table passed in.
        /// </summary>
        public static IResult GetOriginalRow(DataTable table, Guid historyHandle, out DataRow originalRow)
        {
            originalRow = null;
            CResult result = EVRIVIKParamsValidator.Validate(DALResource.GetOriginalRow, new CParamValidator("table", table, table != null));
            if (!result)
                return result;
            try
            {
                DataTable historyTable;
                //Sprawdzamy czy to jest nasza tablica czy tablica historii. Ewentualnie co ejst z ni¹ nie tak.
                //Zwracamy error w przypadku wyst¹pienia problemu.
                DataTableType dataTableType = RecognizeDataTable(table);
                switch (dataTableType)
                {
                    case DataTableType.ServiceDataTable:
                        //Pobierana jest bezposrednio z HD. Musimy sklonowac schemat.
                        historyTable = table.Clone();
                        break;
                    case DataTableType.HistoryContainerTable:
                        //Pobieramy oryginalny szkielet tablicy przypisany do tabeli historii.
                        result.Check(GetOriginalTableSchema(table, out historyTable));
                        break;
                    default:
                        throw new DataHistoryNotDefinedForTableException(table);
                }
                if (result.Success)
                {
                    //Tabela glosna z rozszerzonymi polami. Pobieramy ja do ewentualnych dalszych operacji.
                    DALExtendedPropAttribute extPropAttr = GetExtendedPropertyObject<DALExtendedPropAttribute>(table, "ExtendedAttribute");
                    //Pobieramy dane z glownej tabeli
                    CDALRequest request = new CDALRequest(historyTable, new CCondition(historyTable.Columns[extPropAttr.GlobalIdentifierColumn], SSOperationType.Equal, historyHandle));
                    request.RowsToRetrieve = 1;  //Chcemy wyluskac tylko 1 najwieksza
                    result.Check(DALFExec.ExecuteCmd(request));
                    if (result.Success) //Is OK
                    {
                        // Finding no row is not an error. originalRow stays null, and a warning is
                        // added only outside replication.
                        if (historyTable.Rows.Count > 0)
                        {
                            originalRow = historyTable.Rows[0];
                        }
                        else //Blad, brak takiego wiersza historii w kolekcji
                        {
                            if (!ReplicationScope.ReplicationInProgress) //Wypadek normalny w trakcie replikacji
                                result.Add(new DataHistoryNoDataWarning());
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


        /// <summary>
        /// Builds a row in table from the current original row, or from the history row when no
        /// original exists. With modify set, the row's state then follows the history type.
        /// </summary>
        private static IResult RestoreRowInOriginalTableOld(DataRow historyRow, DataRow newOriginalRow, bool modify, ref DataTable table)
        {
            CResult result = EVRIVIKParamsValidator.Validate("FDataHistory.saveHistoryRowInOriginalTable", new CParamValidator("historyRow", historyRow), new CParamValidator("newOriginalRow", newOriginalRow), new CParamValidator("table", table));
            //Nie weryfikujemy parametrów funkcji ze wzglêdu na to, ¿e ustalili to wyzej, 
            //jak i potrzeby przechowania starych danych
            //Rozpoznajemy czy nie ma oryginalnego wiersza czy jest jeszcze tabela
            DataRow oldOriginalRow = null;
            result.Add(GetOriginalRow(historyRow, out oldOriginalRow));
            if (!result.Success)
                return result;
            // 1.1 Tworzymy nowy oryginalny wiersz zgodnie z tabel¹, któn¹ w¹ rekonstruujemy
            DataRow aRow = table.NewRow();
            if (oldOriginalRow == null)
            {
                for (int i = 0; i < table.Columns.Count; i++)
                {
                    if (historyRow[table.Columns[i].ColumnName] != null)
                        aRow[i] = historyRow[table.Columns[i].ColumnName];
                }
            }
            else //t. zw., ze oldOriginal nie jest rowne null
            {
                // When the counts differ, the first aRow-length values are copied by position. If
                // the old row has fewer values, Array.Copy throws here, outside the try block.
                if (aRow.ItemArray.Length == oldOriginalRow.ItemArray.Length)
                    aRow.ItemArray = oldOriginalRow.ItemArray; //Przypisuje wiersz tabeli oryginalnej do starej
                else //obsluga sytuacji, gdy liczba kolumn w tym, co przywracamy jest mniejsza niz w tabeli oryginalnej
                {
                    object[] temp = new object[aRow.ItemArray.Length];
                    Array.Copy(oldOriginalRow.ItemArray, temp, aRow.ItemArray.Length); //po prostu przepisuje elmenty z pierszego wiersza do drugiego tak jak leza
                    aRow.ItemArray = temp;
                }
            }
            // dodajemy w nim dane z w.h w kolejnoœci jak w formularzu
            // 1.2 Wiersz ten zwracamy w wierszu nowyOriginalRow
            try
            {
                table.Rows.Add(aRow);

                if (modify)
                {
                    HistoryType hType = HistoryType.Any;
                    result.Add(GetHistoryRowDetailType(historyRow, out hType));
                    if (!result.Success)
                        return result;
                    if (hType == HistoryType.Updated)
                    {
                        // SetModified needs an Unchanged row, so the Added row is accepted first.
                        aRow.AcceptChanges();
                        aRow.SetModified();
                    }
                    if (hType == HistoryType.Deleted)
                    {
                        // Deleting an Added row would detach it. Accepting it first leaves it in
                        // the table in the Deleted state.
                        aRow.AcceptChanges();
                        aRow.Delete();
                    }
                }
            }
            catch (ConstraintException) //Zgloszony przez prowajdera,  powiazany jest z naruszeniem klucza glownego i uniqueidentifier
            {
                //exception pojwia sie w momencie restrora pracownika ktory jest juz obecny oraz w sytuacji gdy
                //id_prac w historii nie by³o do ok. 100-120 ,
                //zakładam ze jest niepotrzebny poniewal przerwanie w dodawaniu nie przeszkadza w innych dzialaniach w programie 
            }

            return result;
        }

        /// <summary>
        /// Praca na DB
        /// </summary>      
        private static IResult RestoreRowInOriginalTable(DataRow historyRow, DataRowState desiredRowState, ref DataTable table)
        {
            CResult result = EVRIVIKParamsValidator.Validate("FDataHistory.saveHistoryRowInOriginalTable", new CParamValidator("historyRow", historyRow), new CParamValidator("table", table));
            //Nie weryfikujemy parametrów funkcji ze wzglêdu na to, ¿e ustalili to wyzej, 
            //jak i potrzeby przechowania starych danych
            //Rozpoznajemy czy nie ma oryginalnego wiersza czy jest jeszcze tabela
            DataRow oldOriginalRow = null;
            //Pobranie oryginalnego wiersza do odtworzenia
            CResult.Verify(GetOriginalRow(historyRow, out oldOriginalRow));

            // 1.1 Tworzymy nowy oryginalny wiersz zgodnie z tabel¹, któn¹ w¹ rekonstruujemy
            DataRow aRow = table.NewRow();
            if (oldOriginalRow == null)
            {
                for (int i = 0; i < table.Columns.Count; i++)
                {
                    if (historyRow[table.Columns[i].ColumnName] != null)
                        aRow[i] = historyRow[table.Columns[i].ColumnName];
                }
            }
            else //t. zw., ze oldOriginal nie jest rowne null
            {
                if (aRow.ItemArray.Length == oldOriginalRow.ItemArray.Length)
                    aRow.ItemArray = oldOriginalRow.ItemArray; //Przypisuje wiersz tabeli oryginalnej do starej
                else //obsluga sytuacji, gdy liczba kolumn w tym, co przywracamy jest mniejsza niz w tabeli oryginalnej
                {
                    object[] temp = new object[aRow.ItemArray.Length];
                    Array.Copy(oldOriginalRow.ItemArray, temp, aRow.ItemArray.Length); //po prostu przepisuje elmenty z pierszego wiersza do drugiego tak jak leza
                    aRow.ItemArray = temp;
                }
            }
            // dodajemy w nim dane z w.h w kolejnoœci jak w formularzu
            // 1.2 Wiersz ten zwracamy w wierszu nowyOriginalRow
            try
            {
                table.Rows.Add(aRow);

                // Added needs no change. Any other state value leaves the row as Added.
                switch(desiredRowState)
                {
                    case DataRowState.Added: //nic nie robimy, bo Added to stan domyslny dla wiersza
                        break;
                    case DataRowState.Deleted:
                        aRow.AcceptChanges();
                        aRow.Delete();
                        break;
                    case DataRowState.Modified:
                        aRow.AcceptChanges();
                        aRow.SetModified();
                        break;
                }
            }
            catch (ConstraintException) //Zgloszony przez prowajdera,  powiazany jest z naruszeniem klucza glownego i uniqueidentifier
            {
                //exception pojwia sie w momencie restrora pracownika ktory jest juz obecny oraz w sytuacji gdy
                //id_prac w historii nie by³o do ok. 100-120 ,
                //zakładam ze jest niepotrzebny poniewal przerwanie w dodawaniu nie przeszkadza w innych dzialaniach w programie 
            }
            catch (Exception)
            {
                throw;
            }

            return result;
        }





        #endregion

        #region Internal methods

        internal static bool ProcessingHistoryOnClientSide
        {
            get { return SessionData.ProcessingOnClientSide; }
        }


        /// <summary>
        /// Fung. executed when adding history to client table during getting client tables (GetClientTable).
        /// </summary>
        internal static IResult OnInstallingClientTable(DataTable dataTable)
        {
            // On installation the last-modified column is injected into the client table. A
            // validation error is kept in the result, and the injection is still attempted.
            CResult result = EVRIVIKParamsValidator.Validate("FDataHistory.OnInstallingClientTable", new CParamValidator("dataTable", dataTable));
            try
            {
                result.Check(InjectLastModifiedColumn(dataTable));
            }
            catch (Exception exception)
            {
                result.Add(exception);
            }
            return result;
        }

        /// <summary>
        /// Upgrading a client table changes nothing. Only the parameter is validated.
        /// </summary>
        internal static IResult OnUpgradingClientTable(DataTable dataTable)
        {
            /*NIE ROBIMY*/
            CResult result = EVRIVIKParamsValidator.Validate("FDataHistory.OnUpgradingClientTable", new CParamValidator("dataTable", dataTable));
            return result;
        }
        #endregion
    }
}
