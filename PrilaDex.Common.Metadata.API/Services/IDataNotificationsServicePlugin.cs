
namespace PrilaDex.Common.Metadata.API.Services
{
    /// <summary>
    /// A source of data change notifications for the data names it is registered for.
    /// </summary>
    public interface IDataNotificationsServicePlugin
    {
        event DataNotificationHandler DataChanged;
    }
}
