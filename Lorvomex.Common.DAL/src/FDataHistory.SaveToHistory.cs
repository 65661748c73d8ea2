/*
 * Prepares a DataTable save so that changed rows can also be written to a history table.
 * ProcessSave runs only on the client side. It rereads original rows for updates and deletes, and
 * records each row's global id, row state and timestamp in a map kept in the table's extended
 * properties. It then gets a cached history schema from GetHistoryTableSchema and hands the rows
 * to PutRowsToHistory, which copies each qualifying row into the history table and either queues a
 * deferred write or saves at once. The remaining methods build trimmed extension schemas, register
 * tables with the DAL and keep per-table-name caches in SessionData, mostly under a lock on the
 * cache object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Transactions;

using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    public static partial class FDataHistory
    {
#region Internal methods
        /// <summary>
        /// Returns a result rather than throwing, because the catch block turns every exception
        /// into a result error. The out package is filled only when history rows were queued for a
        /// deferred write; otherwise it stays null.
        /// </summary>
        internal static IResult ProcessSave(DataTable dt, IDALRequest req, out DefferedWritePackage pack)
        {
            // The out parameter must be assigned before the early returns below, so it starts as
            // null.
            pack = null;

            // Only the table is validated here; req is used later without a check, so a null req
            // can surface only as an exception caught at the end.
            CResult result = EVRIVIKParamsValidator.Validate(
                DALResource.ProcessWrite,
                new CParamValidator("dt", dt));

            if (result.Error)
            {
                return result;
            }

            try
            {
                // The DAL attribute lives in the table's extended properties. If it is missing,
                // the class attributes are moved there and the lookup is repeated, and a second
                // miss is an internal error.
                DALExtendedPropAttribute dALExtProp = GetExtendedPropertyObject<DALExtendedPropAttribute>(dt, "ExtendedAttribute");
                if (dALExtProp == null)
                {
                    DALMaker.MoveAttrs2ExtendedProp(dt);
                    dALExtProp = GetExtendedPropertyObject<DALExtendedPropAttribute>(dt, "ExtendedAttribute");
                    if (dALExtProp == null)
                    {
                        throw new DataHistoryInternalErrorException();
                    }
                }

                // Outside the client side the method returns the validation result and leaves dt
                // untouched.
                if (SessionData.ProcessingOnClientSide)
                {//History works only on client side not on server side.
                    // The flag is also used later for global id handling and to decide whether
                    // PutRowsToHistory runs at all.
                    bool shouldProvideHistory = TableProvidesHistory(dt);
                    if (shouldProvideHistory)
                    {
                        if (req.Command == "EVRIVIKReservedCommandUpdate" || req.Command == "EVRIVIKReservedCommandDelete")
                        {//This is tricky we need original values of rows, so we need to reread from database
                            // By default a single-entity read is run into the request's own
                            // ActReference table, so that table receives the current database
                            // rows.
                            string command = "EVRIVIKReservedCommandRead";
                            DataTable data = req.ActReference;
                            var selectedItem = new Dictionary<string, List<IResultColumn>>();
                            // With foreign-key filters, every column of ActReference is requested
                            // under its table name. The rows then come back in a result data set
                            // rather than in ActReference.
                            if (req.Fk != null && req.Fk.Count > 0)
                            {//Some DELETE commands may have a filter that references to an other table
                                command = "EVRIVIKReservedMultiEntityRead";
                                data = null;
                                var resultColumns = new List<IResultColumn>();
                                foreach (DataColumn dataColumn in req.ActReference.Columns)
                                {
                                    resultColumns.Add(new CResultColumn(dataColumn));
                                }
                                selectedItem.Add(req.ActReference.TableName, resultColumns);
                            }
                            // The copy keeps the rest of the original request, such as its
                            // filters, and overrides only the command, target table and selected
                            // columns.
                            var request = new CDALIntRequest(req)
                            {
                                Command = command,
                                ActReference = data,
                                SelectItem = selectedItem
                            };
                            // Read errors are merged into result and stop the save preparation
                            // before any row states are touched.
                            IDALResult invokeResult = DALFExec.ExecuteCmd(request);
                            result.Add(invokeResult);
                            if (result.Error)
                            {
                                return result;
                            }
                            if (command == "EVRIVIKReservedMultiEntityRead")
                            {
                                // In the multi-entity case the joined table replaces dt, so the
                                // per-row loop below and the history copy work on the reread rows.
                                dt = data = invokeResult.ResultDataSet.Tables["LastJoinRead"];
                            }
                            if (req.Command == "EVRIVIKReservedCommandInsert")
                            {//In case of insert table containes only new rows, but those rows still may be deleted.
                                foreach (DataRow dr in data.Rows)
                                {
                                    dr.SetAdded();
                                }
                            }
                            else if (req.Command == "EVRIVIKReservedCommandUpdate")
                            {//In case of update table contains original values of updated rows
                                // The cast throws if an update request does not implement
                                // IDALUpdateRequest; the outer catch then reports it.
                                IDALUpdateRequest updRequest = (IDALUpdateRequest)req;
                                // BeginLoadData suspends notifications, index maintenance and
                                // constraints while every row gets the new values, and EndLoadData
                                // turns them back on.
                                data.BeginLoadData();
                                foreach (DataRow dr in data.Rows)
                                {
                                    foreach (IUpdateItem updItem in updRequest.UpdateItems)
                                    {
                                        // Items whose value is another column are column-to-column
                                        // assignments that cannot be applied locally, so those
                                        // columns keep the values read from the database.
                                        if (!(updItem.SetValue is DataColumn))
                                        {
                                            dr[updItem.Column.ColumnName] = updItem.SetValue;
                                        }
                                    }
                                    if (dr.RowState == DataRowState.Unchanged)
                                    {//This probably indicates that updte has not changed data.
                                        // Forcing Modified makes PutRowsToHistory treat every
                                        // reread row as an update, even when no item changed a
                                        // value.
                                        dr.SetModified();
                                    }
                                }
                                data.EndLoadData();
                            }
                            else
                            {//In case of delete the invocation of this routine it is done before deleting data, so all rows are unchanged
                                foreach (DataRow dr in data.Rows)
                                {
                                    // Delete on a row in the Unchanged state marks it Deleted
                                    // instead of removing it, so PutRowsToHistory still sees it
                                    // and can record it as a deletion.
                                    dr.Delete();
                                }
                            }
                            // The flag is stored on the reread table, which is the single-read
                            // ActReference or the joined table.
                            CreateExtendedPropertyObject(data, MODIFIED_DATA_READ, true); //This means that those data are defintelly read from database
                        }
                        else
                        {//It is crucial to mark atctReference that is from the client, in order to recognize situation, when I have to reread data
                            CreateExtendedPropertyObject(req.ActReference, MODIFIED_DATA_READ, false);//This tels that wheter data are read from databse or not.
                        }
                    }

                    // An extension table carries HISTORY_EXTENSION_NAME, and a history table has
                    // HistoryTable set, so neither gets its own history records.
                    if (!dt.ExtendedProperties.ContainsKey(HISTORY_EXTENSION_NAME) && !dALExtProp.HistoryTable)
                    {//Only in case of real table it make sense to do this stuff
                        var rowDataSaveMap = new Dictionary<DataRow, DataForLazySave>();
                        // One timestamp is shared by every row of this save, so all history rows
                        // from one call carry the same modification stamp.
                        DateTime currentTime = EVRIVIKDateTime.MakeDatabaseCompatible(EVRIVIKDateTime.Now);
                        // The lookup by name yields null when the table has no global id column,
                        // which is only an error when history is required.
                        DataColumn globalIDColumn = dt.Columns[dALExtProp.GlobalIdentifierColumn];
                        if (shouldProvideHistory && globalIDColumn == null)
                        {
                            throw new DataHistoryInvalidSourceTableException(dt);
                        }
                        //Checking wheter the table allows nulls and if autoincrement seed is set to 1 (default)
                        bool tableAllowsNulls = shouldProvideHistory ? globalIDColumn.AllowDBNull && globalIDColumn.AutoIncrementSeed == 1 : false;
                        //Iterating over rows of dataTable
                        foreach (DataRow dr in dt.Rows)
                        {
                            // The state must be captured before RejectChanges, which turns a
                            // Deleted row back into Unchanged.
                            DataRowState originalRowState = dr.RowState;
                            bool restoreRow = originalRowState == DataRowState.Deleted;
                            try
                            {
                                if (restoreRow)
                                {
                                    // A deleted row exposes no current values, so it is restored
                                    // to read and possibly set its global id. The finally block
                                    // deletes it again.
                                    dr.RejectChanges();
                                }

                                //Adding global id
                                Guid globalID = Guid.Empty;
                                // Without history the stored id stays Guid.Empty, but the row is
                                // still entered in the map.
                                if (shouldProvideHistory)
                                {
                                    if (dr.IsNull(dALExtProp.GlobalIdentifierColumn))
                                    {
                                        if (tableAllowsNulls)
                                        {
                                            globalID = Guid.NewGuid();
                                            dr[dALExtProp.GlobalIdentifierColumn] = globalID;
                                        }
                                        else
                                        {
                                            throw new DataHistoryHandleException(dr, DALResource.EX_HISTORY_NO_HANDLE);
                                        }
                                    }
                                    else
                                    {
                                        // The cast assumes the global id column holds Guid values.
                                        globalID = (Guid)dr[dALExtProp.GlobalIdentifierColumn];
                                    }
                                }

                                // The map is keyed by the DataRow instance. PutRowToHistory later
                                // looks up the same instances, so rows must not be replaced
                                // between the two steps.
                                rowDataSaveMap.Add(dr, new DataForLazySave(globalID, originalRowState, currentTime));
                            }
                            finally
                            {
                                // The row is re-deleted even when a missing handle throws, so the
                                // table's row states are not left changed by a failed save.
                                if (restoreRow)
                                {
                                    dr.Delete();
                                }
                            }
                        }
                        // The settings and the row map are stored on dt itself so that later save
                        // stages and PutRowToHistory can read them from the table.
                        var confLazyData = new LazySaveConfData(shouldProvideHistory);
                        CreateExtendedPropertyObject(dt, HISTORY_LAZY_SAVE_CONF, confLazyData);
                        CreateExtendedPropertyObject(dt, HISTORY_DATA4LAZY_SAVE, rowDataSaveMap);

                        if (shouldProvideHistory)
                        {
                            DataTable dtHistory = null;
                            // The history rows are built only when the schema was produced,
                            // because GetHistoryTableSchema returns a null table on error.
                            result.Check(GetHistoryTableSchema(dt, out dtHistory));
                            if (result.Success)
                            {
                                result.Check(PutRowsToHistory(dt, dtHistory, req, out pack));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including the history exceptions thrown above, becomes an error
                // in the returned result.
                result.Add(ex);
            }
            return result;
        }
        /// <summary>
        /// Builds or reuses a table that keeps only the primary key and global id columns of dt,
        /// plus a last-modified column, and attaches it to dt under HISTORY_EXTENSION_NAME.
        /// Building happens under a lock on the schema cache, so concurrent callers build each
        /// table name only once.
        /// </summary>
        private static IResult MakeHistoryTableExtension(DataTable dt)
        {
            // The validator is called without parameters, so it only creates the result object.
            CResult result = EVRIVIKParamsValidator.Validate("MakeHistoryTableExtension");

            try
            {
                lock (SessionData.ExtensionTableSchemaCache)
                {
                    DataTable dtHistoryExtension = null;
                    if (SessionData.ExtensionTableSchemaCache.Hit(dt.TableName))
                    {
                        // A clone is handed out so that later changes to the returned table never
                        // alter the cached schema.
                        dtHistoryExtension = SessionData.ExtensionTableSchemaCache[dt.TableName].Clone();
                    }
                    else if (dt.ExtendedProperties.ContainsKey(HISTORY_EXTENSION_NAME))
                    {//This means that history extension has already been done, so we can just use this extension
                        // The as-cast yields null when the property holds something other than a
                        // table, and a new extension is then built below.
                        dtHistoryExtension = dt.ExtendedProperties[HISTORY_EXTENSION_NAME] as DataTable;
                    }
                    if (dtHistoryExtension == null)
                    {//Otherwise we have to create extension.
                        dtHistoryExtension = dt.Clone();
                        DALExtendedPropAttribute dALExtProp = GetExtendedPropertyObject<DALExtendedPropAttribute>(dt, "ExtendedAttribute");
                        //Preserving only primery key, and unique column - global id (if is defined).
                        List<DataColumn> primeryKeys = new List<DataColumn>(dtHistoryExtension.PrimaryKey);
                        // The global id column is kept alongside the primary key as a unique
                        // column when the source table has one.
                        DataColumn globalIdColumn = dtHistoryExtension.Columns[dALExtProp.GlobalIdentifierColumn];
                        if (globalIdColumn != null && !primeryKeys.Contains(globalIdColumn))
                        {
                            primeryKeys.Add(globalIdColumn);
                        }
                        // The extension's own attribute disables history and lists the global id,
                        // when present, and the last-modified column as shadowed columns.
                        DALExtendedPropAttribute dALExtPropExt = new DALExtendedPropAttribute();
                        dALExtPropExt.ProvideHistory = HistoryType.None;
                        if (globalIdColumn != null)
                        {
                            dALExtPropExt.ShadowedColumns = new string[]
                                    {
                                        globalIdColumn.ColumnName,
                                        LAST_MODIFIED_COLUMN_NAME,
                                    };
                        }
                        else
                        {
                            dALExtPropExt.ShadowedColumns = new string[]
                                    {
                                        LAST_MODIFIED_COLUMN_NAME,
                                    };
                        }
                        dALExtPropExt.ShadowDataProvider = string.Empty;
                        // The source table's properties were copied by Clone and are replaced by
                        // the new attribute alone.
                        dtHistoryExtension.ExtendedProperties.Clear();
                        dtHistoryExtension.ExtendedProperties.Add("ExtendedAttribute", dALExtPropExt);
                        //Removing all previous constraints (unique, foreign key or check)
                        lock (dtHistoryExtension)
                        {
                            // The index advances only when a constraint is kept, because removal
                            // shifts the next item into slot i. For example, [PK, UQ, FK] loses UQ
                            // at 1, then FK slides to 1 and is removed, leaving [PK].
                            for (int i = 0; i < dtHistoryExtension.Constraints.Count; )
                            {
                                Constraint constraint = dtHistoryExtension.Constraints[i];
                                if (constraint is UniqueConstraint)
                                {
                                    UniqueConstraint uniqueConstraint = (UniqueConstraint)constraint;
                                    if (!uniqueConstraint.IsPrimaryKey)
                                    {
                                        dtHistoryExtension.Constraints.RemoveAt(i);
                                    }
                                    else
                                    {
                                        i++;
                                    }
                                }
                                else
                                {
                                    dtHistoryExtension.Constraints.RemoveAt(i);
                                }
                            }
                        }
                        //Removing all columns that are not listed as primary keys
                        for (int i = 0; i < dtHistoryExtension.Columns.Count; )
                        {
                            if (!primeryKeys.Contains(dtHistoryExtension.Columns[i]))
                            {
                                dtHistoryExtension.Columns.RemoveAt(i);
                            }
                            else
                            {
                                i++;
                            }
                        }
                        //Setting flag that this just columns from source table that are purpose of history table extension
                        dtHistoryExtension.ExtendedProperties[HISTORY_EXTENSION_NAME] = true;
                        //Adding column that return number of modification
                        _InjectLastModifiedColumn(dtHistoryExtension);
                        //Saving changes in cache for fastest access for table schema
                        SessionData.ExtensionTableSchemaCache[dt.TableName] = dtHistoryExtension.Clone();
                    }
                    if (result.Success)
                    {//Only place where invokation is not brute one is here. Tables with extension has very short lifetime.
                        // Later calls on the same dt find this table through the extended property
                        // when the cache has no entry.
                        dt.ExtendedProperties[HISTORY_EXTENSION_NAME] = dtHistoryExtension;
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
        /// The validation error, if any, is returned, but the name is computed regardless and is
        /// null for a null or unnamed table.
        /// </summary>
        public static IResult GetHistoryTableName(DataTable dt, out string historyTableName)
        {
            CResult result = EVRIVIKParamsValidator.Validate(
                "GetHistoryTableName",
                new CParamValidator("dt", dt));

            historyTableName = GetHistoryTableName(dt);
            return result;
        }
        internal static string GetHistoryTableName(DataTable dt)
        {
            if (dt != null && !string.IsNullOrEmpty(dt.TableName))
            {
                // The history name is the source table name followed by the suffix constant, and
                // it is also the key used in ReverseTableSchemaCache.
                return dt.TableName + HISTORY_TABLE_NAME_EXTENSION;
            }
            else
            {
                return null;
            }

        }
        /// <summary>
        /// Builds the history schema for dt once per table name and serves clones of the cached
        /// copy afterwards. The result is a clone with a history attribute, history columns, a
        /// single sequence-id primary key, shadowing, and a DAL registration under the history
        /// name.
        /// </summary>
        public static IResult GetHistoryTableSchema(DataTable dt, out DataTable dtHistory)
        {
            dtHistory = null;

            CResult result = EVRIVIKParamsValidator.Validate(
                DALResource.GetHistoryTableSchema,
                new CParamValidator("dt", dt));

            if (result.Error)
            {
                return result;
            }

            try
            {
                lock (SessionData.HistoryTableSchemaCache)
                {//This is tricky lock, because event if SessionData.HistoryTableSchemaCache is thread safe,
                 //this is the only point where the history table schema is being generated, and to avoid
                 //double generation of schema, schema generation is locked with appropreate instance of
                 //cache object.
                    bool thereIsHistoryTableSchema = SessionData.HistoryTableSchemaCache.Hit(dt.TableName);
                    if (!thereIsHistoryTableSchema)
                    {
                        // Clone copies columns, keys and constraints but no rows.
                        dtHistory = dt.Clone();
                        dtHistory.TableName = GetHistoryTableName(dt);
                        dtHistory.ExtendedProperties.Clear();

                        DALExtendedPropAttribute dALExtProp = GetExtendedPropertyObject<DALExtendedPropAttribute>(dt, "ExtendedAttribute");
                        // The attribute is copied so that the history flags set below do not
                        // change the source table's attribute.
                        DALExtendedPropAttribute dALExtPropEx = new DALExtendedPropAttribute(dALExtProp);
                        StringBuilder sbPrimaryKey = new StringBuilder();
                        bool globalIDColumnIsPartOfPrimaryKey = false;
                        bool lastModifiedColumnPartOfPrimaryKey = false;
                        List<string> newTableIndexes = new List<string>();
                        // Each key column is made nullable, since a history table holds many rows
                        // per source key and inserted rows get their keys cleared. The names are
                        // joined into one composite index, for example "Id" or "OrderId,LineNo".
                        foreach (DataColumn dc in dtHistory.PrimaryKey)
                        {
                            if (dc.ColumnName == dALExtPropEx.GlobalIdentifierColumn)
                            {
                                globalIDColumnIsPartOfPrimaryKey = true;
                            }
                            if (dc.ColumnName == LAST_MODIFIED_COLUMN_NAME)
                            {
                                lastModifiedColumnPartOfPrimaryKey = true;
                            }
                            dc.AllowDBNull = true;
                            if (sbPrimaryKey.Length > 0)
                            {
                                sbPrimaryKey.Append(",");
                            }
                            sbPrimaryKey.Append(dc.ColumnName);
                        }
                        newTableIndexes.Add(sbPrimaryKey.ToString());
                        // Separate indexes on the global id and last-modified columns are added
                        // only when they are not already part of the key index.
                        if (!globalIDColumnIsPartOfPrimaryKey)
                        {
                            newTableIndexes.Add(dALExtPropEx.GlobalIdentifierColumn);
                        }
                        if (!lastModifiedColumnPartOfPrimaryKey)
                        {
                            newTableIndexes.Add(LAST_MODIFIED_COLUMN_NAME);
                        }
                        dALExtPropEx.DalManaged = true;
                        dALExtPropEx.Persistent = true;
                        dALExtPropEx.Owner = true;
                        dALExtPropEx.HistoryTable = true;
                        dALExtPropEx.CreateIndexColumn = newTableIndexes.ToArray();
                        CreateExtendedPropertyObject(dtHistory, "ExtendedAttribute", dALExtPropEx);
                        //We need data set to define a constrain.
                        DataSet ds = new DataSet("DS" + dtHistory.TableName);
                        // Adding to a new DataSet gives the table the owning DataSet that
                        // constraint handling and DAL registration work with.
                        ds.Tables.Add(dtHistory);
                        foreach (DataColumn dc in dtHistory.Columns)
                        {
                            // Autoincrement is switched off so that history rows take the values
                            // copied from the source rows instead of generating their own.
                            if (dc.AutoIncrement)
                            {
                                dc.AutoIncrement = false;
                                dc.AllowDBNull = true;
                            }
                        }
                        // InjectHistoryColumns must succeed before the next step, since the new
                        // primary key is built on SEQUENCE_ID_COLUMN_NAME.
                        result.Check(InjectHistoryColumns(dtHistory));
                        if (result.Success)
                        {
                            // Foreign keys are removed one by one first, and Clear then drops the
                            // remaining unique constraints.
                            for (int i = 0; i < dtHistory.Constraints.Count; )
                            {
                                Constraint constraint = dtHistory.Constraints[i];
                                if (constraint is ForeignKeyConstraint)
                                {
                                    dtHistory.Constraints.RemoveAt(i);
                                }
                                else
                                {
                                    i++;
                                }
                            }
                            dtHistory.Constraints.Clear();
                            // The only key left is the sequence id, so history rows may repeat the
                            // source key values.
                            dtHistory.Constraints.Add(new UniqueConstraint("PK_" + dtHistory.TableName, dtHistory.Columns[SEQUENCE_ID_COLUMN_NAME], true));
                            result.Check(FDataShadow.IncludeTableInShadowing(dtHistory));
                            result.Check(FDataShadow.InjectShadowColumn(dtHistory));
                            // Unregistering before registering with reRegister true makes the DAL
                            // registry describe this new schema rather than any earlier entry
                            // under the same name.
                            result.Check(DALFRegistration.UnregisterEntity(dtHistory));
                            result.Check(FDataHistory.RegisterTableInDAL(dtHistory, true));
                            SessionData.HistoryTableSchemaCache[dt.TableName] = dtHistory.Clone();
                            // The reverse cache maps a history table name back to the source
                            // schema.
                            SessionData.ReverseTableSchemaCache[dtHistory.TableName] = dt.Clone();
                        }
                    }
                    else
                    {
                        dtHistory = SessionData.HistoryTableSchemaCache[dt.TableName].Clone();
                    }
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
                    // On any error the out table is set to null, so callers can test it instead of
                    // the result.
                    dtHistory = null;
                }
            }

            return result;
        }
        /// <summary>
        /// Registers the table's whole DataSet with default settings. An existing registration is
        /// kept unless reRegister is true.
        /// </summary>
        internal static IResult RegisterTableInDAL(DataTable dt, bool reRegister)
        {
            CResult result = EVRIVIKParamsValidator.Validate(
                "RegisterTableInDAL",
                new CParamValidator("dt", dt));

            if (result.Error)
            {
                return result;
            }

            try
            {
                //Is the table already registered
                if (!reRegister && DALRegistry.RegisteredEntities.ContainsKey(dt.TableName))
                {
                    return result;
                }
                //Because of registration it has to be part of DataSet. In case that is not part we just create one.
                if (dt.DataSet == null)
                {
                    DataSet ds = new DataSet("DS" + dt.TableName);
                    ds.Tables.Add(dt);
                }
                result.Check(DALFRegistration.RegisterEntitiesDefault(dt.DataSet, false, false));
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }
        /// <summary>
        /// Mirrors RegisterTableInDAL. A table that is not registered is left alone and reported as
        /// success.
        /// </summary>
        private static IResult UnregisterTableFromDAL(DataTable dt)
        {
            CResult result = EVRIVIKParamsValidator.Validate(
                "UnregisterTableFromDAL",
                new CParamValidator("dt", dt));

            if (result.Error)
            {
                return result;
            }

            try
            {
                //Is the table registered at all
                if (!DALRegistry.RegisteredEntities.ContainsKey(dt.TableName))
                {
                    return result;
                }
                //Because of registration it has to be part of DataSet. In case that is not part we just create one.
                if (dt.DataSet == null)
                {
                    DataSet ds = new DataSet("DS" + dt.TableName);
                    ds.Tables.Add(dt);
                }
                result.Check(DALFRegistration.UnregisterEntity(dt));
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }
        /// <summary>
        /// Registers the history table with the DAL and then runs the installer for its whole
        /// DataSet.
        /// </summary>
        private static IResult CreateHistoryTable(DataTable dtHistory)
        {
            CResult result = EVRIVIKParamsValidator.Validate(
                DALResource.CreateHistoryTable,
                new CParamValidator("dtHistory", dtHistory));

            if (result.Error)
            {
                return result;
            }

            try
            {
                //This needs to be done in order DataAccess to know how to install it.
                result.CheckAndVerify(FDataHistory.RegisterTableInDAL(dtHistory, false));
                //Invoking installer for the data set of this table
                result.Check(FDALInstaller.InstallTables(dtHistory.DataSet));
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }
        /// <summary>
        /// Makes sure the table is registered, uninstalls it and records it as not installed in
        /// TableInstalledCache.
        /// </summary>
        private static IResult DropHistoryTable(DataTable dtHistory)
        {
            CResult result = EVRIVIKParamsValidator.Validate(
                DALResource.DropHistoryTable,
                new CParamValidator("dtHistory", dtHistory));

            if (result.Error)
            {
                return result;
            }

            try
            {
                result.CheckAndVerify(RegisterTableInDAL(dtHistory, false));
                result.Check(FDALInstaller.UnInstallTable(dtHistory));
                SessionData.TableInstalledCache[dtHistory.TableName] = false;
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }
        #region PutToHistory implementation
        /// <summary>
        /// Gathers the per-save details shared by every history row: the current user id or an
        /// empty identifier, machine and user names from Environment, an empty server string, and
        /// the replication id only while replication runs. The modification type is only an initial
        /// value that PutRowsToHistory replaces for each row.
        /// </summary>
        private static PutRowToHistoryDetails PrepareRowDetails()
        {
            IIdentifier uId = CurrentLoginData.UserId;
            bool replicationInProcess = ReplicationScope.ReplicationInProgress;
            return new PutRowToHistoryDetails(
                ModificationType.Inserted,
                uId == null ? CIdentifier.Empty : uId,
                Environment.MachineName + "@" + Environment.UserName,
                Environment.MachineName,
                string.Empty,
                replicationInProcess,
                replicationInProcess ? ReplicationScope.ReplicationId : Guid.Empty);
        }
        /// <summary>
        /// Walks dt, writes one history row per changed row whose change type is enabled in
        /// ProvideHistory, then queues or saves the history table. It depends on ProcessSave having
        /// stored the row map on dt beforehand.
        /// </summary>
        private static IResult PutRowsToHistory(DataTable dt, DataTable dtHistory, IDALRequest req, out DefferedWritePackage pack)
        {
            pack = null;
            CResult result = EVRIVIKParamsValidator.Validate(
                DALResource.PutRowsToHistory,
                new CParamValidator("dt", dt),
                new CParamValidator("dtHistory", dtHistory));

            if (result.Error)
            {
                return result;
            }

            try
            {
                DALExtendedPropAttribute dALExtProp = GetExtendedPropertyObject<DALExtendedPropAttribute>(dt, "ExtendedAttribute");
                if (dALExtProp == null)
                {
                    throw new DataHistoryNotDefinedForTableException(dt);
                }

                // A single details object is reused; its ModificationType is set just before each
                // PutRowToHistory call, which copies it into the new row at once.
                PutRowToHistoryDetails details = PrepareRowDetails();

                foreach (DataRow dr in dt.Rows)
                {
                    if (dr.RowState == DataRowState.Unchanged || dr.RowState == DataRowState.Detached)
                    {
                        continue;
                    }
                    bool putInHistory = false;
                    // ProvideHistory is tested as bit flags. For example, Inserted combined with
                    // Deleted records added and deleted rows, while Modified rows are skipped.
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            if ((dALExtProp.ProvideHistory & HistoryType.Inserted) != 0)
                            {
                                details.ModificationType = ModificationType.Inserted;
                                putInHistory = true;
                            }
                            break;
                        case DataRowState.Modified:
                            if ((dALExtProp.ProvideHistory & HistoryType.Updated) != 0)
                            {
                                details.ModificationType = ModificationType.Updated;
                                putInHistory = true;
                            }
                            break;
                        case DataRowState.Deleted:
                            if ((dALExtProp.ProvideHistory & HistoryType.Deleted) != 0)
                            {
                                details.ModificationType = ModificationType.Deleted;
                                putInHistory = true;
                            }
                            break;
                        default:
                            break;
                    }

                    if (putInHistory)
                    {
                        PutRowToHistory(req, dtHistory, dr, details);
                    }
                }

                // With deferred writing active the history table is only queued and the package is
                // returned to the caller; otherwise it is saved immediately.
                if (SessionData.DefferedWriteActive)
                {
                    FDataHistory.QueueForDefferedWrite(dtHistory, out pack);//Mark this as deffered write operation
                }
                else
                {
                    if (DALCommandAccumulationScope.CurrentScope != null)
                    {//May be that history table does not has a lazy save, it is free to return new identity
                        // Inside an accumulation scope the save carries identity output parameters
                        // for the history table, so the accumulated command can report new
                        // identities.
                        IList<DALParameter> lOutParams = DALCommandAccumulationScope.CreateIdentityGlobalOutputParameters(dtHistory);
                        CDALRequest ccRequest = new CDALRequest("EVRIVIKReservedCommandSave", dtHistory, lOutParams.ToArray());
                        result.Check(DALFExec.ExecuteCmd(ccRequest));
                    }
                    else
                    {
                        result.Check(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", dtHistory));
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
        /// Copies one source row into a new history row and adds it to dtHistory. The row must be a
        /// key of the map that ProcessSave stored on its table, otherwise an internal error is
        /// thrown.
        /// </summary>
        private static void PutRowToHistory(IDALRequest req, DataTable dtHistory, DataRow row, PutRowToHistoryDetails details)
        {
            if (row.RowState == DataRowState.Unchanged)
            {
                return;
            }

            DALExtendedPropAttribute dALExtProp = GetExtendedPropertyObject<DALExtendedPropAttribute>(row.Table, "ExtendedAttribute");
            Dictionary<DataRow, DataForLazySave> rowDataSaveMap = GetExtendedPropertyObject<Dictionary<DataRow, DataForLazySave>>(row.Table, HISTORY_DATA4LAZY_SAVE);
            if (rowDataSaveMap == null)
            {
                throw new DataHistoryInternalErrorException();
            }
            DataForLazySave rowData = null;
            if (rowDataSaveMap.ContainsKey(row))
            {
                rowData = rowDataSaveMap[row];
            }
            if (rowData == null)
            {
                throw new DataHistoryInternalErrorException();
            }
            // The new row is edited before it is added, and EndEdit in finally commits the values
            // even if an assignment throws.
            DataRow newRow = dtHistory.NewRow(); //Make new row in historical table
            newRow.BeginEdit();
            bool rowDeletedChanged = false;
            try
            {
                if (row.RowState == DataRowState.Deleted)
                {//If row is deleted we have to restore it
                    // A deleted row is restored so its values can be read. It is deleted again in
                    // finally, so the source row state is unchanged on return.
                    row.RejectChanges();
                    rowDeletedChanged = true;
                }
                foreach (DataColumn dc in row.Table.Columns)
                {
                    // Only columns that also exist in the history table are copied, so source
                    // columns missing from the history schema are ignored.
                    if (dtHistory.Columns[dc.ColumnName] != null)
                    {
                        newRow[dc.ColumnName] = row[dc.ColumnName]; //Copy all values
                    }
                }
                if (details.ModificationType == ModificationType.Inserted)
                {//If something insterted, the primary key values are cleared in history,
                 //because DEFAULT constraint will insert new values (for example make new identity)
                    foreach (DataColumn primaryKeyDataColumn in row.Table.PrimaryKey)
                    {
                        newRow[primaryKeyDataColumn.ColumnName] = DBNull.Value;
                    }
                }

                // The change type is stored as its integer value, and the stamp is the one
                // recorded by ProcessSave for this row.
                newRow[FDataHistory.MODIFICATION_TYPE_COLUMN_NAME] = (int)details.ModificationType;
                newRow[FDataHistory.LAST_MODIFIED_COLUMN_NAME] = rowData.ModificationStamp;
                newRow[FDataHistory.MODIFIED_BY_COLUMN_NAME] = (details.ModifiedBy == null) ? Guid.Empty : details.ModifiedBy.GuidId;
                newRow[FDataHistory.CLIENT_COLUMN_NAME] = details.Client;
                newRow[FDataHistory.HOST_COLUMN_COLUMN_NAME] = details.Host;
                newRow[FDataHistory.SERVER_COLUMN_NAME] = details.Server;
                newRow[FDataHistory.REPLICATION_ID_COLUMN_NAME] = details.ReplicationId;
                // The database guid column is always written as Guid.Empty here.
                newRow[FDataHistory.DB_GUID_COLUMN_NAME] = Guid.Empty;
            }
            finally
            {
                newRow.EndEdit();
                if (rowDeletedChanged)
                {
                    row.Delete();
                }
            }
            // The row is added only after the finally block, so a failed copy leaves no history
            // row in dtHistory.
            dtHistory.Rows.Add(newRow);
            if (details.InReplicationProcess)
            {
                // During replication the stamp is taken from the replication history cache by the
                // row's handle, or from the current time if absent. It updates only the map entry;
                // the history row already holds the earlier stamp.
                Dictionary<Guid, DateTime> historyCache = ReplicationScope.HistoryCache;
                DateTime cacheTime;
                if (!historyCache.TryGetValue(rowData.Handle, out cacheTime))
                {
                    cacheTime = EVRIVIKDateTime.Now;
                }
                rowData.ModificationStamp = cacheTime;
                rowData.OriginalModificationStamp = cacheTime;
            }
        }
        #endregion
        /// <summary>
        /// Set-once holder kept in SessionData: the getter throws until a value is set, and later
        /// assignments are ignored.
        /// </summary>
        internal static _GetConflictsTableSchema GetConflictsTableSchema
        {
            get
            {
                if (SessionData.GetConflictsTableSchema == null)
                {
                    throw new DataHistoryInternalErrorException();
                }
                return SessionData.GetConflictsTableSchema;
            }
            set
            {
                if (SessionData.GetConflictsTableSchema == null)
                {
                    SessionData.GetConflictsTableSchema = value;
                }
            }
        }
        /// <summary>
        /// Same set-once rule as GetConflictsTableSchema: the first non-null assignment wins and an
        /// unset getter throws.
        /// </summary>
        internal static _isConflictsTableInstalled isConflictsTableInstalled
        {
            get
            {
                if (SessionData.IsConflictsTableInstalled == null)
                {
                    throw new DataHistoryInternalErrorException();
                }
                return SessionData.IsConflictsTableInstalled;
            }
            set
            {
                if (SessionData.IsConflictsTableInstalled == null)
                {
                    SessionData.IsConflictsTableInstalled = value;
                }
            }
        }
        #endregion
        #region Public methods
        /// <summary>
        /// The first settings registered for a name are kept. For a service table the same settings
        /// are also stored under its history table name, which requires building or fetching the
        /// history schema.
        /// </summary>
        public static void RegisterLeftOuterJoinSettingsForTable(DataTable table, LeftOuterJoinSettings leftOuterJoinSettings)
        {
            try
            {
                lock (SessionData.LeftOuterJoinSettingsCache)
                {
                    if (!SessionData.LeftOuterJoinSettingsCache.ContainsKey(table.TableName))
                    {
                        SessionData.LeftOuterJoinSettingsCache.Add(table.TableName, leftOuterJoinSettings);
                    }
                    if (FDataHistory.RecognizeDataTable(table) == DataTableType.ServiceDataTable)
                    {
                        DataTable historyTable = null;
                        // A failed schema build is not reported here; the null out table simply
                        // skips the history entry.
                        GetHistoryTableSchema(table, out historyTable);
                        if (historyTable != null && !SessionData.LeftOuterJoinSettingsCache.ContainsKey(historyTable.TableName))
                        {
                            SessionData.LeftOuterJoinSettingsCache.Add(historyTable.TableName, leftOuterJoinSettings);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Removes the settings for the table and, for a service table, for its history table name
        /// as well.
        /// </summary>
        public static void UnRegisterLeftOuterJoinSettingsForTable(DataTable table)
        {
            lock (SessionData.LeftOuterJoinSettingsCache)
            {
                if (SessionData.LeftOuterJoinSettingsCache.ContainsKey(table.TableName))
                {
                    SessionData.LeftOuterJoinSettingsCache.Remove(table.TableName);
                }
                if (FDataHistory.RecognizeDataTable(table) == DataTableType.ServiceDataTable)
                {
                    DataTable historyTable = null;
                    GetHistoryTableSchema(table, out historyTable);
                    if (historyTable != null && SessionData.LeftOuterJoinSettingsCache.ContainsKey(historyTable.TableName))
                    {
                        SessionData.LeftOuterJoinSettingsCache.Remove(historyTable.TableName);
                    }
                }
            }
        }
        /// <summary>
        /// Same first-wins registration as the left outer join settings, but here the schema result
        /// is passed to EVRIVIKUtility.Verify.
        /// </summary>
        public static void RegisterFillHistoryProcForTable(DataTable table, FillHistoryProcedure procedure)
        {
            try
            {
                lock (SessionData.FillHistoryProceduresCache)
                {
                    if (!SessionData.FillHistoryProceduresCache.ContainsKey(table.TableName))
                    {
                        SessionData.FillHistoryProceduresCache.Add(table.TableName, procedure);
                    }
                    if (FDataHistory.RecognizeDataTable(table) == DataTableType.ServiceDataTable)
                    {
                        DataTable historyTable = null;
                        EVRIVIKUtility.Verify(GetHistoryTableSchema(table, out historyTable));
                        if (historyTable != null && !SessionData.FillHistoryProceduresCache.ContainsKey(historyTable.TableName))
                        {
                            SessionData.FillHistoryProceduresCache.Add(historyTable.TableName, procedure);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Removes the procedure for the table and, for a service table, for its history table
        /// name.
        /// </summary>
        public static void UnRegisterFillHistoryProcForTable(DataTable table)
        {
            lock (SessionData.FillHistoryProceduresCache)
            {
                if (SessionData.FillHistoryProceduresCache.ContainsKey(table.TableName))
                {
                    SessionData.FillHistoryProceduresCache.Remove(table.TableName);
                }
                if (FDataHistory.RecognizeDataTable(table) == DataTableType.ServiceDataTable)
                {
                    DataTable historyTable = null;
                    EVRIVIKUtility.Verify(GetHistoryTableSchema(table, out historyTable));
                    if (historyTable != null && SessionData.FillHistoryProceduresCache.ContainsKey(historyTable.TableName))
                    {
                        SessionData.FillHistoryProceduresCache.Remove(historyTable.TableName);
                    }
                }
            }
        }
        public static void ClearLeftOuterJoinSettings()
        {
            // Clears the settings for every table, history table names included, without taking
            // the cache lock.
            SessionData.LeftOuterJoinSettingsCache.Clear();
        }
        public static void ClearFillHistoryProcedures()
        {
            // Clears every registered procedure, history table names included.
            SessionData.FillHistoryProceduresCache.Clear();
        }
#endregion

        #region GetRowsFromHistory
        private static IResult GetRowsFromHistory(DataTable dt, Guid historyHandle, bool todayOnly, int maxRows, out DataTable requestedHistory, params ICondition[] searchConditions)
        {
            // This overload uses descending order for the returned history.
            return GetRowsFromHistory(dt, historyHandle, todayOnly, maxRows, SSOrder.Descending, out requestedHistory, searchConditions);
        }
        /// <summary>
        /// Call for GetRowsFromHistory with standard params.
        /// </summary>
        private static IResult GetRowsFromHistory(DataTable dt, Guid historyHandle, bool todayOnly, int maxRows, SSOrder returnOrder, out DataTable requestedHistory, params ICondition[] searchConditions)
        {
            // This overload passes false for the extra flag and ReplicationData.Exclude as fixed
            // defaults.
            return GetRowsFromHistory(dt, historyHandle, todayOnly, maxRows, false, ReplicationData.Exclude, returnOrder, out requestedHistory, searchConditions);
        }
        #endregion
    }
}
