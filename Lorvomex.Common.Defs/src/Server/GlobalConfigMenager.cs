/*
 * Gathers string constants for the global configuration server in one internal static class. A
 * nested class holds the command names, and the outer class holds keys whose notes tie them to
 * those commands.
 */
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.VBAAware;
using Lorvomex.Common.Defs.Server;

namespace  Lorvomex.Common.Defs.Server
{
    /// <summary>
    /// Static and internal: it is never instantiated and is reachable only from this assembly.
    /// </summary>
    internal static class GlobalConfigMenager
    {

        /// <summary>
        /// Each command constant holds exactly its own identifier as text, so its value can be read
        /// off the name; keep that pairing when adding a command.
        /// </summary>
        internal static class Commands
        {
            internal const string GetVersion = "GetVersion";
            internal const string GetTimeUtc = "GetTimeUtc";
            internal const string GetServerConfigBusinessLine = "GetServerConfigBusinessLine";
            internal const string GetConfig = "GetConfig";
            internal const string SetConfig = "SetConfig";
            internal const string SetConfigEntityValue = "SetConfigEntityValue";
            internal const string SetConfigEntityValueBulk = "SetConfigEntityValueBulk";
            internal const string GetConfigEntityValue = "GetConfigEntityValue";
            internal const string GetConfigEntityValueBulk = "GetConfigEntityValueBulk";
            internal const string Ping = "Ping";
            internal const string GetIPConfig = "GetIPConfig";
            internal const string ConfigureFirewall = "ConfigureFirewall";
            internal const string GetInitConfiguration = "GetInitConfiguration";
        }
        /// <summary>
        /// Unlike the command names, this and the other keys differ from their identifiers, so
        /// their text must be checked rather than inferred from the name.
        /// </summary>
        internal const string RESDATA_GLOBALCONFIG_KEY = "GlobalConfigData";

        /// <summary>
        /// Dotyczy metody GetVersion
        /// </summary>
        internal const string RESDATA_INITIALIZECONIFG_VERSION_KEY = "InitializeVersion";
        /// <summary>
        /// Dotyczy metody GetServerConfigBusinessLine
        /// </summary>
        internal const string RESDATA_INITIALIZECONIFG_CONFIGBUSINESSLINE_KEY = "InitializeServerConfigBusinessLine";
        /// <summary>
        /// Dotyczy metody GetConfig, SetConfig
        /// </summary>
        internal const string RESDATA_INITIALIZECONIFG_GLOBAL_KEY = "InitializeConfigDataGlobal";
        /// <summary>
        /// Dotyczy metody GetConfig, SetConfig
        /// </summary>
        internal const string RESDATA_INITIALIZECONIFG_GLOBALCLIENTDEPENDENT_KEY = "InitializeConfigDataGlobalClientDependent";
        /// <summary>
        /// Dotyczy metody GetConfig, SetConfig
        /// </summary>
        internal const string RESDATA_INITIALIZECONIFG_WINDOWSUSER_KEY = "InitializeConfigDataWindowsUser";
        /// <summary>
        /// Dotycz z metody GetIPConfig
        /// </summary>
        internal const string RESDATA_IPCONFIG_KEY = "IPConfigData";

        /// <summary>
        /// Sits with the keys but, unlike its neighbours, has no note naming the command it belongs
        /// to.
        /// </summary>
        internal const string RESDATA_UTCTIMECONFIG_KEY = "UtcTimeData";

    }
}
