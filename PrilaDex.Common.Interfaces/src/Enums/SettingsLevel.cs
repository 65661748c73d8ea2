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
  // Levels its callers name (registrations by name in PrilaDex.Common.Application, reads/writes in PrilaDex.Common.Wpf and PrilaDex.Handel.ViewLayer).
  Invalid,
  Application,
  Configuration,
  UserMachine,
}
