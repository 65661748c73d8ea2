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
}
