/*
 * Builds a window that, once at construction, fetches the application user-settings category from
 * the service and adds a UserSettingsControl for it to the Content panel.
 */
using System.Windows;
using PrilaDex.Common.Controls;
using PrilaDex.Common.Interfaces.UserSettings;

namespace PrilaDex.Handel.ViewLayer.Views
{
    public partial class HmUserSettingsWindow : Window
    {
        public HmUserSettingsWindow(IUserSettingsService settingsService)
        {
            InitializeComponent();
            var appCategory = settingsService.GetApplicationUserSettings();
            Content.Children.Add(new UserSettingsControl(appCategory, settingsService));
        }
    }
}
