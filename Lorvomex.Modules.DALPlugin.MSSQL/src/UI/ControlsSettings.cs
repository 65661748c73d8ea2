/*
 * Reads UI control settings from the application's appSettings section.
 */
using System;
using System.Configuration;



namespace Lorvomex.Modules.DALPlugin.MSSQL.UI
{
    /// <summary>
    /// Ustawienia związane z kontrolkami
    /// </summary>
    public static class ControlsSettings
    {
        #region AllowDatabaseUsersWindowsAuthorization

        /// <summary>
        /// This is true only when the setting is exactly "1"; a missing value, "true" or " 1" give
        /// false. It is read again on every access.
        /// </summary>
        public static bool AllowDatabaseUsersWindowsAuthorization
            => string.Equals(ConfigurationManager.AppSettings["AllowDatabaseUsersWindowsAuthorization"],"1");
            
        
        #endregion
    }
}
