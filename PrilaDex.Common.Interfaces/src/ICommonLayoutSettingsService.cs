using PrilaDex.Common.Interfaces.Entities;
using System.Collections.Generic;

namespace PrilaDex.Common.Interfaces
{
	/// <summary>
	/// Overloads without a user id act for the current user; the overloads that take UserId act for
	/// the given user.
	/// </summary>
	public interface ICommonLayoutSettingsService
	{
		/// <summary>
		/// Save layout setting for current user
		/// </summary>
		/// <param name="layoutSetting">layout settings</param>
		void SaveLayoutSetting(CommonUserSetting layoutSetting);

		/// <summary>
		/// Remove layout settings for current user
		/// </summary>
		/// <param name="layoutSetting">layout settings</param>
		void RemoveLayoutSetting(CommonUserSetting layoutSetting);

		/// <summary>
		/// Read layout setting
		/// </summary>
		/// <param name="app">name of web agent</param>
		/// <param name="settingKey">key of setting for application</param>
		/// <param name="layoutName">name of layout</param>
		/// <returns></returns>
		CommonUserSetting ReadLayoutSetting(string app, string settingKey, string layoutName);

		/// <summary>
		/// Read layout setting
		/// </summary>
		/// <param name="app">name of web agent</param>
		/// <param name="settingKey">key of setting for application</param>
		/// <param name="lastUsed">last used?</param>
		/// <returns></returns>
		CommonUserSetting ReadLayoutSetting(string app, string settingKey, bool lastUsed);

		/// <summary>
		/// Read layout settings
		/// </summary>
		/// <param name="app">name of web agent</param>
		/// <param name="settingKey">key of setting for application</param>
		/// <returns></returns>
		IEnumerable<CommonUserSetting> ReadLayoutSettings(string app, string settingKey);

		/// <summary>
		/// Chack layout settings exist
		/// </summary>
		/// <param name="app">name of web agent</param>
		/// <param name="settingKey">key of setting for application</param>
		/// <param name="layoutName">name of layout</param>
		/// <returns></returns>
		bool CheckLayoutSettingExist(string app, string settingKey, string layoutName);

		/// <summary>
		/// Save layout setting for user with param id
		/// </summary>
		/// <param name="UserId">id of user</param>
		/// <param name="layoutSetting">layout settings</param>
		void SaveLayoutSetting(CommonUserSetting layoutSetting, int? UserId);

		/// <summary>
		/// Read layout setting for user with param id
		/// </summary>
		/// <param name="app">name of web agent</param>
		/// <param name="settingKey">key of setting for application</param>
		/// <param name="layoutName">name of layout</param>
		/// <param name="UserId">id of user</param>
		/// <returns></returns>
		CommonUserSetting ReadLayoutSetting(string app, string settingKey, string layoutName, int? UserId);

		/// <summary>
		/// Read layout setting for user with param id
		/// </summary>
		/// <param name="app">name of web agent</param>
		/// <param name="settingKey">key of setting for application</param>
		/// <param name="lastUsed">last used?</param>
		/// <param name="UserId">id of user</param>
		/// <returns></returns>
		CommonUserSetting ReadLayoutSetting(string app, string settingKey, bool lastUsed, int? UserId);

		/// <summary>
		/// Read layout settings
		/// </summary>
		/// <param name="app">name of web agent</param>
		/// <param name="settingKey">key of setting for application</param>
		/// <returns></returns>
		IEnumerable<CommonUserSetting> ReadPredefineLayoutSettings(string app, string settingKey);
	}
}
