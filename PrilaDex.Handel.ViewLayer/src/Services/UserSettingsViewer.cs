/*
 * Opens the user settings window modally with the injected settings service. ShowDialog blocks
 * until the window closes, and its result is ignored, so this method reports nothing back to the
 * caller.
 */
using PrilaDex.Common.Interfaces.UserSettings;
using PrilaDex.Handel.Interfaces.Services;
using PrilaDex.Handel.ViewLayer.Views;

namespace PrilaDex.Handel.ViewLayer.Services
{
    public class UserSettingsViewer : IUserSettingsViewer
    {
        private readonly IUserSettingsService userSettingsService;

        public UserSettingsViewer(IUserSettingsService userSettingsService)
        {
            this.userSettingsService = userSettingsService;
        }

        public void ShowUserSettings()
        {
            var userSettingWindow = new HmUserSettingsWindow(userSettingsService);
            userSettingWindow.ShowDialog();
        }
    }
}
