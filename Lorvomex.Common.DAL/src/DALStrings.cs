/*
 * Holds the string keys that DAL code uses for results, properties and attributes, and declares
 * the delegate that receives configured database parameters. Most values equal their field names,
 * so a key reads back plainly, but a few differ and must be used through the constant.
 */
using Lorvomex.Common.Defs;

/// <summary>
/// Zbiór dostępnych w bibliotece o wspólnej przestrzeni nazw stałych
/// </summary>
namespace Lorvomex.Common.DAL
{
	/// <summary>
	/// Receives the parameters object under the name ppfcd and returns an IResult for the handler's
	/// outcome.
	/// </summary>
	public delegate IResult ConfiguredDatabaseParametersDelegate(IConfiguredDatabaseParameters ppfcd);
    /// <summary>
    /// Like DALCommands, these are const, so callers embed the values at compile time and must be
    /// rebuilt when one changes.
    /// </summary>
    public static class DALStrings
    {
        public const string ExtendedAttribute =             "ExtendedAttribute";
        public const string ExecutionOrder =                "ExecutionOrder";
        public const string CommandName =                   "CommandName";
        public const string Owner =                         "Owner";
        public const string CreateIndex =                   "CreateIndex";
        public const string LastJoinRead =                  "LastJoinRead";
        public const string DALMakerMade =                  "DALMakerMade";
        public const string CommandParam =                  "CommandParam";
        public const string AnyEntity =                     "EVRIVIKReservedAnyEntity";
        /// <summary>
        /// The value ends in a braced GUID and is not built from the field name, so it must be
        /// copied exactly.
        /// </summary>
        public const string IntegrityCheck =                "DataReadIntegrityCheck_{DCAA0021-7AEB-4a29-9EFA-DA72B1AD8EF7}";

        public const string DataBaseCreated_Server =            "DataBaseCreated_Server";
        public const string DataBaseCreated_DataBase =          "DataBaseCreated_DataBase";

        public const string DatabaseProperties =                "DatabaseProperties";
        public const string ServerProperties =                  "ServerProperties";
        public const string DBUserProperties =                  "DBUserProperties";

        public const string ServerLogins =                      "ServerLogins";
        public const string ServerDatabases =                   "ServerDatabases";
        public const string DatabaseSize =                      "DatabaseSize";
        public const string DatabaseTablesNamesWithDeterminedIndexesSettings  = "DatabaseTablesNamesWithDeterminedIndexesSettings";
        
        public const string ServerDatabasesForAppOwner =        "ServerDatabasesForAppOwner";
        public const string ServerDatabasesByType =             "ServerDatabasesByType";
        public const string SageDatabaseType =                  "SageDatabaseType";
        public const string GetCompanyShortInfo =               "GetCompanyShortInfo";

        /// <summary>
        /// These keys share names with DALCommands constants but not their values:
        /// DALCommands.CheckDBExists is 'EVRIVIKReservedCommandCheckDBExists', while this one is
        /// 'CheckDBExists', so the two cannot be swapped.
        /// </summary>
        public const string CheckDBExists =                 "CheckDBExists";
        public const string CheckDBUser =                   "CheckDBUser";
        public const string UserGroups =                    "UserGroups";
        public const string IsUserRoleMember =              "IsUserRoleMember";
        public const string HasUserRightsToCreateDatabase = "HasUserRightsToCreateDatabase";
        public const string HasUserRightsToCreateDatabaseAzure = "HasUserRightsToCreateDatabaseAzure";
        public const string HasUserRightsToAddLogins =      "HasUserRightsToAddLogins";
        public const string HasUserRightsToAddLoginsAzure = "HasUserRightsToAddLoginsAzure";
        public const string HasUserRightsToJoinDatabase =   "HasUserRightsToJoinDatabase";
        public const string HasUserRightsToJoinDatabaseAzure = "HasUserRightsToJoinDatabaseAzure";
        public const string IsWindowsLogonOnServerEnabled = "IsWindowsLogonOnServerEnabled";
        public const string IsStandardUserLogonOnServerEnabled =    "IsStandardUserLogonOnServerEnabled";
        public const string CreateDemoData =                 "CreateDemoData";
        public const string ServerDatabasesInformations = "ServerDatabasesInformations";
        public const string PhysicalPath = "PhysicalPath";

        /// <summary>
        /// Stored as the short value 'Ver', not as its field name.
        /// </summary>
        public const string VersionProperties = "Ver";
        public const string IsTableDataChanged = "IsTableDataChanged";
        /// <summary>
        /// IsAws matches DALCommands.IsAws, but IsAzure does not match DALCommands.IsAzure, which
        /// uses the reserved command prefix.
        /// </summary>
        public const string IsAws = "CloudCommands.IsAws";
        public const string IsAzure = "CloudCommands.IsAzure";

        /// <summary>
        /// Private DAL strings - not allowed to use outside of DAL
        /// </summary>
        public const string PermissionRange = "PermissionRange";
        /// <summary>
        /// The summary above limits PermissionRange and this key to DAL code, but the compiler does
        /// not enforce that, because both are public const and visible to any referencing assembly.
        /// </summary>
        public const string GenericSelectResult = "GenericSelectResult";
    }
}
