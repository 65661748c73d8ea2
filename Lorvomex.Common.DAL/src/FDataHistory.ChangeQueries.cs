/*
 * Queries the change history kept for data tables and rows, and reads or writes the handle and
 * last-modified fields of single history rows. Public entry points validate their arguments
 * through EVRIVIKParamsValidator. They then decide through RecognizeDataTable whether a table is a
 * service table, whose history schema comes from GetHistoryTableSchema, or a history container,
 * which is cloned. Finally they build ANDed conditions and hand them to GetRowsFromHistory. The
 * IResult methods record exceptions in the result instead of letting them escape, and several
 * clear their out parameters whenever the result carries an error. All table-wide range queries
 * funnel into one GetTableHistoryChangesOfTypeBetween overload, which during background
 * replication can replace the lower date bound with a sequence-id bound taken from replication
 * bookkeeping.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Resources;


namespace Lorvomex.Common.DAL
{
    public static partial class FDataHistory
    {
        /// <summary>
        /// Finds the one history entry of the same record that lies next to row's last-modified
        /// time in the direction given by responseDirection, such as Greater for the following
        /// change or Less for the preceding one. The record is picked by the value in the global
        /// identifier column named in the table's extended properties. row must belong to a history
        /// container table; any other table type ends as DataHistoryNotDefinedForTableException in
        /// the result. responseDataRow stays null when nothing matches or any error is recorded.
        /// </summary>
        public static IResult GetResponseRowHistory(
            DataRow row,
            SSOperationType responseDirection,
            out DataRow responseDataRow)
        {
            // Assigned before validation so the early return below still leaves a defined out
            // value.
            responseDataRow = null;

            #region Parameter Check

            // responseDirection is validated together with a list of operation types; afterwards
            // the direction itself serves as the comparison operator against the row's
            // last-modified value.
            CResult result = EVRIVIKParamsValidator.Validate(
                DALResource.GetRowHistory,
                new CParamValidator("row", row),
                new CParamValidator("responseDirection", responseDirection,
                    SSOperationType.NotIn,
                    SSOperationType.Equal,
                    SSOperationType.In,
                    SSOperationType.Like,
                    SSOperationType.NotEqual)
                );


            if (result.Error)
            {
                return result;
            }

            #endregion Parameter Check

            try
            {
                DataTable dt = row.Table;                                       // Ursprungs Tabelle

                DataTable historyDataTable = null;

                // Only history container tables are accepted here; the clone is an empty table
                // with the same columns, supplying the column object for the condition and the
                // table handed to GetRowsFromHistory.
                DataTableType tableType = RecognizeDataTable(dt);

                if (tableType == DataTableType.HistoryContainerTable)
                {
                    historyDataTable = dt.Clone();                             // Wir haben einen ResponseConainer
                }
                else
                {
                    throw new DataHistoryNotDefinedForTableException(dt);
                }

                DataTable requestedHistory = null;

                if (result.Success)
                {
                    // The extended property object supplies the name of the global identifier
                    // column; the cast to Guid in the call below relies on that column holding a
                    // Guid.
                    DALExtendedPropAttribute extendedProps = GetExtendedPropertyObject<DALExtendedPropAttribute>(dt, "ExtendedAttribute");
                    SSOrder order = SSOrder.Ascending;
                    // The sort order decides which single row comes back. For Less or LessOrEqual
                    // the entries run descending, so row 0 is the closest earlier change; every
                    // other direction sorts ascending, so row 0 is the closest later change.
                    // Example: row modified at 10:00 with history entries at 9:00, 9:30 and 11:00
                    // gives 9:30 for Less and 11:00 for Greater.
                    if (responseDirection == SSOperationType.Less || responseDirection == SSOperationType.LessOrEqual)
                    {
                        order = SSOrder.Descending;
                    }

                    // Arguments: the record's identifier value, todayOnly false, at most 1 row,
                    // the chosen order, and one condition comparing the history's last-modified
                    // column with the row's own value.
                    result.Append(GetRowsFromHistory(
                            historyDataTable,
                            (Guid)row[extendedProps.GlobalIdentifierColumn],
                            false,
                            1,
                            order,
                        out requestedHistory,
                            new ICondition[] 
                        {
                            new CCondition(SSLogic.And, historyDataTable.Columns[LAST_MODIFIED_COLUMN_NAME], responseDirection, row[LAST_MODIFIED_COLUMN_NAME])
                        }
                        )
                    );

                    // GetRowsFromHistory may leave requestedHistory null or empty when nothing
                    // matches; responseDataRow then remains null.
                    if (requestedHistory != null && requestedHistory.Rows.Count > 0)
                    {
                        responseDataRow = requestedHistory.Rows[0];
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            finally
            {
                // Clearing here means a caller never receives a row together with a failed result,
                // even when the query already produced one.
                if (result.Error)
                {
                    responseDataRow = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns every history entry of the table holding row whose last-modified value is
        /// strictly later than row's, restricted to entries whose replication id column equals
        /// Guid.Empty. It passes Guid.Empty as handle, -1 as row count and includes replication
        /// data, sorted ascending. As in GetResponseRowHistory, only history container tables are
        /// accepted.
        /// </summary>
        public static IResult GetChangesAfterKnownChange(DataRow row,
                                            out DataTable requestedHistory)
        {
            requestedHistory = null;

            #region Parameter Check

            CResult result = EVRIVIKParamsValidator.Validate(
                DALResource.GetTableHistory,
                new CParamValidator("row", row)
                );

            if (result.Error)
            {
                return result;
            }

            #endregion Parameter Check

            try
            {
                DataTable dt = row.Table;                                       // Ursprungs Tabelle

                DataTable historyDataTable = null;

                DataTableType tableType = RecognizeDataTable(dt);

                if (tableType == DataTableType.HistoryContainerTable)
                {
                    historyDataTable = dt.Clone();                             // Wir haben einen ResponseConainer
                }
                else
                {
                    throw new DataHistoryNotDefinedForTableException(dt);
                }

                if (result.Success)
                {
                    // The clone only supplies the column objects for the two conditions; the query
                    // itself is issued against the original table dt.
                    result.Check(GetRowsFromHistory(
                            dt,
                            Guid.Empty,
                            false,
                            -1,
                            false,
                            ReplicationData.Include,
                            SSOrder.Ascending,
                            out requestedHistory,
                            new CCondition(SSLogic.And, historyDataTable.Columns[LAST_MODIFIED_COLUMN_NAME], SSOperationType.Greater, row[LAST_MODIFIED_COLUMN_NAME]),
                            new CCondition(SSLogic.And, historyDataTable.Columns[REPLICATION_ID_COLUMN_NAME], SSOperationType.Equal, Guid.Empty))
                        );
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            finally
            {
                if (result.Error)
                {
                    requestedHistory = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Reads the history entries for historyHandle in table, restricted to the modification
        /// types flagged in historyType, which must not be HistoryType.None. todayOnly and maxRows
        /// pass straight through to GetRowsFromHistory, and requestedHistory is null whenever the
        /// result has an error.
        /// </summary>
        public static IResult GetRowHistory(DataTable table,
                                            Guid historyHandle,
                                            HistoryType historyType,
                                            bool todayOnly,
                                            int maxRows,
                                            out DataTable requestedHistory)
        {
            requestedHistory = null;

            #region Parameter Check

            CResult result = EVRIVIKParamsValidator.Validate(
                DALResource.GetRowHistory,
                new CParamValidator("table", table),
                new CParamValidator("historyType", historyType, HistoryType.None)
                );

            if (result.Error)
            {
                return result;
            }

            #endregion Parameter Check

            try
            {
                DataTable dt = table; // Ursprungs Tabelle

                DataTable historyDataTable;

                DataTableType tableType = RecognizeDataTable(dt);
                // A service table has no history columns of its own, so its history schema is
                // fetched separately.
                if (tableType == DataTableType.ServiceDataTable)
                {
                    // Wir haben einen ServiceTable
                    result.Check(GetHistoryTableSchema(dt, out historyDataTable));
                }
                else if (tableType == DataTableType.HistoryContainerTable)
                {
                    // History containers already carry the history columns, so an empty clone
                    // serves as schema.
                    historyDataTable = dt.Clone();
                }
                else
                {
                    throw new DataHistoryNotDefinedForTableException(dt);
                }

                // The modification-type condition turns historyType flags into the numeric codes
                // from GetModificationsTypes, for example Inserted | Updated becomes the In list
                // {2, 3}.
                result.Append(GetRowsFromHistory(historyDataTable,
                                        historyHandle,
                                        todayOnly,
                                        maxRows,
                                        out requestedHistory,
                                        new CCondition(SSLogic.And, historyDataTable.Columns[MODIFICATION_TYPE_COLUMN_NAME], SSOperationType.In, GetModificationsTypes(historyType))
                                        )
                            );
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            finally
            {
                if (result.Error)
                {
                    requestedHistory = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Reports who created the record behind dr and when, taken from its Inserted history entry
        /// via the DataRow overload of GetRowHistory limited to one row. The outputs keep
        /// CIdentifier.Empty and EVRIVIKDateTime.MinValue when no entry is found; unless a
        /// replication is running, that case also adds DataHistoryNoDataWarning to the result.
        /// </summary>
        public static IResult GetRowHistoryCreationWhoAndWhen(DataRow dr, out IIdentifier createdBy, out DateTime created)
        {
            createdBy = CIdentifier.Empty;
            created = EVRIVIKDateTime.MinValue;

            #region Parameter Check

            CResult result = EVRIVIKParamsValidator.Validate(
                DALResource.GetRowHistoryCreationWhoAndWhen
                );

            #endregion Parameter Check

            try
            {
                DataTable dtRowHistory;

                result.Append(GetRowHistory(dr, HistoryType.Inserted, false, 1, out dtRowHistory));
                // If the lookup leaves dtRowHistory null, reading Rows throws and the catch below
                // records that exception in the result.
                if (dtRowHistory.Rows.Count > 0)
                {
                    // Both fields come from the same history row; each getter validates the row on
                    // its own and leaves its default on failure.
                    result.Check(GetHistoryRowDetailModifiedBy(dtRowHistory.Rows[0], out createdBy));
                    result.Check(GetHistoryRowDetailLastModified(dtRowHistory.Rows[0], out created));
                }
                else
                {
                    // While a replication is in progress a missing entry passes silently;
                    // otherwise the warning lets callers tell an absent history apart from a
                    // successful read.
                    if (!ReplicationScope.ReplicationInProgress)
                    {
                        result.Add(new DataHistoryNoDataWarning());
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
        /// Same lookup as the DataRow overload, but the record is named by table and historyHandle
        /// and goes through the table overload of GetRowHistory above, which accepts service tables
        /// as well as history containers.
        /// </summary>
        public static IResult GetRowHistoryCreationWhoAndWhen(DataTable table, Guid historyHandle, out IIdentifier createdBy, out DateTime created)
        {
            createdBy = CIdentifier.Empty;
            created = EVRIVIKDateTime.MinValue;

            #region Parameter Check

            CResult result = EVRIVIKParamsValidator.Validate(
                DALResource.GetRowHistoryCreationWhoAndWhen
                );

            #endregion Parameter Check

            try
            {
                DataTable dtRowHistory;

                // That overload sets dtRowHistory to null when its result has an error; the Rows
                // access then throws and the exception is caught below.
                result.Append(GetRowHistory(table, historyHandle, HistoryType.Inserted, false, 1, out dtRowHistory));
                if (dtRowHistory.Rows.Count > 0)
                {
                    result.Check(GetHistoryRowDetailModifiedBy(dtRowHistory.Rows[0], out createdBy));
                    result.Check(GetHistoryRowDetailLastModified(dtRowHistory.Rows[0], out created));
                }
                else
                {
                    if (!ReplicationScope.ReplicationInProgress)
                    {
                        result.Add(new DataHistoryNoDataWarning());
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
        /// Reports the modifier and time from the single Updated entry that the DataRow overload of
        /// GetRowHistory returns for dr. With no Updated entry the outputs keep their empty
        /// defaults, and DataHistoryNoDataWarning is added unless a replication is running.
        /// </summary>
        public static IResult GetRowHistoryLastModificationWhoAndWhen(DataRow dr, out IIdentifier modifiedBy, out DateTime modification)
        {
            modifiedBy = CIdentifier.Empty;
            modification = EVRIVIKDateTime.MinValue;

            #region Parameter Check

            CResult result = EVRIVIKParamsValidator.Validate(
                DALResource.GetRowHistoryLastModificationWhoAndWhen
                );

            #endregion Parameter Check

            try
            {
                DataTable dtRowHistory;

                result.Append(GetRowHistory(dr, HistoryType.Updated, false, 1, out dtRowHistory));
                if (dtRowHistory.Rows.Count > 0)
                {
                    result.Check(GetHistoryRowDetailModifiedBy(dtRowHistory.Rows[0], out modifiedBy));
                    result.Check(GetHistoryRowDetailLastModified(dtRowHistory.Rows[0], out modification));
                }
                else
                {
                    if (!ReplicationScope.ReplicationInProgress)
                    {
                        result.Add(new DataHistoryNoDataWarning());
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
        /// Table-and-handle counterpart of the DataRow overload above, with identical defaults and
        /// warning behaviour.
        /// </summary>
        public static IResult GetRowHistoryLastModificationWhoAndWhen(DataTable table, Guid historyHandle, out IIdentifier modifiedBy, out DateTime modification)
        {
            modifiedBy = CIdentifier.Empty;
            modification = EVRIVIKDateTime.MinValue;

            #region Parameter Check

            CResult result = EVRIVIKParamsValidator.Validate(
                DALResource.GetRowHistoryLastModificationWhoAndWhen
                );

            #endregion Parameter Check

            try
            {
                DataTable dtRowHistory;

                result.Append(GetRowHistory(table, historyHandle, HistoryType.Updated, false, 1, out dtRowHistory));
                if (dtRowHistory.Rows.Count > 0)
                {
                    result.Check(GetHistoryRowDetailModifiedBy(dtRowHistory.Rows[0], out modifiedBy));
                    result.Check(GetHistoryRowDetailLastModified(dtRowHistory.Rows[0], out modification));
                }
                else
                {
                    if (!ReplicationScope.ReplicationInProgress)
                    {
                        result.Add(new DataHistoryNoDataWarning());
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        #region Private Utility

        /// <summary>
        /// Maps HistoryType flags to the numeric codes matched against the modification-type
        /// column: Deleted 1, Inserted 2, Updated 3, Restored 4. Codes are always added in that
        /// fixed order, so Restored | Deleted gives {1, 4}; if no known flag is set the array is
        /// empty.
        /// </summary>
        private static int[] GetModificationsTypes(HistoryType historyType)
        {
            List<int> historyTypeValues = new List<int>();
            if ((historyType & HistoryType.Deleted) != HistoryType.None)
            {
                historyTypeValues.Add(1);
            }

            if ((historyType & HistoryType.Inserted) != HistoryType.None)
            {
                historyTypeValues.Add(2);
            }

            if ((historyType & HistoryType.Updated) != HistoryType.None)
            {
                historyTypeValues.Add(3);
            }

            if ((historyType & HistoryType.Restored) != HistoryType.None)
            {
                historyTypeValues.Add(4);
            }

            return historyTypeValues.ToArray();
        }

        #endregion

        #region Special GetTableHistoryAllChangesOfType implementations


        /// <summary>
        /// Passes -1 as row count, so all matching rows between dateFrom and dateTo are requested,
        /// with the defaults of the six-argument overload and no user filter.
        /// </summary>
        public static IResult GetTableHistoryAllChangesOfTypeBetween(
            DataTable dt,
            HistoryType historyType,
            DateTime dateFrom,
            DateTime dateTo,
            out DataTable requestedHistory)
        {
            return GetTableHistoryChangesOfTypeBetween(dt, historyType, dateFrom, dateTo, -1, out requestedHistory);
        }

        /// <summary>
        /// Fills in the defaults for the full overload: withoutConflicts false, replication data
        /// included and descending order, keeping the caller's userId.
        /// </summary>
        private static IResult GetTableHistoryChangesOfTypeBetween(
            DataTable dt,
            HistoryType historyType,
            DateTime dateFrom,
            DateTime dateTo,
            int rowsToRetrieve,
            Guid userId,
            out DataTable requestedHistory)
        {
            return
                GetTableHistoryChangesOfTypeBetween(
                    dt,
                    historyType,
                    dateFrom,
                    dateTo,
                    rowsToRetrieve,
                    false,
                    ReplicationData.Include,
                    SSOrder.Descending,
                    userId,
                    out requestedHistory);
        }

        /// <summary>
        /// Forwards Guid.Empty as userId, which the full overload treats as no filter on the
        /// modifier.
        /// </summary>
        private static IResult GetTableHistoryChangesOfTypeBetween(
                DataTable dt,
                HistoryType historyType,
                DateTime dateFrom,
                DateTime dateTo,
                int rowsToRetrieve,
            out DataTable requestedHistory)
        {
            return GetTableHistoryChangesOfTypeBetween(dt, historyType, dateFrom, dateTo, rowsToRetrieve, Guid.Empty, out requestedHistory);
        }

        /// <summary>
        /// Lets the caller choose the sort order while keeping the other defaults and no user
        /// filter.
        /// </summary>
        private static IResult GetTableHistoryChangesOfTypeBetween(
                        DataTable dt,
                        HistoryType historyType,
                        DateTime dateFrom,
                        DateTime dateTo,
                        int rowsToRetrieve,
                        SSOrder order,
                    out DataTable requestedHistory)
        {
            return
                GetTableHistoryChangesOfTypeBetween(
                    dt,
                    historyType,
                    dateFrom,
                    dateTo,
                    rowsToRetrieve,
                    false,
                    ReplicationData.Include,
                    order,
                    Guid.Empty,
                    out requestedHistory);
        }

        /// <summary>
        /// Central query for table-wide history ranges. Results hold entries of the given
        /// modification types with last-modified at most dateTo. The lower bound is either
        /// last-modified at least dateFrom or, once a replication sequence id is known, a sequence
        /// id greater than that id. A non-empty userId adds a filter on the modified-by column; the
        /// other arguments pass through to GetRowsFromHistory, and requestedHistory is null
        /// whenever the result has an error.
        /// </summary>
        private static IResult GetTableHistoryChangesOfTypeBetween(
                DataTable dt,
                HistoryType historyType,
                DateTime dateFrom,
                DateTime dateTo,
                int rowsToRetrieve,
                bool withoutConflicts,
                ReplicationData replicationData,
                SSOrder ssOrder,
                Guid userId,
            out DataTable requestedHistory)
        {
            requestedHistory = null;

            #region Parameter Check

            CResult result = EVRIVIKParamsValidator.Validate(
                DALResource.GetTableHistory,
                new CParamValidator("dt", dt),
                new CParamValidator("historyType", historyType, HistoryType.None)
                );

            if (result.Error)
            {
                return result;
            }
            #endregion Parameter Check


            try
            {
                DataTableType tableType = RecognizeDataTable(dt);

                DataTable historyDataTable;
                // Service tables are described through a separate history schema; history
                // containers already have it and are cloned.
                if (tableType == DataTableType.ServiceDataTable)
                {
                    // Wir haben einen ServiceTable
                    result.Check(GetHistoryTableSchema(dt, out historyDataTable));
                }
                else if (tableType == DataTableType.HistoryContainerTable)
                {
                    historyDataTable = dt.Clone();
                }
                else
                {
                    throw new DataHistoryNotDefinedForTableException(dt);
                }

                if (result.Success)
                {

                    // historyIdsDt is both the bookkeeping table checked and installed below and,
                    // in the master branch, the target for the merged join result.
                    DSReplication.ReplicationLastIdsDataTable historyIdsDt = new DSReplication.ReplicationLastIdsDataTable();
                    // -1 means no sequence bound, so the dateFrom bound applies; any value of 0 or
                    // more replaces dateFrom with a sequence-id bound further down.
                    int historyLastSeqId = -1;

                    // Wenn Replikation läuft, und der Backgroundservice aktiv ist und den Vorgang laufen hat, holen wir den letzten Datenstand zusammen.
                    // Somit kommt es auf dem merge nicht zu 'exceptions' da bereits die ersten lesevorgänge(beim sichern auf dem master) aus
                    // der tabelle eine überschneidung haben und somit die sicherung fehlschlägt
                    if (ReplicationScope.ReplicationInProgress && ReplicationScope.BackgroundReplication && !ReplicationScope.BackgroudRepSettings.CDRestored)
                    {
                        // Every command in this block runs under the slave's session; the scope is
                        // disposed when the using block is left, including on the early returns.
                        using (new SessionScope(ReplicationScope.SlaveSessionId))
                        {
                            #region Create + Verify Table
                            bool alreadyInstalled = false;
                            IResult installationState = FDALInstaller.IsTableInstalled(historyIdsDt, null, out alreadyInstalled);

                            // On first use the bookkeeping table and its indexes are created and
                            // historyLastSeqId stays -1, so the date bound applies. If the table
                            // already exists the bound starts at 0, so even when no bookkeeping
                            // row is found only entries with a sequence id above 0 are read.
                            if (!alreadyInstalled)
                            {
                                // Install and index creation go through EVRIVIKUtility.Verify; the
                                // index step is sent as the reserved command name with
                                // historyIdsDt as its table.
                                EVRIVIKUtility.Verify(FDALInstaller.InstallTable(historyIdsDt));
                                CDALRequest indexCreateRequest = new CDALRequest("EVRIVIKReservedCommandCreateIndexes", historyIdsDt);
                                EVRIVIKUtility.Verify(DALFExec.ExecuteCmd(indexCreateRequest));
                            }
                            else
                            {
                                // now rely on transactionhistory if it contains any row with this table and this direction
                                historyLastSeqId = 0;
                            }
                            #endregion

                            #region Read Criteria

                            //replikationsrichtung master->slave
                            if (ReplicationScope.Direction == ReplicationDirection.Slave)
                            {
                                #region Find Slave

                                // Looks up the newest history entry modified before dateFrom:
                                // last-modified descending, limited to one row. Its sequence id
                                // becomes the starting point, so the later read continues right
                                // after the last entry preceding the requested window.
                                CDALRequest readCriteria;

                                readCriteria =
                                    DALMaker.MakeReadRequest(
                                        historyDataTable,
                                        new ICondition[]
                                        {
                                            new CCondition(historyDataTable.Columns[LAST_MODIFIED_COLUMN_NAME], SSOperationType.Less, dateFrom)
                                        },
                                        new IOrderedCol[]
                                        {
                                            new COrderedCol(historyDataTable, historyDataTable.Columns[LAST_MODIFIED_COLUMN_NAME], SSOrder.Descending)
                                        }
                                        );

                                readCriteria.RowsToRetrieve = 1;

                                IDALResult findSlaveResult = DALFExec.ExecuteCmd(readCriteria);

                                // A failed lookup returns at once; the finally block below still
                                // clears requestedHistory if the result counts as an error.
                                result.Check(findSlaveResult);

                                if (!result.Success)
                                {
                                    return result;
                                }

                                //an dieser stelle müssen wir für die nächsten replikationsdurchläufe testen, ob wir schon bei einem alten,
                                //bereits bearbeiteten stand sind.

                                //steht der letzte vorhandende replikationsdatensatz an der ersten stelle im ergebnis, dann
                                //speicher den wert der Sequence ab, mit der begonnen werden soll.
                                if (historyDataTable.Rows.Count > 0)
                                {
                                    // The found row is read back from historyDataTable itself, and
                                    // the cast expects an int sequence id. Example: the newest
                                    // entry before dateFrom has sequence id 517, so later only
                                    // entries with sequence id above 517 are read.
                                    historyLastSeqId = (int)historyDataTable.Rows[0][SEQUENCE_ID_COLUMN_NAME];
                                }

                                #endregion
                            }
                            else
                            {
                                #region Find Master

                                // Looks up bookkeeping rows for this table that belong to a
                                // finished replication run between the same master and slave
                                // databases in the same direction. Ordering by the bookkeeping Id
                                // descending and keeping one row picks the most recently recorded
                                // one, whose LastSeqId becomes the bound.
                                DSReplication.ReplicationInfoDataTable replicationInfoDt = new DSReplication.ReplicationInfoDataTable();

                                CDALRequest readCriteria = DALMaker.MakeJoinReadRequest(
                                    historyIdsDt,
                                    DALMaker.MakeSelectItems(new DataTable[] { historyIdsDt }),
                                    new IJoinCriteria[]
                                    {
                                        new CJoinCriteria(
                                            new DataColumn[] { historyIdsDt.ReplicationInfoIdColumn },
                                            new DataColumn[] { replicationInfoDt.ReplicationProcessIdColumn },
                                            SSJoinType.LeftInner)
                                    },
                                    new ICondition[]
                                    {
                                        new CCondition(historyIdsDt.TabelaColumn, historyDataTable.TableName),
                                        new CCondition(replicationInfoDt.MasterDbGuidColumn, ReplicationScope.MasterDBGuid),
                                        new CCondition(replicationInfoDt.SlaveDbGuidColumn, ReplicationScope.SlaveDBGuid),
                                        new CCondition(replicationInfoDt.DirectionColumn, ReplicationScope.Direction),
                                        new CCondition(replicationInfoDt.FinishResultColumn, true)
                                    },
                                    new IOrderedCol[]
                                    {
                                        new COrderedCol(historyIdsDt, historyIdsDt.IdColumn, SSOrder.Descending)
                                    },
                                    null);

                                readCriteria.RowsToRetrieve = 1;

                                IDALResult findMasterResult = DALFExec.ExecuteCmd(readCriteria);

                                result.Check(findMasterResult);

                                if (!result.Success)
                                {
                                    return result;
                                }

                                // The join result comes back in a table named LastJoinRead and is
                                // merged into the typed historyIdsDt so that LastSeqId can be read
                                // through the typed row accessor.
                                historyIdsDt.Merge(findMasterResult.ResultDataSet.Tables["LastJoinRead"]);

                                // If no finished run matches, the bound stays as set above: -1
                                // after a fresh install, otherwise 0.
                                if (historyIdsDt.Rows.Count > 0)
                                {
                                    historyLastSeqId = historyIdsDt[0].LastSeqId;
                                }

                                #endregion
                            }

                            #endregion
                        }
                    }

                    if (!result.Success)
                    {
                        return result;
                    }


                    //nun zusammenschrauben des tatsächlichen Requests.
                    List<CCondition> addConditions = new List<CCondition>();
                    // Every condition uses SSLogic.And, so an entry must pass each one.
                    addConditions.Add(new CCondition(SSLogic.And, historyDataTable.Columns[MODIFICATION_TYPE_COLUMN_NAME], SSOperationType.In, GetModificationsTypes(historyType)));
                    // dateTo is inclusive.
                    addConditions.Add(new CCondition(SSLogic.And, historyDataTable.Columns[LAST_MODIFIED_COLUMN_NAME], SSOperationType.LessOrEqual, dateTo));

                    // With a known sequence id the dateFrom bound is dropped entirely, leaving
                    // sequence id greater than historyLastSeqId and last-modified at most dateTo.
                    // Example: historyLastSeqId 0 with dateFrom 08:00 still returns entries
                    // modified before 08:00.
                    if (historyLastSeqId > -1)
                    {
                        addConditions.Add(new CCondition(SSLogic.And, historyDataTable.Columns[SEQUENCE_ID_COLUMN_NAME], SSOperationType.Greater, historyLastSeqId));
                    }
                    else
                    {
                        addConditions.Add(new CCondition(SSLogic.And, historyDataTable.Columns[LAST_MODIFIED_COLUMN_NAME], SSOperationType.GreaterOrEqual, dateFrom));
                    }

                    // Guid.Empty means no filter on the modifier.
                    if (userId != Guid.Empty)
                    {
                        addConditions.Add(new CCondition(SSLogic.And, historyDataTable.Columns[MODIFIED_BY_COLUMN_NAME], SSOperationType.Equal, userId));
                    }

                    // The query is issued against the original dt; historyDataTable only supplied
                    // the column objects for the conditions.
                    result.Check(GetRowsFromHistory(
                            dt,
                            Guid.Empty,
                            false,
                            rowsToRetrieve,
                            withoutConflicts,
                            replicationData,
                            ssOrder,
                            out requestedHistory,
                            addConditions.ToArray()
                            )
                        );



                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            finally
            {
                if (result.Error)
                {
                    requestedHistory = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Uncapped Since query with no user filter, routed through the five-argument overload with
        /// -1 rows.
        /// </summary>
        public static IResult GetTableHistoryAllChangesOfTypeSince(DataTable dt,
                                                    HistoryType historyType,
                                                    DateTime dateFrom,
                                                    out DataTable requestedHistory)
        {
            return GetTableHistoryAllChangesOfTypeSince(dt, historyType, dateFrom, -1, out requestedHistory);
        }

        public static IResult GetTableHistoryAllChangesOfTypeSince(
            DataTable dt,
            HistoryType historyType,
            DateTime dateFrom,
            int maxRows,
            Guid userId,
            out DataTable requestedHistory)
        {
            // EVRIVIKDateTime.MaxValue removes the upper bound, so "Since" means from dateFrom onward.
            return GetTableHistoryChangesOfTypeBetween(dt, historyType, dateFrom, EVRIVIKDateTime.MaxValue, maxRows, userId, out requestedHistory);
        }


        /// <summary>
        /// Since query without user filter; Guid.Empty is forwarded as userId.
        /// </summary>
        public static IResult GetTableHistoryAllChangesOfTypeSince(
            DataTable dt,
            HistoryType historyType,
            DateTime dateFrom,
            int maxRows,
            out DataTable requestedHistory)
        {
            return GetTableHistoryAllChangesOfTypeSince(dt, historyType, dateFrom, maxRows, Guid.Empty, out requestedHistory);
        }

        public static IResult GetTableHistoryAllChangesOfTypeTill(DataTable dt,
                                                    HistoryType historyType,
                                                    DateTime dateTo,
                                                    out DataTable requestedHistory)
        {
            // Without an explicit count, all matching rows are requested.
            return GetTableHistoryAllChangesOfTypeTill(dt, historyType, dateTo, -1, out requestedHistory);
        }

        public static IResult GetTableHistoryAllChangesOfTypeTill(DataTable dt,
                                                   HistoryType historyType,
                                                   DateTime dateTo,
                                                   int rowsToRetrieve,
                                                   out DataTable requestedHistory)
        {
            // EVRIVIKDateTime.MinValue removes the lower bound. During background replication a
            // sequence bound can still replace it.
            return GetTableHistoryChangesOfTypeBetween(dt, historyType, EVRIVIKDateTime.MinValue, dateTo, rowsToRetrieve, out requestedHistory);
        }

        #endregion Special GetTableHistoryAllChangesOfType implementations


        #region Special GetTableDeletedHistory implementations

        /// <summary>
        /// Deleted entries of the whole table with no row limit.
        /// </summary>
        public static IResult GetTableDeletedHistory(
            DataTable dt,
            bool todayOnly,
            out DataTable requestedHistory)
        {
            return GetTableDeletedHistory(dt, todayOnly, -1, out requestedHistory);
        }

        /// <summary>
        /// Delegates to GetTableHistory with HistoryType.Deleted; todayOnly and maxRows pass
        /// through unchanged.
        /// </summary>
        public static IResult GetTableDeletedHistory(DataTable dt,
                                             bool todayOnly,
                                             int maxRows,
                                             out DataTable requestedHistory)
        {
            return GetTableHistory(dt, HistoryType.Deleted, todayOnly, maxRows, out requestedHistory);
        }
        #endregion Special GetRowDeletedHistory implementations

        #region (static) History GetRowDetail Methods
        /// <summary>
        /// Reads all detail fields of one history row in one call. Every out value starts at its
        /// empty default and the individual getters run in a fixed order, each result collected
        /// with Check. For the handle and last-modified getters below, a failure leaves the default
        /// in place.
        /// </summary>
        public static IResult GetHistoryRowDetails(DataRow row,
                                               out Guid historyHandle,
                                               out DateTime lastModified,
                                               out HistoryType historyType,
                                               out IIdentifier modifiedBy,
                                               out string host,
                                               out string client,
                                               out string server)
        {
            historyHandle = Guid.Empty;
            lastModified = EVRIVIKDateTime.MinValue;
            historyType = HistoryType.None;
            modifiedBy = CIdentifier.Empty;
            host = client = server = string.Empty;

            #region Parameter Check

            CResult result = EVRIVIKParamsValidator.Validate(
                DALResource.GetHistoryRowDetails,
                new CParamValidator("row", row)
                );

            if (result.Error)
            {
                return result;
            }

            #endregion Parameter Check

            try
            {
                result.Check(GetHistoryRowDetailHandle(row, out historyHandle));
                result.Check(GetHistoryRowDetailLastModified(row, out lastModified));
                result.Check(GetHistoryRowDetailType(row, out historyType));
                result.Check(GetHistoryRowDetailModifiedBy(row, out modifiedBy));
                result.Check(GetHistoryRowDetailHost(row, out host));
                result.Check(GetHistoryRowDetailClient(row, out client));
                result.Check(GetHistoryRowDetailServer(row, out server));
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Reads the record handle from the global identifier column named in the table's extended
        /// properties. The row must be in state Unchanged, so added, modified or deleted rows are
        /// rejected. The cell must hold a non-null value whose runtime type is exactly Guid. Each
        /// violation becomes DataHistoryRowNotValidException in the result, and historyHandle then
        /// stays Guid.Empty.
        /// </summary>
        public static IResult GetHistoryRowDetailHandle(DataRow historyRow
                                                , out Guid historyHandle
                                                )
        {
            historyHandle = Guid.Empty;

            #region Parameter Check

            CResult result = EVRIVIKParamsValidator.Validate(
                DALResource.GetHistoryRowDetailHandle,
                new CParamValidator("historyRow", historyRow)
                );

            if (result.Error)
            {
                return result;
            }

            #endregion Parameter Check

            try
            {
                DALExtendedPropAttribute extendedProps = GetExtendedPropertyObject<DALExtendedPropAttribute>(historyRow.Table, "ExtendedAttribute");

                // The null test on extendedProps comes first because the Contains check
                // dereferences it.
                if (extendedProps == null || historyRow.RowState != DataRowState.Unchanged ||
                    !historyRow.Table.Columns.Contains(extendedProps.GlobalIdentifierColumn))
                {
                    throw new DataHistoryRowNotValidException(historyRow);
                }


                // IsNull catches DBNull before GetType is called on the cell value.
                if (historyRow.IsNull(extendedProps.GlobalIdentifierColumn) || historyRow[extendedProps.GlobalIdentifierColumn].GetType() != typeof(Guid))
                {
                    throw new DataHistoryRowNotValidException(historyRow);
                }

                historyHandle = (Guid)historyRow[extendedProps.GlobalIdentifierColumn];
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Writes historyHandle into the global identifier column. Unlike the getter it does not
        /// check the row state, but the cell must already hold a Guid: a DBNull cell has runtime
        /// type DBNull and is rejected with DataHistoryRowNotValidException.
        /// </summary>
        internal static IResult SetHistoryRowDetailHandle(
                DataRow historyRow
                , Guid historyHandle
                )
        {

            #region Parameter Check

            CResult result = EVRIVIKParamsValidator.Validate(
                "FDataHistory.SetHistoryRowDetailHandle",
                new CParamValidator("historyRow", historyRow)
                );

            if (result.Error)
            {
                return result;
            }

            #endregion Parameter Check

            try
            {
                DALExtendedPropAttribute extendedProps = GetExtendedPropertyObject<DALExtendedPropAttribute>(historyRow.Table, "ExtendedAttribute");

                if (extendedProps == null || !historyRow.Table.Columns.Contains(extendedProps.GlobalIdentifierColumn))
                {
                    throw new DataHistoryRowNotValidException(historyRow);
                }


                if (historyRow[extendedProps.GlobalIdentifierColumn].GetType() != typeof(Guid))
                {
                    throw new DataHistoryRowNotValidException(historyRow);
                }

                historyRow[extendedProps.GlobalIdentifierColumn] = historyHandle;
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Reads the last-modified timestamp of a history row. The column must exist and the cell
        /// must be non-null with runtime type DateTime; otherwise DataHistoryRowNotValidException
        /// goes into the result and lastModified stays EVRIVIKDateTime.MinValue. Unlike the handle
        /// getter, the row state is not checked.
        /// </summary>
        public static IResult GetHistoryRowDetailLastModified(DataRow historyRow
                                                      , out DateTime lastModified
                                                      )
        {
            lastModified = EVRIVIKDateTime.MinValue;

            #region Parameter Check

            CResult result = EVRIVIKParamsValidator.Validate(
                DALResource.GetHistoryRowDetailLastModified,
                new CParamValidator("historyRow", historyRow)
                );

            if (result.Error)
            {
                return result;
            }

            #endregion Parameter Check

            try
            {
                if (!historyRow.Table.Columns.Contains(LAST_MODIFIED_COLUMN_NAME))
                {
                    throw new DataHistoryRowNotValidException(historyRow);
                }


                if (historyRow.IsNull(LAST_MODIFIED_COLUMN_NAME) || historyRow[LAST_MODIFIED_COLUMN_NAME].GetType() != typeof(DateTime))
                {
                    throw new DataHistoryRowNotValidException(historyRow);
                }

                lastModified = (DateTime)historyRow[LAST_MODIFIED_COLUMN_NAME];
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Writes lastModified into the last-modified column. This checks the column's declared
        /// DataType rather than the cell's current value, so a cell that is still DBNull can be
        /// set.
        /// </summary>
        internal static IResult SetHistoryRowDetailLastModified(
                DataRow historyRow
                , DateTime lastModified
                )
        {

            #region Parameter Check

            CResult result = EVRIVIKParamsValidator.Validate(
                DALResource.SetHistoryRowDetailLastModified,
                new CParamValidator("historyRow", historyRow)
                );

            if (result.Error)
            {
                return result;
            }

            #endregion Parameter Check

            try
            {
                if (!historyRow.Table.Columns.Contains(LAST_MODIFIED_COLUMN_NAME) ||
                    historyRow.Table.Columns[LAST_MODIFIED_COLUMN_NAME].DataType != typeof(DateTime))
                {
                    throw new DataHistoryRowNotValidException(historyRow);
                }

                historyRow[LAST_MODIFIED_COLUMN_NAME] = lastModified;
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        #endregion
    }
}
