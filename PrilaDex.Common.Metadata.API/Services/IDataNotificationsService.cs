using System.Collections.Generic;

namespace PrilaDex.Common.Metadata.API.Services
{
    /// <summary>
    /// Tells registered handlers about changes of data (by data name); plugins registered for a
    /// data name are the sources of those notifications.
    /// </summary>
    public interface IDataNotificationsService
    {
        void RegisterDataNotificationsPlugin<T>(string dataName) where T : IDataNotificationsServicePlugin;
        void RegisterDataNotificationsPlugin<T>(IEnumerable<string> dataNames) where T : IDataNotificationsServicePlugin;
        void RegisterForDataNotifications(string dataName, DataNotificationHandler handler, IDictionary<string, object> additionalParams = null);
        void RegisterForDataNotifications(IEnumerable<string> dataNames, DataNotificationHandler handler, IDictionary<string, object> additionalParams = null);
        void UnregisterFromDataNotifications(string dataName, DataNotificationHandler handler);
        void UnregisterFromDataNotifications(IEnumerable<string> dataNames, DataNotificationHandler handler);
    }
}
