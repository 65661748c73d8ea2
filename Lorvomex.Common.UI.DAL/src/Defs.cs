/*
 * Constant names for a plugin configuration table and its Guid, name and parameter-list columns.
 */
namespace Lorvomex.Common.UI.DAL
{
    public class Defs
    {
        /// <summary>
        /// The same text is the key the single-plugin supplier reads from its parameters.
        /// </summary>
        public const string COLUMN_PLUGIN_GUID = "PluginGuid";
        public const string COLUMN_PLUGIN_NAME = "PluginName";
        public const string COLUMN_PLUGIN_PARAMETER_LIST = "PluginParameterList";
        public const string TABLE_CONTROL = "DALPluginConfig";
    }
}
