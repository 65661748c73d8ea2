using System.Collections.Generic;
using PrilaDex.Common.Interfaces.Enums;

namespace PrilaDex.Common.Metadata.API.Services
{
    /// <summary>
    /// Sends telemetry of data operations (page views, and views counted up to a limit).
    /// </summary>
    public interface ITelemetryLimitedService
    {
        void TrackPageView(string name, IDictionary<string, string> properties, IDictionary<string, double> metrics, TelemetryStrategy strategy);
        void TrackLimitedQuantityPageView(string name, int quantity, IDictionary<string, string> properties = null, IDictionary<string, double> metrics = null);
    }
}
