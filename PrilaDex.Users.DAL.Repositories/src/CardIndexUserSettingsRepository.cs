using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.SQL.DAL;
using PrilaDex.Users.Interfaces.Services;
using Lorvomex.Common.Users;

namespace PrilaDex.Users.DAL.Repositories
{
    /// <summary>
    /// Settings repository for current user
    /// Common for all layouts
    /// </summary>
    public class CardIndexUserSettingsRepository : ISettingsRepository, ILayoutSettingsRepository
    {
        #region Properties

        /// <summary>
        /// Login service to get current user
        /// </summary>
        private readonly ILoginService loginService;

        #endregion

        #region Constructors

        /// <summary>
        /// The handler subscribed here is never removed, so the login service keeps this repository
        /// alive.
        /// </summary>
        public CardIndexUserSettingsRepository(ILoginService loginService)
        {
            this.loginService = loginService;
            loginService.UserLoggedOff += LoginService_UserLoggedOff;
        }

        #endregion

        #region Overrides

        private void LoginService_UserLoggedOff(object sender, global::System.EventArgs e)
        {
            // Clearing the cached id makes the next access re-read the current user, so a new
            // login does not inherit the previous user's settings.
            slaveUserId = null;
        }

        private int? slaveUserId;

        /// <summary>
        /// Lazily caches the current user's id; null while nobody is logged on, in which case every
        /// method returns an empty result or does nothing.
        /// </summary>
        private int? UserId
        {
            get
            {
                if (!slaveUserId.HasValue && loginService.CurrentUser != null)
                    slaveUserId = loginService.CurrentUser.Id;

                return slaveUserId;
            }
        }
        
        public bool IsExist(string name)
        {
            // If user is not logged, do not use settings.
            if (!UserId.HasValue)
                return false;
            
            using (var context = new BaseDbContext())
            {
                // A plain setting is matched by key alone, so a key that also has layout rows
                // reports true.
                return context.Set<UserSetting>().Count(u => u.UserId == UserId && u.SettingKey == name) > 0;
            }
        }

        public void ReadSettings(string key, out string value)
        {
            // Callers get an empty string, never null, when no user is logged on or the setting is
            // absent.
            value = "";

            // If user is not logged, do not use settings.
            if (!UserId.HasValue)
                return;

            // Finds setting for current user
            using (var context = new BaseDbContext())
            {
                // Matches on key only; if layout rows share the key, whichever row comes first is
                // read.
                UserSetting setting = context.Set<UserSetting>().Where(e => e.UserId == UserId && e.SettingKey == key)
                    .FirstOrDefault();

                // If found, read its value
                if (setting != null)
                    value = setting.Value;
            }
        }

        public void RemoveSettings(string key)
        {
            // If user is not logged, do not use settings.
            if (!UserId.HasValue)
                return;

            // Finds setting for current user
            using (var context = new BaseDbContext())
            {
                UserSetting setting = context.Set<UserSetting>().Where(e => e.UserId == UserId && e.SettingKey == key)
                    .FirstOrDefault();

                // If found delete it
                if (setting != null)
                {
                    // Deleting by marking the entry state; removes only the first match when
                    // several rows share the key.
                    context.Entry(setting).State = EntityState.Deleted;
                    context.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Upsert: updates the first row with this key or inserts one, so plain settings store the
        /// key as SettingName too.
        /// </summary>
        public void SaveSettings(string key, string value)
        {
            // If user is not logged, do not use settings.
            if (!UserId.HasValue)
                return;

            // Finds setting for current user
            using (var context = new BaseDbContext())
            {
                UserSetting setting = context.Set<UserSetting>().Where(e => e.UserId == UserId && e.SettingKey == key)
                    .FirstOrDefault();

                // If found, update it
                if (setting != null)
                {
                    setting.Value = value;
                }
                else
                {
                    // SettingName is set to the key so that plain settings and layout settings can
                    // share the table.
                    context.Set<UserSetting>().Add(new UserSetting()
                    {
                        UserId = UserId.Value,
                        SettingKey = key,
                        SettingName = key,
                        Value = value
                    });
                }

                context.SaveChanges();
            }
        }

        public void SaveLayoutSettings(string settingKey, string layoutName, string value)
        {
            // If user is not logged, do not use settings.
            if (!UserId.HasValue)
                return;

            // Finds setting for current user
            using (var context = new BaseDbContext())
            {
                // A null layoutName is looked up as an empty string, the same name inserted below.
                string name = layoutName ?? string.Empty;
                UserSetting setting = context.Set<UserSetting>().Where(e => e.UserId == UserId && e.SettingKey == settingKey && e.SettingName == name)
                    .FirstOrDefault();

                // If found, update it
                if (setting != null)
                {
                    setting.Value = value;
                }
                else
                {
                    context.Set<UserSetting>().Add(new UserSetting()
                    {
                        UserId = UserId.Value,
                        SettingKey = settingKey,
                        SettingName = layoutName ?? string.Empty,
                        Value = value
                    });
                }

                context.SaveChanges();
            }
        }

        public void ReadLayoutSettings(string settingKey, string layoutName, out string value)
        {
            value = "";

            // If user is not logged, do not use settings.
            if (!UserId.HasValue)
                return;

            // Finds setting for current user
            using (var context = new BaseDbContext())
            {
                // Same key-and-name pair that SaveLayoutSettings writes; value stays empty when
                // not found.
                string name = layoutName ?? string.Empty;
                UserSetting setting = context.Set<UserSetting>().Where(e => e.UserId == UserId && e.SettingKey == settingKey && e.SettingName == name)
                    .FirstOrDefault();

                // If found
                if (setting != null)
                {
                    value = setting.Value;
                }
            }
        }

        public void RemoveLayoutSettings(string settingKey, string layoutName)
        {
            // If user is not logged, do not use settings.
            if (!UserId.HasValue)
                return;

            // Finds setting for current user
            using (var context = new BaseDbContext())
            {
                string name = layoutName ?? string.Empty;
                UserSetting setting = context.Set<UserSetting>().Where(e => e.UserId == UserId && e.SettingKey == settingKey && e.SettingName == name)
                    .FirstOrDefault();

                if (setting != null)
                {
                    context.Set<UserSetting>().Remove(setting);
                    context.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Returns every SettingName stored under the key, including the key itself for a plain
        /// setting saved with the same key.
        /// </summary>
        public IEnumerable<string> GetLayoutSettings(string settingKey)
        {
            // If user is not logged, do not use settings.
            if (!UserId.HasValue)
                return Enumerable.Empty<string>();
            // Finds setting for current user
            using (var context = new BaseDbContext())
            {
                // ToList runs the query before the context is disposed; a deferred query would
                // fail after the using block.
                return context.Set<UserSetting>().Where(e => e.UserId == UserId && e.SettingKey == settingKey).Select(e => e.SettingName).ToList();
            }
        }

        public bool IsExist(string settingKey, string layoutName)
        {
            // If user is not logged, do not use settings.
            if (!UserId.HasValue)
                return false;
            // Finds setting for current user
            using (var context = new BaseDbContext())
            {
                string name = layoutName ?? string.Empty;
                return context.Set<UserSetting>().Count(u => u.UserId == UserId && u.SettingKey == settingKey && u.SettingName == name) > 0;
            }
        }
        #endregion
    }
}
