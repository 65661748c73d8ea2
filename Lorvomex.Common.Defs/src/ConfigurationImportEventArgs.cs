/*
 * Event data for importing one configuration scope: the scope, whether it was imported, and the
 * path of the imported config file. All three properties are read/write.
 */
namespace Lorvomex.Common.Defs
{
    public class ConfigurationImportEventArgs : EVRIVIKEventArgs
    {
        /// <summary>
        /// Only the scope is set here. Imported starts false and ConfigExePath starts null until
        /// assigned.
        /// </summary>
        public ConfigurationImportEventArgs(ConfigEntryScope configScope)
		{
            this.configScope = configScope;
		}

        #region Public Properties

        private ConfigEntryScope configScope;
        /// <summary>
        /// Zakres konfiguracji
        /// </summary>
        public ConfigEntryScope ConfigScope
        {
            get { return configScope; }
            set { configScope = value; }
        }

        private bool imported;
        /// <summary>
        /// Zaimportowano/Nie zaimportowano
        /// </summary>
        public bool Imported
        {
            get { return imported; }
            set { imported = value; }
        }

        private string configExePath;
        /// <summary>
        /// Ścieżka do zaimportowanego pliku konfiguracji
        /// </summary>
        public string ConfigExePath
        {
            get { return configExePath; }
            set { configExePath = value; }
        }

        #endregion
    }
}
