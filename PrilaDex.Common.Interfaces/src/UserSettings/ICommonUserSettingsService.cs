/*
 * Saves and reads typed settings as XML under a key and a name, optionally per user id.
 */
namespace PrilaDex.Common.Interfaces.UserSettings;

public interface ICommonUserSettingsService
{
  void SaveSettingsAsXML<T>(int? userId, T settingsData, string settingsKey, string settingsName);

  T ReadSettingsXML<T>(int? userId, string settingsKey, string settingsName);
}
