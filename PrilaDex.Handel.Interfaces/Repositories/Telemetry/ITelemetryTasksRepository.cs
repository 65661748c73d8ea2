/*
 * Declares an interface with no members; implementers owe it nothing.
 */
namespace PrilaDex.Handel.Interfaces.Repositories.Telemetry
{
    public interface ITelemetryTasksRepository
    {
    }
}
