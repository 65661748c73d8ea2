using PrilaDex.Common.Interfaces.Entities;
using System.Collections.Generic;

namespace PrilaDex.Common.Interfaces
{
	/// <summary>
	/// Repository for user settings in Common.UserSettings table
	/// </summary>
	public interface ICommonUserSettingsRepository
	{
		/// <summary>
		/// Save user setting for user with param id
		/// </summary>
		/// <param name="userSetting">user settigs</param>
		void SaveSetting(CommonUserSetting userSetting);

		/// <summary>
		/// Remove user settings
		/// </summary>
		/// <param name="userSetting">user settigs</param>
		void RemoveSetting(CommonUserSetting userSetting);

		/// <summary>
		/// Read setting
		/// </summary>
		/// <param name="userId">id of user or null</param>
		/// <param name="app">name of web agent</param>
		/// <param name="settingKey">key of setting for application</param>
		/// <param name="settingName">name of setting</param>
		/// <returns></returns>
		CommonUserSetting ReadSetting(int? userId, string app, string settingKey, string settingName);

		/// <summary>
		/// Read setting
		/// </summary>
		/// <param name="userId">id of user or null</param>
		/// <param name="app">name of web agent</param>
		/// <param name="settingKey">key of setting for application</param>
		/// <param name="lastUsed">last used</param>
		/// <returns></returns>
		CommonUserSetting ReadSetting(int? userId, string app, string settingKey, bool lastUsed);

		/// <summary>
		/// Chack setting exist
		/// </summary>
		/// <param name="userId">id of user</param>
		/// <param name="app">name of web agent</param>
		/// <param name="settingKey">key of setting for application</param>
		/// <param name="layoutName">name of layout</param>
		/// <returns></returns>
		bool CheckSettingExist(int? userId, string app, string settingKey, string layoutName);

		/// <summary>
		/// Read layout settings
		/// </summary>
		/// <param name="userId">id of user or null</param>
		/// <param name="app">name of web agent</param>
		/// <param name="settingKey">key of setting for application</param>
		/// <returns></returns>
		IEnumerable<CommonUserSetting> ReadSettings(int? userId, string app, string settingKey);

        /// <summary>
        /// Save user settings
        /// </summary>
        /// <param name="userSettings">list with user settigs</param>
        /// <returns></returns>
        void SaveSettings(System.Collections.Generic.IEnumerable<CommonUserSetting> userSettings);
    }
}
