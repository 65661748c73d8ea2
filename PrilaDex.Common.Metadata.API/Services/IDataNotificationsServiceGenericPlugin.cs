using System.Collections.Generic;

namespace PrilaDex.Common.Metadata.API.Services
{
    /// <summary>
    /// A plugin registered for all data ("Generic"); it is told each data name a handler registers
    /// for and answers whether it serves it.
    /// </summary>
    public interface IDataNotificationsServiceGenericPlugin : IDataNotificationsServicePlugin
    {
        bool SetupForDataName(string dataName, IDictionary<string, object> additionalParams);
    }
}
