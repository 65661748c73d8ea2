/*
 * Saves and checks telemetry tracks, by default under TelemetryStrategy.SendNew. It also fetches a
 * track by key and type, saves a track with an incremented quantity, and checks whether a track
 * name is saved.
 */
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.Interfaces.Enums;

namespace PrilaDex.Common.Interfaces;

public interface ITelemetryTrackRepository
{
  void SaveTrack(
      TelemetryTrackDTO telemetryTrackDTO,
      TelemetryStrategy telemetryStrategy = TelemetryStrategy.SendNew);

  bool IsTrackSaved(TelemetryTrackDTO telemetryTrackDTO, TelemetryStrategy telemetryStrategy = TelemetryStrategy.SendNew);

  TelemetryTrackDTO GetTelemetryTrack(string telemetryKey, string trackType);

  void SaveTrackWithIncrementedQuantity(TelemetryTrackDTO telemetryTrackDTO);

  bool IsTrackNameSaved(string trackName);
}
