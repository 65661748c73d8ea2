/*
 * Keeps the licence for the open company database: it loads it from the licence repository, from
 * the activation service or from a trial request, validates it, and raises events when it becomes
 * valid, becomes invalid or lacks required modules. The CurrentLicence getter loads lazily under a
 * lock. RefreshLicence, driven by a one-shot timer that ResetRefreshTimer rearms, asks the server
 * again and passes the result through SetCurrentLicence. Registration data exists as a saved copy
 * and a temporary copy: SendRegistration stores the temporary one, arms a retry timer, sends it,
 * and on success saves it as the current registration. Database open and close events start the
 * refresh cycle or dispose the timers and cached state, and tax-id or name changes of the company
 * resend registration.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Serialization;
using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.Interfaces.Enums;
using PrilaDex.OnlineLicencing.Interfaces.Events;
using PrilaDex.OnlineLicencing.Interfaces.Exceptions;
using PrilaDex.OnlineLicencing.Interfaces.Providers;

namespace PrilaDex.OnlineLicencing.ApplicationLayer
{
    /// <summary>
    /// Serves one LicenceSource fixed at construction; requests naming another source get null or
    /// an empty array rather than an error.
    /// </summary>
    public class LicencingManager : ILicencingManager
    {
        private readonly IApplicationInfoProvider applicationInfoProvider;
        private readonly ICompanyDataProvider companyDataProvider;
        private readonly IDatabaseStateProvider databaseStateProvider;
        private readonly IExternalLicenceConfiguration externalLicenceConfiguration;
        private readonly ILicenceActivationService licenceActivationService;
        private readonly ILicenceDateLogService licenceDateLogService;
        private readonly ILicenceDecoder licenceDecoder;
        private readonly ILicenceRepository licenceRepository;
        /// <summary>
        /// The source this instance answers for. Local also turns on resending registration after
        /// company data changes and at logon, while External is further gated by
        /// externalLicenceConfiguration.
        /// </summary>
        private readonly LicenceSource licenceSource;
        private readonly ILicenceValidator licenceValidator;
        private readonly ILockService lockService;
        private readonly IRegistrationDataRepository registrationDataRepository;
        private readonly ITargetInfoProvider targetInfoProvider;
        private readonly IUserStateProvider userStateProvider;

        /// <summary>
        /// Base retry delay; after a failed or unconfirmed refresh the retry delay grows by this
        /// amount each time (5, 10, 15 minutes and so on).
        /// </summary>
        private readonly TimeSpan defaultRefreshInterval = TimeSpan.FromMinutes(5);
        /// <summary>
        /// Refreshes closer together than this are postponed, and a successful registration
        /// schedules a refresh after this delay.
        /// </summary>
        private readonly TimeSpan minimumRefreshInterval = TimeSpan.FromSeconds(5);
        /// <summary>
        /// Taken only by the CurrentLicence getter, so that concurrent first reads do not load the
        /// licence twice.
        /// </summary>
        private object currentLicenceLock = new object();
        private CachedInvoke<ILicenceActivationService> cachedLicenceActivationService;
        private LicenceData currentLicenceData;
        /// <summary>
        /// Set when a server refresh starts; ResetRefreshTimer and RefreshLicence compare it with
        /// the refresh date kept in the date log. MinValue means no attempt yet.
        /// </summary>
        private DateTime lastRefreshTryTime = DateTime.MinValue;
        private DateTime nextRefreshTime = DateTime.MaxValue;
        private RegistrationData currentRegistrationData;
        private IPredefinedLicenceSelector predefinedLicenceSelector;
        private object refreshLicenceLock = new object();
        /// <summary>
        /// Current retry delay, which ResetRefreshTimer grows and which is reset to
        /// defaultRefreshInterval when called with resetRetryInterval.
        /// </summary>
        private TimeSpan retryRefeshInterval = TimeSpan.FromMinutes(5);
        private object sendRegistrationLock = new object();
        /// <summary>
        /// One-shot timer that resends the temporary registration; created on demand and disposed
        /// after success, after logoff, when sending is not allowed, or when the database closes.
        /// </summary>
        private Timer sendRegistrationTimer;
        private RegistrationData tempRegistrationData;
        private Timer timer;
        /// <summary>
        /// Module code mapped to the functionality codes that must be licensed; copied in
        /// SetRequiredModuleLicencesAndFunctionalitiesCodes and null until then.
        /// </summary>
        private IDictionary<string, IList<string>> requiredModuleLicenceAndFunctionalitiesCodes;
        /// <summary>
        /// Makes the required-module check and its ModuleLicenceMissing event run once per opened
        /// database; StopRefreshAndCleanData sets it back to true.
        /// </summary>
        private bool needsToCheckIfAllRequiredModuleLicencesArePresent = true;

        public LicencingManager(ILicenceActivationService licenceActivationService,
            ILicenceRepository licenceRepository, IRegistrationDataRepository registrationDataRepository,
            ITargetInfoProvider targetInfoProvider, ICompanyDataProvider companyDataProvider,
            IApplicationInfoProvider applicationInfoProvider, ILicenceDecoder licenceDecoder,
            ILicenceDateLogService licenceDateLogService, IUserStateProvider userStateProvider,
            ILockService lockService, ILicenceValidator licenceValidator,
            IPredefinedLicenceSelector predefinedLicenceSelector,
            IExternalLicenceConfiguration externalLicenceConfiguration, IDatabaseStateProvider databaseStateProvider,
            LicenceSource licenceSource)
        {
            // The wrapper is built with the activation service and a five-second TimeSpan, and it
            // is rebuilt when the database closes.
            cachedLicenceActivationService =
                new CachedInvoke<ILicenceActivationService>(licenceActivationService, TimeSpan.FromSeconds(5));
            this.licenceActivationService = licenceActivationService;
            this.targetInfoProvider = targetInfoProvider;
            this.licenceRepository = licenceRepository;
            this.registrationDataRepository = registrationDataRepository;
            this.companyDataProvider = companyDataProvider;
            this.applicationInfoProvider = applicationInfoProvider;
            this.licenceDecoder = licenceDecoder;
            this.licenceDateLogService = licenceDateLogService;
            this.userStateProvider = userStateProvider;
            // Only the local source reacts to company data edits, since those edits trigger a
            // registration resend.
            if (licenceSource == LicenceSource.Local)
            {
                this.companyDataProvider.CompanyDataChanged += CompanyDataProviderCompanyDataChanged;
            }
            this.userStateProvider.UserLoggedOn += UserLoggedOn;
            this.userStateProvider.UserLoggedOff += UserLoggedOff;
            this.lockService = lockService;
            this.licenceValidator = licenceValidator;
            this.predefinedLicenceSelector = predefinedLicenceSelector;
            this.externalLicenceConfiguration = externalLicenceConfiguration;
            this.licenceSource = licenceSource;
            this.databaseStateProvider = databaseStateProvider;
            this.databaseStateProvider.DatabaseOpened += DatabaseStateProvider_DatabaseOpened;
            this.databaseStateProvider.DatabaseClosed += DatabaseStateProvider_DatabaseClosed;

            this.licenceDateLogService.InvalidDate += LicenceDateLogServiceInvalidDate;
            targetInfoProvider.TargetIdChanged += TargetInfoProvider_TargetIdChanged;
            // Created with no due time, so it does not fire until ResetRefreshTimer calls Change;
            // InitRefreshTimer replaces it when a database opens.
            timer = new Timer(RecurringRefreshTimer);
        }

        /// <summary>
        /// A new target id makes both registration copies stale; clearing them forces the next read
        /// to go back to the repository.
        /// </summary>
        private void TargetInfoProvider_TargetIdChanged(object sender, TargetIdChangedEventArgs e)
        {
            CurrentRegistrationData = null;
            TempRegistrationData = null;
        }

        /// <summary>
        /// Typed as dynamic, so calls such as GetLicenceXml on the wrapper are bound at run time
        /// rather than checked by the compiler.
        /// </summary>
        private dynamic CachedLicenceActivationService => cachedLicenceActivationService;

        #region Current licence

        public event EventHandler<LicenceChangedEventArgs> LicenceChanged;

        /// <summary>
        /// Pobiera licencję na której ustawione są wszystkie wymagane moduły.
        /// Wejście do firmy powoduje pobranie licencji z bazy lub pobranie z serwera jeśli licencji nie ma.
        /// Operacje pobierania z serwera: wejście do firmy, wejście do programu, odświeżenie z timera.
        /// </summary>
        public LicenceData CurrentLicence
        {
            // Loads the licence only while a database is open and none is held yet. Closing the
            // database clears the held licence on the next read, and the getter then returns null.
            get
            {
                lock (currentLicenceLock)
                {
                    if (databaseStateProvider.IsDatabaseOpened)
                    {
                        if (currentLicenceData == null)
                        {
                            try
                            {
                                // When CheckDateLog returns false, nothing is loaded and the
                                // getter returns null; a later read tries again.
                                if (licenceDateLogService.CheckDateLog())
                                {
                                    SetCurrentLicence(GetLicence(false));
                                }
                            }
                            catch (LicenceDateLogException e)
                            {
                                // A detected system date change is rethrown as DATE_LOG_INVALID,
                                // with a hint to restore the database from a backup; other date
                                // log errors pass through unchanged.
                                if (e.ErrorCode == "SYSTEM_DATE_CHANGE_DETECTED")
                                {
                                    throw new LicencingException(
                                        string.Join(" ", e.Message, LicencingResources.PleaseRestoreDatabaseFromBackup),
                                        "DATE_LOG_INVALID", e);
                                }
                                throw;
                            }
                            catch (InvalidLicenceSignException)
                            {
                                // Serwer nie musi być dostępny w celu pobrania licencji.
                                throw;
                            }
                            catch (InvalidLicenceException e)
                            {
                                // An invalid licence does not throw to the caller: the held
                                // licence is cleared with the exception's errors, so the getter
                                // returns null.
                                SetCurrentLicence(null, e.ValidationErrors.ToArray());
                            }
                            catch (LicencingServiceException e) when (e.ErrorCode == "SERVER_COMMUNICATION_ERROR")
                            {
                                // Pobranie licencji z serwera nie jest dozwolone.
                                throw;
                            }
                            catch
                            {
                                // For any other failure the one-time module check still runs
                                // against the licence held so far (normally null), and then the
                                // error is rethrown.
                                CheckIfAllRequiredModuleLicencesArePresent(currentLicenceData);
                                throw;
                            }
                        }
                    }
                    else if (currentLicenceData != null)
                    {
                        // Czyszczenie licencji w trackerze, można będzie ją pobrać kiedy będzie w danych.
                        SetCurrentLicence(null);
                    }

                    return currentLicenceData;
                }
            }
        }

        /// <summary>
        /// Pobiera licencję z podanego źródła.
        /// </summary>
        public LicenceData GetLicenceData(LicenceSource licenceSource)
        {
            // Another source gets null rather than this instance's licence.
            if (licenceSource != this.licenceSource)
            {
                return null;
            }

            return CurrentLicence;
        }

        protected void OnLicenceChanged(bool isValid, params ValidationError[] validationErrors)
        {
            // Copying the delegate to a local keeps it from becoming null between the check and
            // the call if a subscriber detaches on another thread.
            EventHandler<LicenceChangedEventArgs> handler = LicenceChanged;
            if (handler != null)
            {
                handler(this, new LicenceChangedEventArgs(isValid, validationErrors));
            }
        }

        /// <summary>
        /// Reads the stored XML and deserializes it with XmlSerializer directly, without
        /// licenceDecoder; it returns null when the repository has no licence.
        /// </summary>
        private LicenceData GetLicenceFromRepository()
        {
            string licenceXml = null;

            licenceXml = licenceRepository.GetLicence();

            if (licenceXml == null)
            {
                return null;
            }

            var serializer = new XmlSerializer(typeof(LicenceData));
            LicenceData result = null;

            using (var reader = new StringReader(licenceXml))
            {
                result = (LicenceData) serializer.Deserialize(reader);
            }

            return result;
        }

        /// <summary>
        /// Pobiera licencję.
        /// </summary>
        private LicenceData GetLicence(bool refresh = false)
        {
            // With no open database there may be no company data, so no licence is handed out.
            if (!databaseStateProvider.IsDatabaseOpened)
            {
                // Potencjalnie dane firma nie istnieją. Nie udostępniaj licencji.
                return null;
            }

            string licenceXml = null;
            bool licenceFromServer = false;

            // A refresh skips the stored licence and goes straight to the server, recording when
            // the attempt began for the timer logic.
            if (refresh)
            {
                lastRefreshTryTime = DateTime.Now;
            }
            else
            {
                licenceXml = licenceRepository.GetLicence();
            }

            // Asks the server only when the repository gave nothing (or this is a refresh), and
            // only when registration data exists. Without registration, licenceXml stays null and
            // the trial path below may apply.
            if (string.IsNullOrEmpty(licenceXml))
            {
                TargetInfo targetInfo = targetInfoProvider.GetTargetInfo();

                try
                {
                    if (CurrentRegistrationData != null)
                    {
                        licenceXml = CachedLicenceActivationService.GetLicenceXml(targetInfo.TargetId);
                    }
                }
                catch (LicencingException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    throw new LicencingException("Błąd podczas pobierania licencji.", "UNKNOWN_ERROR", e);
                }
                // Marks the XML as coming from the server so it is saved and the refresh date is
                // recorded below.
                licenceFromServer = licenceXml != null;
            }

            bool isTrialLicenceCreated = false;
            // A trial licence is requested only when nothing is held, nothing was found, the date
            // log checks out and no trial start date is recorded. Each company therefore gets at
            // most one trial start.
            if (currentLicenceData == null && string.IsNullOrEmpty(licenceXml))
            {
                try
                {
                    if (licenceDateLogService.CheckDateLog())
                    {
                        if (licenceDateLogService.GetTrialStartDate() is null)
                        {
                            // Brak licencji i rejestracji, tworzona jest licencja próbna
                            licenceXml =
                                CachedLicenceActivationService.GetLicenceXml(predefinedLicenceSelector
                                    .GetLicenceTargetId("Próbna"));
                            if (licenceXml != null)
                            {
                                // Remembered so that the trial start date is written only after
                                // the trial licence has been decoded and saved.
                                isTrialLicenceCreated = true;
                            }
                        }
                    }
                }
                catch (LicenceDateLogException e) when (e.ErrorCode == "SYSTEM_DATE_CHANGE_DETECTED")
                {
                    throw new LicencingException(
                                string.Join(" ", e.Message, LicencingResources.PleaseRestoreDatabaseFromBackup),
                                "DATE_LOG_INVALID", e);
                }
                catch (LicencingException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    throw new LicencingException("Błąd podczas pobierania licencji.", "UNKNOWN_ERROR", e);
                }

                licenceFromServer = licenceXml != null;
            }

            if (!string.IsNullOrEmpty(licenceXml))
            {
                // A stored licence is returned decoded but not validated here; validation happens
                // in SetCurrentLicence.
                LicenceData licence = licenceDecoder.Decode(licenceXml);

                if (licenceFromServer)
                {
                    // Clears the pending tax-id change date once the server sends a licence that
                    // passes validation and whose tax id matches the company's NIP, ignoring
                    // non-digits. This ends the 30-day window used by
                    // GetCalculatedLicenceFunctionalityValidToDate.
                    if (licenceDateLogService.GetCompanyDataChangedDate().HasValue &&
                        !licenceValidator.Validate(licence).Any() &&
                        TaxIdEquals(licence.Licences.TaxId, companyDataProvider.GetCompanyData().NIP))
                    {
                        licenceDateLogService.SetCompanyDataChangedDate(null);
                    }

                    // Saves the XML only when it differs from the held licence by creation date or
                    // registration id, which avoids rewriting the repository on every refresh.
                    if (currentLicenceData == null ||
                        currentLicenceData.Licences.CreateDate != licence.Licences.CreateDate ||
                        currentLicenceData.Licences.RegistrationId != licence.Licences.RegistrationId)
                    {
                        licenceRepository.SaveLicence(licenceXml);
                    }

                    try
                    {
                        if (isTrialLicenceCreated)
                        {
                            licenceDateLogService.SetTrialStartDate(DateTime.Now);
                        }
                        // Records the time the refresh started as the refresh date, so the next
                        // scheduled refresh counts from it. For a non-refresh load this is
                        // whatever lastRefreshTryTime holds.
                        licenceDateLogService.SetRefreshDate(lastRefreshTryTime);
                    }
                    catch (LicenceDateLogException e) when (e.ErrorCode == "SYSTEM_DATE_CHANGE_DETECTED")
                    {
                        throw new LicencingException(
                            string.Join(" ", e.Message, LicencingResources.PleaseRestoreDatabaseFromBackup),
                            "DATE_LOG_INVALID", e);
                    }
                }

                return licence;
            }

            return null;
        }

        /// <summary>
        /// A snapshot of the errors from the last SetCurrentLicence call; it is empty when the
        /// licence was accepted and null after the database closes.
        /// </summary>
        public IEnumerable<ValidationError> LicenceValidationResult { get; internal set; }

        private void SetCurrentLicence(LicenceData newLicenceData, params ValidationError[] validationErrors)
        {
            // Combines the validator's errors for the new licence with the errors passed in,
            // dropping duplicates. Any error at all, even one passed in, rejects a non-null
            // licence.
            var validationResult = licenceValidator.Validate(newLicenceData).Concat(validationErrors).Distinct();
            LicenceValidationResult = new List<ValidationError>(validationResult);

            if (newLicenceData != null)
            {
                // A rejected licence replaces the held one with null; LicenceChanged(false) fires
                // only if a licence was held before, so repeated rejections do not raise repeated
                // events.
                if (validationResult.Any())
                {
                    var isValidLicenceCleared = currentLicenceData != null;
                    currentLicenceData = null;

                    if (isValidLicenceCleared)
                    {
                        OnLicenceChanged(false, validationResult.ToArray());
                    }
                }
                else
                {
                    // LicenceChanged(true) fires when nothing was held or the creation date
                    // differs. Reloading the same licence keeps it quiet, but the newer object
                    // still replaces the held one.
                    var isValidLicenceSet = currentLicenceData == null ||
                                            currentLicenceData.Licences.CreateDate != newLicenceData.Licences.CreateDate;
                    currentLicenceData = newLicenceData;

                    if (isValidLicenceSet)
                    {
                        OnLicenceChanged(true);
                    }
                }
            }
            else
            {
                // Clearing raises LicenceChanged(false) only on the transition from a held licence
                // to none.
                var isLicenceCleared = currentLicenceData != null;
                currentLicenceData = null;

                if (isLicenceCleared)
                {
                    OnLicenceChanged(false, validationResult.ToArray());
                }
            }

            // Runs the required-module check after every change, but
            // CheckIfAllRequiredModuleLicencesArePresent acts only on its first call per opened
            // database.
            CheckIfAllRequiredModuleLicencesArePresent(newLicenceData);
        }

        /// <summary>
        /// The flag is cleared before the check, so a later licence change in the same session does
        /// not repeat it, even when the check returns early for an external source.
        /// </summary>
        private void CheckIfAllRequiredModuleLicencesArePresent(LicenceData licenceData)
        {
            if (needsToCheckIfAllRequiredModuleLicencesArePresent && databaseStateProvider.IsDatabaseOpened)
            {
                needsToCheckIfAllRequiredModuleLicencesArePresent = false;

                // An external-source instance skips the check when the configuration says the
                // licence is not external, but still uses up its one check.
                if ((licenceSource == LicenceSource.External) && !externalLicenceConfiguration.IsExternalLicence)
                {
                    return;
                }

                Dictionary<string, List<ValidationError>> validationResult =
                    GetValidationErrorsForRequiredModuleLicences(licenceData);
                if (validationResult.Any())
                {
                    OnModuleLicenceMissing(validationResult);
                }
            }
        }

        /// <summary>
        /// Zwraca informację jak długo wyliczana jest dana funkcjonalność.
        /// Zwraca dokładną datę i godzinę.
        /// </summary>
        public DateTime? GetCalculatedLicenceFunctionalityValidToDate(string moduleCode, string funcName)
        {
            // Reads CurrentLicence twice, and each read goes through the lock and may trigger a
            // load; null licence or module gives null.
            if (CurrentLicence is null)
            {
                return null;
            }

            Licence lic = CurrentLicence.Licences.Items.Find(l => string.Equals(l.Module, moduleCode));
            if (lic is null)
            {
                return null;
            }

            return GetCalculatedLicenceFunctionalityValidToDate(lic, funcName);
        }

        /// <summary>
        /// Zwraca informację jak długo wyliczana jest dana funkcjonalność.
        /// Zwraca dokładną datę i godzinę.
        /// </summary>
        public DateTime? GetCalculatedLicenceFunctionalityValidToDate(Licence lic, string funcName)
        {
            // A failed date log check gives null for every kind.
            if (!licenceDateLogService.CheckDateLog())
            {
                return null;
            }

            // For the "Próbna" kind the result is the trial start plus ValidPeriod days; for
            // example, with ValidPeriod 14 the result is 14 days after the recorded start, and the
            // result is null with no start recorded.
            if (string.Equals(lic.Kind, "Próbna"))
            {
                DateTime? trialStartDate = licenceDateLogService.GetTrialStartDate();
                if (trialStartDate.HasValue)
                {
                    return trialStartDate.Value.AddDays(lic.ValidPeriod);
                }
                else
                {
                    return null;
                }
            }
            else if (string.Equals(lic.Kind, "Seryjna") ||
                    string.Equals(lic.Kind, "Proforma"))
            {
                // For "Seryjna" and "Proforma", a pending tax-id change overrides the
                // functionality dates: the result is the change date plus 30 days. Without a
                // pending change, the code falls through to the functionality lookup.
                DateTime? date = licenceDateLogService.GetCompanyDataChangedDate();
                if (date.HasValue)
                {
                    // Tracker potrzebuje wyliczonej daty dla informacji użytkownika o możliwości zmiany NIP po 30 dniach od wygaśnięcia licencji
                    return date.Value.AddDays(30);
                }
            }

            // SingleOrDefault throws if two functionalities share the code, and returns null if
            // none matches, which yields null here.
            Functionality func = lic.Functionalities.SingleOrDefault(f => f.Code.Equals(funcName));
            if (func is null)
            {
                return null;
            }
            return func.ValidTo;
        }

        /// <summary>
        /// Pobiera dostępne licencje które zostały zainstalowane przez użytkownika.
        /// </summary>
        public Licence[] GetAvailableLicences()
        {
            return GetAvailableLicences(licenceSource);
        }

        /// <summary>
        /// Pobiera dostępne licencje które zostały zainstalowane przez użytkownika.
        /// </summary>
        /// <param name="licenceSource">Źródło licencji.</param>
        public Licence[] GetAvailableLicences(LicenceSource licenceSource)
        {
            return GetAvailableLicences(licenceSource, true);
        }

        /// <summary>
        /// Pobiera dostępne licencje które zostały zainstalowane przez użytkownika.
        /// </summary>
        /// <param name="licenceSource">Źródło licencji.</param>
        /// <param name="validate">Chcemy walidować każdą licencję.</param>
        public Licence[] GetAvailableLicences(LicenceSource licenceSource, bool validate)
        {
            // Checks the source before touching CurrentLicence, so a mismatched source never
            // triggers a licence load.
            if (this.licenceSource != licenceSource)
            {
                return new Licence[0];
            }
            if (CurrentLicence == null)
            {
                return new Licence[0];
            }

            IEnumerable<Licence> serviceResult;

            if (!validate)
            {
                // Without validation every module licence is returned, including expired or
                // invalid ones.
                serviceResult = CurrentLicence.Licences.Items;
            }
            else
            {
                // Keeps only module licences that pass the validator when it is given the single
                // functionality code "Main".
                serviceResult = CurrentLicence.Licences.Items.Where(lic =>
                                                                        !licenceValidator.Validate(lic,
                                                                                new[]
                                                                                {
                                                                                    "Main"
                                                                                }).Any());
            }

            return serviceResult.ToArray();
        }

        /// <summary>
        /// Pobiera licencję na dany moduł.
        /// </summary>
        /// <param name="moduleCode">Kodd modułu.</param>
        public Licence GetModuleLicence(string moduleCode)
        {
            return GetModuleLicence(moduleCode, true);
        }

        /// <summary>
        /// Pobiera licencję na dany moduł.
        /// </summary>
        /// <param name="moduleCode">Kodd modułu.</param>
        /// <param name="validate">Chcemy walidować każdą licencję.</param>
        public Licence GetModuleLicence(string moduleCode, bool validate)
        {
            // Takes the first available licence whose Module equals the code; by default only
            // validated licences are considered.
            return GetAvailableLicences(licenceSource, validate).FirstOrDefault(l => l.Module.Equals(moduleCode));
        }

        #endregion

        #region Registration

        public event EventHandler RegistrationDataMissing;

        /// <summary>
        /// Dane ostatniej rejestracji.
        /// </summary>
        public RegistrationData CurrentRegistrationData
        {
            // Loads from the repository on first read and caches the result. A null result is not
            // cached, so each read retries the repository until data exists.
            get
            {
                if (currentRegistrationData == null)
                {
                    currentRegistrationData = registrationDataRepository.GetRegistrationData();
                }

                return currentRegistrationData;
            }
            protected set
            {
                currentRegistrationData = value;
            }
        }

        /// <summary>
        /// Tymczasowe dane.
        /// Trzymane ewentualnie w celu wysłania na serwer.
        /// </summary>
        public RegistrationData TempRegistrationData
        {
            // Same lazy load as CurrentRegistrationData but from the temporary store; setting null
            // forces a reload on the next read.
            get
            {
                if (tempRegistrationData == null)
                {
                    tempRegistrationData = registrationDataRepository.GetRegistrationDataTemp();
                }
                return tempRegistrationData;
            }
            set
            {
                tempRegistrationData = value;
            }
        }

        /// <summary>
        /// Wysyła rejestrację.
        /// </summary>
        public void SendRegistration(RegistrationData registrationData)
        {
            // A null argument is reported as UNKNOWN_ERROR before any state changes.
            if (registrationData == null)
            {
                throw new LicencingException(
                    "Błąd podczas wysyłania rejestracji.\nBrak danych rejestracji licencji.",
                    "UNKNOWN_ERROR");
            }

            string reason;
            // When sending is not allowed, the pending retry timer is disposed so the retry loop
            // stops, and the reason text becomes the exception message.
            if (!IsSendingRegistrationAllowed(out reason))
            {
                DisposeSendRegistrationTimer();
                throw new LicencingException(reason,
                    "UNKNOWN_ERROR");
            }

            // Each send, including a retry, gets a new registration id and creation time and the
            // current target info; an existing ApplicationInfo is kept.
            registrationData.RegistrationId = Guid.NewGuid();
            registrationData.Created = DateTime.Now;
            registrationData.TargetInfo = targetInfoProvider.GetTargetInfo();
            if (registrationData.ApplicationInfo == null)
            {
                registrationData.ApplicationInfo = applicationInfoProvider.GetApplicationInfo();
            }

            // The data is stored as temporary first and read back, so a failed send leaves it
            // available to RetrySendRegistration and to later logons.
            registrationDataRepository.SaveRegistrationDataTemp(registrationData);
            TempRegistrationData = registrationDataRepository.GetRegistrationDataTemp();

            if (sendRegistrationTimer == null)
            {
                sendRegistrationTimer = new Timer(RetrySendRegistration);
            }
            // Arms a single retry five minutes out, with an infinite period, before the send. If
            // the send fails the retry stays armed; a retry that fails again re-enters here and
            // rearms itself.
            sendRegistrationTimer.Change(TimeSpan.FromMinutes(5), TimeSpan.FromMilliseconds(-1));

            try
            {
                // Only after the service accepts the data is it saved as the current registration.
                // A failure here leaves the previous saved registration untouched.
                licenceActivationService.SaveRegistration(registrationData);
                registrationDataRepository.SaveRegistrationData(registrationData);

                // On success the saved copy becomes current, the retry is cancelled, and a refresh
                // is scheduled five seconds out with the retry delay reset, so the licence for the
                // new registration is fetched soon.
                CurrentRegistrationData = registrationDataRepository.GetRegistrationData();
                DisposeSendRegistrationTimer();
                ResetRefreshTimer(minimumRefreshInterval, true);
            }
            catch (LicencingException)
            {
                throw;
            }
            catch (Exception e)
            {
                // Non-licencing failures are wrapped, and the message says the data will be sent
                // later, which the armed retry timer does.
                throw new LicencingException(
                    "Błąd podczas wysyłania rejestracji.\n\nDane zostaną zapisane i wysłane kiedy będzie to możliwe.",
                    "UNKNOWN_ERROR", e);
            }
        }

        /// <summary>
        /// Wysyła rejestrację jeśli to możliwe.
        /// </summary>
        public void SendRegistration()
        {
            // If the allow check throws, the method carries on as if sending were allowed.
            try
            {
                if (!IsSendingRegistrationAllowed())
                {
                    return;
                }
            }
            catch
            {
            }

            // RegistrationDataMissing is raised when there is no temporary data, when sending or
            // checking fails, or when nothing needs sending but the licence still has
            // required-module errors.
            bool requestRegistrationData = true;

            try
            {
                if (TempRegistrationData != null)
                {
                    requestRegistrationData = false;
                    // Sends only when the temporary data differs from the current registration;
                    // otherwise the required-module errors decide whether the event is raised.
                    if (NeedToSendRegistrationData())
                    {
                        SendRegistration(TempRegistrationData);
                    }
                    else if (GetValidationErrorsForRequiredModuleLicences(CurrentLicence).Any())
                    {
                        requestRegistrationData = true;
                    }
                }
            }
            catch
            {
                requestRegistrationData = true;
            }
            finally
            {
                // Need to check after each invoke because of independent invokes from SLB clients.
                if (requestRegistrationData && RegistrationDataMissing != null)
                {
                    // Raised in finally so that a failed send also asks subscribers for
                    // registration data.
                    RegistrationDataMissing(this, EventArgs.Empty);
                }
            }
        }

        public bool NeedToSendRegistrationData()
        {
            // Without temporary company data there is nothing worth sending.
            if (TempRegistrationData == null || TempRegistrationData.CompanyData == null)
            {
                return false;
            }

            if (!IsSendingRegistrationAllowed())
            {
                return false;
            }

            // If no current registration or company data is saved yet, any temporary data with
            // company data needs sending.
            if (CurrentRegistrationData == null || CurrentRegistrationData.CompanyData == null)
            {
                return true;
            }

            // Sending is needed when the customer number, NIP, company name, licences to register
            // or tokens differ. NIP here is compared as exact strings, not through TaxIdEquals.
            return CurrentRegistrationData.LicencesToRegister.CustomerNumber !=
                   TempRegistrationData.LicencesToRegister.CustomerNumber ||
                   CurrentRegistrationData.CompanyData.NIP != TempRegistrationData.CompanyData.NIP ||
                   CurrentRegistrationData.CompanyData.Name != TempRegistrationData.CompanyData.Name ||
                   !RegistrationData.HaveSameLicencesToRegister(CurrentRegistrationData, TempRegistrationData) ||
                   !RegistrationData.HaveSameTokens(CurrentRegistrationData, TempRegistrationData);
        }

        /// <summary>
        /// Wysyła rejestrację.
        /// Metoda używana tylko dla Timer.
        /// Timer ma tylko jeden parametr.
        /// </summary>
        public void RetrySendRegistration(object state)
        {
            // Timer callback: resends the temporary data and swallows every exception, since
            // nothing can catch them on the timer thread. Failed sends rearm the timer inside
            // SendRegistration.
            try
            {
                if (TempRegistrationData != null)
                {
                    SendRegistration(TempRegistrationData);
                }
            }
            catch (Exception)
            {
            }
        }

        private void CompanyDataProviderCompanyDataChanged(object sender, CompanyDataChangedEventArgs e)
        {
            try
            {
                // Only the first tax-id change is dated; later changes keep the original date
                // until a matching server licence clears it in GetLicence.
                if (!TaxIdEquals(e.OriginalVersion.NIP, e.NewVersion.NIP))
                {
                    if (!licenceDateLogService.GetCompanyDataChangedDate().HasValue)
                    {
                        licenceDateLogService.SetCompanyDataChangedDate(DateTime.Now);
                    }
                }

                // A change of tax id (ignoring formatting) or of name resends registration,
                // starting from the temporary data if any and otherwise from the saved data, with
                // the new company data.
                if (!TaxIdEquals(e.OriginalVersion.NIP, e.NewVersion.NIP) ||
                    !string.Equals(e.OriginalVersion.Name, e.NewVersion.Name))
                {
                    RegistrationData registrationData = registrationDataRepository.GetRegistrationDataTemp() ??
                                                        registrationDataRepository.GetRegistrationData();
                    if (registrationData != null)
                    {
                        registrationData.CompanyData = e.NewVersion;

                        SendRegistration(registrationData);
                    }
                }
            }
            catch (LicencingException)
            {
                // Zmiana danych firmy za dużą liczbę operacji na aktywację.
                // Nie przeszkadza.
            }
        }

        /// <summary>
        /// Wysyła zapytanie o aktualizację licencji.
        /// </summary>
        public void RefreshLicence()
        {
            // Serialises refreshes from the timer, from ResetRefreshTimer and from callers.
            lock (refreshLicenceLock)
            {
                DateTime refreshDate;
                try
                {
                    // Uses the later of the logged refresh date and the last attempt, so a recent
                    // failed attempt also counts against the minimum interval.
                    refreshDate = licenceDateLogService.GetRefreshDate();
                    if (refreshDate < lastRefreshTryTime)
                    {
                        refreshDate = lastRefreshTryTime;
                    }
                }
                catch (LicencingException)
                {
                    // A date log failure clears the licence with an empty ValidationError, which
                    // also makes LicenceValidationResult non-empty, and skips rescheduling.
                    SetCurrentLicence(null, new ValidationError());
                    return;
                }

                var timeSinceLastRefresh = DateTime.Now.Subtract(refreshDate);

                // Example: a refresh 2 seconds ago gives 2 s, less than the 5 s minimum, so the
                // timer is set 3 s out. A refresh date in the future gives a negative span and
                // does not block.
                if (timeSinceLastRefresh.TotalMilliseconds > 0 && timeSinceLastRefresh < minimumRefreshInterval)
                {
                    ResetRefreshTimer(minimumRefreshInterval.Subtract(timeSinceLastRefresh));
                    return;
                }

                try
                {
                    // Passing true bypasses the stored licence, so the server is asked each time.
                    SetCurrentLicence(GetLicence(true));
                }
                catch (LicenceDateLogException e)
                {
                    SetCurrentLicence(null);
                    if (e.ErrorCode == "SYSTEM_DATE_CHANGE_DETECTED")
                    {
                        throw new LicencingException(
                            string.Join(" ", e.Message, LicencingResources.PleaseRestoreDatabaseFromBackup),
                            "DATE_LOG_INVALID", e);
                    }
                    throw;
                }
                finally
                {
                    // The timer is rearmed even after a failure; a null licence or an unconfirmed
                    // attempt then uses the growing retry delay.
                    ResetRefreshTimer();
                }
            }
        }

        #endregion

        #region Timer for automatic refresh licence

        private void DisposeRefreshTimer()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }

        private void DisposeSendRegistrationTimer()
        {
            if (sendRegistrationTimer != null)
            {
                sendRegistrationTimer.Dispose();
                sendRegistrationTimer = null;
            }
        }

        /// <summary>
        /// Pobiera odświeżania licencji z aktualnej licencji.
        /// </summary>
        private TimeSpan GetRefreshIntervalFromLicence()
        {
            // RefreshPeriod is read as hours; with no licence the period is 8 hours. Each
            // CurrentLicence read may trigger a load.
            return TimeSpan.FromHours(CurrentLicence != null && CurrentLicence.Licences != null
                ? CurrentLicence.Licences.RefreshPeriod
                : 8);
        }

        private void InitRefreshTimer()
        {
            if (!databaseStateProvider.IsDatabaseOpened)
            {
                return;
            }

            // A new timer replaces the one from the constructor or the one disposed when the
            // database closed, and it is scheduled with the retry delay reset.
            timer = new Timer(RecurringRefreshTimer);
            try
            {
                // Scheduling can call RefreshLicence at once if the refresh is overdue; errors
                // from that are dropped here and retried by the timer.
                ResetRefreshTimer(null, true);
            }
            catch
            {
                // Nie chcemy od razu wyłapywać błędu.
            }
        }

        /// <summary>
        /// An invalid date reported by the date log clears the licence and passes the report's
        /// details and code on as the validation error.
        /// </summary>
        private void LicenceDateLogServiceInvalidDate(object sender, InvalidDateEventArgs e)
        {
            SetCurrentLicence(null, new ValidationError(e.Details, e.ErrorCode));
        }

        /// <summary>
        /// Timer callback: an invalid licence clears the held one with its errors, and all other
        /// errors are dropped. RefreshLicence has already rearmed the timer in its finally block.
        /// </summary>
        private void RecurringRefreshTimer(object state)
        {
            try
            {
                RefreshLicence();
            }
            catch (InvalidLicenceException e)
            {
                SetCurrentLicence(null, e.ValidationErrors.ToArray());
            }
            catch
            {
                // Nie wyłapujemy żadnego błędu.
            }
        }

        /// <summary>
        /// Reset refresh timer.
        /// Invokuje metode RefeshLicence lub ustawia timer na odpowiednia datę odswieżenia.
        /// </summary>
        /// <param name="nextRefreshInterval">Interwał odświeżania jeśli ma być inny od odświeżania z licencji.</param>
        /// <param name="resetRetryInterval">Czy zresetować interwał odświeżenia przy licencji null.</param>
        private void ResetRefreshTimer(TimeSpan? nextRefreshInterval = null, bool resetRetryInterval = false)
        {
            // Reads the refresh date from the date log, so a date log exception propagates to the
            // caller.
            var now = DateTime.Now;
            var refreshDate = licenceDateLogService.GetRefreshDate();

            if (resetRetryInterval)
            {
                retryRefeshInterval = defaultRefreshInterval;
                // Resetting treats the logged refresh date as the last attempt, which stops the
                // "attempt newer than refresh" rule below from forcing a retry.
                lastRefreshTryTime = refreshDate;
            }

            // With no override, the retry delay is used when no licence is held, when the
            // registration is newer than the last refresh, or when the last attempt did not update
            // the refresh date. Example: 5 minutes, then 10, then 15 as the retry delay grows.
            if (nextRefreshInterval is null && (currentLicenceData == null ||
                                                (CurrentRegistrationData != null &&
                                                 CurrentRegistrationData.Created > refreshDate) ||
                                                lastRefreshTryTime > refreshDate))
            {
                nextRefreshInterval = retryRefeshInterval;
                retryRefeshInterval = retryRefeshInterval.Add(defaultRefreshInterval);
            }

            // Otherwise the next refresh is the logged refresh date plus the licence period. For
            // example, a refresh 2 h ago with an 8-hour period fires in 6 h.
            nextRefreshTime = nextRefreshInterval.HasValue
                ? now.Add(nextRefreshInterval.Value)
                : refreshDate.Add(GetRefreshIntervalFromLicence());

            // An overdue refresh, for example 10 h after the refresh date with an 8-hour period,
            // runs synchronously on the calling thread instead of through the timer.
            if (nextRefreshTime < now)
            {
                RefreshLicence();
            }
            else if (timer != null)
            {
                // One-shot schedule with an infinite period; each run calls back into this method
                // to set the next one.
                timer.Change(nextRefreshTime.Subtract(now), TimeSpan.FromMilliseconds(-1));
            }
        }

        #endregion

        /// <summary>
        /// Called when the database closes; it disposes both timers and drops every cached licence
        /// and registration value, so the next database starts fresh.
        /// </summary>
        private void StopRefreshAndCleanData()
        {
            DisposeRefreshTimer();
            DisposeSendRegistrationTimer();

            try
            {
                if (currentLicenceData != null)
                {
                    // Clearing can raise LicenceChanged(false) and run validators; failures there
                    // must not stop the rest of the cleanup.
                    SetCurrentLicence(null);
                }
            }
            catch
            {
                // Dane na podstawie których budowana jest licencja.
            }

            // Allows the required-module check to run again for the next opened database.
            needsToCheckIfAllRequiredModuleLicencesArePresent = true;

            currentRegistrationData = null;
            tempRegistrationData = null;
            LicenceValidationResult = null;
            // A fresh wrapper means nothing from the closed database is served by the previous
            // one.
            cachedLicenceActivationService =
                new CachedInvoke<ILicenceActivationService>(licenceActivationService, TimeSpan.FromSeconds(5));
        }

        #region User state provider

        /// <summary>
        /// At logon, a local source whose temporary registration differs from the saved one
        /// schedules a send instead of sending at once.
        /// </summary>
        private void UserLoggedOn(object sender, EventArgs args)
        {
            #region Aktualizacja danych firm

            try
            {
                if (licenceSource == LicenceSource.Local)
                {
                    if (NeedToSendRegistrationData())
                    {
                        // The ten-second one-shot delay lets several logons within that window
                        // rearm the same timer, so the registration goes out once.
                        if (sendRegistrationTimer == null)
                        {
                            sendRegistrationTimer = new Timer(RetrySendRegistration);
                        }
                        // Opóźnienie żeby przy wielu integracjach zainicjowało się sprawdzanie i rejestracja wysyłana jednorazowo.
                        sendRegistrationTimer.Change(TimeSpan.FromSeconds(10), TimeSpan.FromMilliseconds(-1));
                    }
                }
            }
            catch
            {
                // Nie wysyłamy zaniechania tutaj.
                // Wychwycone i ponawiane następnym razem, czyli przy odświeżaniu licencji.
            }

            #endregion Aktualizacja danych firm
        }

        /// <summary>
        /// Logging off cancels any pending registration send; the temporary data stays stored.
        /// </summary>
        private void UserLoggedOff(object sender, EventArgs args)
        {
            DisposeSendRegistrationTimer();
        }

        #endregion

        #region DatabaseStateProvider

        private void DatabaseStateProvider_DatabaseOpened(object sender, EventArgs e)
        {
            // Opens that occur while database processing is under way are ignored.
            if (!databaseStateProvider.DatabaseProcessing)
            {
                // Pobierz licencje żeby rozpoczeło się pilnowanie daty.
                // SI-10384
                if (licenceSource == LicenceSource.Local || externalLicenceConfiguration.IsInitialExternalLicence)
                {
                    try
                    {
                        // Reading the licence here starts date tracking and the licence load;
                        // errors are ignored so the refresh timer still starts.
                        GetAvailableLicences();
                    }
                    catch
                    {
                    }

                    InitRefreshTimer();
                }
            }
        }

        /// <summary>
        /// Errors during cleanup are swallowed so closing the database never fails because of
        /// licencing.
        /// </summary>
        private void DatabaseStateProvider_DatabaseClosed(object sender, EventArgs e)
        {
            try
            {
                StopRefreshAndCleanData();
            }
            catch
            {
            }
        }

        #endregion DatabaseStateProvider

        #region ModuleLicences

        public event EventHandler<MissingModuleLicenceEventArgs> ModuleLicenceMissing;

        public Dictionary<string, List<ValidationError>> GetValidationErrorsForRequiredModuleLicences()
        {
            // Uses CurrentLicence, so calling it may load the licence.
            return GetValidationErrorsForRequiredModuleLicences(CurrentLicence);
        }

        public void SetRequiredModuleLicencesAndFunctionalitiesCodes(
            IDictionary<string, IList<string>> modulesAndFunctionalitiesCodes)
        {
            // Copies the dictionary, so later changes to the caller's dictionary object do not
            // affect the check.
            requiredModuleLicenceAndFunctionalitiesCodes =
                new Dictionary<string, IList<string>>(modulesAndFunctionalitiesCodes);
        }

        protected void OnModuleLicenceMissing(Dictionary<string, List<ValidationError>> missingModuleValidationErrors)
        {
            EventHandler<MissingModuleLicenceEventArgs> handler = ModuleLicenceMissing;
            if (handler != null)
            {
                handler(this, new MissingModuleLicenceEventArgs(missingModuleValidationErrors));
            }
        }

        private Dictionary<string, List<ValidationError>> GetValidationErrorsForRequiredModuleLicences(
            LicenceData licenceData)
        {
            var validationErrors = new Dictionary<string, List<ValidationError>>();

            // Only modules whose initial licence source equals this instance's source are checked;
            // with none set or none matching, the result is empty.
            IEnumerable<KeyValuePair<string, IList<string>>> requiredModulesAndFunctionalities =
                requiredModuleLicenceAndFunctionalitiesCodes
                    ?.Where(i => externalLicenceConfiguration.GetInitialLicenceSource(i.Key) == licenceSource);
            if (requiredModulesAndFunctionalities == null || !requiredModulesAndFunctionalities.Any())
            {
                return validationErrors;
            }

            // A null licence yields a single entry under the empty-string key holding one
            // EMPTY_LICENCE_DATA error.
            if (licenceData is null)
            {
                validationErrors[string.Empty] = new List<ValidationError>
            {
                new ValidationError("Licencja jest pusta.", "EMPTY_LICENCE_DATA")
            };
                return validationErrors;
            }

            // Errors of the licence as a whole are stored under the empty-string key; module
            // errors use the module code as key.
            List<ValidationError> coreLicenceValidationResult = licenceValidator.Validate(licenceData).ToList();
            if (coreLicenceValidationResult.Any())
            {
                validationErrors[string.Empty] = coreLicenceValidationResult;
            }

            foreach (KeyValuePair<string, IList<string>> moduleAndFunctCode in requiredModulesAndFunctionalities)
            {
                // A module missing from the licence is passed to the validator as null, and the
                // validator's result decides whether it is reported.
                Licence moduleLicenceData =
                    licenceData.Licences.Items.FirstOrDefault(
                        l => string.Equals(l.Module, moduleAndFunctCode.Key));

                // Example: with requirement {"A": ["X"]}, if module A lacks X, the result holds an
                // entry "A" with the validator's errors; modules without errors get no entry.
                List<ValidationError> moduleLicenceValidationResult =
                    licenceValidator.Validate(moduleLicenceData, moduleAndFunctCode.Value).ToList();
                if (moduleLicenceValidationResult.Any())
                {
                    validationErrors[moduleAndFunctCode.Key] = moduleLicenceValidationResult;
                }
            }

            return validationErrors;
        }

        #endregion

        #region Sending registration

        /// <summary>
        /// Metoda zwracająca informację o tym, czy wysyłanie rejestracji jest dozwolone.
        /// </summary>
        public bool IsSendingRegistrationAllowed()
        {
            // Allowed exactly when no reason is produced.
            return GetSendingRegistrationNotAllowedReason() == null;
        }

        /// <summary>
        /// Metoda zwracająca informację o tym, czy wysyłanie rejestracji jest dozwolone.
        /// </summary>
        /// <param name="reason">Powód tego czy nie wyśle się rejestracji.</param>
        public bool IsSendingRegistrationAllowed(out string reason)
        {
            reason = GetSendingRegistrationNotAllowedReason();
            return reason == null;
        }

        private string GetSendingRegistrationNotAllowedReason()
        {
            // True or false tells whether the target id starts with the first 20 characters of the
            // given constant; missing target info or a missing id gives null.
            bool? isProgrammerTargetId =
                targetInfoProvider.GetTargetInfo()?.TargetId?.StartsWith("00000000-0000-0000-0000-000000000001".Substring(0, 20));
            string reasonHead = LicencingResources.LicenceRegistrationNotPossible + " ";

            // A missing target id blocks sending with an explicit reason.
            if (!(isProgrammerTargetId is bool isProgrammer))
            {
                return reasonHead + "Niepoprawny TargetId";
            }
            // Target ids not starting with that prefix may always send; only matching ones go
            // through the licence checks below.
            if (!isProgrammer)
            {
                return null;
            }

            LicenceData licence = null;
            try
            {
                // This read can reach the server or request a trial licence; any failure just
                // counts as no licence.
                licence = GetLicence(false);
            }
            catch
            {
                // Nie szkodzi.
            }

            if (licence is null)
            {
                return reasonHead + "Licencja nie została pobrana.";
            }

            // For a matching target id, a licence containing any "Demo" kind blocks sending, while
            // one containing "Próbna" allows it; "Demo" is checked first.
            if (licence.HasAnyLicencesWithKind("Demo"))
            {
                return reasonHead + "W danych jest licencja demo.";
            }

            if (licence.HasAnyLicencesWithKind("Próbna"))
            {
                return null;
            }

            // Any other licence blocks sending, and the reason is just the resource text with no
            // detail.
            return reasonHead;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Compairs if two TaxIds are equal after removing all the special characters.
        /// </summary>
        /// <param name="taxId1">First NIP.</param>
        /// <param name="taxId2">Second NIP.</param>
        private bool TaxIdEquals(string taxId1, string taxId2)
        {
            // A null on either side counts as different, even when both are null.
            if (taxId1 == null || taxId2 == null)
            {
                return false;
            }
            // Strips every non-digit before comparing, so "123-456-32-18" and "1234563218" are
            // equal.
            return string.Equals(Regex.Replace(taxId1, @"[^\d]", string.Empty),
                Regex.Replace(taxId2, @"[^\d]", string.Empty));
        }
        #endregion Utilities

    }
}
