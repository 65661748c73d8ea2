/*
 * Stores and reads per-user string settings for the current module by forwarding each call to a
 * common layout-settings repository, keyed by user id, module code, setting key and layout name.
 * Methods without a layout parameter use the fixed "Default" layout, while the layout methods take
 * the layout name from the caller. The current user's id is looked up lazily from the login
 * service, cached, and cleared by the logoff event. Every method does nothing, returns false,
 * yields an empty sequence or outputs an empty string when no user is logged in.
 */
using System.Collections.Generic;
using PrilaDex.App.Interfaces;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Users.Interfaces.Services;

namespace PrilaDex.Users.DAL.Repositories
{
    public class CardIndexUserSettingsRepositoryAdapter : ISettingsRepository, ILayoutSettingsRepository
    {
        private readonly ILoginService loginService;
        private readonly ICommonLayoutSettingsRepository commonLayoutSettingsRepository;

        /// <summary>
        /// Layout name used by ReadSettings, SaveSettings, RemoveSettings and IsExist(name), so
        /// these address the same entries as the layout methods called with this name.
        /// </summary>
        private const string defaultLayoutName = "Default";

        /// <summary>
        /// Replaced in the constructor by applicationInfo.ModuleCode, so every repository call is
        /// scoped to the host application's module code.
        /// </summary>
        private string ModuleCode = "Common";

        public CardIndexUserSettingsRepositoryAdapter(
            ILoginService loginService, 
            ICommonLayoutSettingsRepository commonLayoutSettingsRepository,
            IApplicationInfo applicationInfo)
        {
            this.loginService = loginService;
            this.commonLayoutSettingsRepository = commonLayoutSettingsRepository;

            // The logoff handler clears the cached id, so the next call looks up whoever is logged
            // in then.
            loginService.UserLoggedOff += LoginService_UserLoggedOff;

            this.ModuleCode = applicationInfo.ModuleCode;
        }

        private void LoginService_UserLoggedOff(object sender, System.EventArgs e)
        {
            // Without this reset, settings of a user who logs in later would be read and written
            // under the previous user's id.
            userId = null;
        }

        /// <summary>
        /// Backing cache for UserId. Each method reads UserId once for the null check, which fills
        /// this field, and then passes the field itself to the repository.
        /// </summary>
        private int? userId;

        /// <summary>
        /// Zwraca Id aktualnie zalogowanego użytkownika przez CMN (po zalogowaniu do PL)
        /// </summary>
        private int? UserId
        {
            get
            {
                // A lookup happens only while the cache is null, and a missing CurrentUser leaves
                // it null, so the lookup repeats on each access until someone is logged in.
                if (userId == null)
                {
                    if (loginService.CurrentUser != null)
                        userId = loginService.CurrentUser.Id;
                }
                return userId;
            }
        }


        public bool IsExist(string name)
        {
            if (UserId == null)
                return false;

            // The given name acts as the setting key within the default layout.
            return commonLayoutSettingsRepository.CheckLayoutSettingExist(userId, ModuleCode, name, defaultLayoutName);
        }

        public void ReadSettings(string key, out string value)
        {
            // Assigned before the user check because an out parameter must be set on every return
            // path; callers get "" when there is no user or no stored setting.
            value = "";

            if (UserId == null)
                return;

            var userSetting = commonLayoutSettingsRepository.ReadLayoutSetting(userId, ModuleCode, key, defaultLayoutName);
            if (userSetting != null)
            {
                value = userSetting.Value;
            }
        }

        public void RemoveSettings(string key)
        {
            if (UserId == null)
                return;

            // The setting is read first because RemoveLayoutSetting takes the setting object, not
            // its key; a setting that does not exist means there is nothing to remove.
            var userSetting = commonLayoutSettingsRepository.ReadLayoutSetting(userId, ModuleCode, key, defaultLayoutName);
            if (userSetting != null)
            {
                commonLayoutSettingsRepository.RemoveLayoutSetting(userId, userSetting);
            }
        }

        public void SaveSettings(string key, string value)
        {
            if (UserId == null)
                return;

            // Each save marks the entry as last used and removable, and its name is the default
            // layout name.
            var setting = new CommonUserSetting { App = ModuleCode, UserId = userId ?? (int?)0, SettingKey = key, SettingName = defaultLayoutName, LastUsed = true, Irremovable = false, Value = value };
            commonLayoutSettingsRepository.SaveLayoutSetting(userId, setting);
        }

        public void SaveLayoutSettings(string settingKey, string layoutName, string value)
        {
            if (UserId == null)
                return;

            // Same as SaveSettings, except that the layout name comes from the caller instead of
            // "Default".
            var setting = new CommonUserSetting { App = ModuleCode, UserId = userId ?? (int?)0, SettingKey = settingKey, SettingName = layoutName, LastUsed = true, Irremovable = false, Value = value };
            commonLayoutSettingsRepository.SaveLayoutSetting(userId, setting);
        }

        public void ReadLayoutSettings(string settingKey, string layoutName, out string value)
        {
            value = "";

            if (UserId == null)
                return;

            var userSetting = commonLayoutSettingsRepository.ReadLayoutSetting(userId, ModuleCode, settingKey, layoutName);

            if (userSetting != null)
            {
                value = userSetting.Value;
            }
        }

        public void RemoveLayoutSettings(string settingKey, string layoutName)
        {
            if (UserId == null)
                return;

            var userSetting = commonLayoutSettingsRepository.ReadLayoutSetting(userId, ModuleCode, settingKey, layoutName);
            if (userSetting != null)
            {
                commonLayoutSettingsRepository.RemoveLayoutSetting(userId, userSetting);
            }
        }

        /// <summary>
        /// As an iterator, this method runs the user check and the query only when the result is
        /// enumerated, so a logoff between the call and the enumeration gives an empty sequence.
        /// </summary>
        public IEnumerable<string> GetLayoutSettings(string settingKey)
        {
            // With no user this returns an empty sequence without querying the repository.
            if (UserId == null)
            {
                yield break;
            }

            foreach (var us in this.commonLayoutSettingsRepository.ReadLayoutSettings(userId, ModuleCode, settingKey))
            {
                // Only the stored values are returned; the layout names they belong to are not
                // part of the result.
                yield return us.Value;
            }
        }

        public bool IsExist(string settingKey, string layoutName)
        {
            if (UserId == null)
                return false;

            return commonLayoutSettingsRepository.CheckLayoutSettingExist(userId, ModuleCode, settingKey, layoutName);
        }
    }
}
