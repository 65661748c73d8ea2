namespace PrilaDex.Common.Metadata.API.Events
{
    public class DataNotificationEventArgs
    {
    }
}
