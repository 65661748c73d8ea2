/*
 * Keeps a log of licence dates for each target, such as install, refresh, use, trial start,
 * emergency and company-data-change dates, in one encrypted, serialized database row. It flags a
 * stored date lying more than a day ahead of the local clock as the system date being moved back.
 * Reads go through GetDateLog, which caches the dictionary for five minutes. Writes take an
 * exclusive lock, reload with refresh, change the current TargetId's entry in place and persist it
 * through SaveDateLog. Database and user events clear the cache, and logon also rebuilds the timer
 * for RecurringCheckDateLog and records a use date.
 */
using System.Runtime.Serialization.Formatters.Binary;
namespace PrilaDex.OnlineLicencing.SQL.Infrastructure {
    using System;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Collections.Generic;
    using System.Threading;
    using PrilaDex.OnlineLicencing.Infrastructure.Utils;
    using PrilaDex.OnlineLicencing.Interfaces;
    using PrilaDex.OnlineLicencing.Interfaces.Exceptions;
    using PrilaDex.OnlineLicencing.Interfaces.Events;
    using PrilaDex.OnlineLicencing.Interfaces.Providers;
    using PrilaDex.OnlineLicencing.SQL.Infrastructure.DAL;
    using PrilaDex.OnlineLicencing.SQL.Infrastructure.Entities;
    using PrilaDex.OnlineLicencing.SQL.Infrastructure.Properties;
    using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;
    using PrilaDex.OnlineLicencing.ApplicationLayer.Services;


    /// <summary>
    /// Every public getter and setter works on the inner dictionary stored under the current
    /// TargetId, so that entry must already exist, as created by SetInstallDate or
    /// PrepareDateLogForNewTargetId.
    /// </summary>
    public class LicenceDateLogService : ILicenceDateLogService {
        private readonly BinaryFormatter binaryFormatter;
        private readonly IConnectionStringProvider connectionStringProvider;
        private readonly ICryptographyService cryptographyService;
        private readonly IDatabaseStateProvider databaseStateProvider;
        /// <summary>
        /// A stored date may lie at most this far (one day) ahead of DateTime.Now before
        /// GetDateLogState treats it as a clock rollback.
        /// </summary>
        private readonly TimeSpan dateTolerance;
        private readonly object getDateLogLock;
        private readonly ILockService lockService;
        private readonly ITargetInfoProvider targetInfoProvider;
        /// <summary>
        /// SetUseDate skips unforced writes that move the use date forward by one hour or less, so
        /// frequent calls do not each hit the database.
        /// </summary>
        private readonly TimeSpan useDateUpdateMinimumPrecision;
        private readonly ITimeSynchronizationService timeSynchronizationService;
        private readonly IUserStateProvider userStateProvider;
        /// <summary>
        /// Fixed GUID strings: DateLogEntityKey is the key of the database row holding the whole
        /// log, LockServiceResourceId is the resource locked during writes, and the other keys name
        /// entries inside each target's date dictionary.
        /// </summary>
        private const string CompanyDataChangedDateKey = "2BD60445-F160-4B37-A543-53CF3CF0CEE5";
        private const string DateLogEntityKey = "E1426F93-B0A5-48B6-A361-9441667C5D98";
        /// <summary>
        /// State codes returned by GetDateLogState; the same strings are passed as error codes to
        /// InvalidDate handlers and used to look up the message in the resources.
        /// </summary>
        private const string DateLogState_CheckFailed = "DateLogState_CheckFailed";
        private const string DateLogState_Damaged = "DateLogState_Damaged";
        private const string DateLogState_EventLogDateWithdrawal = "DateLogState_EventLogDateWithdrawal";
        private const string DateLogState_InstallDateWithdrawal = "DateLogState_InstallDateWithdrawal";
        private const string DateLogState_OK = "DateLogState_OK";
        private const string DateLogState_RefreshDateWithdrawal = "DateLogState_RefreshDateWithdrawal";
        private const string DateLogState_UseDateWithdrawal = "DateLogState_UseDateWithdrawal";
        private const string InstallDateKey = "545E605B-1281-407F-A242-C11B1546204E";
        private const string LockServiceResourceId = "B9C86EBD-F7DC-4013-9A52-B448D86D58BC";
        private const string RefreshDateKey = "CF8617AF-4E71-4DD0-930F-85D575867C5B";
        private const string TrialStartDateKey = "884A2B52-C8F4-4271-8357-CBA4D4947B05";
        private const string UseDateKey = "7F86C508-22E5-43DC-8463-499E50D8430F";
        private const string EmergencyDateKey = "DF49FB57-FB6A-4B00-A8C9-494D181C048D";
        /// <summary>
        /// Cached log: the outer key is a TargetId, the inner key one of the date keys. Null makes
        /// the next GetDateLog call reload from the database, which is why the event handlers set
        /// it to null.
        /// </summary>
        private Dictionary<string, Dictionary<string, DateTime>> currentDateLog;
        /// <summary>
        /// Time of the last load; SaveDateLog resets it to DateTime.MinValue so the next read goes
        /// back to the database.
        /// </summary>
        private DateTime currentDateLogRefreshDate;
        private TimeSpan currentDateLogRefreshInterval;
        /// <summary>
        /// Set by the database events; the logoff handler writes a use date only while this is
        /// true.
        /// </summary>
        private bool databaseOpened;
        private Timer timer;
        private IPredefinedLicenceSelector predefinedLicenceSelector;
        /// <summary>
        /// Guards creating and disposing the timer, since the logon and logoff handlers both
        /// replace or dispose it.
        /// </summary>
        private object timerLock;

        /// <summary>
        /// Subscribes to database, user and target events for the lifetime of the service. Starting
        /// currentDateLogRefreshDate at DateTime.MinValue makes the five-minute cache look expired
        /// on first use.
        /// </summary>
        public LicenceDateLogService(
          IConnectionStringProvider connectionStringProvider,
          ICryptographyService cryptographyService,
          ITargetInfoProvider targetInfoProvider,
          IUserStateProvider userStateProvider,
          ILockService lockService,
          IDatabaseStateProvider databaseStateProvider,
          IPredefinedLicenceSelector predefinedLicenceSelector,
          ITimeSynchronizationService timeSynchronizationService) {
            this.targetInfoProvider = targetInfoProvider;
            this.connectionStringProvider = connectionStringProvider;
            this.cryptographyService = cryptographyService;
            this.lockService = lockService;
            this.databaseStateProvider = databaseStateProvider;
            this.databaseStateProvider.DatabaseClosed += DatabaseStateProvider_DatabaseClosed;
            this.databaseStateProvider.DatabaseOpened += DatabaseStateProvider_DatabaseOpened;
            this.userStateProvider = userStateProvider;
            this.userStateProvider.UserLoggedOn += UserStateProviderUserLoggedOn;
            this.userStateProvider.UserLoggedOff += UserStateProviderUserLoggedOff;
            this.predefinedLicenceSelector = predefinedLicenceSelector;
            this.binaryFormatter = new BinaryFormatter();
            this.dateTolerance = TimeSpan.FromDays(1.0);
            this.getDateLogLock = new object();
            this.timerLock = new object();
            this.useDateUpdateMinimumPrecision = TimeSpan.FromHours(1.0);
            this.currentDateLogRefreshDate = DateTime.MinValue;
            this.currentDateLogRefreshInterval = TimeSpan.FromMinutes(5.0);
            this.timeSynchronizationService = timeSynchronizationService;
            targetInfoProvider.TargetIdChanged += TargetInfoProvider_TargetIdChanged;
        }

        /// <summary>
        /// A change from an empty old id is ignored, so the first assignment of a TargetId creates
        /// no entry here; otherwise the new id gets its own entry built from the old one.
        /// </summary>
        private void TargetInfoProvider_TargetIdChanged(object sender, TargetIdChangedEventArgs e) {
            if (!string.IsNullOrEmpty(e.OldTargetId))
                PrepareDateLogForNewTargetId(e.OldTargetId, e.NewTargetId);
        }

        public event EventHandler<InvalidDateEventArgs> InvalidDate;

        /// <summary>
        /// Read from the provider on every use, so a TargetId change takes effect immediately for
        /// all lookups.
        /// </summary>
        private string TargetId => targetInfoProvider.GetTargetInfo().TargetId;

        /// <summary>
        /// Maps the state from GetDateLogState to a result: true for OK, otherwise a
        /// LicenceDateLogException with UNKNOWN_ERROR for a failed check or unrecognised state,
        /// DATE_LOG_INVALID for a damaged log, and SYSTEM_DATE_CHANGE_DETECTED for any of the four
        /// withdrawal states.
        /// </summary>
        public bool CheckDateLog() {
            var dateLogState = GetDateLogState();
            if (dateLogState == DateLogState_OK)
                return true;
            else if (dateLogState == DateLogState_CheckFailed)
                throw new LicenceDateLogException("Walidacja dziennika dat nie powiodła się.", "UNKNOWN_ERROR", null);
            else if (dateLogState == DateLogState_Damaged)
                throw new LicenceDateLogException("Dziennik dat jest uszkodzony.", "DATE_LOG_INVALID", null);
            else if (dateLogState == DateLogState_EventLogDateWithdrawal || dateLogState == DateLogState_InstallDateWithdrawal ||
                dateLogState == DateLogState_RefreshDateWithdrawal || dateLogState == DateLogState_UseDateWithdrawal)
                throw new LicenceDateLogException("Wykryto modyfikację daty systemowej.", "SYSTEM_DATE_CHANGE_DETECTED", null);
            else
                throw new LicenceDateLogException("Nieznany błąd dziennika dat.", "UNKNOWN_ERROR", null);
        }

        /// <summary>
        /// Optional entry: a missing key yields null rather than an error. A missing TargetId
        /// entry, or a null log when no row exists, still throws and is wrapped as a
        /// LicenceDateLogException, while LicencingException subclasses pass through unchanged, as
        /// in the other getters.
        /// </summary>
        public DateTime? GetCompanyDataChangedDate() {
            try {
                DateTime companyDataChangedDate;
                if (GetDateLog()[TargetId].TryGetValue(CompanyDataChangedDateKey, out companyDataChangedDate))
                    return new DateTime?(companyDataChangedDate);
                return null;
            }
            catch (LicencingException) {
                throw;
            }
            catch (Exception ex) {
                throw new LicenceDateLogException("Nie można odczytać daty odświeżenia licencji.", "UNKNOWN_ERROR", ex);
            }
        }

        /// <summary>
        /// Required entry: indexing throws KeyNotFoundException when the TargetId or install date
        /// is absent, and the catch turns that into a LicenceDateLogException with UNKNOWN_ERROR.
        /// </summary>
        public DateTime GetInstallDate() {
            try {
                return GetDateLog()[TargetId][InstallDateKey];
            }
            catch (LicencingException) {
                throw;
            }
            catch (Exception ex) {
                throw new LicenceDateLogException("Nie można odczytać daty instalacji bazy.", "UNKNOWN_ERROR", ex);
            }
        }

        /// <summary>
        /// Required entry, read the same way as the install date.
        /// </summary>
        public DateTime GetRefreshDate() {
            try {
                return GetDateLog()[TargetId][RefreshDateKey];
            }
            catch (LicencingException) {
                throw;
            }
            catch (Exception ex) {
                throw new LicenceDateLogException("Nie można odczytać daty odświeżenia licencji.", "UNKNOWN_ERROR", ex);
            }
        }

        /// <summary>
        /// Optional entry: null until SetTrialStartDate has stored a value for this target.
        /// </summary>
        public DateTime? GetTrialStartDate() {
            try {
                DateTime trialStartDate;
                if (GetDateLog()[TargetId].TryGetValue(TrialStartDateKey, out trialStartDate))
                    return new DateTime?(trialStartDate);
                return null;
            }
            catch (LicencingException) {
                throw;
            }
            catch (Exception ex) {
                throw new LicenceDateLogException("Nie można odczytać daty rozpoczęcia licencji próbnej.", "UNKNOWN_ERROR", ex);
            }
        }

        /// <summary>
        /// Required entry, read from the cache, which may be up to five minutes old.
        /// </summary>
        public DateTime GetUseDate() {
            try {
                return GetDateLog()[TargetId][UseDateKey];
            }
            catch (LicencingException) {
                throw;
            }
            catch (Exception ex) {
                throw new LicenceDateLogException("Nie można odczytać daty użycia licencji.", "UNKNOWN_ERROR", ex);
            }
        }

        /// <summary>
        /// The future-date check uses GetValueOrDefault, so null compares as DateTime.MinValue and
        /// passes. A value is written only when none is stored yet, so with one already stored a
        /// new value changes nothing; null removes a stored value, and in every other case nothing
        /// is saved.
        /// </summary>
        public void SetCompanyDataChangedDate(DateTime? companyDataChangedDate) {
            if (companyDataChangedDate.GetValueOrDefault() > DateTime.Now)
                throw new LicenceDateLogException("Nie można ustawić przyszłej daty zmiany danych firmy.", "UNKNOWN_ERROR", null);
            try {
                // Taken before the reload with refresh, so no other holder of the lock can write
                // between this read and SaveDateLog.
                SetExclusiveLock();
                var dateLog = GetDateLog(true);
                if (companyDataChangedDate.HasValue && !dateLog[TargetId].ContainsKey(CompanyDataChangedDateKey)) {
                    dateLog[TargetId][CompanyDataChangedDateKey] = companyDataChangedDate.Value;
                    SaveDateLog(dateLog, true);
                }
                else if (!companyDataChangedDate.HasValue && dateLog[TargetId].ContainsKey(CompanyDataChangedDateKey)) {
                    dateLog[TargetId].Remove(CompanyDataChangedDateKey);
                    SaveDateLog(dateLog, true);
                }
            }
            catch (LicencingException) {
                throw;
            }
            catch (Exception ex) {
                throw new LicenceDateLogException("Nie można zapisać daty zmiany danych firmy.", "UNKNOWN_ERROR", ex);
            }
            finally {
                ReleaseExclusiveLock();
            }
        }

        /// <summary>
        /// Creates the log for the current TargetId. When no row exists, GetDateLog returns null,
        /// and a new dictionary is built and saved as an added row. An existing row is accepted
        /// only if it holds no targets, and is then saved as a modification.
        /// </summary>
        public void SetInstallDate(DateTime installDate) {
            if (installDate > DateTime.Now)
                throw new LicenceDateLogException("Nie można ustawić przyszłej daty instalacji bazy.", "UNKNOWN_ERROR", null);
            var dateLog = GetDateLog(true);
            var exists = dateLog != null;
            if (dateLog == null)
                dateLog = new Dictionary<string, Dictionary<string, DateTime>>();
            else if (dateLog.Keys.Count > 0)
                throw new LicenceDateLogException("W bazie danych została już zainstalowana licencja dla innego TargetId.", "UNKNOWN_ERROR", null);
            dateLog[TargetId] = new Dictionary<string, DateTime>();
            dateLog[TargetId][InstallDateKey] = installDate;
            if (exists)
                dateLog[TargetId][RefreshDateKey] = installDate.AddSeconds(-5.0);
            else
                dateLog[TargetId][RefreshDateKey] = installDate;
            dateLog[TargetId][UseDateKey] = installDate;
            SaveDateLog(dateLog, exists);
        }

        /// <summary>
        /// Adds an entry for newTargetId with install and use dates of now and a refresh date five
        /// seconds earlier, copying only the trial start date across; the old entry stays in the
        /// log. newTargetId must equal the provider's current TargetId and the old id must have an
        /// entry, otherwise it throws before saving.
        /// </summary>
        private void PrepareDateLogForNewTargetId(string oldTargetId, string newTargetId) {
            if (string.IsNullOrEmpty(oldTargetId))
                throw new ArgumentException("Nie podano parametru 'oldTargetId'", "oldTargetId");
            if (string.IsNullOrEmpty(newTargetId))
                throw new ArgumentException("Nie podano parametru 'newTargetId'", "newTargetId");

            if (newTargetId != this.TargetId)
                throw new LicenceDateLogException("Błąd przygotowania dziennika dat po zmianie TargetId: Błędny TargetId", "UNKNOWN_ERROR", null);
            try {
                this.SetExclusiveLock();
                var dateLog = this.GetDateLog(true);
                if (dateLog == null)
                    throw new LicenceDateLogException("Błąd przygotowania dziennika dat po zmianie TargetId: Pusty dziennik dat.", "UNKNOWN_ERROR", null);

                if (!dateLog.Keys.Contains(oldTargetId))
                    throw new LicenceDateLogException($"Nie odnaleziono dziennika dat dla TargetId='{oldTargetId}'.", "UNKNOWN_ERROR", null);

                dateLog[newTargetId] = new Dictionary<string, DateTime>();
                var now = DateTime.Now;
                dateLog[newTargetId][InstallDateKey] = now;
                dateLog[newTargetId][RefreshDateKey] = now.AddSeconds(-5.0);
                dateLog[newTargetId][UseDateKey] = now;
                
                // Transfer daty próbnej if exist
                if (dateLog[oldTargetId].ContainsKey(TrialStartDateKey))
                    dateLog[newTargetId][TrialStartDateKey] = dateLog[oldTargetId][TrialStartDateKey];
                SaveDateLog(dateLog, true);
            }
            finally {
                this.ReleaseExclusiveLock();
            }
        }

        /// <summary>
        /// The public path never forces, so callers can only move the refresh date forward.
        /// </summary>
        public void SetRefreshDate(DateTime refreshDate) {
            SetRefreshDate(refreshDate, false);
        }

        /// <summary>
        /// Writes only when refreshDate is later than the stored date or force is set;
        /// GetDateLogState forces it to replace a date found ahead of the clock with the server
        /// time. The non-short-circuit | still reads the stored date when forced, so a missing
        /// entry throws either way.
        /// </summary>
        private void SetRefreshDate(DateTime refreshDate, bool force) {
            if (refreshDate > DateTime.Now)
                throw new LicenceDateLogException("Nie można ustawić przyszłej daty odświeżenia licencji.", "UNKNOWN_ERROR", null);
            try {
                SetExclusiveLock();
                var dateLog = GetDateLog(true);
                if (dateLog[TargetId][RefreshDateKey] < refreshDate | force) {
                    dateLog[TargetId][RefreshDateKey] = refreshDate;
                    SaveDateLog(dateLog, true);
                }
            }
            catch (LicencingException) {
                throw;
            }
            catch (Exception ex) {
                throw new LicenceDateLogException("Nie można zapisać daty odświeżenia licencji.", "UNKNOWN_ERROR", ex);
            }
            finally {
                ReleaseExclusiveLock();
            }
        }

        /// <summary>
        /// One-time write: once a trial start date exists, a further call throws. Exceptions here
        /// propagate without being wrapped.
        /// </summary>
        public void SetTrialStartDate(DateTime trialStartDate) {
            if (trialStartDate > DateTime.Now)
                throw new LicenceDateLogException("Nie można ustawić przyszłej daty rozpoczęcia licencji próbnej.", "UNKNOWN_ERROR", null);
            try {
                SetExclusiveLock();
                var dateLog = GetDateLog(true);
                if (dateLog[TargetId].ContainsKey(TrialStartDateKey))
                    throw new LicenceDateLogException("Data rozpoczęcia licencji próbnej została już ustalona.", "UNKNOWN_ERROR", null);
                dateLog[TargetId][TrialStartDateKey] = trialStartDate;
                SaveDateLog(dateLog, true);
            }
            finally {
                ReleaseExclusiveLock();
            }
        }

        /// <summary>
        /// Unforced, so only a use date more than an hour past the stored one is saved.
        /// </summary>
        public void SetUseDate(DateTime useDate) {
            SetUseDate(useDate, false);
        }

        /// <summary>
        /// Stores useDate only when it is more than an hour past the stored use date, or when
        /// forced. With 10:00 stored, useDate 10:45 gives 45 minutes and nothing is written, while
        /// 11:30 gives 90 minutes and is saved. An earlier useDate gives a negative span and is
        /// skipped unless forced.
        /// </summary>
        private void SetUseDate(DateTime useDate, bool force) {
            if (useDate > DateTime.Now)
                throw new LicenceDateLogException("Nie można ustawić przyszłej daty użycia licencji.", "UNKNOWN_ERROR", null);
            try {
                SetExclusiveLock();
                var dateLog = GetDateLog(true);
                if (useDate.Subtract(dateLog[TargetId][UseDateKey]) > useDateUpdateMinimumPrecision | force) {
                    dateLog[TargetId][UseDateKey] = useDate;
                    SaveDateLog(dateLog, true);
                }
            }
            catch (LicencingException) {
                throw;
            }
            catch (Exception ex) {
                throw new LicenceDateLogException("Nie można zapisać daty użycia licencji.", "UNKNOWN_ERROR", ex);
            }
            finally {
                ReleaseExclusiveLock();
            }
        }

        public DateTime? GetLicenceEmergencyDate() {
            try {
                DateTime emergencyDate;
                if (GetDateLog()[TargetId].TryGetValue(EmergencyDateKey, out emergencyDate))
                    return new DateTime?(emergencyDate);
                return null;
            }
            catch (LicencingException) {
                throw;
            }
            catch (Exception ex) {
                throw new LicenceDateLogException("Nie można odczytać daty trybu awaryjnego licencji.", "UNKNOWN_ERROR", ex);
            }
        }

        /// <summary>
        /// Unlike the trial start date, the emergency date is overwritten and saved on every call.
        /// </summary>
        public void SetLicenceEmergencyDate(DateTime emergencyDate) {
            if (emergencyDate > DateTime.Now)
                throw new LicenceDateLogException("Nie można ustawić przyszłej daty trybu awaryjnego licencji.", "UNKNOWN_ERROR", null);
            try {
                SetExclusiveLock();
                var dateLog = GetDateLog(true);
                dateLog[TargetId][EmergencyDateKey] = emergencyDate;
                SaveDateLog(dateLog, true);
            }
            catch (LicencingException) {
                throw;
            }
            catch (Exception ex) {
                throw new LicenceDateLogException("Nie można zapisać daty trybu awaryjnego licencji.", "UNKNOWN_ERROR", ex);
            }
            finally {
                ReleaseExclusiveLock();
            }
        }

        /// <summary>
        /// Returns the shared cached dictionary, reloading it under getDateLogLock when it is null,
        /// when refresh is true, or when more than five minutes have passed since the last load. A
        /// log loaded at 12:00 is reused at 12:04 and reloaded at 12:06. Writers change the
        /// returned object in place and then save it.
        /// </summary>
        private Dictionary<string, Dictionary<string, DateTime>> GetDateLog(bool refresh = false) {
            lock (getDateLogLock) {
                if (currentDateLog == null | refresh || currentDateLogRefreshDate.Add(currentDateLogRefreshInterval) < DateTime.Now) {
                    using (LicencingDbContext databaseContext = new LicencingDbContext(connectionStringProvider.ConnectionString)) {
                        LicencingEntity encryptedDateLog = databaseContext.LicencingEntities.FirstOrDefault(i => i.Key == DateLogEntityKey);
                        // With no row, null is returned without touching the cache or its
                        // timestamp, which SetInstallDate relies on to detect a first install.
                        if (encryptedDateLog == null)
                            return null;
                        try {
                            // Reverses SaveDateLog: Base64 decode, decrypt, then deserialize into
                            // the nested dictionary.
                            using (MemoryStream memoryStream = new MemoryStream(cryptographyService.Decrypt(Convert.FromBase64String(encryptedDateLog.Value)))) {
                                currentDateLog = (Dictionary<string, Dictionary<string, DateTime>>)binaryFormatter.Deserialize(memoryStream);
                            }
                        }
                        catch (Exception ex) {
                            // Any decode, decrypt or deserialize failure is reported as a
                            // LicenceDateLogException with the inner exception attached.
                            throw new LicenceDateLogException("Nie można odczytać dziennika dat.", "UNKNOWN_ERROR", ex);
                        }
                    }
                    currentDateLogRefreshDate = DateTime.Now;
                }
            }
            return currentDateLog;
        }

        /// <summary>
        /// Checks the current target's use, refresh and install dates in that order and returns the
        /// first problem. A missing entry gives Damaged. For a use or refresh date too far ahead,
        /// the server time is fetched; if it agrees with the local clock, the stored date is forced
        /// back to it, otherwise the matching withdrawal state is returned. An install date ahead
        /// has no server check.
        /// </summary>
        private string GetDateLogState() {
            try {
                var dateLog = GetDateLog();
                if (!dateLog.ContainsKey(TargetId))
                    return DateLogState_Damaged;

                DateTime dateLogEntry;
                if (!dateLog[TargetId].TryGetValue(UseDateKey, out dateLogEntry))
                    return DateLogState_Damaged;
                // The stored date is compared against the local clock: with 10:00 stored and a
                // local time of 08:00 the previous day, the gap is 26 hours, above the one-day
                // tolerance, while 22 hours would pass.
                if ((dateLogEntry - DateTime.Now) > dateTolerance) {
                    try {
                        var serverDateTime = timeSynchronizationService.GetActualDateTime();
                        // Duration makes the comparison symmetric, so a server time more than a
                        // day ahead of or behind the local clock counts as disagreement.
                        if ((serverDateTime - DateTime.Now).Duration() > dateTolerance)
                            return DateLogState_UseDateWithdrawal;
                        else
                            SetUseDate(serverDateTime, true);
                    }
                    catch {
                        // Any failure from the time service or from the forced write reports a
                        // withdrawal rather than OK.
                        return DateLogState_UseDateWithdrawal;
                    }
                }

                if (!dateLog[TargetId].TryGetValue(RefreshDateKey, out dateLogEntry))
                    return DateLogState_Damaged;

                if ((dateLogEntry - DateTime.Now) > dateTolerance) {
                    try {
                        var serverDateTime = timeSynchronizationService.GetActualDateTime();
                        if ((serverDateTime - DateTime.Now).Duration() > dateTolerance)
                            return DateLogState_RefreshDateWithdrawal;
                        else
                            SetRefreshDate(serverDateTime, true);
                    }
                    catch {
                        return DateLogState_RefreshDateWithdrawal;
                    }
                }

                if (!dateLog[TargetId].TryGetValue(InstallDateKey, out dateLogEntry))
                    return DateLogState_Damaged;

                if ((dateLogEntry - DateTime.Now) > dateTolerance) {
                    return DateLogState_InstallDateWithdrawal;
                }
            }
            catch (LicencingException) {
                throw;
            }
            catch {
                throw;
            }
            return DateLogState_OK;
        }

        private void OnInvalidDate(string errorCode) {
            // Copied to a local before the null check so a handler removed on another thread
            // between the check and the call cannot cause a null invocation.
            EventHandler<InvalidDateEventArgs> invalidDate = InvalidDate;
            if (invalidDate != null)
                invalidDate(this, new InvalidDateEventArgs(errorCode, Resources.ResourceManager.GetString(errorCode)));
        }

        /// <summary>
        /// Timer callback: consults EventLogDateValidator first and then the date log. On OK it
        /// records the current time as the use date, which is stored only when more than an hour
        /// has passed since the last one; otherwise it raises InvalidDate with the state code.
        /// </summary>
        private void RecurringCheckDateLog(object state) {
            if (!EventLogDateValidator.IsValid(1000, dateTolerance))
                OnInvalidDate(DateLogState_EventLogDateWithdrawal);
            else {
                string dateLogState = GetDateLogState();
                if (string.Equals(dateLogState, DateLogState_OK))
                    SetUseDate(DateTime.Now);
                else
                    OnInvalidDate(dateLogState);
            }
        }

        private void ReleaseExclusiveLock() {
            // Releases the same resource id and count that SetExclusiveLock acquires.
            lockService.UnlockResource(LockServiceResourceId, 1);
        }

        /// <summary>
        /// Serializes, encrypts and Base64-encodes the whole log and writes it as one entity;
        /// update selects Modified for an existing row and Added for a new one. Resetting
        /// currentDateLogRefreshDate after the save makes the next GetDateLog reload. Any failure
        /// becomes a LicenceDateLogException whose message depends on update, and the lock is
        /// released in finally.
        /// </summary>
        private void SaveDateLog(Dictionary<string, Dictionary<string, DateTime>> dateLog, bool update) {
            try {
                using (LicencingDbContext databaseContext = new LicencingDbContext(connectionStringProvider.ConnectionString)) {
                    byte[] dateLogArray;
                    using (MemoryStream memoryStream = new MemoryStream(4096)) {
                        binaryFormatter.Serialize(memoryStream, dateLog);
                        dateLogArray = memoryStream.ToArray();
                    }
                    LicencingEntity licenceEntity = new LicencingEntity() {
                        Key = DateLogEntityKey,
                        Value = Convert.ToBase64String(cryptographyService.Encrypt(dateLogArray))
                    };
                    // Attaching a new instance with the known key avoids loading the row first;
                    // the explicit state tells the context whether to insert or update it.
                    databaseContext.LicencingEntities.Attach(licenceEntity);
                    databaseContext.Entry(licenceEntity).State = update ? System.Data.Entity.EntityState.Modified : System.Data.Entity.EntityState.Added;
                    databaseContext.SaveChanges();
                }
                currentDateLogRefreshDate = DateTime.MinValue;
            }
            catch (Exception ex) {
                throw new LicenceDateLogException((update ? "Nie można aktualizować dziennika dat." : "Nie można utworzyć dziennika dat."), "UNKNOWN_ERROR", ex);
            }
            finally {
                ReleaseExclusiveLock();
            }
        }

        private void SetExclusiveLock() {
            int index = 0;
            // Polls the lock service with 50 ms sleeps; index counts the failed attempts, so after
            // six failed tries and about 300 ms of sleeping it throws.
            while (!lockService.LockResource(LockServiceResourceId, 1)) {
                Thread.Sleep(50);
                if (index++ >= 5)
                    throw new LicenceDateLogException("Nie można uzyskać blokady na dzienniku dat.", "UNKNOWN_ERROR", null);
            }
        }

        /// <summary>
        /// Disposes the timer under timerLock, then records a final use date only while a database
        /// is open and a connection string exists. Any failure is ignored so logoff always
        /// completes, and the cache is cleared last.
        /// </summary>
        private void UserStateProviderUserLoggedOff(object sender, EventArgs e) {
            lock (timerLock) {
                if (timer != null)
                    timer.Dispose();
            }
            try {
                if (databaseOpened && !string.IsNullOrEmpty(connectionStringProvider.ConnectionString))
                    SetUseDate(DateTime.Now);
            }
            catch { }
            currentDateLog = null;
        }

        private void DatabaseStateProvider_DatabaseClosed(object sender, EventArgs e) {
            // Dropping the cache means no data from the closed database is served after it closes.
            currentDateLog = null;
            databaseOpened = false;
        }

        private void DatabaseStateProvider_DatabaseOpened(object sender, EventArgs e) {
            // Dropping the cache forces the next read to come from the newly opened database.
            currentDateLog = null;
            databaseOpened = true;
        }

        /// <summary>
        /// Clears the cache and, with no connection string, does nothing more. Otherwise it
        /// replaces any existing timer with one bound to RecurringCheckDateLog and records the
        /// current time as the use date, ignoring failures so logon is not blocked by the date log.
        /// </summary>
        private void UserStateProviderUserLoggedOn(object sender, EventArgs e) {
            currentDateLog = null;
            if (string.IsNullOrEmpty(connectionStringProvider.ConnectionString))
                return;
            lock (timerLock) {
                if (timer != null)
                    timer.Dispose();
                timer = new Timer(RecurringCheckDateLog, null, TimeSpan.FromMilliseconds(-1.0), TimeSpan.FromHours(1.0));
            }
            try {
                SetUseDate(DateTime.Now);
            }
            catch { }
        }
    }
}
