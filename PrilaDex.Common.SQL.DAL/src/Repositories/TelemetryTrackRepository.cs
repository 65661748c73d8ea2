/*
 * Keeps a record of telemetry tracks in TelemetryTrackDbContext, each identified by TelemetryKey
 * and TrackType and also carrying TrackName, TrackDateTime and Quantity. A TelemetryStrategy
 * decides how IsTrackSaved judges a track as already recorded and whether SaveTrack inserts a row
 * or only refreshes a timestamp. Each method opens and disposes its own context, so no state is
 * shared between calls.
 */
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.Interfaces.Enums;
using System;
using System.Data.Entity;
using System.Linq;

namespace PrilaDex.Common.SQL.DAL.Repositories
{
    public class TelemetryTrackRepository : ITelemetryTrackRepository
    {
        public TelemetryTrackRepository() { }

        /// <summary>
        /// SendNew counts a track as saved when any row has the same key and type. SendUpdated
        /// takes the newest row of the same type and name by TrackDateTime and compares keys; e.g.
        /// if that row has key k2, passing k1 gives false and passing k2 gives true. Any other
        /// strategy returns false.
        /// </summary>
        public bool IsTrackSaved(TelemetryTrackDTO telemetryTrackDTO, TelemetryStrategy telemetryStrategy = TelemetryStrategy.SendNew)
        {
            using (var database = new TelemetryTrackDbContext())
            {
                switch (telemetryStrategy)
                {
                    case TelemetryStrategy.SendNew:
                        {
                            return database.Set<TelemetryTrackDTO>().Where(t => t.TelemetryKey == telemetryTrackDTO.TelemetryKey && 
                                                                                t.TrackType == telemetryTrackDTO.TrackType).Any();
                        }
                    case TelemetryStrategy.SendUpdated:
                        {
                            TelemetryTrackDTO trackDTO = database.Set<TelemetryTrackDTO>()
                                                                .Where(t => t.TrackType == telemetryTrackDTO.TrackType && 
                                                                            t.TrackName == telemetryTrackDTO.TrackName)
                                                                .OrderByDescending(t => t.TrackDateTime)
                                                                .FirstOrDefault();
                            // No earlier row for this type and name means nothing to compare, so
                            // the track is treated as unsaved.
                            if (trackDTO == null)
                            {
                                return false;
                            }

                            return string.Equals(telemetryTrackDTO.TelemetryKey, trackDTO.TelemetryKey);
                        }
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// True when any row, of any type or key, has this name.
        /// </summary>
        public bool IsTrackNameSaved(string trackName)
        {
            using (var database = new TelemetryTrackDbContext())
            {
                return database.Set<TelemetryTrackDTO>().Where(t => t.TrackName == trackName)
                                                        .Any();
            }
        }

        /// <summary>
        /// Under SendUpdated, an existing row with the same key and type keeps all its fields
        /// except TrackDateTime, which is set to local time; otherwise, including SendUpdated with
        /// no match, the caller's object is inserted as given.
        /// </summary>
        public void SaveTrack(TelemetryTrackDTO telemetryTrackDTO, TelemetryStrategy telemetryStrategy = TelemetryStrategy.SendNew)
        {
            using (var database = new TelemetryTrackDbContext())
            {
                if (telemetryStrategy == TelemetryStrategy.SendUpdated)
                {
                    // SingleOrDefault throws InvalidOperationException when more than one row
                    // shares the key and type.
                    TelemetryTrackDTO trackToUpdate = database.Set<TelemetryTrackDTO>()
                                                              .SingleOrDefault(t => t.TelemetryKey == telemetryTrackDTO.TelemetryKey && 
                                                                                    t.TrackType == telemetryTrackDTO.TrackType);
                    if (trackToUpdate != null)
                    {
                        trackToUpdate.TrackDateTime = DateTime.Now;
                        database.SaveChanges();
                        return;
                    }
                }

                // The passed DTO itself is added, so its own TrackDateTime and Quantity are what
                // get stored.
                database.Set<TelemetryTrackDTO>().Add(telemetryTrackDTO);
                database.SaveChanges();
            }
        }

        /// <summary>
        /// Returns the first row with this key and type, or null.
        /// </summary>
        public TelemetryTrackDTO GetTelemetryTrack(string telemetryKey, string trackType)
        {
            using (var database = new TelemetryTrackDbContext())
            {
                TelemetryTrackDTO trackDTO = database.Set<TelemetryTrackDTO>()
                                                     .Where(t => t.TelemetryKey == telemetryKey &&
                                                                 t.TrackType == trackType).FirstOrDefault();

                return trackDTO;
            }
        }

        /// <summary>
        /// Updates the stored row for this key and type, or inserts the DTO with its Quantity
        /// unchanged when none exists.
        /// </summary>
        public void SaveTrackWithIncrementedQuantity(TelemetryTrackDTO telemetryTrackDTO)
        {
            using (var database = new TelemetryTrackDbContext())
            {
                TelemetryTrackDTO track = database.Set<TelemetryTrackDTO>().Where(t => t.TelemetryKey == telemetryTrackDTO.TelemetryKey &&
                                                                                       t.TrackType == telemetryTrackDTO.TrackType)
                                                                           .FirstOrDefault();

                if (track != null)
                {
                    // The new count comes from the incoming Quantity, not the stored one: a stored
                    // 5 and an incoming 2 give 3.
                    track.Quantity = telemetryTrackDTO.Quantity + 1;
                    database.SaveChanges();
                    return;
                }
                database.Set<TelemetryTrackDTO>().Add(telemetryTrackDTO);
                database.SaveChanges();
            }
        }
    }
}
