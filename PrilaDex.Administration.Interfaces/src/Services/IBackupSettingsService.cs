/*
 * Reads and writes persisted backup settings as getter and setter pairs: the network location, the
 * reminder period and whether the reminder is active, and the last backup's name, path and date.
 */
namespace PrilaDex.Administration.Interfaces.Services
{
    /// <summary>
    /// Settings service for DB backup purposes
    /// </summary>
    public interface IBackupSettingsService
    {
        #region Getters

        string GetBackupNetworkLocation();

        /// <summary>
        /// Null stands for no stored period, and the setter's signature also accepts null.
        /// </summary>
        int? GetBackupReminderPeriod();

        bool? GetIsBackupReminderActive();

        string GetLastBackupName();

        string GetLastBackupPath();

        /// <summary>
        /// The date is passed as a string, so callers parse and format it themselves.
        /// </summary>
        string GetLastBackupDate();

        #endregion

        #region Setters

        void SetBackupNetworkLocation(string value);

        void SetBackupReminderPeriod(int? value);

        void SetIsBackupReminderActive(bool? value);

        void SetLastBackupName(string value);

        void SetLastBackupPath(string value);

        void SetLastBackupDate(string value);

        #endregion
    }
}
