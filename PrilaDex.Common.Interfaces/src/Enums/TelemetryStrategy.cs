/*
 * Telemetry sending strategies with Polish Description labels; SendNew is the zero value.
 */
using System.ComponentModel;

namespace PrilaDex.Common.Interfaces.Enums;

public enum TelemetryStrategy
{
  [Description("Tylko nowe informacje są wysyłane")]
  SendNew,
  [Description("Zmienione informacje są wysyłane")]
  SendUpdated,
}
