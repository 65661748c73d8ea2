namespace PrilaDex.Handel.Interfaces.Services
{
    /// <summary>
    /// Shows the user's application settings.
    /// </summary>
    public interface IUserSettingsViewer
    {
        /// <summary>
        /// Opens the user settings window and returns once it is closed.
        /// </summary>
        void ShowUserSettings();
    }
}
