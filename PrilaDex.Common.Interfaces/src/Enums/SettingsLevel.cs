using System.ComponentModel;

namespace PrilaDex.Common.Interfaces.Enums;

public enum SettingsLevel
{
  /// <summary>
  /// The Description text names the storage level.
  /// </summary>
  [Description("WinUserSettings")]
  WinUserSettings,
  [Description("AppUserSettings")]
  AppUserSettings,
  // Levels its callers name (registrations by name in 028, reads/writes in 033 and 049).
  Invalid,
  Application,
  Configuration,
  UserMachine,
}
