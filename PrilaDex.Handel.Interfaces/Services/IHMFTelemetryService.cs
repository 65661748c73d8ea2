/*
 * The whole contract is one parameterless void method, CollectAndSendTelemetry.
 */
namespace PrilaDex.Handel.Interfaces.Services
{
    public interface IHMFTelemetryService
    {
        void CollectAndSendTelemetry();
    }
}
