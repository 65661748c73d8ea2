using PrilaDex.Common.Interfaces.Enums;
using System.IO;

namespace PrilaDex.Common.Interfaces
{
	/// <summary>
	/// Represents service for settings of specified application and level
	/// </summary>
	public interface ICommonSettingsService
	{
		/// <summary>
		/// Saves settings with specified (app, name) identifier and specified level. 
		/// </summary>
		/// <param name="level">The settings level.</param>
		/// <param name="app">The application name.</param>
		/// <param name="name">The settings name.</param>
		/// <param name="value">The xml string value.</param>
		void SaveSettings(SettingsLevel level, string app, string name, string value);

		/// <summary>
		/// Saves settings(stream) with specified (app, name) identifier and specified level. 
		/// </summary>
		/// <param name="level">The settings level.</param>
		/// <param name="app">The application name.</param>
		/// <param name="name">The settings name.</param>
		/// <param name="stream">The stream of settings</param>
		void SaveSettings(SettingsLevel level, string app, string name, MemoryStream stream);

		/// <summary>
		/// Reads the settings with specified (app, name) identifier and specified level.
		/// </summary>
		/// <param name="level">The settings level.</param>
		/// <param name="app">The application name.</param>
		/// <param name="name">The settings name.</param>
		/// <param name="value">The value - xml string.</param>
		void ReadSettings(SettingsLevel level, string app, string name, out string value);

		/// <summary>
		/// Reads the settings(stream) with specified (app, name) identifier and specified level.
		/// </summary>
		/// <param name="level">The settings level.</param>
		/// <param name="app">The application name.</param>
		/// <param name="name">The settings name.</param>
		/// <param name="stream">The stream of settings</param>
		void ReadSettings(SettingsLevel level, string app, string name, out MemoryStream stream);

		/// <summary>
		/// Removes settings with specified (app, name) identifier and specified level.
		/// </summary>
		/// <param name="level">The settings level.</param>
		/// <param name="app">The application name.</param>
		/// <param name="name">The settings name.</param>
		void RemoveSettings(SettingsLevel level, string app, string name);

		/// <summary>
		/// Checks settings exist with specified (app, name) identifier and specified level.
		/// </summary>
		/// <param name="level">The settings level.</param>
		/// <param name="app">The application name.</param>
		/// <param name="name">The settings name.</param>
		/// <returns>True if setting exists.</returns>
		bool CheckSettingsExist(SettingsLevel level, string app, string name);
	}
}
