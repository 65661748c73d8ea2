/*
 * Read-only telemetry identity data for the application, version, company, client, licences and
 * current user, plus an enabled flag and a reload call.
 */
namespace PrilaDex.Common.Interfaces;

public interface ITelemetryServiceParameters
{
  string ApplicationName { get; }

  string ApplicationShortcut { get; }

  string Version { get; }

  string CompanyName { get; }

  string CompanyNIP { get; }

  string ClientNumber { get; }

  string[] LicenceNumbers { get; }

  string CurrentUser { get; }

  bool IsEnabled { get; }

  void ReloadParameters();
}
