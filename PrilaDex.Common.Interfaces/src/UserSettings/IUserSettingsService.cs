/*
 * Gets settings Category objects for the application user, by Type or generically, and saves one.
 */
using System;

namespace PrilaDex.Common.Interfaces.UserSettings;

public interface IUserSettingsService
{
  Category GetApplicationUserSettings();

  Category Get(Type settingsType);

  T Get<T>() where T : Category, new();

  void Save(Category settingsToSave);
}
