/*
 * Tracks, per licence code, an emergency window that counts as enabled while its Enabled flag is
 * set and fewer than 14 whole days have passed since its start date. The dictionary caches the
 * repository record: enabling and disabling reload it, change one entry and save the whole set,
 * stamping the save time into the licence date log. Each reload checks the record's target id and
 * timestamp against the current target and the logged date. A read error with one of the listed
 * codes is stored, and from then on enabling returns false and reloads rethrow it. This lasts
 * until the DatabaseClosed event clears both the cache and the stored error.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PrilaDex.OnlineLicencing.Interfaces;
using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces.Providers;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.Interfaces.Exceptions;

namespace PrilaDex.OnlineLicencing.ApplicationLayer
{
    public class LicencesEmergencyModeService : ILicencesEmergencyModeService
    {
        private ILicencesEmergencyModeRepository emergencyModeRepository;
        private IDatabaseStateProvider databaseStateProvider;
        private ITargetInfoProvider targetInfoProvider;
        private ILicenceDateLogService licenceDateLogService;

        /// <summary>
        /// Holds disabled and expired entries as well as active ones, keyed by licence code; it is
        /// also the lock object for every cache access.
        /// </summary>
        private Dictionary<string, LicenceEmergencyModeData> licencesInEmergencyMode = new Dictionary<string, LicenceEmergencyModeData>();
        private const int EMERGENCY_DAYS = 14;
        /// <summary>
        /// Last error stored by ReadEmergencyDataFromRepository, exposed through ReadExceptions and
        /// cleared only when the database closes.
        /// </summary>
        LicencingEmergencyModeException readException = null;

        /// <summary>
        /// Covers every error code ReadEmergencyDataFromRepository raises, so any error it stores
        /// blocks later enables and reloads.
        /// </summary>
        private string[] CommonReadErrors = new[] { "EMERGENCY_MODE_DATA_TARGET_ID_MISMATCH",
            "EMERGENCY_MODE_DATA_INCORRECT_DATE", "EMERGENCY_MODE_DATA_READ_ERROR", "EMERGENCY_MODE_DATA_MISSING" };

        public LicencesEmergencyModeService(
            ILicencesEmergencyModeRepository emergencyModeRepository,
            IDatabaseStateProvider databaseStateProvider,
            ITargetInfoProvider targetInfoProvider,
            ILicenceDateLogService licenceDateLogService)
        {
            this.emergencyModeRepository = emergencyModeRepository;
            this.databaseStateProvider = databaseStateProvider;
            this.targetInfoProvider = targetInfoProvider;
            this.licenceDateLogService = licenceDateLogService;
            // Closing the database discards the cache and the stored error, so the next opened
            // database starts with a fresh read.
            databaseStateProvider.DatabaseClosed += DatabaseStateProvider_DatabaseClosed;
        }

        private void DatabaseStateProvider_DatabaseClosed(object sender, EventArgs e)
        {
            licencesInEmergencyMode.Clear();
            readException = null;
        }

        /// <summary>
        /// Days are truncated toward zero: a start 3.6 days ago gives 14 - 3 = 11. Min throws on an
        /// empty sequence, so this needs at least one enabled licence, which
        /// IsEmergencyModeEnabled() confirms.
        /// </summary>
        public int EmergencyDaysLeft => EMERGENCY_DAYS - (int)(DateTime.Now - EmergencyModeStartDate).TotalDays;
        /// <summary>
        /// Example: a start 13.9 days ago gives 14 - 13 = 1 day left and still counts as enabled;
        /// 14.2 days ago gives 0, which fails the greater-than-zero test below.
        /// </summary>
        private int GetEmergencyDaysLeft(LicenceEmergencyModeData data) => EMERGENCY_DAYS - (int)(DateTime.Now - data.StartDate).TotalDays;

        private DateTime EmergencyModeStartDate => GetEmergencyModeEnabledLicencesData().Min(data => data.StartDate);

        /// <summary>
        /// Returns false without touching the repository when the database is closed or busy, or
        /// when a read error is stored. After a reload it adds a missing licence, or restarts one
        /// whose stored module version is lower. An entry at the same or a higher version is left
        /// unchanged, so a disabled or expired one yields false.
        /// </summary>
        public bool EnableEmergencyMode(string licenceCode, Version moduleVersion)
        {
            try
            {
                if (!databaseStateProvider.IsDatabaseOpened)
                {
                    return false;
                }

                if (databaseStateProvider.DatabaseProcessing)
                {
                    return false;
                }

                if (readException is not null && CommonReadErrors.Contains(((LicencingException)readException).ErrorCode))
                {
                    return false;
                }

                // Cheap path: an active cached entry needs no repository round trip.
                if (IsEmergencyModeEnabled(licenceCode))
                {
                    return true;
                }

                lock (licencesInEmergencyMode)
                {
                    // Reloading first makes the save below write the repository's current set plus
                    // this one change. If no date is logged, the cache stays empty and only the
                    // new entry is saved.
                    ReadEmergencyDataFromRepository();

                    if (!licencesInEmergencyMode.TryGetValue(licenceCode, out var emergencyData))
                    {
                        emergencyData = new LicenceEmergencyModeData(licenceCode, moduleVersion, DateTime.Now);
                        // Only changes the start date when the configuration setting names this
                        // licence or ALL.
                        Tests_OffsetStartDateTime(emergencyData);

                        licencesInEmergencyMode.Add(licenceCode, emergencyData);

                        SaveEmergencyDataToRepository();
                    }
                    else if (emergencyData.ModuleVersion < moduleVersion)
                    {
                        // A newer module version replaces the entry with a fresh start date,
                        // giving the licence a new window.
                        emergencyData = new LicenceEmergencyModeData(licenceCode, moduleVersion, DateTime.Now);
                        Tests_OffsetStartDateTime(emergencyData);
                        licencesInEmergencyMode[licenceCode] = emergencyData;

                        SaveEmergencyDataToRepository();
                    }

                    var ret = IsEmergencyModeEnabled(emergencyData);

                    return ret;
                }
            }
            catch (LicencingEmergencyModeException)
            {
                // The service's own exceptions pass through unchanged, so a stored read error
                // keeps its original code.
                throw;
            }
            catch (Exception ex)
            {
                // Other failures, including a malformed offset setting or a duplicate licence code
                // in the stored record, are wrapped with the enter-error code, which is not one of
                // the stored read-error codes.
                throw new LicencingEmergencyModeException(
                    "Błąd wejścia w tryb awaryjny licencjonowania: " + ex.Message,
                    "EMERGENCY_MODE_DATA_ENTER_ERROR");
            }
        }

        /// <summary>
        /// Does nothing when the cached entry is missing, disabled or expired. Otherwise it
        /// reloads, clears the flag and saves. The entry is kept rather than removed, so a later
        /// enable at the same version does not restart it.
        /// </summary>
        public void DisableEmergencyMode(string licenceCode)
        {
            try
            {
                if (!IsEmergencyModeEnabled(licenceCode))
                {
                    return;
                }

                lock (licencesInEmergencyMode)
                {
                    ReadEmergencyDataFromRepository();

                    // Checked again after the reload because the repository content can differ
                    // from the cache that passed the first check.
                    if (licencesInEmergencyMode.TryGetValue(licenceCode, out var emergencyData) && emergencyData.Enabled)
                    {
                        emergencyData.Enabled = false;
                        SaveEmergencyDataToRepository();
                    }
                }
            }
            catch (LicencingEmergencyModeException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LicencingEmergencyModeException(
                    "Błąd wyjścia z trybu awaryjnego licencjonowania: " + ex.Message,
                    "EMERGENCY_MODE_DATA_EXIT_ERROR");
            }
        }

        private bool IsEmergencyModeEnabled(LicenceEmergencyModeData data)
        {
            return data.Enabled && GetEmergencyDaysLeft(data) > 0;
        }

        /// <summary>
        /// Consults only the cache, so it returns false until some enable or disable call has
        /// loaded data.
        /// </summary>
        public bool IsEmergencyModeEnabled(string licenceCode)
        {
            lock (licencesInEmergencyMode)
            {
                if (licencesInEmergencyMode.TryGetValue(licenceCode, out var emergencyData))
                {
                    return IsEmergencyModeEnabled(emergencyData);
                }
                return false;
            }
        }

        private List<LicenceEmergencyModeData> GetEmergencyModeEnabledLicencesData()
        {
            lock (licencesInEmergencyMode)
            {
                return licencesInEmergencyMode.Values.Where(data => IsEmergencyModeEnabled(data)).ToList();
            }
        }

        public bool IsEmergencyModeEnabled()
        {
            return GetEmergencyModeEnabledLicencesData().Any();
        }

        public List<string> GetEmergencyModeEnabledLicencesCodes()
        {
            return GetEmergencyModeEnabledLicencesData().Select(data => data.LicenceCode).ToList();
        }

        /// <summary>
        /// Builds a new list on each access, holding zero or one exception.
        /// </summary>
        public List<LicencingEmergencyModeException> ReadExceptions
        {
            get
            {
                var exceptions = new List<LicencingEmergencyModeException>();
                if (readException is not null) exceptions.Add(readException);
                return exceptions;
            }
        }

        private void ReadEmergencyDataFromRepository()
        {
            // A stored error is rethrown before the repository or the date log is touched.
            if (readException is not null && CommonReadErrors.Contains(((LicencingException)readException).ErrorCode))
            {
                throw readException;
            }

            try
            {
                lock (licencesInEmergencyMode)
                {
                    // Cleared first, so any failure below leaves the cache empty.
                    licencesInEmergencyMode.Clear();

                    // No logged date means nothing has been saved yet, so the empty cache is a
                    // valid state and the repository is not read.
                    DateTime? emergencyDate = licenceDateLogService.GetLicenceEmergencyDate();
                    if (emergencyDate is null)
                    {
                        return;
                    }

                    LicencesEmergencyModeData licencesEmergencyModeData;
                    try
                    {
                        // Any repository failure is replaced by the read-error code; the original
                        // exception is not kept.
                        licencesEmergencyModeData = emergencyModeRepository.Read();
                    }
                    catch
                    {
                        throw new LicencingEmergencyModeException("Błąd odczytu danych trybu awaryjnego licencjonowania", "EMERGENCY_MODE_DATA_READ_ERROR");
                    }

                    if (licencesEmergencyModeData is not null)
                    {
                        if (!string.Equals(targetInfoProvider.GetTargetInfo().TargetId, licencesEmergencyModeData.TargetId, StringComparison.Ordinal))
                        {
                            throw new LicencingEmergencyModeException("Dane trybu awaryjnego posiadają niezgodny TargetId", "EMERGENCY_MODE_DATA_TARGET_ID_MISMATCH");
                        }
                        // The record's stamp must not lie in the future and may be at most one
                        // minute older than the logged date. Example: logged 10:00:00 and stamped
                        // 09:59:30 passes (10:00:30 is later); stamped 09:58:30 fails (09:59:30 is
                        // earlier).
                        if (licencesEmergencyModeData.TimeStamp > DateTime.Now || licencesEmergencyModeData.TimeStamp.AddMinutes(1) < emergencyDate)
                        {
                            throw new LicencingEmergencyModeException("Błędna data w danych trybu awaryjnego licencjonowania", "EMERGENCY_MODE_DATA_INCORRECT_DATE");
                        }

                        foreach (var licence in licencesEmergencyModeData.List)
                        {
                            // Dictionary.Add throws if the record lists a licence code twice.
                            licencesInEmergencyMode.Add(licence.LicenceCode, licence);
                        }
                    }
                    else
                    {
                        // A logged date with no stored record means the saved data has gone
                        // missing.
                        throw new LicencingEmergencyModeException("Brak danych trybu awaryjnego w bazie danych", "EMERGENCY_MODE_DATA_MISSING");
                    }
                }
            }
            catch (LicencingEmergencyModeException ex)
            {
                // Stored before rethrowing, so later calls fail fast with the same error.
                readException = ex;
                throw;
            }
        }

        /// <summary>
        /// Writes the whole cache with one timestamp, then logs that same timestamp, which is what
        /// the date check in ReadEmergencyDataFromRepository compares against on the next read.
        /// </summary>
        private void SaveEmergencyDataToRepository()
        {
            lock (licencesInEmergencyMode)
            {
                DateTime timeStamp = DateTime.Now;

                var licencesEmergencyModeData = new LicencesEmergencyModeData(
                    targetInfoProvider.GetTargetInfo().TargetId,
                    licencesInEmergencyMode.Values.ToList(),
                    timeStamp);

                emergencyModeRepository.Save(licencesEmergencyModeData);
                licenceDateLogService.SetLicenceEmergencyDate(timeStamp);
            }
        }

        public List<LicenceEmergencyModeInfo> GetEmergencyModeEnabledLicencesInfos()
        {
            return GetEmergencyModeEnabledLicencesData().Select(data => new LicenceEmergencyModeInfo(data.LicenceCode, data.ModuleVersion, data.StartDate, GetEmergencyDaysLeft(data))).ToList();
        }

        /// <summary>
        /// Includes disabled and expired entries, whose days-left value can be zero or negative.
        /// </summary>
        public List<LicenceEmergencyModeInfo> GetEmergencyModeLicencesInfos()
        {
            lock (licencesInEmergencyMode)
            {
                return licencesInEmergencyMode.Values.Select(data => new LicenceEmergencyModeInfo(data.LicenceCode, data.ModuleVersion, data.StartDate, GetEmergencyDaysLeft(data))).ToList();
            }
        }

        /// <summary>
        /// Parses the setting as "code,days;code,days", turning negative days positive. It is read
        /// anew on each access. A repeated code, a part without a comma or a non-numeric day count
        /// throws.
        /// </summary>
        private Dictionary<string, int> LicencesEmergencyMode_StartDayOffset
        {
            get
            {
                var dict = new Dictionary<string, int>();

                var offsetStr = System.Configuration.ConfigurationManager.AppSettings["LicencesEmergencyMode_StartDayOffset"];
                if (!string.IsNullOrEmpty(offsetStr))
                {
                    var offsets = offsetStr.Split(';');
                    foreach (var offset in offsets)
                    {
                        var parts = offset.Split(',');
                        dict.Add(parts[0], Math.Abs(int.Parse(parts[1])));
                    }
                }

                return dict;
            }
        }
        /// <summary>
        /// A licence's own entry wins over ALL. Example: ALL,10 backdates the start by 10 days,
        /// leaving 14 - 10 = 4 days.
        /// </summary>
        private void Tests_OffsetStartDateTime(LicenceEmergencyModeData data)
        {
            var licencesOffsets = LicencesEmergencyMode_StartDayOffset;
            if (licencesOffsets.ContainsKey(data.LicenceCode))
            {
                data.StartDate = DateTime.Now.AddDays(-licencesOffsets[data.LicenceCode]);
            }
            else if (licencesOffsets.ContainsKey("ALL"))
            {
                data.StartDate = DateTime.Now.AddDays(-licencesOffsets["ALL"]);
            }
        }
    }
}
