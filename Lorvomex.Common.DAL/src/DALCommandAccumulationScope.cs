/*
 * Collects database write commands per plugin into one text script while a scope is current on the
 * thread, and runs each script when the owning scope is disposed or when a read touches a table
 * that is still pending. Per-thread state (current scope, last result, accumulating flag, plugin
 * connections) lives in a ThreadStatic object, so scopes on different threads do not see each
 * other. AccumulateAdapterCommands and AccumulateCommand copy row values into command parameters.
 * PrepareAccumulatedCommand then appends, for each statement, any variable declarations and
 * assignments, the statement with local input values inlined, and selections of global output
 * variables. Global parameters let a value produced by one statement, such as a generated
 * identity, feed a later statement, such as a foreign key. ExecuteAccumulatedCommands runs each
 * plugin's script, fills generated values back into added rows, accepts changes, and then clears
 * all accumulated state.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Text.RegularExpressions;
using System.Transactions;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{

    /// <summary>
    /// Scoping that provides accumulation
    /// for database operations.
    /// The operations will not be actually
    /// invoked to the dbms until the end of scoping is reached.
    /// Only one level of scope exists in the system.
    /// </summary>
    public class DALCommandAccumulationScope : IDisposable
    {
        /// <summary>
        /// Per-thread state, reached only through m_ThreadData, which creates one instance per
        /// thread on first use. It holds the owning scope, the result of the last scope end, the
        /// accumulating switch, and the plugin connections that RemoveConnections closes.
        /// </summary>
        private class ThreadData
        {
            /// <summary>
            /// Innermost owning scope on this thread. Each owning scope saves the prior value in
            /// m_PreviousScope and restores it when disposed, so scopes created with the New option
            /// stack.
            /// </summary>
            public DALCommandAccumulationScope m_CurrentScope;
            /// <summary>
            /// Written by Dispose and read through Result after a scope ends. It is set both when
            /// an owning scope runs its batch and when a joined scope is disposed.
            /// </summary>
            public IResult m_Result;
            public Transaction m_Transaction;
            /// <summary>
            /// Written by the Accumulating setter even when no scope exists, so the flag persists
            /// on the thread across scopes; the getter ignores it while no scope is current.
            /// </summary>
            public bool m_Accumulating;

            /// <summary>
            /// Closed and emptied by RemoveConnections when the outermost scope ends.
            /// </summary>
            public System.Collections.Generic.Dictionary<IDALPlugin, DbConnection> m_PluginsConnections = new System.Collections.Generic.Dictionary<IDALPlugin, DbConnection>();

        }

        /// <summary>
        /// Batch built for one plugin: the script text plus the bookkeeping
        /// ExecuteAccumulatedCommands needs to map result rows back to tables.
        /// </summary>
        private class AccumulatedCommand
        {
            /// <summary>
            /// Incremented once for each statement that PrepareAccumulatedCommand appends.
            /// </summary>
            public int m_AccumulatedCommandsCount;
            /// <summary>
            /// Script text; each statement and each generated helper text is followed by CRLF.
            /// </summary>
            public System.Text.StringBuilder m_CommandText = new StringBuilder();
            /// <summary>
            /// Every table that contributed statements, each held once; all of them get
            /// AcceptChanges after the script runs.
            /// </summary>
            public System.Collections.Generic.List<System.Data.DataTable> m_AccumulatedTables = new System.Collections.Generic.List<DataTable>();
            /// <summary>
            /// Parallel to m_RowCountToRead: entry i names the table that receives the i-th block
            /// of result rows (null means read and discard), and m_RowCountToRead[i] gives the
            /// block size. Example: a table stored with 3 added rows and later with 5 gives [null,
            /// dt] and [3, 5]; execution skips 3 rows, then fills the 5 added rows.
            /// </summary>
            public System.Collections.Generic.List<System.Data.DataTable> m_TablesToUpdate = new System.Collections.Generic.List<DataTable>();
            public System.Collections.Generic.List<int> m_RowCountToRead = new System.Collections.Generic.List<int>();
            public System.Collections.Generic.List<string> m_TableNames = new System.Collections.Generic.List<string>();
            /// <summary>
            /// SQL variable names already declared in this plugin's script, so a DeclareVariables
            /// request is made only once per name per batch.
            /// </summary>
            public System.Collections.Generic.List<string> m_DeclaredVariables = new System.Collections.Generic.List<string>();
        }



        /// <summary>
        /// ThreadStatic gives each thread its own value. An initializer here would run only once,
        /// not per thread, so creation is done lazily in m_ThreadData.
        /// </summary>
        [ThreadStatic]
        private static ThreadData threadData;
        /// <summary>
        /// Scope that was current when this one took ownership; null for the outermost scope. It is
        /// restored on dispose, and null there triggers RemoveConnections.
        /// </summary>
        private DALCommandAccumulationScope m_PreviousScope;




        /// <summary>
        /// Lazily creates this thread's state, so every static member below can use it without a
        /// null check.
        /// </summary>
        private static ThreadData m_ThreadData
        {
            get
            {
                if (threadData == null) threadData = new ThreadData();
                return threadData;
            }
        }

        /// <summary>
        /// Gets the current scope
        /// </summary>
        public static DALCommandAccumulationScope CurrentScope
        {
            get { return m_ThreadData.m_CurrentScope; }
        }

        /// <summary>
        /// Gets whether in scope or not
        /// </summary>
        public static bool InScope
        {
            get { return (m_ThreadData.m_CurrentScope != null); }
        }

        /// <summary>
        /// Gets or sets whether accumulating or not
        /// </summary>
        public static bool Accumulating
        {
            // True only when a scope is current and the flag is set. The Create*GlobalParameters
            // helpers return nothing while this is false.
            get { return (m_ThreadData.m_CurrentScope != null && m_ThreadData.m_Accumulating); }
            set { m_ThreadData.m_Accumulating = value; }
        }

        /// <summary>
        /// Gets the result upon the end of scope/or transaction
        /// </summary>
        public static IResult Result
        {
            get { return m_ThreadData.m_Result; }
        }

        /// <summary>
        /// Gets whether there are rows being updated
        /// or not
        /// </summary>
        public bool UpdateRows
        {
            // A joined scope never becomes current, so it forwards reads and writes to the owning
            // scope; joined scopes therefore share the owner's setting. This assumes some scope is
            // current.
            get
            {
                if (m_ThreadData.m_CurrentScope == this) return m_UpdateRows;
                return m_ThreadData.m_CurrentScope.UpdateRows;
            }
            set
            {
                if (m_ThreadData.m_CurrentScope == this)
                {
                    m_UpdateRows = value;
                }
                else
                {
                    m_ThreadData.m_CurrentScope.UpdateRows = value;
                }
            }
        }

        /// <summary>
        /// Gets the database connection used by the plugin
        /// </summary>
        /// <param name="plugin"></param>
        /// <returns></returns>
        static public DbConnection GetConnection(IDALPlugin plugin)
        {
            return null;
        }
        
        /// <summary>
        /// Sets the database connection used by the plugin
        /// </summary>
        /// <param name="plugin"></param>
        /// <param name="connection"></param>
        static public void SetConnection(IDALPlugin plugin, DbConnection connection)
        {
        }

        /// <summary>
        /// Closes every stored plugin connection, then drops the thread's transaction reference.
        /// Dispose calls this when the outermost owning scope ends.
        /// </summary>
        static public void RemoveConnections()
        {
            foreach (DbConnection connection in m_ThreadData.m_PluginsConnections.Values)
            {
                if (connection != null) Lorvomex.Common.DAL.TransactionHelper.CloseConnection(connection);
            }
            m_ThreadData.m_PluginsConnections.Clear();
            m_ThreadData.m_Transaction = null;
        }

        /// <summary>
        /// When false, StoreTables records a null entry for the table, so its result rows are read
        /// and discarded instead of written back.
        /// </summary>
        private bool m_UpdateRows = true;
        /// <summary>
        /// Only rows in this state are filled from the script's result rows. GetRowsInState tests
        /// it as a bit mask.
        /// </summary>
        private DataRowState m_RowStateToRead = DataRowState.Added;
        /// <summary>
        /// One batch per plugin instance, created on demand by GetAccumulatedCommand.
        /// </summary>
        private System.Collections.Generic.Dictionary<IDALPlugin, AccumulatedCommand> m_AccumulatedCommands = new System.Collections.Generic.Dictionary<IDALPlugin, AccumulatedCommand>();
        /// <summary>
        /// Global parameters registered through AddGlobalParameter, kept unique by name. Both
        /// collections are cleared after every execution.
        /// </summary>
        private DALParameterCollection m_OutputParameters = new DALParameterCollection();
        private DALParameterCollection m_InputParameters = new DALParameterCollection();

        #region Constructors/Destructor

        /// <summary>
        /// Initialize a new scope object
        /// </summary>
        public DALCommandAccumulationScope(DALCommandAccumulationScopeOption scopeOption)
        {
            // Takes ownership when no scope is current or when New is requested. Otherwise it
            // joins the current scope without replacing it and starts from the owner's UpdateRows
            // value.
            if (m_ThreadData.m_CurrentScope == null || scopeOption == DALCommandAccumulationScopeOption.New)
            {
                m_PreviousScope = m_ThreadData.m_CurrentScope;
                m_ThreadData.m_CurrentScope = this;
            }
            else
            {
                this.m_UpdateRows = m_ThreadData.m_CurrentScope.UpdateRows;
            }
        }
        /// <summary>
        /// The finalizer passes false, so a joined scope does nothing; an owning scope that is
        /// still current still executes its batch here.
        /// </summary>
        ~DALCommandAccumulationScope()
        {
            Dispose(false);
        }
        #endregion
        #region IDisposable Members

        private bool disposed = false;
        public void Dispose()
        {
            Dispose(true);
            // Take yourself off the Finalization queue 
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Owning scope that is still current: runs the batch, stores the result, restores the
        /// previous scope and, if it was outermost, closes connections. Joined scope disposed
        /// explicitly: stores an empty result and pushes its UpdateRows value to the owner. An
        /// owning scope that is no longer current takes the joined path. The disposed flag makes
        /// repeat calls do nothing.
        /// </summary>
        private void Dispose (bool disposing)
        {
            // Be sure we have not already been disposed!
            if (!disposed)
            {
                if(m_ThreadData.m_CurrentScope == this)
                {
                    m_ThreadData.m_Result = ExecuteAccumulatedCommands();
                    m_ThreadData.m_CurrentScope = m_PreviousScope;
                    if (m_PreviousScope == null) RemoveConnections();
                }
                else if (disposing)
                {
                    m_ThreadData.m_Result = CResult.New("");
                    m_ThreadData.m_CurrentScope.UpdateRows = this.m_UpdateRows;
                }
                disposed = true;
            }
        }
        #endregion

        /// <summary>
        /// Returns false for Local parameters and registers nothing. InputOutput parameters go into
        /// both collections. If a name is already present, the first registration is kept and the
        /// new one is ignored.
        /// </summary>
        internal bool AddGlobalParameter(DALParameter param)
        {
            if (param.ParameterScope == DALParameterScope.Local) return false;
            if (param.Direction == ParameterDirection.Output || param.Direction == ParameterDirection.InputOutput)
            {
                if (!m_OutputParameters.Contains(param.ParameterName))
                    m_OutputParameters.Add(param);
            }
            if (param.Direction == ParameterDirection.Input || param.Direction == ParameterDirection.InputOutput)
            {
                if (!m_InputParameters.Contains(param.ParameterName))
                    m_InputParameters.Add(param);
            }
            return true;
        }

        /// <summary>
        /// The name is normalized with CorrectParameterName first, so callers may pass either form.
        /// For InputOutput the output collection is searched before the input collection. Returns
        /// null when nothing matches.
        /// </summary>
        public DALParameter GetGlobalParameter(string paramName, ParameterDirection paramDir)
        {
            paramName = DALParameter.CorrectParameterName(paramName);

            if (paramDir == ParameterDirection.Output || paramDir == ParameterDirection.InputOutput)
            {
                if (m_OutputParameters.Contains(paramName)) return m_OutputParameters[paramName] as DALParameter;
            }
            if (paramDir == ParameterDirection.Input || paramDir == ParameterDirection.InputOutput)
            {
                if(m_InputParameters.Contains(paramName)) return m_InputParameters[paramName] as DALParameter;
            }
            return null;
        }
        /// <summary>
        /// Maps a column to its global parameter name with GetGlobalParameterName; returns null
        /// when no scope is current.
        /// </summary>
        public static DALParameter GetGlobalParameter(DataColumn column, ParameterDirection paramDir)
        {
            if (CurrentScope == null) return null;
            return CurrentScope.GetGlobalParameter(DALParameter.GetGlobalParameterName(column), paramDir);
        }

        public static bool ExistsGlobalParameter(string paramName, ParameterDirection paramDir)
        {
            return CurrentScope != null && CurrentScope.GetGlobalParameter(paramName, paramDir) != null;
        }
        public static bool ExistsGlobalParameter(DataColumn column, ParameterDirection paramDir)
        {
            return GetGlobalParameter(column, paramDir) != null;
        }

        /// <summary>
        /// Builds the input counterpart of a registered global output: same name and DbType, Input
        /// direction, and columnInput as the source column. This lets a later statement in the same
        /// script read a value an earlier one produced. Returns null when not accumulating or when
        /// the output is not registered.
        /// </summary>
        public static DALParameter CreateCorrespondingGlobalInputParameter(DataColumn columnOutput, DataColumn columnInput)
        {
            if (!Accumulating) return null;
            string paramName = DALParameter.GetGlobalParameterName(columnOutput);
            DALParameter param = CurrentScope.GetGlobalParameter(paramName, ParameterDirection.Output);
            if (param == null) return null;
            return new DALParameter(paramName, param.DbType, ParameterDirection.Input, columnInput.ColumnName, DALParameterScope.Global);
        }
        /// <summary>
        /// For each foreign key, pairs the parent column RelatedColumns[i] with the child column
        /// Columns[i]. For example, a child ParentId column gets an input bound to the parent's Id
        /// global output. Pairs whose parent output is not registered are skipped.
        /// </summary>
        public static System.Collections.Generic.List<DALParameter> CreateForeignKeyGlobalInputParameters(DataTable dtWithDataSet)
        {
            System.Collections.Generic.List<DALParameter> parameters = new System.Collections.Generic.List<DALParameter>();
            if (!Accumulating) return parameters;
            foreach (Constraint constraint in dtWithDataSet.Constraints)
            {
                ForeignKeyConstraint fk = constraint as ForeignKeyConstraint;
                if (fk != null)
                {
                    for (int i = 0; i < fk.Columns.Length; i++)
                    {
                        DALParameter param = CreateCorrespondingGlobalInputParameter(fk.RelatedColumns[i], fk.Columns[i]);
                        if (param != null) parameters.Add(param);
                    }
                }
            }
            return parameters;
        }
        /// <summary>
        /// One Global Output parameter per auto-increment column, so the value the database
        /// generates can be captured into a script variable. Returns an empty list outside
        /// accumulation.
        /// </summary>
        public static System.Collections.Generic.List<DALParameter> CreateIdentityGlobalOutputParameters(DataTable dt)
        {
            System.Collections.Generic.List<DALParameter> parameters = new System.Collections.Generic.List<DALParameter>();
            if (!Accumulating) return parameters;
            foreach (DataColumn column in dt.Columns)
            {
                if (column.AutoIncrement)
                {
                    DALParameter param = new DALParameter(ParameterDirection.Output, column, DALParameterScope.Global);
                    if (param != null) parameters.Add(param);
                }
            }
            return parameters;
        }
        /// <summary>
        /// Input counterparts of the table's own auto-increment columns, for statements that refer
        /// to an identity generated earlier in the same batch.
        /// </summary>
        public static System.Collections.Generic.List<DALParameter> CreateIdentityGlobalInputParameters(DataTable dt)
        {
            System.Collections.Generic.List<DALParameter> parameters = new System.Collections.Generic.List<DALParameter>();
            if (!Accumulating) return parameters;
            foreach (DataColumn column in dt.Columns)
            {
                if (column.AutoIncrement)
                {
                    DALParameter param = CreateCorrespondingGlobalInputParameter(column, column);
                    if (param != null) parameters.Add(param);
                }
            }
            return parameters;
        }

        /// <summary>
        /// Get-or-create, so every caller working with the same plugin appends to the same batch.
        /// </summary>
        private AccumulatedCommand GetAccumulatedCommand(IDALPlugin plugin)
        {
            AccumulatedCommand accumulatedCommand;
            if (!m_AccumulatedCommands.TryGetValue(plugin, out accumulatedCommand))
            {
                accumulatedCommand = new AccumulatedCommand();
                m_AccumulatedCommands[plugin] = accumulatedCommand;
            }
            return accumulatedCommand;
        }

        /// <summary>
        /// Uses a bitwise test, so a combined state such as Added|Deleted|Modified selects rows in
        /// any of those states.
        /// </summary>
        private static System.Collections.Generic.List<DataRow> GetRowsInState(DataTable dt, DataRowState state)
        {
            System.Collections.Generic.List<DataRow> rows = new System.Collections.Generic.List<DataRow>();
            foreach (DataRow row in dt.Rows)
            {
                if ((row.RowState & state) != 0) rows.Add(row);
            }
            return rows;
        }

        /// <summary>
        /// Records the table name for read-triggered flushing and the table itself for
        /// AcceptChanges. For a table whose key is one auto-increment column, it also adds a
        /// result-block entry. A previous entry for the same table is set to null, so only the
        /// latest entry fills rows; earlier blocks are still read and discarded.
        /// </summary>
        private void StoreTables(DataTable dt, IDALPlugin plugin)
        {
            AccumulatedCommand accumulatedCommand = GetAccumulatedCommand(plugin);
            if (!accumulatedCommand.m_TableNames.Contains(dt.TableName)) accumulatedCommand.m_TableNames.Add(dt.TableName);
            if (!accumulatedCommand.m_AccumulatedTables.Contains(dt))
            {
                accumulatedCommand.m_AccumulatedTables.Add(dt);
            }
            if (dt.PrimaryKey.Length == 1 && dt.PrimaryKey[0].AutoIncrement)
            {
                int idx = accumulatedCommand.m_TablesToUpdate.LastIndexOf(dt);
                if (idx >= 0) accumulatedCommand.m_TablesToUpdate[idx] = null;
                if (this.m_UpdateRows)
                    accumulatedCommand.m_TablesToUpdate.Add(dt);
                else
                    accumulatedCommand.m_TablesToUpdate.Add(null);
                // The row count is taken now, while the script is being built;
                // ExecuteAccumulatedCommands counts again and compares before filling.
                System.Collections.Generic.List<DataRow> rows = GetRowsInState(dt, this.m_RowStateToRead);
                accumulatedCommand.m_RowCountToRead.Add(rows.Count);
            }
        }

        /// <summary>
        /// Performs processing for a read command; ensures data
        /// previously accumulated are committed to the database.
        /// </summary>
        /// <param name="req"></param>
        /// <param name="plugin"></param>
        /// <returns></returns>
        public IResult ServiceReadCommand(IDALInternalRequest req, IDALPlugin plugin)
        {
            // Flushes pending writes before a read that touches a table accumulated for this
            // plugin, so the read sees them. It matches on ActReference's table name when present,
            // otherwise on the table of each SELECT alias. The flush runs every plugin's batch,
            // not only this one. With no batch for the plugin, it returns an empty result.
            CResult result = CResult.New("ServiceReadCommand");
            try
            {
                AccumulatedCommand accumulatedCommand;
                if (!m_AccumulatedCommands.TryGetValue(plugin, out accumulatedCommand) || accumulatedCommand.m_TableNames.Count == 0) return result;
                if (req.ActReference != null)
                {
                    if (accumulatedCommand.m_TableNames.Contains(req.ActReference.TableName))
                    {
                        result.Check(ExecuteAccumulatedCommands());
                        return result;
                    }
                }
                else
                {
                    foreach (string alias in req.SelectItem.Keys)
                    {
                        string tableName = req.GetTableNameForAlias(alias);
                        if (tableName != null && accumulatedCommand.m_TableNames.Contains(tableName))
                        {
                            result.Check(ExecuteAccumulatedCommands());
                            return result;
                        }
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
        /// Executes the commands accumulated and get data back
        /// </summary>
        /// <returns></returns>
        public IResult ExecuteAccumulatedCommands()
        {
            // Under a lock on this scope, each plugin supplies a command for the reserved request,
            // and the command text becomes that plugin's script. ExecuteReader is used when result
            // blocks are expected, otherwise ExecuteNonQuery. The finally block clears batches and
            // global parameters even after a failure, so a failed batch is not kept for another
            // try.
            CResult result = CResult.New("ExecuteAccumulatedCommands");
            try
            {
                lock (this)
                {
                    if (m_AccumulatedCommands.Count == 0) return result;
                    DbCommand command = null;
                    CommandExecution commandExecution;
                    bool dispose = false;
                    foreach (IDALPlugin plugin in m_AccumulatedCommands.Keys)
                    {
                        try
                        {
                            // A failed GetCommand stops all remaining plugins; the outer finally
                            // still clears the state.
                            if (!result.Check(plugin.GetCommand(new CDALIntRequest("EVRIVIKReservedCommands.EmptyCommand", null, null), out command, out commandExecution, out dispose))) return result;

                            AccumulatedCommand accumulatedCommand = this.GetAccumulatedCommand(plugin);

                            command.CommandText = accumulatedCommand.m_CommandText.ToString();
                            if (accumulatedCommand.m_TablesToUpdate.Count > 0)
                            {
                                using (DbDataReader dbReader = command.ExecuteReader())
                                {
                                DALDataReader reader = new DALDataReader(dbReader, null);
                                // Result rows are consumed in sequence. When the current result
                                // set runs out, NextResult moves to the next one, so each SELECT
                                // in the script can produce its own set. Running out of rows
                                // entirely ends execution with an error.
                                for (int i = 0; i < accumulatedCommand.m_TablesToUpdate.Count; i++)
                                {
                                    try
                                    {
                                        DataTable dataTable = accumulatedCommand.m_TablesToUpdate[i];
                                        int rowCount = accumulatedCommand.m_RowCountToRead[i];
                                        if (dataTable != null)
                                        {
                                            // If rows were added or removed after StoreTables took
                                            // its count, the counts differ, and the block is
                                            // discarded rather than filled into the wrong rows.
                                            System.Collections.Generic.List<DataRow> rows = GetRowsInState(dataTable, m_RowStateToRead);
                                            if (rows.Count != rowCount) dataTable = null;
                                        }
                                        if (dataTable == null)
                                        {
                                            // Skipping consumes exactly rowCount rows, which keeps
                                            // later blocks aligned with the order of statements in
                                            // the script.
                                            for (int j = 0; j < rowCount; j++)
                                            {
                                                if (!reader.Read())
                                                {
                                                    if (!reader.NextResult() || !reader.Read())
                                                    {
                                                        result.Add(new DALException("Missing rows in result"));
                                                        return result;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // BeginLoadData suspends notifications and constraints
                                            // while Fill writes result columns, such as a
                                            // generated identity, into each matching row.
                                            dataTable.BeginLoadData();
                                            foreach (DataRow row in dataTable.Rows)
                                            {
                                                if ((row.RowState & m_RowStateToRead) > 0)
                                                {
                                                    if (!reader.Read())
                                                    {
                                                        if (!reader.NextResult() || !reader.Read())
                                                        {
                                                            result.Add(new DALException("Missing rows in result"));
                                                            return result;
                                                        }
                                                    }
                                                    reader.Fill(row);
                                                }
                                            }
                                            dataTable.EndLoadData();
                                            // AcceptChanges marks the rows as unchanged so they
                                            // are not accumulated again. Then the filled values
                                            // and the registered output parameters are
                                            // synchronized by CopyParametersValues.
                                            dataTable.AcceptChanges();
                                            result.Check(DALParameterCollection.CopyParametersValues(dataTable, m_OutputParameters));
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        result.Add(ex);
                                        return result;
                                    }
                                }
                                }
                            }
                            else
                            {
                                command.ExecuteNonQuery();
                            }
                            foreach (DataTable table in accumulatedCommand.m_AccumulatedTables)
                            {
                                table.AcceptChanges();
                            }
                        }
                        catch (Exception ex)
                        {
                            result.Add(ex);
                        }
                        finally
                        {
                            // The connection is closed only when the plugin flagged the command
                            // for disposal.
                            if (command != null && dispose) Lorvomex.Common.DAL.TransactionHelper.CloseConnection(command.Connection);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            finally
            {
                m_AccumulatedCommands.Clear();
                this.m_OutputParameters.Clear();
                this.m_InputParameters.Clear();
            }
            return result;
        }

        /// <summary>
        /// Receives dataTable and adapter, and produces accumulated command in
        /// the next order: delete command, update command and then insert command
        /// Global parameters are honored and recognized automatically
        /// 
        /// </summary>
        /// <param name="adapter"></param>
        /// <param name="dt"></param>
        /// <param name="plugin"></param>
        /// <returns></returns>
        public IResult AccumulateAdapterCommands(DbDataAdapter adapter, DataTable dt, IDALPlugin plugin)
        {
            CResult result = EVRIVIKParamsValidator.Validate("AccumulateAdapterCommands", new CParamValidator("adapter", adapter), new CParamValidator("dt", dt), new CParamValidator("plugin", plugin));

            try
            {
                lock (this)
                {
                    // Only changed rows count; with none, nothing is recorded for the table. Rows
                    // are emitted in the table's row order, and each row's state chooses the
                    // Insert, Delete or Update command.
                    System.Collections.Generic.List<DataRow> rows = GetRowsInState(dt, DataRowState.Added | DataRowState.Deleted | DataRowState.Modified);
                    if (rows.Count == 0) return result;
                    AccumulatedCommand accumulatedCommand = GetAccumulatedCommand(plugin);
                    StoreTables(dt, plugin);
                    foreach (DataRow row in rows)
                    {
                        DbCommand command = null;
                        if (row.RowState == DataRowState.Added)
                        {
                            command = adapter.InsertCommand;
                        }
                        else if (row.RowState == DataRowState.Deleted)
                        {
                            command = adapter.DeleteCommand;
                        }
                        else if (row.RowState == DataRowState.Modified)
                        {
                            command = adapter.UpdateCommand;
                        }
                        // A missing command or a non-text command stops processing with an error;
                        // statements already appended stay in the batch.
                        if (command == null)
                        {
                            result.Add(new DALException("Missing adapter command"));
                            return result;
                        }
                        if (command.CommandType != CommandType.Text)
                        {
                            result.Add(new DALException("Unsupported CommandType"));
                            return result;
                        }
                        // Row values are copied into the command's parameters before the text is
                        // built, because PrepareLocalInputParameters inlines those values. The
                        // same command object is reused for each row.
                        if (!result.Check(DALParameterCollection.CopyParametersValues(row, command.Parameters, false, true))) return result;

                        if (!result.Check(PrepareAccumulatedCommand(accumulatedCommand.m_CommandText, command, dt, plugin))) return result;
                        // An extra CRLF leaves a blank line between the generated blocks of
                        // successive rows.
                        if (accumulatedCommand.m_CommandText.Length > 0) accumulatedCommand.m_CommandText.Append("\r\n");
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
        /// Receives dataTable and command, and produces accumulated command in
        /// the next order: delete command, update command and then insert command
        /// Global parameters are honored and recognized automatically
        /// 
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="dt"></param>
        /// <param name="plugin"></param>
        /// <returns></returns>
        public IResult AccumulateCommand(DbCommand cmd, DataTable dt, IDALPlugin plugin)
        {
            // Appends the same command once for every row of dt, whatever each row's state.
            // StoreTables runs even when the table has no rows.
            CResult result = EVRIVIKParamsValidator.Validate("AccumulateCommand", new CParamValidator("cmd", cmd), new CParamValidator("dt", dt), new CParamValidator("plugin", plugin));

            try
            {
                lock (this)
                {
                    if (cmd.CommandType != CommandType.Text)
                    {
                        result.Add(new DALException("Unsupported CommandType"));
                        return result;
                    }
                    AccumulatedCommand accumulatedCommand = GetAccumulatedCommand(plugin);
                    StoreTables(dt, plugin);
                    foreach (DataRow row in dt.Rows)
                    {
                        if (!result.Check(DALParameterCollection.CopyParametersValues(row, cmd.Parameters, false, true))) return result;

                        if (!result.Check(PrepareAccumulatedCommand(accumulatedCommand.m_CommandText, cmd, dt, plugin))) return result;
                        if (accumulatedCommand.m_CommandText.Length > 0) accumulatedCommand.m_CommandText.Append("\r\n");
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
        /// Builds one statement in a fixed order: variable declarations and assignments first,
        /// because the statement may use those variables; then the statement text with local inputs
        /// inlined; then the selection of global outputs, which produces the result rows read back
        /// later.
        /// </summary>
        private IResult PrepareAccumulatedCommand(StringBuilder sb, DbCommand command, DataTable dataTable, IDALPlugin plugin)
        {
            CResult result = CResult.New("PrepareAccumulatedCommand");
            try
            {
                if (!result.Check(AppendGlobalVariablesDeclarationAndAssignment(sb, command, dataTable, plugin))) return result;
                string cmdText = command.CommandText;
                if (!result.Check(PrepareLocalInputParameters(ref cmdText, command, dataTable, plugin))) return result;
                sb.Append(cmdText);
                sb.Append("\r\n");

                result.Check(AppendGlobalOutputParametersSelection(sb, command, dataTable, plugin));
                AccumulatedCommand accumulatedCommand = GetAccumulatedCommand(plugin);
                accumulatedCommand.m_AccumulatedCommandsCount++;
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// Collects output parameters that have a registered global counterpart and asks the plugin
        /// for SelectVariables text, placed after the statement. Empty text appends nothing, and
        /// the command's connection is closed when the plugin flags it.
        /// </summary>
        private IResult AppendGlobalOutputParametersSelection(StringBuilder sb, DbCommand command, DataTable dataTable, IDALPlugin plugin)
        {
            CResult result = CResult.New("AppendGlobalOutputParametersSelection");
            try
            {
                DALParameterCollection globalParameters = new DALParameterCollection();
                foreach (DbParameter param in command.Parameters)
                {
                    if (param.Direction == ParameterDirection.Output || param.Direction == ParameterDirection.InputOutput)
                    {
                        DALParameter globalParameter = GetGlobalParameter(param.ParameterName, ParameterDirection.Output);
                        if (globalParameter != null)
                        {
                            globalParameters.Add(param);
                        }
                    }
                }
                if (globalParameters.Count > 0)
                {
                    DbCommand paramCommand;
                    CommandExecution paramsCommandExecution;
                    bool paramsDispose;
                    if (!result.Check(plugin.GetCommand(new CDALIntRequest("EVRIVIKReservedCommand.SelectVariables", dataTable, globalParameters), out paramCommand, out paramsCommandExecution, out paramsDispose))) return result;
                    if (paramCommand != null)
                    {
                        if (paramsDispose) Lorvomex.Common.DAL.TransactionHelper.CloseConnection(paramCommand.Connection);
                        if (paramCommand.CommandText.Length > 0)
                        {
                            sb.Append(paramCommand.CommandText);
                            sb.Append("\r\n");
                        }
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
        /// Appends parameters definitions and initializations.
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="command"></param>
        /// <param name="dataTable"></param>
        /// <param name="plugin"></param>
        private IResult AppendGlobalVariablesDeclarationAndAssignment(StringBuilder sb, DbCommand command, DataTable dataTable, IDALPlugin plugin)
        {
            // Considers output parameters and input parameters that have a value. Each matching
            // global variable is declared once per plugin script, and those whose global parameter
            // holds a value are also assigned. The lookup uses each parameter's own direction.
            CResult result = CResult.New("AppendGlobalVariablesDeclarationAndAssignment");
            try
            {
                DALParameterCollection inputParameters = new DALParameterCollection();
                DALParameterCollection initializedParameters = new DALParameterCollection();
                AccumulatedCommand accumulatedComand = GetAccumulatedCommand(plugin);
                foreach (DbParameter param in command.Parameters)
                {
                    if (param.Direction == ParameterDirection.Output || param.Direction == ParameterDirection.InputOutput || (param.Direction == ParameterDirection.Input && param.Value != null))
                    {
                        DALParameter globalParameter = GetGlobalParameter(param.ParameterName, param.Direction);
                        if (globalParameter != null)
                        {
                            if (!accumulatedComand.m_DeclaredVariables.Contains(globalParameter.ParameterName))
                            {
                                accumulatedComand.m_DeclaredVariables.Add(globalParameter.ParameterName);
                                inputParameters.Add(globalParameter);
                            }
                            if (globalParameter.Value != null)
                            {
                                initializedParameters.Add(globalParameter);
                            }
                        }
                    }
                }
                if (inputParameters.Count > 0)
                {
                    DbCommand paramCommand;
                    CommandExecution paramsCommandExecution;
                    bool paramsDispose;
                    if (!result.Check(plugin.GetCommand(new CDALIntRequest("EVRIVIKReservedCommand.DeclareVariables", dataTable, inputParameters), out paramCommand, out paramsCommandExecution, out paramsDispose)))
                        return result;
                    if (paramsDispose) Lorvomex.Common.DAL.TransactionHelper.CloseConnection(paramCommand.Connection);
                    if (paramCommand.CommandText.Length > 0)
                    {
                        sb.Append(paramCommand.CommandText);
                        sb.Append("\r\n");
                    }
                }
                if (initializedParameters.Count > 0)
                {
                    DbCommand paramCommand;
                    CommandExecution paramsCommandExecution;
                    bool paramsDispose;
                    if (!result.Check(plugin.GetCommand(new CDALIntRequest("EVRIVIKReservedCommand.AssignVariables", dataTable, initializedParameters), out paramCommand, out paramsCommandExecution, out paramsDispose)))
                        return result;
                    if (paramsDispose) Lorvomex.Common.DAL.TransactionHelper.CloseConnection(paramCommand.Connection);
                    if (paramCommand.CommandText.Length > 0)
                    {
                        sb.Append(paramCommand.CommandText);
                        sb.Append("\r\n");
                    }
                }        
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }
        private static string ReplaceParameterName(string cmdText, string parameterName, string replacement)
        {
            return Regex.Replace(cmdText, "(?<!\\w)" + Regex.Escape(parameterName) + "(?!\\w)", delegate(Match m) { return replacement; });
        }
        private IResult PrepareLocalInputParameters(ref string cmdText, DbCommand command, DataTable dataTable, IDALPlugin plugin)
        {
            CResult result = CResult.New("PrepareLocalInputParameters");
            try
            {
                foreach (DbParameter param in command.Parameters)
                {
                    if (param.Direction == ParameterDirection.Input || param.Direction == ParameterDirection.InputOutput)
                    {
                        DALParameter globalParameter = GetGlobalParameter(param.ParameterName, ParameterDirection.InputOutput);
                        if (globalParameter == null)
                        {
                            foreach (DbParameter nextParam in command.Parameters)
                            {
                                if (nextParam.SourceColumn == param.SourceColumn && (nextParam.Direction == ParameterDirection.Input || nextParam.Direction == ParameterDirection.InputOutput))
                                {
                                    globalParameter = GetGlobalParameter(nextParam.ParameterName, ParameterDirection.InputOutput);
                                    if (globalParameter != null)
                                    {
                                        cmdText = ReplaceParameterName(cmdText, param.ParameterName, nextParam.ParameterName);
                                    }
                                }
                            }
                        }
                    }
                }
                foreach (DbParameter param in command.Parameters)
                {
                    if (param.Direction == ParameterDirection.Input || param.Direction == ParameterDirection.InputOutput)
                    {
                        if (param.Value != null)
                        {
                            DALParameter globalParameter = GetGlobalParameter(param.ParameterName, ParameterDirection.InputOutput);
                            if (globalParameter == null)
                            {
                                // Contains is only a fast substring pre-check; the regex does the
                                // exact replacement. If formatting fails, the error is recorded
                                // and the loop goes on to the next parameter.
                                if (cmdText.Contains(param.ParameterName))
                                {
                                    string output;
                                    if (result.Check(plugin.FormatDbValue(param.DbType, param.Value, out output)))
                                    {
                                        cmdText = ReplaceParameterName(cmdText, param.ParameterName, output);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }
    }
}
