/*
 * Fixed string keys naming DAL plugin parameters and UI configuration parameters.
 */
namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Being const, these values are copied into calling assemblies at compile time, so changing
    /// one requires rebuilding every consumer.
    /// </summary>
    public static class PluginParameterNames
    {
        public const string Server = "SQLServer";
        public const string Database = "Database";
        public const string UserIntegrated = "Integrated";
        public const string UserName = "UserName";
        public const string UserPassword = "Password";
        public const string SAUserName = "SAUser";
        public const string SAUserPassword = "SAPwd";
        public const string SAUserIntegrated = "SAIntegrated";
        public const string CreateDatabase = "CreateMisingDB";

        /// <summary>
        /// Obsolete alias holding the same string as CreateDatabase, so old and new keys match.
        /// </summary>
        [System.Obsolete("Proszę używać stałej 'CreateDatabase'")]
        [Lorvomex.Common.Defs.ObsoleteFrom("14.2.0.0")]
        public const string MissingDatabase = CreateDatabase;
    }

    public static class PluginUIConfigParameterNames
    {
        public const string ConnectDB = "IfConnectDB";
        public const string CreateDB = "IfCreateDB";
        public const string ExitAppOnCancel = "ExitAppOnCancel";
    }
}
