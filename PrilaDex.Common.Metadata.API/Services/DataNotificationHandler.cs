/*
 * Declares the callback type that receives data change notification arguments.
 */
using PrilaDex.Common.Metadata.API.Events;

namespace PrilaDex.Common.Metadata.API.Services
{
    public delegate void DataNotificationHandler(DataNotificationEventArgs e);
}
