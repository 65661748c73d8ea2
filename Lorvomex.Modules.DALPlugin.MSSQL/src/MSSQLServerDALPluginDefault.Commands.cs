/*
 * Maps each named request command to the work that serves it on SQL Server, and exposes a few
 * helpers for server time, identity insert and server properties. GetCommand first lets the base
 * plugin try the request, then runs the command's branch: it either builds SQL text for the caller
 * to execute or does the work at once and reports it as already executed. When text is produced,
 * it is wrapped in a SqlCommand on the SA connection or the normal connection, depending on
 * whether the command touches the table definition. Property and version queries open their own
 * connection scoped by SqlConnectionInTransClose.
 */
using System.Collections.Generic;
namespace Lorvomex.Modules.DALPlugin.MSSQL
{
    using System;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Text;

    using Lorvomex.Common.Defs;
    using Lorvomex.Common.DAL;
    using System.Data;
    using Lorvomex.Common.Resources;
    using Lorvomex.Common.Users;

    /// <remarks>For clients of Lorvomex cloud database plugin must be abstracted from version of MS SQL server plugin.</remarks>
    public partial class MSSQLServerDALPluginDefault : MSSQLServerDALPluginBase, IDisposable
    {
        /// <summary>
        /// Metoda służy do tworzenia poleceń wewnątrz protala i pomocnicze. 
        /// </summary>
        private object GetGenericSelectForCommand(DALParameterCollection dp)
        {
            // The caller's identity comes from the login service; it feeds the admin-role check
            // that gates every generic select.
            IIdentifier uId = null;
            FLoginService.GetCurrentUserId(out uId);

            // Filled by FRoles.HasAdminRole for the current user id; false means no query is run
            // at all.
            bool hasAdminRole;
            FRoles.HasAdminRole(uId, out hasAdminRole);

            // Non-admins get null rather than an exception. GetCommand turns that null into a "no
            // admin role" DALException. Because this check comes first, a non-admin asking for an
            // unregistered return type also gets the admin error, not the ArgumentException.
            if (!hasAdminRole)
            {
                return null;
            }

            // The @ReturnType value is upper-cased before matching, so "IntString" and "intstring"
            // both pick the INTSTRING branch. The tuple element types chosen here become the
            // generic argument of GetGenericFromTable.
            switch (((DALParameter)dp["@ReturnType"]).Value.ToString().ToUpper())
            {
                // Rows are read as (int id, string Name) pairs.
                case "INTSTRING":
                    return GetGenericFromTable<(int id, string Name)>(dp);
                // Rows carry two integer keys plus a name.
                case "INTINTSTRING":
                    return GetGenericFromTable<(int id, int id2, string Name)>(dp); // Na potrzeby forwanrdowania poleceń ogólnych w EPP -> TypyWyposażenia
                // An unregistered return type throws; GetCommand's catch adds this exception to
                // its result instead of letting it escape.
                default:
                    throw new ArgumentException("Generic command return type has been not registered.");
            }
        }

        public override IResult GetCommand(IDALInternalRequest req, out DbCommand cmd,
            out CommandExecution exec, out bool closeConnection)
        {
            // The result is named after the command so that errors added later can be traced to
            // it.
            CResult rr = CResult.New(Resource.GetCommand, req.Command);

            // The out values are set before the try block, so a caller gets no command, Unknown
            // execution and a closed connection if anything throws.
            cmd = null;
            exec = CommandExecution.Unknown;
            closeConnection = true;

            // Every branch below either fills cmdText for a command built at the end, or does its
            // work itself and sets exec to AlreadyExecuted.
            try
            {
                bool refTable = false;
                string cmdText = null;
                DataTable dt = req.ActReference;
                DALParameterCollection dp = req.Parameters;

                // The base plugin gets the first chance at the request and may fill cmd, exec and
                // closeConnection itself.
                rr.Check(base.GetCommand(req, out cmd, out exec, out closeConnection));

                // Returns without running the switch when the base call failed (rr converts to
                // false), already built a command, or already executed the work. Only requests the
                // base left untouched fall through.
                if ((!(bool)rr) || (cmd != null) || (exec == CommandExecution.AlreadyExecuted))
                    return rr;

                // Defaults for this plugin's branches: no text yet, run as a non-query, close the
                // connection afterwards. Branches override exec only when they differ.
                cmdText = null;
                exec = CommandExecution.NonQuery;
                closeConnection = true;

                // refTable marks commands that change or inspect table structure. It selects the
                // SA connection and blocks the command on a dummy database at the end of this
                // method.
                switch (req.Command)
                {
                    // HISTORY
                    case "EVRIVIKReservedCommand.HistorySupportedOnServerSide":
                        {
                            // For MS SQL there is only client side history support
                            exec = CommandExecution.Unknown;
                        }
                        // No text is produced and exec is Unknown, so no command is built and the
                        // caller sees that history is not handled on the server.
                        break;

                    // The three trigger kinds (insert, update, delete) share
                    // CreateHistoryTriggerCommand and differ only in the event name passed. Each
                    // runs on the SA connection because refTable is set.
                    case "EVRIVIKReservedCommand.CreateHistoryTriggerInsert":
                        {
                            rr.Check(CreateHistoryTriggerCommand("insert", req, out cmdText));

                            exec = CommandExecution.NonQuery;
                            refTable = true;
                        }
                        break;

                    case "EVRIVIKReservedCommand.CreateHistoryTriggerUpdate":
                        {
                            rr.Check(CreateHistoryTriggerCommand("update", req, out cmdText));

                            exec = CommandExecution.NonQuery;
                            refTable = true;
                        }
                        break;

                    case "EVRIVIKReservedCommand.CreateHistoryTriggerDelete":
                        {
                            rr.Check(CreateHistoryTriggerCommand("delete", req, out cmdText));

                            exec = CommandExecution.NonQuery;
                            refTable = true;
                        }
                        break;

                    // All history triggers of the referenced table are dropped by a single
                    // generated statement.
                    case "EVRIVIKReservedCommand.DropHistoryTriggers":
                        {
                            rr.Check(DropHistoryTriggerCommand(req, out cmdText));

                            exec = CommandExecution.NonQuery;
                            refTable = true;
                        }
                        break;

                    // exec stays NonQuery from the defaults above; only refTable is set.
                    case "EVRIVIKReservedCommand.CreateShadowTrigger":
                        {
                            rr.Check(CreateShadowTriggerCommand(req, out cmdText));
                            refTable = true;
                        }
                        break;

                    // This branch and the next run their trigger work directly against
                    // req.ActReference, so no text is returned and the null cmdText skips command
                    // creation.
                    case "EVRIVIKReservedCommandUnUseMayDeleteFunctions":
                        {
                            rr.Check(DropTriggerIOD(req.ActReference));

                            exec = CommandExecution.AlreadyExecuted;
                            cmdText = null;
                        }
                        break;

                    case "EVRIVIKReservedCommandUseMayDeleteFunctions":
                        {
                            rr.Check(CreateTriggerIOD(req.ActReference));

                            exec = CommandExecution.AlreadyExecuted;
                            cmdText = null;
                        }
                        break;

                    // Exec_CopyTables receives the whole request and performs the copy itself.
                    case "CopyFromTableToTable":
                        {
                            rr.Check(Exec_CopyTables(req));

                            exec = CommandExecution.AlreadyExecuted;
                            cmdText = null;
                        }
                        break;

                    // The login install cases and the rights checks below differ only in the
                    // helper they call. The Azure variants use separate helpers, and every branch
                    // reports AlreadyExecuted.
                    case "EVRIVIKReservedCommandInstallServerLogins":
                        {
                            rr.Check(InstallServerLogins(dp));
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    case "EVRIVIKReservedCommandInstallServerLoginsAzure":
                        {
                            rr.Check(InstallServerLoginsAzure(dp));
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    // Query-style branches store their answer in rr.ResultData under a fixed key;
                    // the caller reads it from there, since no command is returned.
                    case "EVRIVIKReservedCommandGetServerLogins":
                        {
                            rr.ResultData.Add("ServerLogins", GetServerLogins());
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    case "EVRIVIKReservedCommandGetIntegratedUserGroups":
                        {
                            var userGroups = GetIntegratedUserGroups();
                            rr.ResultData.Add("UserGroups", userGroups);
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    // The boolean from the out parameter is stored in ResultData even if the
                    // helper's result reported an error.
                    case "EVRIVIKReservedCommandIsWindowsLogonOnServerEnabled":
                        {
                            rr.Check(IsWindowsLogonOnServerEnabled(out bool isWindowsLogonOnServerEnabled));
                            rr.ResultData.Add("IsWindowsLogonOnServerEnabled", isWindowsLogonOnServerEnabled);
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    case "EVRIVIKReservedCommandIsStandardUserLogonOnServerEnabled":
                        {
                            rr.Check(IsStandardUserLogonOnServerEnabled(out bool isStandardUserLogonOnServerEnabled));
                            rr.ResultData.Add("IsStandardUserLogonOnServerEnabled", isStandardUserLogonOnServerEnabled);
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    case "EVRIVIKReservedCommandHasUserRightsToCreateDatabase":
                        {
                            rr.Check(HasUserRightsToCreateDatabase(dp, out bool hasUserRights));
                            rr.ResultData.Add("HasUserRightsToCreateDatabase", hasUserRights);
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    case "EVRIVIKReservedCommandHasUserRightsToCreateDatabaseAzure":
                        {
                            rr.Check(HasUserRightsToCreateDatabaseAzure(dp, out bool hasUserRights));
                            rr.ResultData.Add("HasUserRightsToCreateDatabaseAzure", hasUserRights);
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    case "EVRIVIKReservedCommandHasUserRightToJoinDatabase":
                        {
                            rr.Check(HasUserRightsToJoinDatabase(dp, out bool hasUserRights));
                            rr.ResultData.Add("HasUserRightsToJoinDatabase", hasUserRights);
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    case "EVRIVIKReservedCommandHasUserRightToJoinDatabaseAzure":
                        {
                            rr.Check(HasUserRightsToJoinDatabaseAzure(dp, out bool hasUserRights));
                            rr.ResultData.Add("HasUserRightsToJoinDatabaseAzure", hasUserRights);
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    case "EVRIVIKReservedCommandHasUserRightsToAddLogins":
                        {
                            rr.Check(HasUserRightsToAddLogins(dp, out bool hasUserRights));
                            rr.ResultData.Add("HasUserRightsToAddLogins", hasUserRights);
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    case "EVRIVIKReservedCommandHasUserRightsToAddLoginsAzure":
                        {
                            rr.Check(HasUserRightsToAddLoginsAzure(dp, out bool hasUserRights));
                            rr.ResultData.Add("HasUserRightsToAddLoginsAzure", hasUserRights);
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    // The database-listing branches differ in scope: the whole server, the app
                    // owner given in dp, or a database type given in dp.
                    case "EVRIVIKReservedCommandGetServerDatabases":
                        {
                            var databases = GetServerDatabases();
                            rr.ResultData.Add("ServerDatabases", databases);
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    case "GetServerDatabasesForAppOwner":
                        {
                            var databases = GetServerDatabasesForAppOwner(dp);
                            rr.ResultData.Add("ServerDatabasesForAppOwner", databases);
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    case "GetServerDatabasesByType":
                        {
                            var databases = GetServerDatabasesByType(dp);
                            rr.ResultData.Add("ServerDatabasesByType", databases);
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    case "GetCompanyShortInfo":
                        {
                            var databases = GetCompanyShortInfo(dp);
                            rr.ResultData.Add("GetCompanyShortInfo", databases);
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    case "EVRIVIKReservedCommandCreateDBUsers":
                        {
                            rr.Check(CreateDBUsers(dp));
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    case "EVRIVIKReservedCommandCreateDBUsersAzure":
                        {
                            rr.Check(CreateDBUsersAzure(dp));
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    case "EVRIVIKReservedCommandCheckDBExists":
                        {
                            rr.Check(CheckDBExists(dp, out bool exists));
                            rr.ResultData.Add("CheckDBExists", exists);
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    case "EVRIVIKReservedCommandCheckDBUser":
                        {
                            rr.Check(CheckDBUser(dp, out bool exists));
                            rr.ResultData.Add("CheckDBUser", exists);
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    case "EVRIVIKReservedCommandCheckDBUserAzure":
                        {
                            rr.Check(CheckDBUserAzure(dp, out bool exists));
                            rr.ResultData.Add("CheckDBUser", exists);
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    // This value goes through rr.Add with a name instead of ResultData.Add.
                    case "SetDatabaseTypeProperty":
                        {
                            rr.Add("SageDatabaseType", SetDatabaseType(dp));
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    case "GetServerDatabasesInformations":
                        {
                            var databases = GetServerDatabasesInformations(dp);
                            rr.ResultData.Add("ServerDatabasesInformations", databases);
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    case "GenerateDefaultDatabaseIndexesSettings":
                        {
                            rr.Check(GenerateDefaultDatabaseIndexesSettings(dp));
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    case "RebuildDatabaseIndexes":
                        {
                            rr.Check(RebuildDatabaseIndexes(dp));
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    case "RebuildTableIndexes":
                        {
                            rr.Check(RebuildTableIndexes(dp));
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    case "UpdateStatisticsForRebuiltIndexesTables":
                        {
                            rr.Check(UpdateStatisticsForRebuiltIndexesTables(dp));
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    case "GetDatabaseSize":
                        {
                            var databaseSize = GetDatabaseSize();
                            rr.ResultData.Add("DatabaseSize", databaseSize);
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    case "GetDatabaseIndexesSettingsTablesNames":
                        {
                            var tableNames = GetDatabaseTablesNamesWithDeterminedIndexesSettings();
                            rr.ResultData.Add("DatabaseTablesNamesWithDeterminedIndexesSettings", tableNames);
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    // The helper's result is passed straight to rr.Add without a key.
                    case "EnableFilestreamForDatabase":
                        {
                            rr.Add(EnableFilestreamForDatabase(dp));
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    case "GetDatabaseFilestreamPath":
                        {
                            rr.Add("PhysicalPath", GetDatabaseFilestreamPath());
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    case "FixDefaultLanguageForServerLogins":
                        {
                            rr.Add("PhysicalPath", FixDefaultLanguageForServerLogins(dp));
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    // The change flag is published under the command's own name.
                    case "IsTableDataChanged":
                        {
                            rr.Check(IsTableDataChanged(dp, out bool result));
                            rr.ResultData.Add("IsTableDataChanged", result);

                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    // Primary-key changes build text from the referenced DataTable alone and run
                    // on the SA connection.
                    case "EVRIVIKReservedCommandDropPK":
                        {
                            rr.Check(this.DropPK(dt, out cmdText));

                            refTable = true;
                        }
                        break;

                    case "EVRIVIKReservedCommandCreatePK":
                        {
                            rr.Check(this.CreatePK(dt, out cmdText));

                            refTable = true;
                        }
                        break;
                    case "EVRIVIKReservedCommandDelete":
                        {
                            rr.Check(this.DeleteCommand(req, out cmdText));

                            refTable = true;
                        }
                        break;
                    // Unlike delete, update and insert, truncate leaves refTable false, so it runs
                    // on the normal connection and is not blocked on a dummy database.
                    case "EVRIVIKReservedCommandTruncate":
                        {
                            rr.Check(this.GetTruncateCommand(req, out cmdText));
                        }
                        break;

                    case "EVRIVIKReservedCommandUpdate":
                        {
                            rr.Check(this.UpdateCommand(req, out cmdText));

                            refTable = true;
                        }
                        break;

                    case "EVRIVIKReservedCommandInsert":
                        {
                            rr.Check(this.InsertCommand(req, out cmdText));

                            refTable = true;
                        }
                        break;
                    // Permission maintenance works only from values in dp and finishes inside the
                    // helper.
                    case "STEffPerm.AddMissingPermissions":
                        {
                            rr.Check(AddPermissions(dp));
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    case "STEffPerm.DeleteAllPermissionsFromTargetUser":
                        {
                            rr.Check(DeletePermissions(dp));
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    case "STEffPerm.DownloadPermissionRangeFromTargetUserId":
                        {
                            var lpm = DownloadPermissionRangeFromTargetUserId(dp);
                            rr.ResultData.Add("PermissionRange", lpm);
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    case "STEffPerm.GrantAccessPermissionsToUser":
                        {
                            rr.Check(GrantAccessToSinglePermissionToUser(dp));
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    // Both cloud checks report under keys with a "CloudCommands." prefix, although
                    // only the AWS case uses that prefix in its command name.
                    case "CloudCommands.IsAws":
                        {
                            var isAws = GetIsAwsCommand();
                            rr.ResultData.Add("CloudCommands.IsAws", isAws);
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    case "EVRIVIKReservedCommandIsAzure":
                        {
                            var isAzure = GetIsAzureCommand();
                            rr.ResultData.Add("CloudCommands.IsAzure", isAzure);
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    // Lock, unlock and count helpers run immediately; cmdText is reset explicitly
                    // so no command is built.
                    case "EVRIVIKReservedCommandLock":
                        {
                            rr.Check(LockResource(dp));

                            cmdText = null;
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;

                    case "EVRIVIKReservedCommandUnLock":
                        {
                            rr.Check(UnLockResource(dp));

                            cmdText = null;
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;

                    case "EVRIVIKReservedCommandGetLocksCount":
                        {
                            rr.Check(GetResourceLocksCount(dp));

                            cmdText = null;
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;

                    // The limited variants go through LockManager rather than the plugin's own
                    // lock helpers.
                    case "EVRIVIKReservedCommandLockWithLimit":
                        {
                            rr.Check(LockManager.GetExclusiveResourceLockWithLimit(dp));

                            cmdText = null;
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;

                    case "EVRIVIKReservedCommandUnLockWithLimit":
                        {
                            rr.Check(LockManager.ReleaseExclusiveResourceLockWithLimit(dp));

                            cmdText = null;
                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;

                    // Identity insert on or off is built as text for the referenced table and runs
                    // on the SA connection.
                    case "EVRIVIKReservedCommandSetIdentityOn":
                        {
                            rr.Check(this.SetIdentityOn(dt, out cmdText));

                            refTable = true;
                        }
                        break;

                    case "EVRIVIKReservedCommandSetIdentityOff":
                        {
                            rr.Check(this.SetIdentityOff(dt, out cmdText));

                            refTable = true;
                        }
                        break;

                    // Install and uninstall text is generated from the DataTable schema in dt.
                    case "EVRIVIKReservedCommandInstallTable":
                        {
                            rr.Check(InstallTable(dt, out cmdText));
                            refTable = true;
                        }
                        break;

                    case "EVRIVIKReservedCommandUninstallTable":
                        {
                            rr.Check(UnInstallTable(dt, out cmdText));
                            refTable = true;
                        }
                        break;

                    // A scalar read of the server clock. refTable is false, so it uses the normal
                    // connection and is allowed on a dummy database.
                    case "EVRIVIKReservedCommand.GetTime":
                        {
                            rr.Check(this.GetTime(dt, out cmdText));

                            exec = CommandExecution.Scalar;
                            refTable = false;
                        }
                        break;

                    case "EVRIVIKReservedCommandInstallRelations":
                        {
                            rr.Check(InstallRelations(dt, out cmdText));

                            refTable = true;
                        }
                        break;

                    case "EVRIVIKReservedCommandUninstallRelations":
                        {
                            rr.Check(UnInstallRelations(dt, out cmdText));

                            refTable = true;
                        }
                        break;

                    // Index creation and removal run inside the helpers, so nothing is left for
                    // the caller to execute.
                    case "EVRIVIKReservedCommandCreateIndexes":
                        {
                            rr.Check(CreateIndexes(dt));

                            exec = CommandExecution.AlreadyExecuted;
                            cmdText = null;
                        }
                        break;

                    case "EVRIVIKReservedCommandDropIndexes":
                        {
                            rr.Check(DropIndexes(dt));

                            exec = CommandExecution.AlreadyExecuted;
                            cmdText = null;
                        }
                        break;

                    // The check is returned as a scalar query that the caller runs on the SA
                    // connection.
                    case "EVRIVIKReservedCommandIsTableActual":
                        {
                            rr.Check(IsTableActual(dt, out cmdText));

                            refTable = true;
                            exec = CommandExecution.Scalar;
                        }
                        break;

                    case "EVRIVIKReservedCommandIsViewInstalled":
                        {
                            rr.Check(IsViewInstalled(req, out cmdText));

                            // A successful check that produces no text returns here with cmd still
                            // null, skipping the scalar setup below.
                            if (rr.Success && String.IsNullOrEmpty(cmdText))
                                return rr;

                            refTable = true;
                            exec = CommandExecution.Scalar;
                        }
                        break;

                    case "EVRIVIKReservedCommandIsTableInstalled":
                        {
                            rr.Check(IsTableInstalled(dt, out cmdText));

                            exec = CommandExecution.Scalar;
                            refTable = true;
                        }
                        break;

                    case "EVRIVIKReservedCommandAreRelationsInstalled":
                        {
                            rr.Check(AreRelationsInstalled(dt, out cmdText));

                            exec = CommandExecution.Scalar;
                            refTable = true;
                        }
                        break;

                    // Upgrade text comes from comparing against the definition in dt, and runs as
                    // a non-query on the SA connection.
                    case "EVRIVIKReservedCommandUpgradeTable":
                        {
                            rr.Check(UpgradeTable(dt, out cmdText));

                            refTable = true;
                        }
                        break;

                    case "EVRIVIKReservedCommandDropConstraint":
                        {
                            rr.Check(DropConstraint(req, out cmdText));

                            refTable = true;
                        }
                        break;

                    case "EVRIVIKReservedCommandDropDEFAULT":
                        {
                            rr.Check(DropDefaultConstraint(dt, dp, out cmdText));

                            refTable = true;
                        }
                        break;

                    // View drop and the two renames take their names from dt and dp and run
                    // immediately.
                    case "EVRIVIKReservedCommandDropView":
                        {
                            rr.Check(DropView(dt, dp));

                            exec = CommandExecution.AlreadyExecuted;
                            cmdText = null;
                        }
                        break;

                    case "EVRIVIKReservedCommandRenameTable":
                        {
                            rr.Check(RenameTable(dt, dp));

                            exec = CommandExecution.AlreadyExecuted;
                            cmdText = null;
                        }
                        break;

                    case "EVRIVIKReservedCommandRenameConstraint":
                        {
                            rr.Check(RenameConstraint(dt, dp));

                            exec = CommandExecution.AlreadyExecuted;
                            cmdText = null;
                        }
                        break;

                    // Property lookups return objects through ResultData, not a command.
                    case "EVRIVIKReservedCommand.GetDatabaseProperties":
                        {
                            rr.ResultData.Add("DatabaseProperties", GetDatabaseProperties(dp));
                            exec = CommandExecution.AlreadyExecuted;
                            cmdText = null;
                        }
                        break;

                    case "EVRIVIKReservedCommand.GetServerProperties":
                        {
                            rr.ResultData.Add("ServerProperties", this.GetServerProperties(dp));
                            exec = CommandExecution.AlreadyExecuted;
                            cmdText = null;
                        }
                        break;

                    case "EVRIVIKReservedCommand.ValidateServerProperties":
                        {
                            rr.Check(ValidateServerProperties());
                            exec = CommandExecution.AlreadyExecuted;
                            cmdText = null;
                        }
                        break;

                    case "EVRIVIKReservedCommand.GetServerVersion":
                        {
                            rr.ResultData.Add("Ver", this.GetServerVersion());
                            exec = CommandExecution.AlreadyExecuted;
                            cmdText = null;
                        }
                        break;

                    // The user properties are read with the server's SA connection string and SA
                    // credential.
                    case "EVRIVIKReservedCommand.GetDBUserProperties":
                        {
                            rr.ResultData.Add("DBUserProperties", this.GetDBUserProperties(this.m_Server.SAConnectionString, this.m_Server.SaSqlCredencial));
                            exec = CommandExecution.AlreadyExecuted;
                            cmdText = null;
                        }
                        break;

                    case "EVRIVIKReservedCommand.DeleteAuxiliaryTables":
                        {
                            rr.Check(this.DeleteAuxiliaryTables());
                            exec = CommandExecution.AlreadyExecuted;
                            cmdText = null;
                        }
                        break;

                    // The request is kept so that a later ExecuteStoredRequest can find it by
                    // name.
                    case "EVRIVIKReservedCommandStoreRequest":
                        {
                            rr.Check(this.StoreRequest(req));

                            exec = CommandExecution.AlreadyExecuted;
                            cmdText = null;
                        }
                        break;

                    // Only the stored command name is looked up here; the stored request itself is
                    // not executed in this method.
                    case "EVRIVIKReservedCommandExecuteStoredRequest":
                        {
                            string command = null;
                            // When the nested name is not stored, exec stays NonQuery and cmdText
                            // stays null, so no command is built.
                            if (m_StoredRequests.TryGetValue(req.NestedRequestName, out command))
                            {
                                switch (command)
                                {
                                    // Both read kinds are reported as Fill, telling the caller to
                                    // fill a table itself.
                                    case "EVRIVIKReservedCommandRead":
                                    case "EVRIVIKReservedMultiEntityRead":
                                        {
                                            exec = CommandExecution.Fill;
                                            cmdText = null;
                                            break;
                                        }

                                    // Any other stored command is reported as Unknown.
                                    default:
                                        {
                                            exec = CommandExecution.Unknown;
                                            cmdText = null;
                                            break;
                                        }
                                }
                            }
                        }
                        break;

                    // The variable helpers return SQL text directly. refTable stays false, so they
                    // run on the normal connection.
                    case "EVRIVIKReservedCommand.SelectVariables":
                        {
                            cmdText = this.SelectVariables(dt, dp);
                        }
                        break;

                    case "EVRIVIKReservedCommand.DeclareVariables":
                        {
                            cmdText = this.DeclareVariables(dp);
                        }
                        break;

                    case "EVRIVIKReservedCommand.AssignVariables":
                        {
                            cmdText = this.AssignVariables(dp);
                        }
                        break;

                    // The command name itself becomes the text. It is non-empty, so the block at
                    // the end builds a SqlCommand with exactly this text.
                    case "EVRIVIKReservedCommands.EmptyCommand":
                        cmdText = "EVRIVIKReservedCommands.EmptyCommand";
                        break;
                    // A null return means the admin check failed; an unregistered return type
                    // throws instead and reaches the catch below.
                    case "STEffPerm.GenericSelect":
                        {
                            var result_generic = GetGenericSelectForCommand(dp);
                            // The typed list from GetGenericFromTable is stored as an object under
                            // GenericSelectResult.
                            if (result_generic != null)
                                rr.ResultData.Add("GenericSelectResult", result_generic);
                            else
                                rr.Add(new DALException(EVRIVIKUtility.FormatString("User has no admin role to execute command. {0}, {1}", this.Name, req.Command)));

                            exec = CommandExecution.AlreadyExecuted;
                        }
                        break;
                    // exec is set before the result is inspected, so even a failed insert is
                    // reported as already executed.
                    case "STEffPerm.GenericInsert":
                        {
                            var result_op = InsertGeneric(dp);

                            exec = CommandExecution.AlreadyExecuted;
                            // A null result is reported as a missing admin role, the same message
                            // used for the generic select.
                            if (result_op == null)
                                rr.Add(new DALException(EVRIVIKUtility.FormatString("User has no admin role to execute command. {0}, {1}", this.Name, req.Command)));
                            else if (result_op.Error)
                            {
                                // Each error in the insert result is copied into rr one by one, so
                                // the caller sees them all.
                                foreach (Exception er_exe in result_op.GetErrors(true))
                                {
                                    rr.Add(er_exe);
                                }
                            }
                        }
                        break;

                    // Commands this plugin does not know produce an error naming the plugin and
                    // the command; no command is built.
                    default:
                        {
                            cmdText = null;

                            rr.Add(new DALException(EVRIVIKUtility.FormatString(Resource.PluginNotServingCommand, this.Name, req.Command)));
                        }
                        break;
                }

                // A SqlCommand is built only for non-empty text. Branches that executed their
                // work, or returned null text, leave cmd null.
                if ((cmdText != null) && (cmdText.Length > 0))
                {
                    // On a dummy database, structural commands are refused: the error is added and
                    // the method returns with cmd null.
                    if (this.IsDumyDB && refTable)
                    {
                        rr.Add(new DALDumyDBException(Resource.NotAlowedOnDB));

                        return rr;
                    }

                    // Structural commands get the SA connection; all others get the plugin's
                    // normal connection.
                    SqlCommand gc = new SqlCommand(cmdText, refTable ? this.SAConnection : this.Connection);
                    // The timeout is taken from the current TimeoutScope when the command is
                    // built.
                    gc.CommandTimeout = Lorvomex.Common.Defs.TimeoutScope.CurrentTimeoutSeconds;

                    // The command and the refTable flag go to TransactionHelper.SetupCommand
                    // before the command is handed back.
                    Lorvomex.Common.DAL.TransactionHelper.SetupCommand(gc, refTable);

                    cmd = gc;
                    // The caller is told to close the connection after running this command.
                    closeConnection = true;
                }
            }
            catch(Exception e)
            {
                // Any exception from a branch or helper becomes an error in rr rather than
                // propagating. cmd keeps whatever value it had when the exception was thrown.
                rr.Add(e);
            }

            return rr;
        }

        /// <summary>
        /// dt is unused; the text is the same for every table.
        /// </summary>
        private IResult GetTime(DataTable dt, out string cmdText)
        {
            CResult rr = new CResult("GetTime");
            // GETDATE returns the server's current local date and time in a single column named
            // DT, read by the caller as a scalar.
            cmdText = "SELECT GETDATE() AS DT";

            return rr;
        }

        #region SetIdentityOn/Off
        /// <summary>
        /// Builds the statement that allows explicit values to be written into the table's identity
        /// column. SQL Server allows only one table per session to have this ON at a time.
        /// </summary>
        private IResult SetIdentityOn(DataTable dt, out string cmdText)
        {
            CResult rr = CResult.New("SetIdentityOn", dt.TableName);
            StringBuilder sb = new StringBuilder();
            // The table name comes from FullTableNaming, not the raw dt.TableName used for the
            // result name.
            sb.AppendFormat("SET IDENTITY_INSERT {0} ON", this.FullTableNaming(dt));
            cmdText = sb.ToString();
            return rr;
        }

        /// <summary>
        /// Builds the statement that turns identity insert off again for the same table.
        /// </summary>
        private IResult SetIdentityOff(DataTable dt, out string cmdText)
        {
            CResult rr = CResult.New("SetIdentityOff", dt.TableName);
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SET IDENTITY_INSERT {0} OFF", this.FullTableNaming(dt));
            cmdText = sb.ToString();
            return rr;
        }
        #endregion

        #region GetServerProperties
        /// <summary>
        /// Reads server-level properties into a ServerProperties collection keyed by column name.
        /// The connection is opened to master and is released when the using block ends.
        /// </summary>
        private ServerProperties GetServerProperties(DALParameterCollection dp)
        {
            ServerProperties res = new ServerProperties();
            // Only the initial catalog of the SA connection string is replaced; all other settings
            // are kept.
            SqlConnectionStringBuilder connectionStringBuilder = new SqlConnectionStringBuilder(this.m_Server.SAConnectionString);
            connectionStringBuilder.InitialCatalog = "master";

            // NOTE it looks connected to intial catalog pointed in server connection but DB properties requires 
            // proper connection to target database to check properties conditions. THIS IS TEMPORARY SOLUTION
            SqlConnection connection;
            // The connection is opened before the parameters are validated, so invalid parameters
            // still cost one connection open.
            using (new SqlConnectionInTransClose(connection = m_Server._OpenConnection(connectionStringBuilder.ConnectionString, true)))
            {
                // Exactly one parameter is expected. A null collection or more than one entry
                // throws, while an empty collection fails the name check next.
                if ((dp == null) || (dp.Count > 1))
                    throw new DALException(Resource.WrongParametersCount);

                // The lookup key includes the @ prefix, giving "@ServerProperties".
                string pName = string.Format("@{0}", "ServerProperties");

                if (!dp.Contains(pName))
                    throw new DALPluginParameterIncorrectException("ServerProperties");

                ICollection<string> properties;
                // A null value means the default set of five properties. Otherwise the value must
                // be a string collection; a value of another type becomes null through the as
                // cast.
                if (((DALParameter)dp[pName]).Value == null)
                    properties = new List<string> { "ProductVersion", "Edition", "ProductLevel", "IsIntegratedSecurityOnly", "ServerName" };
                else
                    properties = ((DALParameter)dp[pName]).Value as ICollection<string>;

                // The reader is built from the chosen property names on the opened master
                // connection.
                SqlDataReader sqlDataReader = GetServerPropertiesReader(connection, properties);
                // Only the first row is read.
                if ((sqlDataReader != null) && sqlDataReader.Read())
                {
                    // Each column name becomes a key with its value. For example, the default set
                    // adds five entries such as ProductVersion and Edition.
                    for (int i = 0; i < sqlDataReader.FieldCount; i++)
                        res.Add(sqlDataReader.GetName(i), sqlDataReader[i]);
                }
            };

            // When the reader is null or has no rows, an empty collection is returned.
            return res;
        }
        #endregion

        #region ValidateServerProperties
        /// <summary>
        /// Fails with DALNotSupportedServerVersionException when the server reports a
        /// ProductVersion below the threshold. Other problems are caught and added to the result.
        /// </summary>
        private IResult ValidateServerProperties()
        {
            CResult rr = new CResult("Walidacja właściwości serwera");

            try
            {
                // Only ProductVersion is requested, so the property query returns a single column.
                ICollection<string> properties = new List<string> { "ProductVersion" };
                // A request object is built only to get a parameter collection in the shape
                // GetServerProperties expects.
                var req = new CDALRequest("EVRIVIKReservedCommand.GetServerProperties", new DataTable("EVRIVIKReservedAnyEntity"), new DALParameter[] { });
                req.Parameters.Add(new DALParameter("ServerProperties", DbType.Object, properties));

                // This uses the same code path as the GetServerProperties command, including the
                // master connection.
                var props = GetServerProperties(req.Parameters);

                //zakładamy od SQL 2012, który ma 100% implementacji
                if (props.ContainsKey("ProductVersion"))
                {
                    // System.Version needs two to four numeric parts. A malformed string throws,
                    // and the catch below adds that exception to the result.
                    var v = new System.Version(props["ProductVersion"].ToString());
                    // Versions compare part by part. For example, "13.0.5026.0" passes because 13
                    // > 11, while "10.50.1600.1" fails because 10 < 11.
                    if (v < new System.Version("11.0.2100.60"))
                        rr.Add(new DALNotSupportedServerVersionException());
                }

            }
            catch (Exception ex)
            {
                // Errors from the connection, the property query or version parsing end up here,
                // so the method reports them instead of throwing.
                rr.Add(ex);
            }

            return rr;
        } 
        #endregion

        #region GetServerVersion
        /// <summary>
        /// Returns the first column of the last row produced by the version query, or an empty
        /// string when no row comes back.
        /// </summary>
        private string GetServerVersion()
        {
            // Stays empty when the reader returns no rows.
            string res = string.Empty;

            // NOTE it looks connected to intial catalog pointed in server connection but DB properties requires 
            // proper connection to target database to check properties conditions. THIS IS TEMPORARY SOLUTION
            var connection = this.SAConnection;
            // The SA connection is used directly and wrapped in SqlConnectionInTransClose for the
            // length of the query.
            using (new SqlConnectionInTransClose(connection))
            {
                // The query text comes from SpecialCommands.GetServerVersion through FormatString.
                // Timeout and transaction setup match commands built by GetCommand with refTable
                // true.
                SqlCommand cmd = new SqlCommand(EVRIVIKUtility.FormatString(SpecialCommands.GetServerVersion), connection);
                cmd.CommandTimeout = Lorvomex.Common.Defs.TimeoutScope.CurrentTimeoutSeconds;
                Lorvomex.Common.DAL.TransactionHelper.SetupCommand(cmd, true);
                // The reader is disposed before the connection wrapper ends.
                using (SqlDataReader sqlDataReader = cmd.ExecuteReader())
                {
                    // Each row overwrites res, so only the last row's first value is kept.
                    while ((sqlDataReader != null) && sqlDataReader.Read())
                        res = sqlDataReader[0].ToString();
                }
            };

            // Reaches the caller through ResultData under the key "Ver".
            return res;
        }
        #endregion
    }
}
