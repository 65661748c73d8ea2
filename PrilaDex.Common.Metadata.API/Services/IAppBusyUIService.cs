namespace PrilaDex.Common.Metadata.API.Services
{
    /// <summary>
    /// Shows the application as busy with a message over the main window while a long job runs,
    /// and takes that display away again.
    /// </summary>
    public interface IAppBusyUIService
    {
        void ShowAppBusy(string message);

        void HideAppBusy();
    }
}
