namespace Lorvomex.Common.DAL {
    /// <summary>
    /// Interfejs opisujący informacje o skonfigurowanej bazie danych
    /// wraz z parametrami.
    /// </summary>
    public interface IConfiguredDatabaseParameters
    {
        /// <summary>
        /// Configured database that PluginParams belong to; the two are kept as one pair.
        /// </summary>
        IConfiguredDatabaseInfo ConfDBInfo {
            get;
            set;
        }
        /// <summary>
        /// Plugin parameters used to connect to ConfDBInfo.
        /// </summary>
        DALPluginParameterHolderList PluginParams {
            get;
            set;
        }
       
    }
}
