/*
 * Tells whether the application user settings ask to remember window size, answering false when no
 * settings service is given.
 */
using PrilaDex.Common.Interfaces.UserSettings;
using PrilaDex.Common.Interfaces.UserSettingsDefinitions.Sections;

namespace PrilaDex.Common.Application
{
    public static class UserSettingsHelper
    {
        public static bool ShouldUseLastFrameParams(IUserSettingsService userSettingsService)
        {
            if (userSettingsService == null)
            {
                return false;
            }

            var appSettings = userSettingsService.GetApplicationUserSettings();
            var setting = appSettings.GetSection<CardIndices>().RememberWindowSize;
            // RememberWindowSize is nullable, and an unset value counts as false.
            return setting == null ? false : (bool)setting;
        }
    }
}
