/*
 * Carries one telemetry track entry. The full constructor fills every field except Quantity, which
 * stays 0 until it is set. The MaxLength attributes cap TelemetryKey at 256 and TrackName at 128
 * characters for validators that read them.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace PrilaDex.Common.Interfaces.Entities
{
    public class TelemetryTrackDTO
    {
        public TelemetryTrackDTO() { }

        public TelemetryTrackDTO(string key, string trackName, string trackType, DateTime trackDateTime, string moduleCode)
        {
            TelemetryKey = key;
            TrackName = trackName;
            TrackType = trackType;
            TrackDateTime = trackDateTime;
            ModuleCode = moduleCode;
        }

        [MaxLength(256)]
        public string TelemetryKey { get; set; }
        [MaxLength(128)]
        public string TrackName { get; set; }
        public string TrackType { get; set; }
        public string ModuleCode { get; set; }
        public DateTime TrackDateTime { get; set; }

        public int Quantity { get; set; }
    }
}
