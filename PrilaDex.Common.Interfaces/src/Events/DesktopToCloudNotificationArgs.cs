namespace PrilaDex.Common.Interfaces.Events
{
    /// <summary>
    /// Parametry żądania wysyłane z aplikacji desktop do Lorvomex Cloud
    /// </summary>
    public class DesktopToCloudNotificationArgs : CloudGatewayEventArgs
    {
        /// <summary>
        /// Adds no members; the type itself tells a request going from desktop to the cloud apart
        /// from other gateway events.
        /// </summary>
        public DesktopToCloudNotificationArgs() : base()
        {
        }
    }
}
