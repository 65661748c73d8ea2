/*
 * Reads the change history of data tables from the database, either through a stored procedure
 * while a replication is running or through generated read requests with joins and filters. The
 * public entry points classify the input table with RecognizeDataTable and build a history schema.
 * They add a condition on modification types and hand the work to GetRowsFromHistory. That method
 * assembles conditions and joins, orders by sequence id and executes the read through DALFExec.
 * The replication-aware filtering reads shared ReplicationScope state and per-table settings
 * cached in SessionData. The methods with try blocks add caught exceptions to their IResult
 * instead of throwing, and those with a finally block reset the out table or row to null on error.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Transactions;
using System.Data.Common;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Resources;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Udostępnia klasy usługowe służący do pobierania danych hostorii tabel. Ta klasa wykorzystuje je do swojej pracy.
    /// </summary>
    public static partial class FDataHistory
    {
        #region private methods
        
        /// <summary>
        /// Fills a history table through a stored procedure, and only while a replication is in
        /// progress. It resolves the history table and the original table from dt. It then packs
        /// the time window, the replication database ids, policies, direction and sort order as
        /// input parameters. Finally it executes either sp_FillHistoryForReplication or a procedure
        /// cached for the table name. The filled table is returned in requestedHistory, which is
        /// null whenever the result carries an error.
        /// </summary>
        static IResult GetRowsFromHistoryWithProcedure(DataTable dt,
            DateTime DateFrom,
            DateTime DateTo,
            ReplicationData replicationData,
            SSOrder returnOrder,
            out DataTable requestedHistory)
        {
            // Assigned first so that every early return below leaves the out parameter defined.
            requestedHistory = null;

            #region exception
            // The validation result becomes the method's result object, and later errors, warnings
            // and caught exceptions are added to this same instance.
            CResult res = EVRIVIKParamsValidator.Validate(DALResource.GetRowsFromHistory,
                                                  new CParamValidator("dt", dt, new object[] { }));

            if (res.Error)
            {
                return res;
            }
            #endregion

            #region exception
            // The parameters below read identities and policies from ReplicationScope, so outside
            // a replication the call ends with an error instead of querying.
            if (!ReplicationScope.ReplicationInProgress)
            {
                res.Add(new Exception("Ta metoda może być uzyta tylko w procesie replikacji"));
                return res;
            }
            #endregion

            try
            {
                DataTable originalTable = null;

                DALExtendedPropAttribute exAttr = GetExtendedPropertyObject<DALExtendedPropAttribute>(dt,
                                                                                                      DALStrings.ExtendedAttribute);


                // The table kind decides which schemas are derived. A service table yields a newly
                // built history schema, while a history container already is the schema and its
                // original table has to be looked up.
                DataTableType dataTableType = RecognizeDataTable(dt);

                switch (dataTableType)
                {
                    case DataTableType.ServiceDataTable:
                        // For a service table the history schema is built and registered in the
                        // DAL so the command can fill it, and dt itself is the original table
                        // whose name is sent as BaseTableName.
                        res.Check(GetHistoryTableSchema(dt, out requestedHistory));

                        originalTable = dt;

                        res.Check(RegisterTableInDAL(requestedHistory, false));

                        

                        break;
                    case DataTableType.HistoryContainerTable:

                        // Cloned so the result is a new table with dt's structure rather than dt
                        // itself. GetOriginalTableSchema then resolves the base table whose name
                        // is sent to the procedure.
                        requestedHistory = dt.Clone();

                        res.Check(GetOriginalTableSchema(requestedHistory, out originalTable));

                        break;
                    default:

                        // Tables that neither provide history nor are flagged as history tables
                        // are rejected, and the catch below turns this throw into an error in res.
                        throw new DataHistoryNotDefinedForTableException(dt);
                }

                #region exception
                // The global identifier column name comes from dt's extended attribute. Its
                // presence is checked on dt, and the column's actual name is sent as GuidColName.
                if (dt.Columns[exAttr.GlobalIdentifierColumn] == null)
                {
                    res.Add(new Exception(String.Format(DALResource.GetRowsFromHistoryCantFindGlobalIdColumn,
                                                    dt.TableName)));

                    return res;
                }
                #endregion


                DALParameterCollection pc = new DALParameterCollection();
                pc.Add(new DALParameter(
                                        "BaseTableName",
                                        DbType.AnsiString,
                                        originalTable.TableName,
                                        ParameterDirection.Input
                                        ));
                pc.Add(new DALParameter(
                                        "GuidColName",
                                        DbType.AnsiString,
                                        dt.Columns[exAttr.GlobalIdentifierColumn].ColumnName,
                                        ParameterDirection.Input
                                        ));
                // Both bounds of the window pass through MakeDatabaseCompatible before being sent
                // as DataOd and DataDo.
                pc.Add(new DALParameter(
                                        "DataOd",
                                        DbType.DateTime,
                                        EVRIVIKDateTime.MakeDatabaseCompatible(DateFrom),
                                        ParameterDirection.Input
                                        ));

                pc.Add(new DALParameter(
                                        "DataDo",
                                        DbType.DateTime,
                                        EVRIVIKDateTime.MakeDatabaseCompatible(DateTo),
                                        ParameterDirection.Input
                                        ));

                // ForbiddenDbGuid carries the slave database id only for background replication on
                // the slave side with ExcludeThisPair. In every other case Guid.Empty is sent, so
                // the procedure always receives this parameter.
                if (ReplicationScope.BackgroundReplication &&
                    ReplicationScope.Direction == ReplicationDirection.Slave &&
                    replicationData == ReplicationData.ExcludeThisPair)
                {
                    pc.Add(new DALParameter(
                                            "ForbiddenDbGuid",
                                            DbType.AnsiString,
                                            ReplicationScope.SlaveDBGuid.ToString(),
                                            ParameterDirection.Input
                                            ));
                }
                else
                {
                    pc.Add(new DALParameter(
                                            "ForbiddenDbGuid",
                                            DbType.AnsiString,
                                            Guid.Empty.ToString(),
                                            ParameterDirection.Input
                                            ));
                }

                // The database guids and the policy, direction, replication data and replication
                // id values are all passed as ANSI strings produced by ToString.
                pc.Add(new DALParameter(
                                        "MasterDbGuid",
                                        DbType.AnsiString,
                                        ReplicationScope.MasterDBGuid.ToString(),
                                        ParameterDirection.Input
                                        ));

                pc.Add(new DALParameter(
                                        "SlaveDbGuid",
                                        DbType.AnsiString,
                                        ReplicationScope.SlaveDBGuid.ToString(),
                                        ParameterDirection.Input
                                        ));

                pc.Add(new DALParameter(
                                        "Policy",
                                        DbType.AnsiString,
                                        ReplicationScope.UpdatedPolicy.ToString(),
                                        ParameterDirection.Input
                                        ));

                pc.Add(new DALParameter(
                                        "Policy4Deleted",
                                        DbType.AnsiString,
                                        ReplicationScope.DeletedPolicy.ToString(),
                                        ParameterDirection.Input
                                        ));

                pc.Add(new DALParameter(
                                        "Direction",
                                        DbType.AnsiString,
                                        ReplicationScope.Direction.ToString(),
                                        ParameterDirection.Input
                                        ));
                pc.Add(new DALParameter(
                                        "ReplicationData",
                                        DbType.AnsiString,
                                        replicationData.ToString(),
                                        ParameterDirection.Input
                                        ));

                pc.Add(new DALParameter(
                                        "ActiveReplicationGuid",
                                        DbType.AnsiString,
                                        ReplicationScope.ReplicationId.ToString(),
                                        ParameterDirection.Input
                                        ));

                // Only Ascending maps to ASC. Any other SSOrder value, Descending included, sends
                // DESC.
                if (returnOrder == SSOrder.Ascending)
                {
                    pc.Add(new DALParameter(
                                        "Sort",
                                        DbType.AnsiString,
                                        "ASC",
                                        ParameterDirection.Input
                                        ));
                }
                else
                {
                    pc.Add(new DALParameter(
                                        "Sort",
                                        DbType.AnsiString,
                                        "DESC",
                                        ParameterDirection.Input
                                        ));
                }

                // Default procedure name. It is replaced when SessionData holds a
                // FillHistoryProcedure for dt's table name.
                string cmdName = "sp_FillHistoryForReplication";

                FillHistoryProcedure fhs = null;

                if (SessionData.FillHistoryProceduresCache.ContainsKey(dt.TableName))
                {
                    fhs = SessionData.FillHistoryProceduresCache[dt.TableName];
                }

                // A cached entry swaps the procedure name and appends each of its extra parameters
                // as a string input after the standard ones, so the custom procedure receives both
                // sets.
                if (fhs != null)
                {
                    cmdName = fhs.ProcedureName;

                    foreach (string param in fhs.ParamsAndValues.Keys)
                    {
                        pc.Add(new DALParameter(
                                        param,
                                        DbType.String,
                                        fhs.ParamsAndValues[param],
                                        ParameterDirection.Input
                                        ));
                    }

                }

                // The command name is registered under the history table's name before a request
                // is built around it.
                res.Check(DALFRegistration.AddCommand(requestedHistory.TableName, cmdName));

                // The request targets requestedHistory, which is the table whose row count is
                // inspected after execution.
                CDALRequest request = new CDALRequest(cmdName, requestedHistory, pc.GetArray<DALParameter>());

                // Column-derived parameters are switched off, so the procedure gets only the
                // parameters collected in pc.
                request.CreateParametersForColumns = false;

                IDALResult dalRes = DALFExec.ExecuteCmd(request);

                res.Check(dalRes);



                if (res.Success && requestedHistory.Rows.Count == 0 && !ReplicationScope.ReplicationInProgress)
                {
                    res.Add(new DataHistoryNoDataWarning());
                }
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            finally
            {
                // On any error the partly built table is dropped, so a failed result is never
                // paired with a table.
                if (res.Error)
                {
                    requestedHistory = null;
                }
            }

            return res;
        }

        /// <summary>
        /// Core history reader. It maps dt to a history schema and, if asked, finds a conflicts
        /// table. It applies cached extra joins and rebinds the caller's conditions to the history
        /// table, then adds identity, today-only and replication filters. It executes one read
        /// ordered by sequence id. When joins are present the joined result is merged back into
        /// requestedHistory. A maxRows above zero caps the number of rows read.
        /// </summary>
        static IResult GetRowsFromHistory(DataTable dt, 
            Guid historyHandle,
            bool todayOnly, 
            int maxRows,
            bool withoutConflicts,
            ReplicationData replicationData,
            SSOrder returnOrder,
            out DataTable requestedHistory, 
            params ICondition[] searchConditions)
        {
            requestedHistory = null;
            #region exception
            CResult res = EVRIVIKParamsValidator.Validate(DALResource.GetRowsFromHistory,
                                                  new CParamValidator("dt", dt, new object[] { }));
            if (res.Error)
            {
                return res;
            }
            #endregion
            // Stays null unless withoutConflicts is set and a usable conflicts table is found. A
            // null value means no conflict join is built.
            DataTable conflictsTable = null;
            try
            {
                DALExtendedPropAttribute exAttr = GetExtendedPropertyObject<DALExtendedPropAttribute>(dt, 
                                                                        DALStrings.ExtendedAttribute);
           

                DataTableType dataTableType = RecognizeDataTable(dt);

                switch (dataTableType)
                {
                    case DataTableType.ServiceDataTable:
                        res.Check(GetHistoryTableSchema(dt, out requestedHistory));

                        res.Check(RegisterTableInDAL(requestedHistory, false));


                        // For a service table the conflicts table must be registered in
                        // DALRegistry and installed in the database. Otherwise it is dropped and
                        // history is read without conflict filtering.
                        if (withoutConflicts)
                        {
                            res.Check(GetConflictsTableSchema(dt, out conflictsTable));

                            // Jeżeli tabela konfliktowa nie jest Zarejestrowana
                            // to nie ma szans żeby łączyć z nią
                            if (!DALRegistry.RegisteredEntities.ContainsKey(conflictsTable.TableName))
                            {
                                conflictsTable = null;
                            }

                            // zbadanie czy struktura tabeli jest zgodna z rejestracją
                            else
                            {
                                bool isInstalled = false;

                                res.Check(FDALInstaller.IsTableInstalled(conflictsTable,null, out isInstalled));

                                if (!isInstalled)
                                {
                                    conflictsTable = null;
                                }
                            }
                        }

                        

                        break;
                    case DataTableType.HistoryContainerTable:

                        requestedHistory = dt.Clone();
                        // oryginalna tabela jest potrzebna w czasie usuwania konfliktów
                        // korzystamy z tego ze kopia struktury zawiera prawidlowe rozszerzenia

                        if (withoutConflicts )
                        {
                            // The conflicts schema is derived from the original table, so the
                            // original is resolved first. If it cannot be found, no conflicts
                            // table is used.
                            DataTable originalTable = null;

                            res.Check(GetOriginalTableSchema(requestedHistory, out originalTable));

                            if (originalTable != null)
                            {
                                res.Check(GetConflictsTableSchema(originalTable, out conflictsTable));
                            }
                        }


                        break;
                    default:

                        throw new DataHistoryNotDefinedForTableException(dt);
                }

                // A further installation check whose answer overwrites withoutConflicts. A false
                // answer drops the conflicts table, so no conflict join or condition is added.
                if (conflictsTable != null)
                {
                    res.Check(isConflictsTableInstalled(conflictsTable, out withoutConflicts));

                    if (!withoutConflicts)
                    {
                        conflictsTable = null;
                    }
                }
                

                
                // pobiram warunki i kryteria laczenia tabel
                List<CJoinCriteria> joinCriterias = null;
                List<CCondition> leftOuterConditions = null;

                // Per-table left outer join settings are a cached delegate. Calling it yields
                // extra join criteria and extra conditions for this read.
                if (SessionData.LeftOuterJoinSettingsCache.ContainsKey(dt.TableName))
                {
                    LeftOuterJoinSettings lojs = SessionData.LeftOuterJoinSettingsCache[dt.TableName];

                    res.Check(lojs(out joinCriterias, out leftOuterConditions));
                }

               
                // Jezeli Istnieja dodatkowe joiny (zmiana nazwy w czasie laczenia
                // to zmieniam tabele
                if (joinCriterias != null)
                {
                    // When an extra join names the history table as its parent, requestedHistory
                    // is replaced by that join's table instance. Conditions, result columns and
                    // ordering then refer to the same DataTable object as the join. With several
                    // matching joins the last one wins.
                    foreach(IJoinCriteria jc in joinCriterias)
                    {
                        if(jc.ParentTable.TableName == requestedHistory.TableName)
                        {
                            requestedHistory = jc.ParentTable;
                        }
                    }
                }

                // Any error so far, from schema, registration, installation or join settings,
                // skips the read entirely, and finally then nulls requestedHistory.
                if(res.Success)
                {
                    List<ICondition> conditions = new List<ICondition>();
                    List<IJoinCriteria> jcs = new List<IJoinCriteria>();

                    // Caller conditions may be built on another DataTable instance, such as a
                    // clone or a fresh schema. Each is therefore rebuilt on requestedHistory's
                    // column of the same name, keeping its operator, comparison and value. A
                    // column name that is not found aborts with an internal error.
                    foreach (ICondition condition in searchConditions)
                    {
                        #region exception
                        if (!requestedHistory.Columns.Contains(condition.Column.ColumnName))
                        {
                            throw new DataHistoryInternalErrorException();
                        }
                        #endregion

                        CCondition c = new CCondition(
                                                condition.LogicalOperator,
                                                requestedHistory.Columns[condition.Column.ColumnName],
                                                condition.Comparision,
                                                condition.Value);

                        conditions.Add(c);
                    }

                    // A non-empty handle limits the read to one record's history through the
                    // global identifier column. Guid.Empty adds no such condition, so the whole
                    // table's history is read.
                    if (historyHandle != Guid.Empty)
                        conditions.Add(new CCondition(requestedHistory.Columns[exAttr.GlobalIdentifierColumn], historyHandle));

                    // The today filter covers from 00:00:00.000 to 23:59:59.999 of the current
                    // date taken from EVRIVIKDateTime.Now.
                    if (todayOnly)
                    {
                        DateTime dt1 = EVRIVIKDateTime.Now;
                        conditions.Add(new CCondition(SSLogic.And,
                            new CCondition(requestedHistory.Columns[LAST_MODIFIED_COLUMN_NAME], SSOperationType.GreaterOrEqual, new DateTime(dt1.Year, dt1.Month, dt1.Day, 0, 0, 0)),
                            new CCondition(requestedHistory.Columns[LAST_MODIFIED_COLUMN_NAME], SSOperationType.LessOrEqual, new DateTime(dt1.Year, dt1.Month, dt1.Day, 23, 59, 59, 999))));
                    }



                    /////////////
                    //Usuwanie zmian, ktore powstały jako część procesu replikacji
                    ////////////

                    /* Sciagane pole st_replication_id obsługuje sprawę kasowania zmian ze środka procesu replikacyjnego
                       Jak widać kasowane są tylko te zmiany, który pochodzą dokładnie z tej samej replikacji co obecna. Zmiany pochodzące
                       przed rozpoczęciem replikacji (np. ręczna modyfikacja danych) są pobierane normalnie.
                     */

                    CDALRequest request = null;
                    // rid supplies the ReplicationInfo table whose process id column is the target
                    // of the replication id join.
                    DSReplication.ReplicationInfoDataTable rid = new DSReplication.ReplicationInfoDataTable();
                    
                    CJoinCriteria memoryOnlyJoin = null;
                    var memoryOnlyMasterToSlaveConditions =
                        new List<CCondition>();
                    CJoinCriteria historyJoin = null;
                    List<CCondition> cc = new List<CCondition>();

                    // Background replication on the slave with ExcludeThisPair: rows written by
                    // the slave database are excluded, and a self-join removes changes that the
                    // slave later inserted.
                    if (ReplicationScope.ReplicationInProgress &&
                        ReplicationScope.BackgroundReplication &&
                        ReplicationScope.Direction == ReplicationDirection.Slave &&
                        replicationData == ReplicationData.ExcludeThisPair)
                    {
                        conditions.Add(new CCondition(requestedHistory.Columns[DB_GUID_COLUMN_NAME],
                            SSOperationType.NotEqual, ReplicationScope.SlaveDBGuid));

                        // The clone gives a second instance of the history table for the
                        // self-join. The join matches rows with the same global id that are
                        // inserts from the slave with a larger sequence id, and the IS NULL
                        // condition keeps only rows with no such match. For example, a change at
                        // sequence 10 followed by a slave insert at 12 for the same id is
                        // discarded. A change at 14 for that id is kept, since no slave insert
                        // follows it.
                        var tbl = requestedHistory.Clone();
                        historyJoin = new CJoinCriteria(requestedHistory.Columns[exAttr.GlobalIdentifierColumn],
                            tbl.Columns[exAttr.GlobalIdentifierColumn],
                            SSJoinType.LeftOuter,
                            new CCondition(tbl.Columns[MODIFICATION_TYPE_COLUMN_NAME], ModificationType.Inserted),
                            new CCondition(tbl.Columns[DB_GUID_COLUMN_NAME], ReplicationScope.SlaveDBGuid),
                            new CCondition(tbl.Columns[SEQUENCE_ID_COLUMN_NAME], SSOperationType.Greater, requestedHistory.Columns[SEQUENCE_ID_COLUMN_NAME]));

                        cc.Add(new CCondition(tbl.Columns[exAttr.GlobalIdentifierColumn], SSOperationType.IsNull, DBNull.Value));
                    } 
                   
                    // Holds for any direction with ExcludeThisPair: changes stamped with the
                    // current replication id are excluded, and the replication id column is
                    // left-joined to ReplicationInfo.
                    if (ReplicationScope.ReplicationInProgress && replicationData == ReplicationData.ExcludeThisPair)
                    {
                        /**
                     * Kod specjalnie pisany dla terminala, by nie wprowadzac nowych pol do bazy danych.
                     * Umozliwia on odrzucanie zmian ze srodka replikacji ale odbbywa sie to kosztem pelnego joina
                     * (a w związku z tym bez wykorzystania indeksu) dla wszystkich zmian.
                     */

                        conditions.Add(new CCondition(requestedHistory.Columns[REPLICATION_ID_COLUMN_NAME],
                                                                SSOperationType.NotEqual, ReplicationScope.ReplicationId));
                        
                        memoryOnlyJoin = new CJoinCriteria(requestedHistory.Columns[REPLICATION_ID_COLUMN_NAME], rid.ReplicationProcessIdColumn,
                                                                SSJoinType.LeftOuter);
                    }

                    // Every column of the possibly replaced history table is requested, in its
                    // column order.
                    CResultColumn[] columns = new CResultColumn[requestedHistory.Columns.Count];

                    for (int i = 0; i < requestedHistory.Columns.Count; i++)
                    {
                        columns[i] = new CResultColumn(requestedHistory.Columns[i]);
                    }


                    CJoinCriteria[] jcsArr = null;

                    CJoinCriteria crc = null;

                    // Dodawanie operacji Joina na od rozwiązanie konfliktów
                    List<CJoinCriteria> joins = new List<CJoinCriteria>();

                    // The conflicts table is left-joined on the global identifier. Together with
                    // the IS NULL condition on its replication guid column added below, only
                    // history rows without a conflict entry remain.
                    if (conflictsTable != null)
                    {
                        crc = new CJoinCriteria(requestedHistory.Columns[exAttr.GlobalIdentifierColumn], conflictsTable.Columns[exAttr.GlobalIdentifierColumn], SSJoinType.LeftOuter);
                        joins.Add(crc);
                    }

                    // Joins are collected in a fixed order: conflicts, cached extra joins, the
                    // ReplicationInfo join, then the self-join.
                    if(joinCriterias != null)
                    {
                        joins.AddRange(joinCriterias);
                    }


                    // Dodawanie operacji joina na rozwiązanie replikacji
                    // (z zwykłego tracku Historii
                    if (memoryOnlyJoin != null)
                    {
                        joins.Add(memoryOnlyJoin);
                    }

                    // Dodawanie operacji joina na rozwiązanie konfliktów
                    // przy ustawieniach STY (czy dane nie powinny zostać zmigrowane
                    // ze strony Mastera na Slave
                    if (historyJoin != null)
                    {
                        joins.Add(historyJoin);
                    }

                    if (joins != null)
                    {
                        jcsArr = joins.ToArray();

                        // Conditions on the joined tables are appended after the caller's and the
                        // built-in filters, and all of them go to the request as one array.
                        if (conflictsTable != null)
                        {
                            conditions.Add(new CCondition(conflictsTable.Columns[CONFLICT_REP_GUID_COLUMN_NAME], SSOperationType.IsNull, DBNull.Value));
                        }

                        if (leftOuterConditions != null && leftOuterConditions.Count>0)
                        {
                            foreach(CCondition condition in leftOuterConditions)
                            {
                                conditions.Add(condition);
                            }
                        }


                        if(memoryOnlyJoin != null && memoryOnlyMasterToSlaveConditions != null)
                        {
                            foreach(CCondition condition in memoryOnlyMasterToSlaveConditions)
                            {
                                conditions.Add(condition);
                            }
                        }

                        if (historyJoin != null && cc != null)
                        {
                            foreach (CCondition condition in cc)
                            {
                                conditions.Add(condition);
                            }
                        }

                        // Rows are ordered by the sequence id column in returnOrder, so Ascending
                        // returns the lowest sequence id first.
                        request = DALMaker.MakeJoinReadRequest(
                            requestedHistory,
                            columns,
                            jcsArr,
                            conditions.ToArray(),
                            new IOrderedCol[] { new COrderedCol(requestedHistory, requestedHistory.Columns[SEQUENCE_ID_COLUMN_NAME], returnOrder) });
                    }
                    else
                    {
                        request = DALMaker.MakeReadRequest(
                            requestedHistory,
                            conditions.ToArray(),
                            new IOrderedCol[] { new COrderedCol(requestedHistory, requestedHistory.Columns[SEQUENCE_ID_COLUMN_NAME], returnOrder) });
                    }



                    // Values of zero or below, such as -1, leave RowsToRetrieve unset, so the read
                    // is not capped.
                    if (maxRows > 0)
                    {
                        request.RowsToRetrieve = maxRows;
                    }

                    IDALResult dalRes = DALFExec.ExecuteCmd(request);

                    res.Check(dalRes);

                    // A join read returns its rows in the LastJoinRead table of the result data
                    // set. They are merged into requestedHistory, and its attributes are then
                    // moved into extended properties.
                    if (jcsArr != null && dalRes.Success)
                    {
                        requestedHistory.Merge(dalRes.ResultDataSet.Tables["LastJoinRead"]);

                        DALMaker.MoveAttrs2ExtendedProp(requestedHistory);
                    }
                    
                    
                    #region warning
                    if (res.Success && requestedHistory.Rows.Count == 0 && !ReplicationScope.ReplicationInProgress)
                    {
                        res.Add(new DataHistoryNoDataWarning());
                    }
                    #endregion
                }
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            finally
            {

                if (res.Error)
                {
                    requestedHistory = null;
                }
            }

            return res;
        }

        /// <summary>
        /// Finds history entries of the same record that neighbour historyRow by sequence id. A
        /// positive deltaSequence looks for higher ids in ascending order and a negative one for
        /// lower ids in descending order, each capped at maxRowsToGet. Only the sign of
        /// deltaSequence matters, and zero returns historyRow itself. rows starts as an empty array
        /// and is replaced only after a successful read.
        /// </summary>
        private static IResult GetHistoryRowBySequence(DataRow historyRow,
                                        int deltaSequence,
                                        int maxRowsToGet,
                                        out DataRow[] rows)
        {
            rows = new DataRow[] { };
            #region exception
            CResult res = EVRIVIKParamsValidator.Validate(DALResource.GetHistoryRowBySequence,
                                                  new CParamValidator("historyRow", historyRow, new object[] { }));
            if (res.Error)
            {
                return res;
            }
            #endregion
            try
            {
                if (deltaSequence != 0)
                {
                    // The clone exists so the sequence condition has a column to name. The call
                    // then replaces dtHistory with the table that was read.
                    DataTable dtHistory = historyRow.Table.Clone();

                    DALExtendedPropAttribute exAttr = GetExtendedPropertyObject<DALExtendedPropAttribute>(historyRow.Table,
                                                                                                          DALStrings.ExtendedAttribute);


                    


                    // Example: a row with sequence id 42 and deltaSequence -1 asks for rows with
                    // the same global id and a sequence below 42, in descending order. The first
                    // row is therefore the nearest earlier change, such as 41 or 37.
                    res.Check(GetRowsFromHistory(
                        historyRow.Table,
                        (Guid)historyRow[exAttr.GlobalIdentifierColumn],
                        false,
                        maxRowsToGet,
                        deltaSequence > 0 ? SSOrder.Ascending : SSOrder.Descending,
                        out dtHistory,
                        new CCondition(
                            dtHistory.Columns[SEQUENCE_ID_COLUMN_NAME],
                            deltaSequence > 0 ? SSOperationType.Greater : SSOperationType.Less,
                            historyRow[SEQUENCE_ID_COLUMN_NAME])));

                    if (res.Success)
                    {
                        // The rows are copied into a new array but still belong to the table
                        // returned by the read.
                        rows = new DataRow[dtHistory.Rows.Count];

                        dtHistory.Rows.CopyTo(rows, 0);
                    }
                }
                else
                {
                    rows = new DataRow[] { historyRow };
                }

            }
            catch (Exception exc)
            {
                res.Add(exc);
            }

            return res;
        }
        #endregion

        #region public methods



        /// <summary>
        /// Metoda ta zwraca opis poprzedniej modyfikacji wskazanego wiersza
        /// Opis modyfikacji ma postać wiersza tabeli udostępnianej przez metody
        /// GetRowHistory.
        /// Jeżeli wskazany wiersz nie ma poprzedniej modyfikacji to zwracana jest wartość null
        /// </summary>
        /// <param name="historyRow"></param>
        /// <param name="prevHistoryRow"></param>
        /// <returns></returns>
        public static IResult GetRowHistoryPrev(DataRow historyRow, out DataRow prevHistoryRow)
        {
            DataRow[] rows;

            // Asks for a single row on the lower side. An empty array leaves prevHistoryRow null,
            // and the read's result is returned either way.
            IResult res = GetHistoryRowBySequence(historyRow, -1, 1, out rows);

            prevHistoryRow = (rows != null && rows.Length > 0) ? rows[0] : null;

            return res;
        }

        /// <summary>
        /// Metoda ta zwraca opis następnej modyfikacji wskazanego wiersza
        /// Opis modyfikacji ma postać wiersza tabeli udostępnianej przez metody
        /// GetRowHistory.
        /// Jeżeli wskazany wiersz nie ma następnej modyfikacji to zwracana jest wartość null
        /// </summary>
        /// <param name="historyRow"></param>
        /// <param name="nextHistoryRow"></param>
        /// <returns></returns>
        public static IResult GetRowHistoryNext(DataRow historyRow, out DataRow nextHistoryRow)
        {
            DataRow[] rows;

            // Same as the previous-row lookup, but with a positive step, so the nearest higher
            // sequence id is returned or null.
            IResult res = GetHistoryRowBySequence(historyRow, 1, 1, out rows);

            nextHistoryRow = (rows != null && rows.Length > 0) ? rows[0] : null;

            return res;
        }


        /// <summary>
        /// A table that provides history is a service table even if its attribute also marks it as
        /// a history table, because that check comes first. Otherwise the HistoryTable flag on the
        /// extended attribute marks a history container. Anything else is Unknown, which every
        /// caller here rejects with an exception.
        /// </summary>
        private static DataTableType RecognizeDataTable(DataTable dt)
        {
            if (TableProvidesHistory(dt))
                return DataTableType.ServiceDataTable;

            DALExtendedPropAttribute hProvider = GetExtendedPropertyObject<DALExtendedPropAttribute>(dt,
                DALStrings.ExtendedAttribute);

            if (hProvider != null && hProvider.HistoryTable)
                return DataTableType.HistoryContainerTable;

            return DataTableType.Unknown;


        }

        /// <summary>
        /// Pobiera opis ostatniej modyfikacji wiersza
        /// </summary>
        /// <param name="row"></param>
        /// <param name="lastChange"></param>
        /// <returns></returns>
        public static IResult GetRowHistoryLastChangeOnly(DataRow row, out DataRow lastChange)
        {
            DataTable dt;

            // maxRows of 1 asks for a single change. dt is read only after a successful result,
            // because on error the out table is null.
            IResult res = GetRowHistory(row, HistoryType.Any, false, 1, out dt);

            lastChange = (res.Success && dt.Rows.Count > 0) ? dt.Rows[0] : null;

            return res;
        }

        /// <summary>
        /// Pobiera opis ostatniej modyfikacji wiersza
        /// </summary>
        /// <param name="table"></param>
        /// <param name="lastChange"></param>
        /// <returns></returns>
        public static IResult GetRowHistoryLastChangeOnly(DataTable table, out DataRow lastChange)
        {
            DataTable dt;

            // Same pattern for a table argument: at most one change, and the out row stays null
            // when the read fails or finds nothing.
            IResult res = GetRowHistory(table, Guid.Empty, HistoryType.Any, false, 1, out dt);

            lastChange = (res.Success && dt.Rows.Count > 0) ? dt.Rows[0] : null;

            return res;
        }

        /// <summary>
        /// Pobiera opis ostatniej modyfikacji tabeli
        /// </summary>
        /// <param name="table"></param>
        /// <param name="lastChange"></param>
        /// <returns></returns>
        public static IResult GetTableHistoryLastChangeOnly(DataTable table, out DataRow lastChange)
        {
            DataTable dt;

            // Reads table history of any modification type without the today filter, capped at one
            // row, and returns its first row or null.
            IResult res = GetTableHistory(table, HistoryType.Any, false, 1, out dt);

            lastChange = (res.Success && dt.Rows.Count > 0) ? dt.Rows[0] : null;

            return res;
        }

        /// <summary>
        /// Udostępnia historię wskazanej tabeli
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="historyType"></param>
        /// <param name="todayOnly"></param>
        /// <param name="requestedHistory"></param>
        /// <returns></returns>
        public static IResult GetTableHistory(DataTable dt, HistoryType historyType, bool todayOnly, out DataTable requestedHistory)
        {
            // Passes -1 for maxRows, which is no positive row cap.
            return GetTableHistory(dt, historyType, todayOnly, -1, out requestedHistory);
        }


        /// <summary>
        /// Udostępnia historie wskazanej tabeli ze wykazanej listy
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="historyType"></param>
        /// <param name="todayOnly"></param>
        /// <param name="maxRows"></param>
        /// <param name="requestedHistory"></param>
        /// <returns></returns>
        public static IResult GetTableHistory(DataTable dt, HistoryType historyType, bool todayOnly, int maxRows, out DataTable requestedHistory)
        {
            requestedHistory = null;

            #region exception
            // dt is validated, and historyType is checked against HistoryType.None, before any
            // work is done.
            CResult res = EVRIVIKParamsValidator.Validate(DALResource.GetTableHistory,
                                                  new CParamValidator("dt", dt, new object[] { }),
                                                  new CParamValidator("historyType", historyType, HistoryType.None));
            if (res.Error)
            {
                return res;

            }
            #endregion
            try
            {
                DataTable tmpHistory;

                // tmpHistory serves only as the owner of the modification type column used in the
                // condition. The read itself is asked for dt, and its schema is resolved again
                // there.
                DataTableType dataTableType = RecognizeDataTable(dt);

                switch (dataTableType)
                {
                    case DataTableType.ServiceDataTable:
                        res.Check(GetHistoryTableSchema(dt, out tmpHistory));

                        break;
                    case DataTableType.HistoryContainerTable:

                        tmpHistory = dt.Clone();
                        break;
                    default:

                        throw new DataHistoryNotDefinedForTableException(dt);

                }


                if (res.Success)
                {
                    // GetModificationsTypes turns historyType into the value set of an In
                    // condition on the modification type column. No record handle (Guid.Empty) is
                    // passed, so the history of the whole table is read.
                    res.Check(GetRowsFromHistory(
                                    dt, 
                                    Guid.Empty,
                                    todayOnly, 
                                    maxRows, 
                                    out requestedHistory,
                                    new CCondition(
                                            SSLogic.And, 
                                            tmpHistory.Columns[MODIFICATION_TYPE_COLUMN_NAME], 
                                            SSOperationType.In,
                                            GetModificationsTypes(historyType))

                                    ));
                }
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            finally
            {
                if (res.Error)
                {
                    requestedHistory = null;
                }
            }

            return res;
        }

        /// <summary>
        /// Udostępnia historię danego dataRow.
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="historyType"></param>
        /// <param name="todayOnly"></param>
        /// <param name="requestedHistory"></param>
        /// <returns></returns>
        public static IResult GetRowHistory(DataRow dr, HistoryType historyType, bool todayOnly, out DataTable requestedHistory)
        {
            return GetRowHistory(dr, historyType, todayOnly, -1, out requestedHistory);
        }

        /// <summary>
        /// Udostępnia listę <i>maxRows</i> historii danego dataRow posortowaną od najstarszej do aktualnej.
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="historyType"></param>
        /// <param name="todayOnly"></param>
        /// <param name="maxRows"></param>
        /// <param name="requestedHistory"></param>
        /// <returns></returns>
        public static IResult GetRowHistory(DataRow dr, HistoryType historyType, bool todayOnly, int maxRows, out DataTable requestedHistory)
        {
            requestedHistory = null;

            #region exception
            CResult res = EVRIVIKParamsValidator.Validate(DALResource.GetRowHistory,
                                                  new CParamValidator("dr", dr, new object[] { }),
                                                  new CParamValidator("historyType", historyType, HistoryType.None));

            if (res.Error)
            {
                return res;
            }
            #endregion
            try
            {
                #region params
                // The row's owning table decides the kind of history. For rows of a history
                // container, a clone of that table serves as the schema.
                DataTable dt = dr.Table;

                DataTable tmpHistory;
                Guid key = Guid.Empty;
                #endregion

                DataTableType dataTableType = RecognizeDataTable(dt);

                switch (dataTableType)
                {
                    case DataTableType.ServiceDataTable:
                        res.Check(GetHistoryTableSchema(dt, out tmpHistory));

                        break;
                    case DataTableType.HistoryContainerTable:

                        tmpHistory = dt.Clone();
                        break;
                    default:

                        throw new DataHistoryNotDefinedForTableException(dt);

                }

                // GetHistoryRowDetailHandle supplies the record handle that narrows the read to
                // this row's history.
                res.Check(GetHistoryRowDetailHandle(dr, out key));

                if (res.Success)
                {
                    // Unlike GetTableHistory, the history schema tmpHistory is passed as the table
                    // to read, not the row's table. The modification type condition is built on
                    // that same instance.
                    res.Append(GetRowsFromHistory(
                                                          tmpHistory,
                                                          key,
                                                          todayOnly,
                                                          maxRows,
                                                          out requestedHistory,
                                                          new CCondition(
                                                                  SSLogic.And,
                                                                  tmpHistory.Columns[MODIFICATION_TYPE_COLUMN_NAME],
                                                                  SSOperationType.In,
                                                                  GetModificationsTypes(historyType))

                                                          ));
                }
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            finally
            {
                if (res.Error)
                {
                    requestedHistory = null;
                }
            }

            return res;
        }

        /// <summary>
        /// Metoda ta udostępnia wiersz z tabeli historii replikacji odpowiadającej
        /// właściwemu wierszowi tabeli ReplicationInfo
        /// </summary>
        /// <param name="repGuid"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        public static IResult GetReplicationInfoRow(Guid repGuid, out DSReplication.ReplicationInfoRow row)
        {
            row = null;

            CResult res = new CResult("GetReplicationInfoRow");

            try
            {
                
                // A fresh typed ReplicationInfo table receives the rows whose process id equals
                // repGuid.
                DSReplication.ReplicationInfoDataTable rid = new DSReplication.ReplicationInfoDataTable();

                res.Add(DALFExec.ExecuteCmd(
                    DALMaker.MakeReadRequest(
                        rid, 
                        new CCondition(rid.ReplicationProcessIdColumn, repGuid)
                        )));

                // Only the first matching row is returned. No match leaves row null while the
                // result is still a success.
                if(res.Success && rid.Rows.Count>0)
                {
                    row = rid.Rows[0] as DSReplication.ReplicationInfoRow;
                }
            }
            catch(Exception exc)
            {
                res.Add(exc);
            }
            finally
            {
                if(res.Error)
                {
                    row = null;
                }

            }

            return res;
        }




        #endregion
    }
}
