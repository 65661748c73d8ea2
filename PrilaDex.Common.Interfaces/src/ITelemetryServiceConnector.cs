/*
 * Single call that asks the telemetry connector to reload its parameters.
 */
namespace PrilaDex.Common.Interfaces;

public interface ITelemetryServiceConnector
{
  void ReloadTelemetryParameters();
}
