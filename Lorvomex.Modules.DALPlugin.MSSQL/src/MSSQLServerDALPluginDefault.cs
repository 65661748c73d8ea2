/*
 * Provides the SQL Server data-access plugin as a partial class: it keeps a lazily built lock
 * manager, drops it (and on exit or disposal also every SqlClient connection pool) when the
 * application exits, a firm logs off or new parameters arrive, lists the command keys it answers
 * to, and builds select, update, insert, delete and truncate commands. Each public Get*Command
 * method lets the base class try first and builds its own command only when the base succeeded
 * without producing one. With a DataTable on the request it uses DALSqlCommandBuilder; otherwise
 * it falls back to the Make*Cmd methods or the private text builders. The command text assembled
 * here starts with the statement from AppendContextInfoSettingStatement, and the shared m_LockMgr
 * field is nulled after disposal so the LockManager getter recreates it on next use.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Transactions;
using System.Collections.Generic;

using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Application;

namespace Lorvomex.Modules.DALPlugin.MSSQL
{
    /// <summary>
    /// Default implementation of the MS SQLServer DALPlugin.
    /// </summary>
    public partial class MSSQLServerDALPluginDefault : MSSQLServerDALPluginBase, IDisposable
    {
        /// <summary>
        /// MsSql lock manager.
        /// </summary>
        MsSqlLockMgr m_LockMgr;

        /// <summary>
        /// Info message caught.
        /// </summary>
        SqlInfoMessageException m_SqlInfoMessageException;

        /// <summary>
        /// Clause What must be after index declaration in for to support LOCK HINT
        /// </summary>
        private const string IndexWithOptions = "WITH (ALLOW_PAGE_LOCKS = ON, ALLOW_ROW_LOCKS = ON)";

        /// <summary>
        /// Mixed mode login type an input parameter value.
        /// </summary>
        const string MixedMode = @"Mixed";
        /// <summary>
        /// Windows logon login an input parameter value.
        /// </summary>
        const string WindowsLogonMode = @"Windows NT Authentication";

        /// <summary>
        /// Wires the instance to application exit, firm logoff and connection reset events; the
        /// handlers run for the life of the event sources, independent of Dispose.
        /// </summary>
        public MSSQLServerDALPluginDefault()
        {
            FApplication.ExitedInstance += new ResultEventHandler<EventArgs>(FApplication_ExitedInstance);
            FApplication.FirmLoggedOff += new ResultEventHandler<EventArgs>(FApplication_FirmLoggedOff);

            SCDSQLServer.ConnectionResetDone += new EventHandler(_ConnectionResetDone);
        }

        /// <summary>
        /// Clears exclusive limited locks before notifying FDatabase listeners, so anything
        /// reacting to the reset sees the locks already gone; going through LockManager may first
        /// build a fresh manager if the old connection is closed.
        /// </summary>
        private void _ConnectionResetDone(object sender, EventArgs args)
        {
            LockManager.ClearExclusiveLimitedLocks();
            Common.DAL.FDatabase.FireConnectionResetDone();
            
        }

        /// <summary>
        /// Creates the lock manager on first use and replaces it whenever the current one reports
        /// its connection closed, each time bound to the plugin's Connection at that moment.
        /// </summary>
        private MsSqlLockMgr LockManager
        {
            get
            {
                if (m_LockMgr == null || !m_LockMgr.ConnectionOpen)
                {
                    m_LockMgr = new MsSqlLockMgr(Connection);
                }
                return m_LockMgr;
            }
        }

        Dictionary<string, string> m_StoredRequests = new Dictionary<string, string>();

        List<DbType> m_AuxiliaryTablesTypes = new List<DbType>(new DbType[] { DbType.Guid, DbType.Byte, DbType.Int16, DbType.Int32, DbType.String });


        /// <summary>
        /// Occurs when Lorvomex.Common.Application.FApplication changes its IsRunning property to false.       
        /// </summary>
        /// <param name="sender">Lorvomex.Common.Application.FApplication instance.</param>
        /// <param name="args">This event EventArgs.</param>
        IResult FApplication_ExitedInstance(object sender, EventArgs args)
        {
            // The validator produces the result with the handler name as context; a failure while
            // disposing is recorded in that result instead of being thrown back into the event
            // source.
            CResult res = EVRIVIKParamsValidator.Validate(@"MSSQLServerDALPluginDefault.FApplication_ExitedInstance");
            try
            {
                _Dispose();
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            return res;
        }

        /// <summary>
        /// Occurs when Lorvomex.Common.Application.FApplication instance is about to logoff user.
        /// </summary>
        /// <param name="sender">Lorvomex.Common.Application.FApplication instance.</param>
        /// <param name="args">This event EventArgs.</param>               
        IResult FApplication_FirmLoggedOff(object sender, EventArgs args)
        {
            // Logoff only discards the lock manager and leaves connection pools alone; nulling the
            // field makes the next LockManager access build a new one.
            CResult res = EVRIVIKParamsValidator.Validate(@"MSSQLServerDALPluginDefault.FApplication_FirmLoggedOff");

            try
            {
                if (m_LockMgr != null)
                {
                    m_LockMgr.Dispose();
                    m_LockMgr = null;
                }
            }
            catch (Exception e)
            {
                res.Add(e);
            }

            return res;
        }

        /// <summary>
        /// Applies the base parameters first and wraps their result, then discards the lock manager
        /// so the next LockManager access builds it on the connection as configured now; a disposal
        /// failure is added to the same result.
        /// </summary>
        public override IResult SetParameters(DALPluginParameterHolderList plugParams)
        {
            CResult res = new CResult(base.SetParameters(plugParams));
            try
            {
                if (m_LockMgr != null)
                {
                    m_LockMgr.Dispose();
                    m_LockMgr = null;
                }
            }
            catch (Exception e)
            {
                res.Add(e);
            }
            return res;
        }

        /// <summary>
        /// Shared by Dispose and the exit handler; ClearAllPools empties every SqlClient pool in
        /// the process, not just the connections this plugin opened.
        /// </summary>
        private void _Dispose()
        {
            if (m_LockMgr != null)
            {
                m_LockMgr.Dispose();
                m_LockMgr = null;
            }

            SqlConnection.ClearAllPools();
        }

        #region IDisposable Members

        public void Dispose()
        {
            _Dispose();
        }

        #endregion

        #region IDALPlugin Members

        public override string Name
        {
            get { return @"MS SQLServer DAL plugin default"; }
        }

        /// <summary>
        /// Commands served by this plugin implementation.
        /// </summary>
        /// <remarks>Use this as a keys in attributes!</remarks>
        public override IList<string> ServedCommands
        {
            // A new array is allocated on each read, so changes a caller makes to it affect only
            // its own copy; keys must match exactly, including the mix of dotted and undotted
            // forms.
            get
            {
                return new string[]
                {
                    @"EVRIVIKReservedCommandInstallTable",
                    @"EVRIVIKReservedCommandUninstallTable",
                    @"EVRIVIKReservedCommandInstallRelations",
                    @"EVRIVIKReservedCommandUninstallRelations",
                    @"EVRIVIKReservedCommandCreateIndexes",
                    @"EVRIVIKReservedCommandDropIndexes",
                    @"EVRIVIKReservedCommandUpgradeTable",
                    @"EVRIVIKReservedCommandDropPK",
                    @"EVRIVIKReservedCommandDropConstraint",
                    @"EVRIVIKReservedCommandCreatePK",
                    @"EVRIVIKReservedCommandDropDEFAULT",
                    @"EVRIVIKReservedCommandDropView",
                    @"EVRIVIKReservedCommandIsViewInstalled",
                    @"EVRIVIKReservedCommandRenameTable",
                    @"EVRIVIKReservedCommandRenameConstraint",
                    @"EVRIVIKReservedCommandIsTableInstalled",
                    @"EVRIVIKReservedCommandIsTableActual",
                    @"EVRIVIKReservedCommandAreRelationsInstalled",
                    @"EVRIVIKReservedCommandRead",
                    @"EVRIVIKReservedCommandSave",
                    @"EVRIVIKReservedMultiEntityRead",
                    @"EVRIVIKReservedCommandDelete",
                    @"EVRIVIKReservedCommandUpdate",
                    @"EVRIVIKReservedCommandInsert",
                    @"EVRIVIKReservedCommandTruncate",
                    @"EVRIVIKReservedCommandLock",
                    @"EVRIVIKReservedCommandUnLock",
                    @"EVRIVIKReservedCommandGetLocksCount",
                    @"EVRIVIKReservedCommandLockWithLimit",
                    @"EVRIVIKReservedCommandUnLockWithLimit",
                    @"EVRIVIKReservedCommandReleaseAllResources",
                    @"EVRIVIKReservedCommandUpgradeDatabase",
                    @"EVRIVIKReservedCommandSetIdentityOn",
                    @"EVRIVIKReservedCommandSetIdentityOff",
                    @"EVRIVIKReservedCommandStoreRequest",
                    @"EVRIVIKReservedCommandExecuteStoredRequest",
                    @"EVRIVIKReservedCommand.DeclareVariables",
                    @"EVRIVIKReservedCommand.SelectVariables",
                    @"EVRIVIKReservedCommand.AssignVariables",
                    @"EVRIVIKReservedCommands.EmptyCommand",
                    @"EVRIVIKReservedCommand.DeleteAuxiliaryTables",
                    @"EVRIVIKReservedCommand.HistorySupportedOnServerSide",
                    @"EVRIVIKReservedCommand.CreateHistoryTriggerInsert",
                    @"EVRIVIKReservedCommand.CreateHistoryTriggerUpdate",
                    @"EVRIVIKReservedCommand.CreateHistoryTriggerDelete",
                    @"EVRIVIKReservedCommand.CreateShadowTrigger",
                    @"EVRIVIKReservedCommand.DropHistoryTriggers",
                    @"EVRIVIKReservedCommandUnUseMayDeleteFunctions",
                    @"EVRIVIKReservedCommandUseMayDeleteFunctions",
                    @"EVRIVIKReservedCommand.GetServerProperties",
                    @"EVRIVIKReservedCommand.ValidateServerProperties",
                    @"EVRIVIKReservedCommand.GetServerVersion",
                    @"EVRIVIKReservedCommand.GetTime",
                    @"EVRIVIKReservedCommand.GetDatabaseProperties",
                    @"CopyFromTableToTable",
                    @"EVRIVIKReservedCommand.GetDBUserProperties",
                    @"EVRIVIKReservedCommandGetServerLogins",
                    @"EVRIVIKReservedCommandGetServerDatabases",
                    @"GetServerDatabasesForAppOwner",
                    @"GetCompanyShortInfo",
                    @"EVRIVIKReservedCommandInstallServerLogins",
                    @"EVRIVIKReservedCommandInstallServerLoginsAzure",
                    @"SetDatabaseTypeProperty",
                    @"GetServerDatabasesByType",
                    @"EVRIVIKReservedCommandCreateDBUsers",
                    @"EVRIVIKReservedCommandCreateDBUsersAzure",
                    @"EVRIVIKReservedCommandCheckDBExists",
                    @"EVRIVIKReservedCommandCheckDBUser",
                    @"EVRIVIKReservedCommandCheckDBUserAzure",
                    @"EVRIVIKReservedCommandGetIntegratedUserGroups",
                    @"EVRIVIKReservedCommandHasUserRightsToCreateDatabase",
                    @"EVRIVIKReservedCommandHasUserRightsToAddLogins",
                    @"EVRIVIKReservedCommandHasUserRightToJoinDatabase",
                    @"EVRIVIKReservedCommandHasUserRightsToCreateDatabaseAzure",
                    @"EVRIVIKReservedCommandHasUserRightsToAddLoginsAzure",
                    @"EVRIVIKReservedCommandHasUserRightToJoinDatabaseAzure",
                    @"EVRIVIKReservedCommandIsWindowsLogonOnServerEnabled",
                    @"EVRIVIKReservedCommandIsStandardUserLogonOnServerEnabled",
                    @"GetServerDatabasesInformations",
                    @"GenerateDefaultDatabaseIndexesSettings",
                    @"RebuildDatabaseIndexes",
                    @"RebuildTableIndexes",
                    @"UpdateStatisticsForRebuiltIndexesTables",
                    @"GetDatabaseSize",
                    @"GetDatabaseIndexesSettingsTablesNames",
                    @"EnableFilestreamForDatabase",
                    @"GetDatabaseFilestreamPath",
                    @"FixDefaultLanguageForServerLogins",
                    @"IsTableDataChanged",
                    @"EVRIVIKReservedCommandIsAzure",
                    @"CloudCommands.IsAws",
                    @"STEffPerm.AddMissingPermissions",
                    @"STEffPerm.DeleteAllPermissionsFromTargetUser",
                    @"STEffPerm.DownloadPermissionRangeFromTargetUserId",
                    @"STEffPerm.GrantAccessPermissionsToUser",
                    @"STEffPerm.GenericSelect",
                    @"STEffPerm.GenericInsert"
                };
            }
        }
        #endregion

        #region DB Object and Installation properties

        /// <summary>
        /// Named SQL parameters for user and admin credentials and their FixAlien flags; the
        /// leading @ is part of each name.
        /// </summary>
        const string PN_UserLogin = @"@UserLogin";
        const string PN_UserPwd = @"@UserPwd";
        const string PN_FixAlienUser = @"@FixAlienUser";

        const string PN_AdminLogin = @"@AdminLogin";
        const string PN_AdminPwd = @"@AdminPwd";
        const string PN_FixAlienAdmin = @"@FixAlienAdmin";

        const string VAR_PREFIX = @"";
        #endregion

        #region Public methods

        #region Implementation of IDALPlugin

        /// <summary>
        /// Falls back to MakeSelectCmd only when the base call succeeds and leaves cmd null; any
        /// exception is stored in the result and cmd is set to null.
        /// </summary>
        public override IResult GetSelectCommand(IDALInternalRequest req, out DbCommand cmd)
        {
            CResult res = new CResult(Resource.GetSelectCommand);

            try
            {
                res.Check(base.GetSelectCommand(req, out cmd));

                // CResult converts to false when it holds an error, so either a base failure or a
                // base-built command ends the method here.
                if (!res || cmd != null)
                    return res; // there is an cmd already ready for use, or there was formated result;

                cmd = MakeSelectCmd(req);
            }
            catch (Exception e)
            {
                res.Add(e);
                cmd = null;
            }

            return res;
        }

        /// <summary>
        /// With a DataTable on the request the text comes from the command builder; without one
        /// MakeUpdateCmd builds the command from the request itself.
        /// </summary>
        public override IResult GetUpdateCommand(IDALInternalRequest req, out DbCommand cmd)
        {
            CResult res = new CResult(Resource.GetUpdateCommand);

            try
            {
                res.Check(base.GetUpdateCommand(req, out cmd));

                if (!res || cmd != null)
                    return res; // there is an cmd already ready for use

                if (req.ActReference != null)
                {
                    DALSqlCommandBuilder cb = new DALSqlCommandBuilder(req.ActReference, GetLastOpenedConnection(req), FullTableNaming(req.ActReference));
                    cb.ConflictOption = ConflictOption.OverwriteChanges;

                    // The builder is disposed right after the command is taken from it; the
                    // command keeps its own text and parameters.
                    cmd = cb.GetUpdateCommand(true);
                    cb.Dispose();

                    // Both maps output parameters and the first returned row back into the DataRow
                    // after the update runs.
                    cmd.UpdatedRowSource = UpdateRowSource.Both;

                    StringBuilder sb = new StringBuilder();

                    // The context info statement must come first, so it is written to the builder
                    // before the generated text is appended and the result replaces CommandText.
                    AppendContextInfoSettingStatement(sb, req.ActReference);

                    sb.Append(cmd.CommandText);

                    cmd.CommandText = sb.ToString();
                }
                else
                {
                    cmd = MakeUpdateCmd(req);
                }
            }
            catch (Exception e)
            {
                res.Add(e);
                cmd = null;
            }
            return res;
        }

        /// <summary>
        /// Chooses among three insert forms: an explicit identity insert when the single
        /// autoincrement key carries INSERT_IDENTITY, an insert followed by a SELECT that returns
        /// the new key, or the plain builder text with nothing read back.
        /// </summary>
        public override IResult GetInsertCommand(IDALInternalRequest req, out DbCommand cmdIns)
        {
            CResult res = new CResult(Resource.GetInsertCommand);

            try
            {
                res.Check(base.GetInsertCommand(req, out cmdIns));

                if (!res || cmdIns != null)
                    return res;

                if (req.ActReference != null)
                {
                    // True when the IgnoreIdentityColumnsOnInsert bit is set in the request's
                    // result modifiers.
                    bool ignoreIdentitiesOnInsert = (req.ResultModifier & ResultSetModifiers.IgnoreIdentityColumnsOnInsert) != 0;

                    DALSqlCommandBuilder cb = new DALSqlCommandBuilder(req.ActReference, GetLastOpenedConnection(req), FullTableNaming(req.ActReference));
                    // Passing true names parameters after their columns; the branches below rely
                    // on that by referencing @ColumnName directly.
                    cmdIns = cb.GetInsertCommand(true);
                    cb.Dispose();

                    // append context info setting statement
                    StringBuilder sb = new StringBuilder();

                    AppendContextInfoSettingStatement(sb, req.ActReference);

                    // Only a table with exactly one primary-key column gets identity handling;
                    // composite keys, tables without a key and requests with the ignore flag take
                    // the plain path at the end.
                    if (req.ActReference.PrimaryKey.Length == 1 && !ignoreIdentitiesOnInsert)
                    {
                        DataColumn dc = req.ActReference.PrimaryKey[0];

                        if (dc.AutoIncrement)
                        {

                            // The INSERT_IDENTITY extended property on the key column marks that
                            // its value is supplied by the caller instead of generated by the
                            // server.
                            if (req.ActReference.PrimaryKey[0].ExtendedProperties.ContainsKey(@"INSERT_IDENTITY"))
                            {
                                /* something like.. this is needed for importing (and only restricted usage for other columns than pkSQ)
                                 * set identity_insert tJob on; 
                                 * insert into tJob (idJob,nVal1) values(@idjob,@nvalid); 
                                 * set identity_insert tJob off
                                 */

                                SqlParameter insert_identity = new SqlParameter();
                                String statement = cmdIns.CommandText;                               
                                
                                // Nothing is read back because the key value is sent, not
                                // generated.
                                cmdIns.UpdatedRowSource = UpdateRowSource.None;
                                statement = EVRIVIKUtility.FormatString(@"SET IDENTITY_INSERT {0} ON; ", FullTableNaming(dc.Table)) + statement;
                                // Inserts the key column after the first "(" and its parameter
                                // after the first "VALUES ("; with key idJob and builder text
                                // INSERT INTO T (A) VALUES (@A), the result is INSERT INTO T
                                // (idJob, A) VALUES (@idJob, @A), wrapped in the identity ON and
                                // OFF statements, so neither the prefix nor the table name may
                                // contain those markers earlier.
                                statement = statement.Insert(statement.IndexOf(@"(", 0) + 1, ColumnNaming(dc.ColumnName) + @", ");
                                statement = statement.Insert(statement.IndexOf(@"VALUES (", 0) + @"VALUES (".Length, @"@" + dc.ColumnName + @", ");
                                statement += EVRIVIKUtility.FormatString(@"; SET IDENTITY_INSERT {0} OFF", FullTableNaming(dc.Table));
                                sb.Append(statement);

                                // The key parameter is sent as a 4-byte Int32 and, through
                                // SourceColumn, takes its value from each row's key column.
                                insert_identity.DbType = System.Data.DbType.Int32;
                                insert_identity.Size = 4;
                                insert_identity.Direction = ParameterDirection.Input;
                                insert_identity.ParameterName = @"@" + dc.ColumnName;
                                insert_identity.SourceColumn = dc.ColumnName;
                                insert_identity.SourceVersion = DataRowVersion.Default;

                                cmdIns.Parameters.Add(insert_identity);
                            }
                            else
                            {
                                if (ignoreIdentitiesOnInsert)
                                {
                                    sb.Append(cmdIns.CommandText);
                                }
                                else
                                {

                                    // seek unique constraints (mirror-server)
                                    UniqueConstraint guidConstraint = null;
                                    Guid mirrorId = Guid.Empty;
                                    // The mirror GUID is read from session data only when the
                                    // session carries common data; otherwise it stays Guid.Empty
                                    // and the GUID lookup is skipped.
                                    if (FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.WithCommonData)
                                    {
                                        mirrorId = FCommonServer.CurrentSession.GetData<Guid>("mirrorDBGuid", Guid.Empty);
                                    }

                                    if (mirrorId != Guid.Empty)     // we found our mirrorguid in the sessiondata. adding entry is done by trigger, thats why we need an unique constraint to search for identity there
                                    {
                                        // Takes the first unique constraint over a single Guid
                                        // column whose AutoIncrementSeed is 0; later matching
                                        // constraints are ignored.
                                        foreach (Constraint constraint in req.ActReference.Constraints)
                                        {
                                            UniqueConstraint uniqueConstraint = constraint as UniqueConstraint;
                                            if (uniqueConstraint != null && uniqueConstraint.Columns.Length == 1 && uniqueConstraint.Columns[0].DataType == typeof(Guid) &&
                                                uniqueConstraint.Columns[0].AutoIncrementSeed == 0)
                                            {
                                                guidConstraint = uniqueConstraint;
                                                break;
                                            }
                                        }
                                    }
                                    if (guidConstraint != null)
                                    {
                                        // For key idJob and GUID column gJob this appends SELECT
                                        // idJob FROM table WHERE gJob=@gJob, finding the new row
                                        // by the GUID just sent in the insert, with names passed
                                        // through ColumnNaming and FullTableNaming.
                                        sb.Append(EVRIVIKUtility.FormatString(@"{0}
SELECT {1} FROM {2} WHERE {3}=@{4}",
                                                                            cmdIns.CommandText,
                                                                            ColumnNaming(req.ActReference.PrimaryKey[0].ColumnName),
                                                                            FullTableNaming(req.ActReference),
                                                                            ColumnNaming(guidConstraint.Columns[0].ColumnName),
                                                                            guidConstraint.Columns[0].ColumnName));
                                    }
                                    else
                                    {
                                        // big contra for the mssql ire subsystem: do not return the identity if any after triggers are defined on this table!
                                        sb.Append(EVRIVIKUtility.FormatString(@"{0}
SELECT @@IDENTITY AS {1}",
                                                                            cmdIns.CommandText,
                                                                            ColumnNaming(req.ActReference.PrimaryKey[0].ColumnName)));
                                    }
                                }
                                // The first row returned by the trailing SELECT is copied into the
                                // DataRow, filling in the server-generated key.
                                cmdIns.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;
                            }
                        }
                        else
                        {
                            // A single key column that is not autoincrement needs no read-back, so
                            // the builder text is used as is.
                            sb.Append(cmdIns.CommandText);
                            cmdIns.UpdatedRowSource = UpdateRowSource.None;
                        }
                    }
                    else
                    {
                        sb.Append(cmdIns.CommandText);
                        cmdIns.UpdatedRowSource = UpdateRowSource.None;
                    }


                    cmdIns.CommandText = sb.ToString();
                }
                else
                {
                    // Without a DataTable the command is built entirely from the request by
                    // MakeInsertCmd.
                    cmdIns = MakeInsertCmd(req);
                }
            }
            catch (Exception e)
            {
                res.Add(e);
                cmdIns = null;
            }
            return res;
        }

        /// <summary>
        /// Follows the same order as GetUpdateCommand: base first, then the command builder when a
        /// DataTable is present, else MakeDeleteCmd.
        /// </summary>
        public override IResult GetDeleteCommand(IDALInternalRequest req, out DbCommand cmd)
        {
            CResult res = new CResult(Resource.GetDeleteCommand);

            try
            {
                res.Check(base.GetDeleteCommand(req, out cmd));

                if (!res || cmd != null)
                    return res;

                if (req.ActReference != null)
                {
                    DALSqlCommandBuilder cb = new DALSqlCommandBuilder(req.ActReference, GetLastOpenedConnection(req), FullTableNaming(req.ActReference));
                    cb.ConflictOption = ConflictOption.OverwriteChanges;

                    cmd = cb.GetDeleteCommand(true);
                    cb.Dispose();

                    // Both lets any output parameters or returned row be applied back to the row
                    // after the delete runs.
                    cmd.UpdatedRowSource = UpdateRowSource.Both;

                    StringBuilder sb = new StringBuilder();

                    AppendContextInfoSettingStatement(sb, req.ActReference);

                    sb.Append(cmd.CommandText);

                    cmd.CommandText = sb.ToString();
                }
                else
                {
                    cmd = MakeDeleteCmd(req);
                }
            }
            catch (Exception e)
            {
                res.Add(e);
                cmd = null;
            }
            return res;
        }
        #endregion
        #endregion

        #region Private methods
        #region Command makers


        /// <summary>
        /// Prepares update text based on this DALRequest.ExpectedChanges. 
        /// </summary>
        /// <param name="data">Request describing the update.</param>
        /// <param name="cmdText">Resulting text.</param>
        IResult UpdateCommand(IDALInternalRequest data, out string cmdText)
        {
            // Builds UPDATE alias SET ... FROM ... WHERE ..., the T-SQL form that lets the target
            // be named by its alias and joined to the other tables from _getTableList; that list
            // is fetched before the try, so a failure there is thrown rather than recorded in the
            // result.
            CResult res = new CResult(Resource.GetUpdateCommand);
            DataTable table = data.ActReference;
            List<DataTable> tableList = _getTableList(data);

            try
            {
                StringBuilder sb = new StringBuilder();

                AppendContextInfoSettingStatement(sb, data.ActReference);

                sb.Append(@"UPDATE ");

                sb.Append(TableAlias(data, table));

                sb.Append(PrepareSet(data));

                sb.Append(PrepareFrom(data, tableList));

                sb.Append(PrepareWhere(data, true));

                cmdText = sb.ToString();
            }
            catch (Exception e)
            {
                res.Add(e);
                cmdText = null;
            }

            return res;
        }

        /// <summary>
        /// Prepares delete text based on this DALRequest.ExpectedChanges. 
        /// </summary>
        /// <param name="data">Request describing the delete.</param>
        /// <param name="cmdText">Resulting text.</param>
        IResult DeleteCommand(IDALInternalRequest data, out string cmdText)
        {
            CResult res = new CResult(Resource.GetDeleteCommand);
            DataTable table = data.ActReference;

            try
            {

                StringBuilder sb = new StringBuilder();

                AppendContextInfoSettingStatement(sb, data.ActReference);

                sb.Append(@"DELETE ");

                // With foreign-key joins the statement is DELETE table followed by the FROM and
                // joins from PrepareFrom, letting rows be chosen through the joined tables.
                if ((data.Fk != null) && (data.Fk.Count > 0))
                {
                    sb.Append(FullTableNaming(table));

                    // add "INNER JOIN" and "WHERE" clause with joins first
                    List<DataTable> tableList = _getTableList(data);
                    sb.Append(PrepareFrom(data, tableList));
                    sb.Append(PrepareWhere(data, false));
                }
                else
                {
                    sb.Append(@" FROM ");
                    sb.Append(FullTableNaming(table)); // no aliasing, no reason to waste effort

                    // The plain form uses the table name without an alias, so both alias maps on
                    // the request are emptied before PrepareWhere runs; this changes the request
                    // itself for any later use.
                    data.TableAliasName.Clear();
                    data.TableNameForAlias.Clear();

                    // use normal Where clause
                    sb.Append(PrepareWhere(data, true));

                }

                cmdText = sb.ToString();
            }
            catch (Exception e)
            {
                res.Add(e);
                cmdText = null;
            }
            return res;
        }

        /// <summary>
        /// Produces the context info statement followed by TRUNCATE TABLE and the full table name;
        /// there is no WHERE, so every row of the table is removed.
        /// </summary>
        IResult GetTruncateCommand(IDALInternalRequest data, out string cmdText)
        {
            CResult res = new CResult(Resource.GetTruncateCommand);
            DataTable table = data.ActReference;

            try
            {
                StringBuilder sb = new StringBuilder();

                AppendContextInfoSettingStatement(sb, data.ActReference);
                sb.Append(@"TRUNCATE TABLE ");
                sb.Append(FullTableNaming(table));

                cmdText = sb.ToString();
            }
            catch (Exception e)
            {
                res.Add(e);
                cmdText = null;
            }

            return res;
        }

        /// <summary>
        /// Builds INSERT INTO target (columns) SELECT values FROM ... WHERE ..., copying rows
        /// chosen through the request's joins; the target table is taken from the first insert
        /// item's column, not from ActReference.
        /// </summary>
        IResult InsertCommand(IDALInternalRequest data, out string cmdText)
        {
            CResult res = new CResult(Resource.GetUpdateCommand);
            DataTable table = data.ActReference;
            List<DataTable> tableList = _getTableList(data);
            cmdText = string.Empty;

            try
            {
                // With no insert items the method returns the untouched result and an empty
                // cmdText, so callers must check the text as well as the result.
                if (data.InsertItems == null || data.InsertItems.Count == 0) // cannot make this:(
                    return res;

                StringBuilder sb = new StringBuilder();

                AppendContextInfoSettingStatement(sb, data.ActReference);
                sb.Append(@"INSERT INTO ");
                sb.Append(FullTableNaming(data.InsertItems[0].Column.Table));
                sb.Append(PrepareInsert(data));
                sb.Append(@" SELECT ");
                sb.Append(PrepareInsertValues(data));
                sb.Append(PrepareFrom(data, tableList));
                sb.Append(PrepareWhere(data, true));

                cmdText = sb.ToString();
            }
            catch (Exception e)
            {
                res.Add(e);
                cmdText = null;
            }

            return res;
        }
        #endregion

        #endregion
    }
}
