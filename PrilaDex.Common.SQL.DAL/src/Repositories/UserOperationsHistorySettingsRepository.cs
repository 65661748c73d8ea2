/*
 * Stores the SaveInOldHistory flag as a text value in the GlobalSetting set. Writes store "1" or
 * "0", and reads treat the flag as set unless the value contains a 0.
 */
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.Entities;
using System;
using System.Linq;

namespace PrilaDex.Common.SQL.DAL.Repositories
{
    public class UserOperationsHistorySettingsRepository : IUserOperationsHistorySettingsRepository
    {
        public bool ShouldSaveOldHistory()
        {
            using (CommonSettingsDbContext Db = new CommonSettingsDbContext())
            {
                try
                {
                    GlobalSetting setting = Db.Set<GlobalSetting>().FirstOrDefault(x => x.Key == "SaveInOldHistory");

                    // Examples: "1" gives true, while "10" and a missing row give false. Any
                    // exception during the lookup also yields false.
                    return setting != null && !setting.Value.Contains("0");
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public bool? CurrentOldHistorySetting { get; set; } = null;

        public void SetShouldSaveOldHistoryValue(bool value)
        {
            using (CommonSettingsDbContext Db = new CommonSettingsDbContext())
            {
                GlobalSetting setting = Db.Set<GlobalSetting>().FirstOrDefault(x => x.Key == "SaveInOldHistory");
                if (setting == null)
                {
                    // Creates the row on the first write, so setting the value also works on an
                    // empty table.
                    setting = new GlobalSetting { Key = "SaveInOldHistory" };
                    Db.Set<GlobalSetting>().Add(setting);
                }
                setting.Value = value ? "1" : "0";
                Db.SaveChanges();
            }
        }
    }
}
