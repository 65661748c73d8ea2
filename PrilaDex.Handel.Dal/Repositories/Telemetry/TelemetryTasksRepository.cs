/*
 * Declares TelemetryTasksRepository as an ITelemetryTasksRepository implementation with no members
 * of its own.
 */
using PrilaDex.Handel.Interfaces.Repositories.Telemetry;

namespace PrilaDex.Handel.Dal.Repositories.Telemetry
{
    public class TelemetryTasksRepository : ITelemetryTasksRepository
    {
    }
}
