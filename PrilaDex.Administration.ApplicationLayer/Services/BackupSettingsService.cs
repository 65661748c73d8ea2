using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using PrilaDex.Administration.Interfaces.Services;

namespace PrilaDex.Administration.ApplicationLayer.Services
{
    /// <summary>
    /// Backup settings of the company, kept in the ConfigData table of its database (FConfigDB).
    /// The reminder keys and LastBackupDate are the ones the company module reads when it reminds
    /// of a backup (FCompany.ShowBackupReminderPopupIfSet). A value set to null is removed; a
    /// missing value reads as null. Errors of the database are thrown.
    /// </summary>
    public class BackupSettingsService : IBackupSettingsService
    {
        private const string BackupNetworkLocationKey = "BackupNetworkLocation";
        private const string IsBackupReminderActiveKey = "IsBackupReminderActiveSettings";
        private const string BackupReminderPeriodKey = "BackupReminderPeriodSettings";
        private const string LastBackupNameKey = "LastBackupName";
        private const string LastBackupPathKey = "LastBackupPath";
        private const string LastBackupDateKey = "LastBackupDate";

        public string GetBackupNetworkLocation()
        {
            return Load(BackupNetworkLocationKey) as string;
        }

        public int? GetBackupReminderPeriod()
        {
            return Load(BackupReminderPeriodKey) as int?;
        }

        public bool? GetIsBackupReminderActive()
        {
            return Load(IsBackupReminderActiveKey) as bool?;
        }

        public string GetLastBackupName()
        {
            return Load(LastBackupNameKey) as string;
        }

        public string GetLastBackupPath()
        {
            return Load(LastBackupPathKey) as string;
        }

        public string GetLastBackupDate()
        {
            return Load(LastBackupDateKey) as string;
        }

        public void SetBackupNetworkLocation(string value)
        {
            Save(BackupNetworkLocationKey, value);
        }

        public void SetBackupReminderPeriod(int? value)
        {
            Save(BackupReminderPeriodKey, value);
        }

        public void SetIsBackupReminderActive(bool? value)
        {
            Save(IsBackupReminderActiveKey, value);
        }

        public void SetLastBackupName(string value)
        {
            Save(LastBackupNameKey, value);
        }

        public void SetLastBackupPath(string value)
        {
            Save(LastBackupPathKey, value);
        }

        public void SetLastBackupDate(string value)
        {
            Save(LastBackupDateKey, value);
        }

        internal static object Load(string key)
        {
            object value;
            CResult.Verify(FConfigDB.LoadData(key, out value));
            return value;
        }

        /// <summary>
        /// A new key is inserted, a stored one updated; null removes the key.
        /// </summary>
        internal static void Save(string key, object value)
        {
            if (value == null)
            {
                if (Load(key) != null)
                    CResult.Verify(FConfigDB.RemoveData(key));
                return;
            }
            bool insert = Load(key) == null;
            CResult.Verify(FConfigDB.SaveData(key, value, insert));
        }
    }
}
