using PrilaDex.Common.Interfaces.Entities;
using System.Collections.Generic;

namespace PrilaDex.Common.Interfaces
{
	/// <summary>
	/// A null user id refers to settings that belong to no particular user.
	/// </summary>
	public interface ICommonLayoutSettingsRepository
	{
		/// <summary>
		/// Save layout settings for user with param id
		/// </summary>
		/// <param name="userId">id of user</param>
		/// <param name="userSetting">user setting</param>
		void SaveLayoutSetting(int? userId, CommonUserSetting userSetting);

		/// <summary>
		/// Remove layout settings for user with param id
		/// </summary>
		/// <param name="userId">id of user</param>
		/// <param name="userSetting">user settings</param>
		/// <returns></returns>
		void RemoveLayoutSetting(int? userId, CommonUserSetting userSetting);

		/// <summary>
		/// Read layout settings
		/// </summary>
		/// <param name="userId">id of user or null</param>
		/// <param name="app">name of web agent</param>
		/// <param name="settingKey">key of setting for application</param>
		/// <param name="layoutName">name of layout</param>
		/// <returns></returns>
		CommonUserSetting ReadLayoutSetting(int? userId, string app, string settingKey, string layoutName);

		/// <summary>
		/// Read layout settings
		/// </summary>
		/// <param name="userId">id of user or null</param>
		/// <param name="app">name of web agent</param>
		/// <param name="settingKey">key of setting for application</param>
		/// <param name="lastUsed">last used?</param>
		/// <returns></returns>
		CommonUserSetting ReadLayoutSetting(int? userId, string app, string settingKey, bool lastUsed);

		/// <summary>
		/// Read layout settings
		/// </summary>
		/// <param name="userId">id of user or null</param>
		/// <param name="app">name of web agent</param>
		/// <param name="settingKey">key of setting for application</param>
		/// <returns></returns>
		IEnumerable<CommonUserSetting> ReadLayoutSettings(int? userId, string app, string settingKey);

		/// <summary>
		/// Chack layout settings exist
		/// </summary>
		/// <param name="userId">id of user</param>
		/// <param name="app">name of web agent</param>
		/// <param name="settingKey">key of setting for application</param>
		/// <param name="layoutName">name of layout</param>
		/// <returns></returns>
		bool CheckLayoutSettingExist(int? userId, string app, string settingKey, string layoutName);
	}
}
