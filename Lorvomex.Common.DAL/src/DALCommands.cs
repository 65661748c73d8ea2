/*
 * Declares the string identifiers that name DAL commands, an option for command accumulation
 * scope, and the internal signature of a routine that executes one command. The constants are
 * plain strings, so any matching on them compares values, and the value, not the field name, is
 * what identifies a command. Each value is distinct except for one obsolete alias. The prefixes
 * vary between an undotted reserved prefix, a dotted one, a group prefix and none at all, and
 * these forms never match each other.
 */
using System;
using System.Transactions;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// New is the first member, so it is the default value (0) of any field of this type left
    /// unset.
    /// </summary>
    public enum DALCommandAccumulationScopeOption
    {
        New,
        Continue
    }

	/// <summary>
	/// Internal signature for a routine that runs one command: it receives the request, the plugin
	/// and a System.Transactions DependentTransaction cloned from a parent transaction, and it
	/// returns an IDALResult. A dependent clone must be completed or rolled back by its holder
	/// before the parent can finish, so a handler that does neither leaves the parent waiting or
	/// aborting, depending on how the clone was created.
	/// </summary>
	internal delegate IDALResult DALCommandHandler(IDALInternalRequest request, IDALPlugin plugin, DependentTransaction trans);
    
    /// <summary>
    /// The values are const, so the C# compiler copies them into every assembly that references
    /// them; a changed value reaches a caller only after that caller is rebuilt.
    /// </summary>
    public static class DALCommands
    {
        /// <summary>
        /// Both reserved names use 'EVRIVIKReservedCommands' with an s and no dot, unlike
        /// EmptyCommand below, which adds a dot, so each is a separate exact string.
        /// </summary>
        public const string AllCommands =                   "EVRIVIKReservedCommandsAll";
        public const string AnyCommand =                    "EVRIVIKReservedCommandsAny";

        public const string EmptyCommand =                  "EVRIVIKReservedCommands.EmptyCommand";
        
        public const string MultiEntityRead =               "EVRIVIKReservedMultiEntityRead";

        /// <summary>
        /// These core entity operations and most schema commands use the undotted
        /// 'EVRIVIKReservedCommand' prefix followed by the operation name.
        /// </summary>
        public const string Read =                          "EVRIVIKReservedCommandRead";
        public const string Save =                          "EVRIVIKReservedCommandSave";
        public const string Delete =                        "EVRIVIKReservedCommandDelete";
        public const string Truncate =                      "EVRIVIKReservedCommandTruncate";
        public const string Update =                        "EVRIVIKReservedCommandUpdate";
        public const string Insert =                        "EVRIVIKReservedCommandInsert";

        public const string IsTableActual =                 "EVRIVIKReservedCommandIsTableActual";
        public const string IsTableInstalled =              "EVRIVIKReservedCommandIsTableInstalled";
        public const string AreRelationsInstalled =         "EVRIVIKReservedCommandAreRelationsInstalled";
        
        public const string InstallTable =                  "EVRIVIKReservedCommandInstallTable";
        public const string UninstallTable =                "EVRIVIKReservedCommandUninstallTable";
        public const string InstallRelations =              "EVRIVIKReservedCommandInstallRelations";
        public const string UninstallRelations =            "EVRIVIKReservedCommandUninstallRelations";
        public const string CreateIndexes =                 "EVRIVIKReservedCommandCreateIndexes";
        public const string DropIndexes =                   "EVRIVIKReservedCommandDropIndexes";
        public const string UpgradeTable =                  "EVRIVIKReservedCommandUpgradeTable";
        public const string DropPK =                        "EVRIVIKReservedCommandDropPK";
        public const string CreatePK =                      "EVRIVIKReservedCommandCreatePK";
        public const string DropView =                      "EVRIVIKReservedCommandDropView";
        public const string IsViewInstalled =               "EVRIVIKReservedCommandIsViewInstalled";
        public const string DropDEFAULT =                   "EVRIVIKReservedCommandDropDEFAULT";
        public const string RenameTable =                   "EVRIVIKReservedCommandRenameTable";
        public const string RenameConstraint =              "EVRIVIKReservedCommandRenameConstraint";
        public const string DropConstraint =                "EVRIVIKReservedCommandDropConstraint";

        /// <summary>
        /// Declared in the order Begin, Upgrade, End, Finalize; the compiler gives no meaning to
        /// the declaration order of constants, so any required call order is kept by the code that
        /// sends them.
        /// </summary>
        public const string BeginDBUpgrade =                "EVRIVIKReservedCommandBeginDBUpgrade";
        public const string UpgradeDatabase =               "EVRIVIKReservedCommandUpgradeDatabase";
        public const string EndDBUpgrade =                  "EVRIVIKReservedCommandEndDBUpgrade";
        public const string FinalizeDBUpgrade =             "EVRIVIKReservedCommandFinalizeDBUpgrade";

        public const string Backup =                        "EVRIVIKReservedCommandBackup";
        public const string Restore =                       "EVRIVIKReservedCommandRestore";

        /// <summary>
        /// The value spells the suffix 'UnLock' with a capital L, which matches UnLockWithLimit's
        /// name but not this field's name, so a case-sensitive comparison needs the exact value.
        /// </summary>
        public const string Lock =                          "EVRIVIKReservedCommandLock";
        public const string Unlock =                        "EVRIVIKReservedCommandUnLock";
        public const string GetLocksCount =                 "EVRIVIKReservedCommandGetLocksCount";
        public const string CheckLimitLockInUse =           "EVRIVIKReservedCommandCheckLimitLockInUse";
        public const string LockWithLimit =                 "EVRIVIKReservedCommandLockWithLimit";
        public const string UnLockWithLimit =               "EVRIVIKReservedCommandUnLockWithLimit";

        public const string InstallResource =               "EVRIVIKReservedCommandInstallResource";
        public const string UnInstallResource =               "EVRIVIKReservedCommandUnInstallResource";
        public const string ReleaseAllResources =         "EVRIVIKReservedCommandReleaseAllResources";
        /// <summary>
        /// Obsolete with error set to false, so using this name produces a compiler warning, not an
        /// error; its value equals ReleaseAllResources, so both names denote the same command and
        /// existing callers keep working.
        /// </summary>
        [Obsolete("Zastąpione poprawną nazwą ReleaseAllResources", false)]
        public const string RelaseAllResources =            "EVRIVIKReservedCommandReleaseAllResources";
        /// <summary>
        /// The value is not spelled like the field name (it reads 'InstalDocumennt'), so callers
        /// must use this constant rather than rebuilding the string from the name.
        /// </summary>
        public const string InstalDocument =                "EVRIVIKReservedCommandInstalDocumennt";
        /// <summary>
        /// The value names an upgrade-or-install command, which the field name alone does not show.
        /// </summary>
        public const string InstalService =                 "EVRIVIKReservedCommandUpgradeOrInstalService";

        /// <summary>
        /// An on/off pair whose values end in 'SetIdentityOn' and 'SetIdentityOff', without the
        /// word Insert that the field names carry.
        /// </summary>
        public const string SetIdentityInsertOn =           "EVRIVIKReservedCommandSetIdentityOn";
        public const string SetIdentityInsertOff =          "EVRIVIKReservedCommandSetIdentityOff";

        public const string StoreRequest =                  "EVRIVIKReservedCommandStoreRequest";
        public const string ExecuteStoredRequest =          "EVRIVIKReservedCommandExecuteStoredRequest";

		/// <summary>
		/// These and the following groups use a dotted 'EVRIVIKReservedCommand.' prefix, a
		/// different string from the undotted prefix above, so the two forms never match each
		/// other.
		/// </summary>
		public const string DeclareVariables =              "EVRIVIKReservedCommand.DeclareVariables";
		public const string SelectVariables =               "EVRIVIKReservedCommand.SelectVariables";
		public const string AssignVariables =               "EVRIVIKReservedCommand.AssignVariables";
        
        public const string DeleteAuxiliaryTables =         "EVRIVIKReservedCommand.DeleteAuxiliaryTables";

        public const string GetTime =                       "EVRIVIKReservedCommand.GetTime";
        public const string GetDatabaseProperties =         "EVRIVIKReservedCommand.GetDatabaseProperties";
        public const string GetServerProperties =           "EVRIVIKReservedCommand.GetServerProperties";
        public const string ValidateServerProperties =      "EVRIVIKReservedCommand.ValidateServerProperties";
        public const string GetServerVersion =              "EVRIVIKReservedCommand.GetServerVersion";
        public const string GetDBUserProperties =           "EVRIVIKReservedCommand.GetDBUserProperties";
		
        /// <summary>
        /// CopyFromTableToTable and several later values carry no reserved prefix at all and simply
        /// equal their field names.
        /// </summary>
        public const string CopyFromTableToTable =          "CopyFromTableToTable";
        public const string BeginDBInstall =                "EVRIVIKReservedCommandBeginDBInstall";
        public const string EndDBInstall =                  "EVRIVIKReservedCommandEndDBInstall";
        public const string PrepareUnistall =               "EVRIVIKReservedCommandPrepareUnistall";
        public const string Uninstall =                     "EVRIVIKReservedCommandUninstall";
        public const string InstallTablesExt =              "EVRIVIKReservedCommandInstallTablesExt";
        public const string InstallTriggersExt =            "EVRIVIKReservedCommandInstallTriggersExt";
        public const string InstallRelationsExt =           "EVRIVIKReservedCommandInstallRelationsExt";
        public const string InstallIndexesExt =             "EVRIVIKReservedCommandInstallIndexesExt";
        public const string InstallResourcesExt =           "EVRIVIKReservedCommandInstallResourcesExt";
        public const string InstallDataExt =                "EVRIVIKReservedCommandInstallDataExt";
        public const string InstallServerLogins =           "EVRIVIKReservedCommandInstallServerLogins";
        /// <summary>
        /// Azure-specific commands are separate identifiers with an 'Azure' suffix next to the
        /// general ones, as here and for CreateDBUsers, CheckDBUser and the HasUserRights checks
        /// below, so the caller chooses the variant by picking the constant.
        /// </summary>
        public const string InstallServerLoginsAzure =      "EVRIVIKReservedCommandInstallServerLoginsAzure";

        public const string GetServerLogins =               "EVRIVIKReservedCommandGetServerLogins";
        public const string GetServerDatabases =            "EVRIVIKReservedCommandGetServerDatabases";
        public const string GetServerDatabasesForAppOwner = "GetServerDatabasesForAppOwner";
        public const string GetServerDatabasesByType =      "GetServerDatabasesByType";
        /// <summary>
        /// Has the same value as DALStrings.GetCompanyShortInfo, so this command name and that key
        /// are the same string.
        /// </summary>
        public const string GetCompanyShortInfo =           "GetCompanyShortInfo";
        public const string CreateDBUsers =                 "EVRIVIKReservedCommandCreateDBUsers";
        public const string CreateDBUsersAzure =            "EVRIVIKReservedCommandCreateDBUsersAzure";
        public const string CheckDBExists =                 "EVRIVIKReservedCommandCheckDBExists";
        public const string CheckDBUser =                   "EVRIVIKReservedCommandCheckDBUser";
        public const string CheckDBUserAzure =              "EVRIVIKReservedCommandCheckDBUserAzure";
        public const string GetIntegratedUserGroups =       "EVRIVIKReservedCommandGetIntegratedUserGroups";
        public const string IsUserRoleMember =              "EVRIVIKReservedCommandIsUserRoleMember";
        public const string HasUserRightsToCreateDatabase = "EVRIVIKReservedCommandHasUserRightsToCreateDatabase";
        public const string HasUserRightsToCreateDatabaseAzure = "EVRIVIKReservedCommandHasUserRightsToCreateDatabaseAzure";
        public const string HasUserRightsToAddLogins =      "EVRIVIKReservedCommandHasUserRightsToAddLogins";
        public const string HasUserRightsToAddLoginsAzure = "EVRIVIKReservedCommandHasUserRightsToAddLoginsAzure";
        public const string HasUserRightsToJoinDatabase =   "EVRIVIKReservedCommandHasUserRightToJoinDatabase";
        public const string HasUserRightsToJoinDatabaseAzure = "EVRIVIKReservedCommandHasUserRightToJoinDatabaseAzure";
        public const string IsWindowsLogonOnServerEnabled = "EVRIVIKReservedCommandIsWindowsLogonOnServerEnabled";
        public const string IsStandardUserLogonOnServerEnabled = "EVRIVIKReservedCommandIsStandardUserLogonOnServerEnabled";
        /// <summary>
        /// History trigger commands come as insert/update/delete triples, with a parallel User set,
        /// plus group commands that drop, disable or enable them.
        /// </summary>
        public const string HistorySupportedOnServerSide =  "EVRIVIKReservedCommand.HistorySupportedOnServerSide";
        public const string CreateHistoryTriggerInsert =    "EVRIVIKReservedCommand.CreateHistoryTriggerInsert";
        public const string CreateHistoryTriggerUpdate =    "EVRIVIKReservedCommand.CreateHistoryTriggerUpdate";
        public const string CreateHistoryTriggerDelete =    "EVRIVIKReservedCommand.CreateHistoryTriggerDelete";
        public const string CreateUserHistoryTriggerInsert = "EVRIVIKReservedCommand.CreateUserHistoryTriggerInsert";
        public const string CreateUserHistoryTriggerUpdate = "EVRIVIKReservedCommand.CreateUserHistoryTriggerUpdate";
        public const string CreateUserHistoryTriggerDelete = "EVRIVIKReservedCommand.CreateUserHistoryTriggerDelete";
        public const string CreateShadowTrigger =           "EVRIVIKReservedCommand.CreateShadowTrigger";
        public const string DropHistoryTriggers =           "EVRIVIKReservedCommand.DropHistoryTriggers";
        public const string DisableHistoryTriggers =        "EVRIVIKReservedCommand.DisableHistoryTriggers";
        public const string EnableHistoryTriggers =         "EVRIVIKReservedCommand.EnableHistoryTriggers";
        public const string UnUseMayDeleteFunctions =       "EVRIVIKReservedCommandUnUseMayDeleteFunctions";
        public const string UseMayDeleteFunctions =         "EVRIVIKReservedCommandUseMayDeleteFunctions";
        public const string InstallTableReferenceService =  "EVRIVIKReservedCommandInstallTableReferenceService";
        public const string UnInstallTableReferenceService = "EVRIVIKReservedCommandUnInstallTableReferenceService";

        public const string SetDatabaseTypeProperty = "SetDatabaseTypeProperty";
        public const string GetServerDatabasesInformations  = "GetServerDatabasesInformations";
        public const string GenerateDefaultDatabaseIndexesSettings = "GenerateDefaultDatabaseIndexesSettings";
        public const string RebuildDatabaseIndexes = "RebuildDatabaseIndexes";
        public const string RebuildTableIndexes = "RebuildTableIndexes";
        public const string UpdateStatisticsForRebuiltIndexesTables = "UpdateStatisticsForRebuiltIndexesTables";
        public const string GetDatabaseSize = "GetDatabaseSize";

        public const string GetDatabaseIndexesSettingsTablesNames = "GetDatabaseIndexesSettingsTablesNames";
        
        public const string EnableFilestreamForDatabase = "EnableFilestreamForDatabase";
        public const string GetDatabaseFilestreamPath = "GetDatabaseFilestreamPath";
        public const string FixDefaultLanguageForServerLogins = "FixDefaultLanguageForServerLogins";
        
        /// <summary>
        /// IsTableDataChanged has the same value here as in DALStrings.
        /// </summary>
        public const string IsTableDataChanged = "IsTableDataChanged";
        /// <summary>
        /// IsAzure uses the reserved command prefix, while IsAws uses 'CloudCommands.IsAws';
        /// DALStrings.IsAws holds that same value, but DALStrings.IsAzure is
        /// 'CloudCommands.IsAzure' and so differs from this constant.
        /// </summary>
        public const string IsAzure = "EVRIVIKReservedCommandIsAzure";
        public const string IsAws = "CloudCommands.IsAws";

        /// <summary>
        /// STEffPerm plugin
        /// </summary>
        public const string AddMissingPermissionsFromSourceUsersListToTargetUser = "STEffPerm.AddMissingPermissions";
        /// <summary>
        /// The STEffPerm commands share the 'STEffPerm.' prefix; the value of
        /// AddMissingPermissionsFromSourceUsersListToTargetUser above is the shorter
        /// 'STEffPerm.AddMissingPermissions'.
        /// </summary>
        public const string DeleteAllPermissionsFromTargetUser = "STEffPerm.DeleteAllPermissionsFromTargetUser";
        public const string DownloadPermissionRangeFromTargetUserId = "STEffPerm.DownloadPermissionRangeFromTargetUserId";
        public const string GrantAccessPermissionsToUser = "STEffPerm.GrantAccessPermissionsToUser";
        /// <summary>
        /// GenericSelect and GenericInsert keep the STEffPerm prefix, so their values differ from
        /// unprefixed-looking commands such as Read or Insert, whose values are
        /// 'EVRIVIKReservedCommandRead' and 'EVRIVIKReservedCommandInsert'.
        /// </summary>
        public const string GenericSelect = "STEffPerm.GenericSelect";
        public const string GenericInsert = "STEffPerm.GenericInsert";
    }
}
