namespace PrilaDex.Common.Interfaces.UserSettings;

/// <summary>
/// Marks the root settings category of an application; the settings services read its type from
/// the registration to serve the application's user settings.
/// </summary>
public interface IApplicationRootUserSettings
{
}
