using System.Collections.Generic;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
	/// <summary>
	///     Parametr zdarzenia informujący o rozpoczęciu konwersji na wymaganą
	///		wersję bazy danych
	/// </summary>
	public class StartingModulesUpgradeEventArgs : EVRIVIKCancelEventArgs
	{
        /// <summary>
        ///		Słownik z informacją o modułach do konwersji na wersje bazy danych
        /// </summary>
        public Dictionary<string, IModuleDataBaseVersion> ModulesToUpgrade
        {
            get { return m_ModulesToUpgrade; }
        }
        /// <summary>
        /// The dictionary is created empty and is never replaced. Handlers fill it through the
        /// getter.
        /// </summary>
        private Dictionary<string, IModuleDataBaseVersion> m_ModulesToUpgrade = new Dictionary<string, IModuleDataBaseVersion>();
	}
}
