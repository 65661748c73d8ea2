using System;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Hält Informationen zu Lorvomex.Common-Versionen, die in einer Datenbank installiert sind.
    /// </summary>
    [Serializable]
    public class DataBaseCommonVersionInfo
    {
        /// <summary>
        /// Stays null until set, so readers must handle a record with no version assigned.
        /// </summary>
        private System.Version commonVersion;
        /// <summary>
        /// Upgraded and UpgradeError are independent flags, so both may be true for a failed
        /// installation.
        /// </summary>
        private bool upgraded;
        /// <summary>
        /// Defaults to DateTime.MinValue until set, which can be confused with a real install date.
        /// </summary>
        private System.DateTime installDate;
        private bool upgradeError;

        /// <summary>
        /// Ruft die Common-Version ab oder legt sie fest, die in einer Datenbank enthalten ist.
        /// </summary>
        public Version CommonVersion
        {
            get { return commonVersion; }
            set { commonVersion = value; }
        }

        /// <summary>
        /// Ruft ab oder legt fest, ob die Lorvomex.Common in der Datenbank in dieser Version eingespielt wurde.
        /// </summary>
        public bool Upgraded
        {
            get { return upgraded; }
            set { upgraded = value; }
        }

        /// <summary>
        /// Ruft das Datum ab (als <see cref="System.DateTime"/>) oder legt fest, wann die Lorvomex.Common-Version in der Datenbank eingespielt wurde.
        /// </summary>
        public DateTime InstallDate
        {
            get { return installDate; }
            set { installDate = value; }
        }

        /// <summary>
        /// Ruft ab oder legt fest, ob beim Einspielen dieser Lorvomex.Common-Version in der Datenbank ein Fehler aufgetreten ist.
        /// </summary>
        public bool UpgradeError
        {
            get { return upgradeError; }
            set { upgradeError = value; }
        }
    }
}
