using System.Collections.Generic;

namespace PrilaDex.Common.Interfaces
{
	/// <summary>
	/// Interface for repository for layout settings in database
	/// </summary>
	public interface ILayoutSettingsRepository
	{
		/// <summary>
		/// Save layout settings to user settings database
		/// </summary>
		/// <param name="settingKey">key for setting</param>
		/// <param name="layoutName">name of layout</param>
		/// <param name="value">value layout</param>
		void SaveLayoutSettings(string settingKey, string layoutName, string value);

		/// <summary>
		/// Read layout settings from user settings database
		/// </summary>
		/// <param name="settingKey">key for setting</param>
		/// <param name="layoutName">name of layout</param>
		/// <param name="value">value layout</param>
		void ReadLayoutSettings(string settingKey, string layoutName, out string value);

		/// <summary>
		/// Return layout settings for application with param name
		/// </summary>
		/// <param name="settingKey">key for setting</param>
		IEnumerable<string> GetLayoutSettings(string settingKey);

		/// <summary>
		/// Check layout settings exist
		/// </summary>
		/// <param name="settingKey">key for setting</param>
		/// <param name="layoutName">name of layout</param>
		bool IsExist(string settingKey, string layoutName);

		/// <summary>
		/// Remove layout settings from user settings database
		/// </summary>
		/// <param name="settingKey">key for setting</param>
		/// <param name="layoutName">name of layout</param>
		void RemoveLayoutSettings(string settingKey, string layoutName);

		/// <summary>
		/// Save settings to user settings database
		/// </summary>
		/// <param name="key">setting key</param>
		/// <param name="value">layout settings</param>
		void SaveSettings(string key, string value);

		/// <summary>
		/// Read settings from user settings database
		/// </summary>
		/// <param name="key">setting key</param>
		/// <param name="value">layout settings</param>
		void ReadSettings(string key, out string value);
	}
}
