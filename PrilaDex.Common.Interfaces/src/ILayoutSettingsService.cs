using System.Collections.Generic;
using System.IO;

namespace PrilaDex.Common.Interfaces
{
	/// <summary>
	/// Provides an access to the Application layout settings(like Card index grids) 
	/// </summary>
	public interface ILayoutSettingsService
	{
		/// <summary>
		/// Saves the layout settings for the specified setting key and layout name.
		/// </summary>
		/// <param name="settingKey">The name of the Application layout/cardIndex.</param>
		/// <param name="layoutName">Name of the layout.</param>
		/// <param name="stream">The stream with settings</param>
		void SaveLayoutSettings(string settingKey, string layoutName, MemoryStream stream);

		/// <summary>
		/// Reads the layout settings for the specified setting key and layout name.
		/// </summary>
		/// <param name="settingKey">The setting key.</param>
		/// <param name="layoutName">Name of the layout.</param>
		/// <param name="stream">The stream of dictionary settings</param>
		void ReadLayoutSettings(string settingKey, string layoutName, out MemoryStream stream);

		/// <summary>
		/// The layout names saved in the underlying repository for the specified setting key. 
		/// </summary>
		/// <param name="settingKey">The setting key.</param>
		/// <returns>A list of layout names</returns>
		IEnumerable<string> GetLayoutSettings(string settingKey);

		/// <summary>
		/// Determines whether the layout exists with the specified setting key and layout name.
		/// </summary>
		/// <param name="settingKey">The setting key.</param>
		/// <param name="layoutName">Name of the layout.</param>
		/// <returns>
		///   <c>true</c> if the layout exists with the specified setting key and layout name; otherwise, <c>false</c>.
		/// </returns>
		bool IsExist(string settingKey, string layoutName);

		/// <summary>
		/// Removes the layout settings with the specified setting key and layout name.
		/// </summary>
		/// <param name="settingKey">The setting key.</param>
		/// <param name="layoutName">Name of the layout.</param>
		void RemoveLayoutSettings(string settingKey, string layoutName);

		/// <summary>
		/// Save the layout settings for the specified setting type
		/// </summary>
		/// <param name="settingKey"></param>
		/// <param name="layoutName"></param>
		/// <param name="setting"></param>
		void SaveLayoutSettings<T>(string settingKey, string layoutName, T setting) where T : class;

		/// <summary>
		/// Get the layout settings for the specified setting type
		/// </summary>
		/// <param name="settingKey"></param>
		/// <param name="layoutName"></param>
		/// <returns></returns>
		T GetLayoutSettings<T>(string settingKey, string layoutName) where T : class;

		/// <summary>
		/// Saves the settings for the specified key - xml string.
		/// </summary>
		/// <param name="key">The name of the setting.</param>
		/// <param name="value">The setttings value.</param>
		void SaveSettings(string key, string value);

		/// <summary>
		/// Reads the settings for the specified key - xml string.
		/// </summary>
		/// <param name="key">The setting key.</param>
		/// <param name="value">The setting value.</param>
		void ReadSettings(string key, out string value);
	}
}
