/*
 * Tracks which licensed module functionalities the current session may use, and keeps that state
 * in step with user login and logout. Each module/functionality pair is one FunctionalityUse entry
 * in a shared list guarded by a lock. Registering or using a pair runs it through licence,
 * enablement, expiry, permission and concurrent-seat checks, and the result is stored as the
 * entry's state. When the user is created, every entry not yet in use is checked again and an
 * hourly timer starts. When the user is disposed, the timer stops, held seats are released and
 * every entry returns to Unknown, with changes reported asynchronously through two events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

using PrilaDex.OnlineLicencing.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces.Adapters;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.Interfaces.Events;
using PrilaDex.OnlineLicencing.Interfaces.Exceptions;

namespace PrilaDex.OnlineLicencing.ApplicationLayer
{
    /// <summary>
    /// Runs each registered functionality through the licensing checks and keeps the per-entry
    /// state that the public query methods read.
    /// </summary>
    public class FunctionalitiesUseManager : IFunctionalitiesUseManager
    {
        /// <summary>
        /// Holds one entry per module/functionality pair, because registration rejects duplicates.
        /// Writers take lock on this list, and the timer callback and the bulk login/logout paths
        /// take the same lock, so those paths never interleave.
        /// </summary>
        private List<FunctionalityUse> registrations = new List<FunctionalityUse>();

        #region Fields

        private IFunctionalityPermissionsRegistry functPermRegistry;
        private Interfaces.ILockService lockService;
        private ILicencingManager licManager;
        private IPermissionsVerificationAdapter pvAdapter;
        // 2010-07-16
        // był problem z cyklicznymi zależnościami pomiędzy komponentami
        // w aplikacji (LoginServiceAdapter był tworzony w FunctionalitiesUseManager,
        // a ten z kolei w LoginServiceAdapter
        // zmieniłem więc konstruktor FunctionalitiesUseManager
        // i wyodrębniłem jakiś interfejs
        private IUserStateProvider loginServiceAdapter;
        private ILicencesAdminApp adminApp;
        private ILicenceValidator licenceValidator;
        private IRegisteredModulesProvider registeredModulesService;
        private IRegisteredModuleToLicenceRelationProvider moduleToLicenceRelationProvider;
        private Interfaces.IExternalLicenceConfiguration externalLicenceConfiguration;
        /// <summary>
        /// Only modules whose initial licence source, as reported by externalLicenceConfiguration,
        /// equals this value are checked or released by _Use and _Unuse. Other modules are left
        /// untouched.
        /// </summary>
        private PrilaDex.OnlineLicencing.Interfaces.Enums.LicenceSource licenceSource;

        #endregion // Fields

        #region ExpiredFunctionalityTimer

        /// <summary>
        /// Fires ExpiredFunctionalityCheck on a thread-pool thread. It only runs between
        /// _PostLoggingOn and _PostLoggingOff.
        /// </summary>
        private Timer expiredFunctionalityTimer;
        private readonly TimeSpan expiredFunctionalityTimerInterval = TimeSpan.FromHours(1);

        #endregion // ExpiredFunctionalityTimer
                
        #region Constructors

        public FunctionalitiesUseManager(
            ILicencingManager licManager,
            IFunctionalityPermissionsRegistry functPermRegistry,
            Interfaces.ILockService lockService,
            IPermissionsVerificationAdapter pvAdapter,
            IUserStateProvider loginServiceAdapter,
            ILicencesAdminApp adminApp,
            ILicenceValidator licenceValidator,
            IRegisteredModulesProvider registeredModulesService,
            IRegisteredModuleToLicenceRelationProvider moduleToLicenceRelationProvider,
            Interfaces.IExternalLicenceConfiguration externalLicenceConfiguration,
            PrilaDex.OnlineLicencing.Interfaces.Enums.LicenceSource licenceSource
            )
        {
            this.licManager = licManager;
            this.functPermRegistry = functPermRegistry;
            this.lockService = lockService;
            this.pvAdapter = pvAdapter;
            this.loginServiceAdapter = loginServiceAdapter; // 2010-07-16
            this.adminApp = adminApp;
            this.licenceValidator = licenceValidator;
            this.registeredModulesService = registeredModulesService;
            this.moduleToLicenceRelationProvider = moduleToLicenceRelationProvider;
            this.externalLicenceConfiguration = externalLicenceConfiguration;
            this.licenceSource = licenceSource;

            // 2010-07-16
            loginServiceAdapter.CurrentUserCreated += new EventHandler(_PostLoggingOn);
            // User creation triggers a full _UseAll and starts the expiry timer. User disposal
            // stops the timer and triggers _UnuseAll, so functionality state follows the login
            // session.
            loginServiceAdapter.CurrentUserDisposing += new EventHandler(_PostLoggingOff);

            loginServiceAdapter.UserLoggedOn += new EventHandler<EventArgs>(_UserLoggedOn);

            // The single-argument Timer constructor leaves both due time and period infinite, so
            // nothing fires until _PostLoggingOn calls Change.
            expiredFunctionalityTimer = new Timer(ExpiredFunctionalityCheck);
        }

        #endregion // Constructors

        #region Methods

        #region Private

        /// <summary>
        /// Builds the shared lock-service resource name, for example module "FK" and functionality
        /// "KS" give "FK_KS". The same name must be used when locking and unlocking, or seats would
        /// not be returned.
        /// </summary>
        private string _LockName(FunctionalityUse f2Use)
        {
            return string.Format("{0}_{1}", f2Use.ModuleCode, f2Use.FunctionalityCode);
        }


        /// <summary>
        /// Decides the entry's state by checking in order: licence present, functionality enabled,
        /// date not passed, permission held, then a concurrent seat. The first failing check sets
        /// the state and returns. The finally block still runs after every early return, so events
        /// are raised whenever invokeEvent is true.
        /// </summary>
        private void _Use(FunctionalityUse f2Use, bool invokeEvent)
        {
            try
            {
                // An entry already Used keeps its seat. Checking it again would take a second seat
                // from the lock service.
                if (f2Use.State == FunctionalityUseState.Used)
                    return;

                // A module handled by another licence source is skipped with its state unchanged,
                // which is Unknown for a fresh entry.
                if ((externalLicenceConfiguration.GetInitialLicenceSource(f2Use.ModuleCode) != licenceSource))
                {
                    return;
                }
                f2Use.ErrorInfo = string.Empty;
                /*
                 * 1. Sprawdzanie licencji
                 *  - jeżeli licencji NIE MA
                 *    - status z informacją nie można otrzymać licencji
                 * 2. Sprawdzanie funkcjonalności
                 *  - jeżeli funkcjonalności NIE MA ALBO JEST WYŁĄCZONA
                 *    - status z informacją o braku funkcjonalności
                 * 3. Sprawdzanie terminu licencji
                 *  - jeżeli licencja jest po terminie
                 *    - status z informacją o braku funkcjonalności
                 * 4. Sprawdzanie praw (jeżeli są)
                 *  - jeżeli nie ma funkcjonalności
                 *    - status z informacją o braku praw
                 * 5. Sprawdzanie liczby użytkowników korzystających z funkcjonalności
                 *  - jeżeli licznik wykracza poza dozwolony zakres
                 *    - status o przekroczonej liczbie użytkowników
                 * 6. Uznanie funkcjonalności za używaną
                 *  - wpisuję status (używana)
                 */

                // 1
                Licence l = licManager.GetModuleLicence(f2Use.ModuleCode);
                if (l == null)
                {
                    f2Use.State = FunctionalityUseState.Unavailable;
                    return;
                }

                // 2
                Functionality func = l.Functionalities.FirstOrDefault(f => f.Code == f2Use.FunctionalityCode);
                if (func == null || !func.Enabled)
                {
                    f2Use.State = FunctionalityUseState.Unavailable;
                    return;
                }

                // ValidTo and the name are copied before the expiry test, so an Expired entry
                // still carries its date for _CheckExpiringSoon and the callers.
                f2Use.ValidTo = func.ValidTo;
                f2Use.FunctionalityName = func.Name;

                // 3
                if (func.ValidTo.Date < DateTime.Now.Date)
                {
                    f2Use.State = FunctionalityUseState.Expired;
                    return;
                }

                // 4
                FunctionalityPermission[] perms = functPermRegistry.GetModuleRelations(f2Use.ModuleCode, new string[] { f2Use.FunctionalityCode });
                // When the registry returns no permissions, the permission step is skipped
                // entirely and the functionality counts as allowed.
                if ((perms != null) && (perms.Length > 0))
                {
                    bool anyUserHasRight = false;

                    foreach (FunctionalityPermission fp in perms.Where(p => p != null))
                    {
                        // A permission is skipped only when its module code is "CMF" and its
                        // shortcut is non-empty and starts with "CMF". For example, ModuleCode
                        // "CMF" with Shortcut "CMF_EDIT" is ignored, while Shortcut "EDIT" is
                        // still verified.
                        if (!string.Equals(fp.ModuleCode, "CMF") || string.IsNullOrEmpty(fp.Permission.Shortcut) || !fp.Permission.Shortcut.StartsWith("CMF"))
                        {
                            // Access is granted by the permission's Guid when it is not empty,
                            // otherwise or additionally by its shortcut. One granted permission is
                            // enough.
                            if ((fp.Permission.Guid != Guid.Empty && pvAdapter.VerifyAccess(fp.Permission.Guid)) ||
                                (!string.IsNullOrEmpty(fp.Permission.Shortcut) && pvAdapter.VerifyAccess(fp.Permission.Shortcut)))
                            {
                                anyUserHasRight = true;
                                break;
                            }
                        }
                    }

                    // This is also reached when every returned permission was null or skipped by
                    // the "CMF" rule.
                    if (!anyUserHasRight)
                    {
                        // nie ma co testować - funkcjonalność nie jest używana
                        f2Use.State = FunctionalityUseState.NotAllowed;
                        return;
                    }
                }

                // Only a "Concurrent" type, compared case-insensitively, with a limit of 1 or more
                // consumes seats. For example, Type "concurrent" with UseLimit 5 goes on to
                // LockResource(name, 5). Any other type, or UseLimit 0, becomes Used with UseLimit
                // 0, which _UnuseAll reads as "no seat to release".
                if ((func.UseLimit < 1) || string.Compare(func.Type, "Concurrent", true) != 0)
                {
                    f2Use.UseLimit = 0;
                    f2Use.State = FunctionalityUseState.Used;
                    return;
                }

                // UseLimit is stored on the entry because the unlock calls must pass the same
                // limit that was used to lock.
                f2Use.UseLimit = func.UseLimit;

                // Nie do końca rozumiem po co to jest – dziwi mnie „IsAdministrationApp”. Zastanawiam się czy ta zmienna nie jest używana przez adapter a nie w tym miejscu.
                if (adminApp.IsAdministrationApp)
                    f2Use.State = FunctionalityUseState.Used;
                else if (lockService.LockResource(_LockName(f2Use), f2Use.UseLimit))
                    f2Use.State = FunctionalityUseState.Used;
                else
                    f2Use.State = FunctionalityUseState.Exceeded;

                // An administration application is marked Used without taking a seat. Otherwise a
                // refused LockResource means every seat for this name is taken, which gives
                // Exceeded.
                return;
            }
            catch (LicencingServiceException lsex)
            {
                f2Use.ErrorInfo = lsex.Message;
                f2Use.State = FunctionalityUseState.Error;
                // Only a server communication failure is rethrown, after the entry has been marked
                // Error, so that _UseAll can stop its loop. Any other licensing error stays
                // recorded on this entry.
                if (lsex.ErrorCode == "SERVER_COMMUNICATION_ERROR")
                    throw;
                return;
            }
            catch (Exception ex)
            {
                f2Use.ErrorInfo = ex.Message;
                f2Use.State = FunctionalityUseState.Error;
                return;
            }
            finally
            {
                if (invokeEvent)
                {
                    // Listeners get a copy of the entry, not the registered instance, so later
                    // state changes do not alter what they received. An entry still Unknown, such
                    // as one skipped for its licence source, produces no state event.
                    if (f2Use.State != FunctionalityUseState.Unknown)
                    {
                        // invokuj event, jeżeli stan był wyznaczony
                        _BeginInvokeStateChanger(new FunctionalityUse[1] { new FunctionalityUse(f2Use) });
                    }
                    //...i spróbuj sprawdzić, czy funkcjonalność ma zostać wkrótce wyłączona
                    _CheckExpiringSoon(new FunctionalityUse[1] { new FunctionalityUse(f2Use) });
                }
            }
        }

        /// <summary>
        /// Re-checks every registered entry that is not Used, without per-entry events, and then
        /// reports all changed entries in one batch. Entries in Unavailable, Expired or Error
        /// states are retried too.
        /// </summary>
        private void _UseAll()
        {
            List<FunctionalityUse> array2Invoke = new List<FunctionalityUse>();
            try
            {
                lock (registrations)
                {
                    // "włącz" te, które są "nieużywane" lub "niedostępne"
                    foreach (FunctionalityUse f in registrations.Where(f => f.State != FunctionalityUseState.Used))
                    {
                        FunctionalityUseState state1 = f.State;
                        _Use(f, false);
                        // Comparing with the state captured before the call limits the batch to
                        // entries whose outcome changed.
                        if (f.State != state1)
                        array2Invoke.Add(new FunctionalityUse(f));
                    }
                }
            }
            catch (LicencingServiceException lsex)
            {
                // The communication error ends the loop early. Entries never reached are still
                // Unknown, and the catch marks them Error with the server's message, while entries
                // already processed keep their result.
                if (lsex.ErrorCode == "SERVER_COMMUNICATION_ERROR")
                {
                    //...a w przypadku błędu serwera wpisz odpowiednią informację do funkcjonalności oczekujących
                    lock (registrations)
                    {
                        // w przypadku błędu komunikacji z serwerem wpisujemy stan błąd tylko do tych,
                        // do których nie udało się z jakiegokolwiek powodu przypisać stanu
                        // nie wiem jak w tym miejscu, ale dopuszczam tworzenie dalszych wyjątków w tym miejscu,
                        // bo w zasadzie nie chcemy przerwać działania
                        foreach (FunctionalityUse f in registrations.Where(f => f.State == FunctionalityUseState.Unknown))
                        {
                            f.ErrorInfo = lsex.Message;
                            f.State = FunctionalityUseState.Error;
                        }
                    }
                }
            }
            finally
            {
                // invoke event
                _BeginInvokeStateChanger(array2Invoke.ToArray());
                // The finally block runs even when the catch does not handle the exception, so the
                // changes collected so far are always reported.
                _CheckExpiringSoon(array2Invoke.ToArray());
            }
        }


        /// <summary>
        /// Releases the entry's seat if it holds one and always resets the entry to Unknown with no
        /// error text. The reset happens in the finally block, so even a module skipped for its
        /// licence source, or a failed unlock, ends up Unknown.
        /// </summary>
        private void _Unuse(FunctionalityUse f2Unuse, bool invokeEvent)
        {
            FunctionalityUseState state = FunctionalityUseState.Unknown;
            try
            {
                state = f2Unuse.State;
                if ((externalLicenceConfiguration.GetInitialLicenceSource(f2Unuse.ModuleCode) != licenceSource))
                {
                    return;
                }

                // Administration applications never took a seat in _Use, so there is nothing to
                // unlock.
                if (!adminApp.IsAdministrationApp)
                {
                    // odblokuj zasób tylko wtedy, kiedy posiadanie funkcjonalności
                    // nie wynikało z błędów albo wygaśnięcia terminu
                    if (f2Unuse.State == FunctionalityUseState.Used)
                    {
                        lockService.UnlockResource(_LockName(f2Unuse), f2Unuse.UseLimit);
                    }
                }

                return;
            }
            catch
            {
                return;
            }
            finally
            {
                // zapamiętaj aktualny stan
                f2Unuse.State = FunctionalityUseState.Unknown; // um... uknown???
                f2Unuse.ErrorInfo = string.Empty;

                // invoke event
                if (invokeEvent)
                {
                    // The event fires only when the entry was in some state other than Unknown
                    // before, because afterwards it is always Unknown.
                    if (state != f2Unuse.State)
                    {
                        _BeginInvokeStateChanger(new FunctionalityUse[1] { new FunctionalityUse(f2Unuse) });
                    }
                }
            }
        }

        /// <summary>
        /// Logout counterpart of _UseAll. The whole pass runs under the list lock, so the timer and
        /// registration changes cannot interleave.
        /// </summary>
        private void _UnuseAll()
        {
            lock (registrations)
            {
                // Two snapshots are taken before any state changes. The Used entries decide which
                // seats to release, and the entries not Unknown decide who is reported.
                FunctionalityUse[] array2Invoke = registrations.Where(f => f.State == FunctionalityUseState.Used).ToArray();
                FunctionalityUse[] array2Invoke2 = registrations.Where(f => f.State != FunctionalityUseState.Unknown).ToArray();
                try
                {
                    if (!adminApp.IsAdministrationApp)
                    {

                        foreach (FunctionalityUse f in array2Invoke)
                        {
                            try
                            {
                                // Entries with UseLimit 0 never locked a seat. Each unlock failure
                                // is swallowed on its own, so one failing release does not stop
                                // the others.
                                if (f.UseLimit > 0)
                                    lockService.UnlockResource(_LockName(f), f.UseLimit);
                            }
                            catch { }
                        }
                    }
                }
                finally
                {
                    // przepisz do pozostałych stan "Unknown" - musi być niezależnie od sukcesu invokacji snapshotu
                    foreach (FunctionalityUse f in registrations.ToArray())
                    {
                        // Every entry is reset, not only those that held seats. Error, Expired and
                        // similar states are cleared too, so the next login re-evaluates all of
                        // them.
                        f.State = FunctionalityUseState.Unknown;
                        f.ErrorInfo = string.Empty;
                    }

                    // invoke event
                    _BeginInvokeStateChanger(array2Invoke2.Select(f => new FunctionalityUse(f)).ToArray());
                }
            }
        }


        /// <summary>
        /// Raises FunctionalitiesUseStateChanged asynchronously through the delegate's BeginInvoke,
        /// with a null sender. Nothing is raised when there are no subscribers or the array is null
        /// or empty, and any exception from starting the call is swallowed.
        /// </summary>
        private void _BeginInvokeStateChanger(FunctionalityUse[] arrayOfUse)
        {
            try
            {
                if (FunctionalitiesUseStateChanged != null && arrayOfUse != null && arrayOfUse.Length > 0)
                    FunctionalitiesUseStateChanged.BeginInvoke(
                        null, new FunctionalitiesUseEventArgs(arrayOfUse), null, null);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Raises FunctionalitiesUseExpiringSoon for Used entries whose end date falls within
        /// ExpiringSoonTimeSpan of today. For instance, with a span of 14 days and ValidTo on the
        /// 20th, the warning applies from the 7th, when 20 - 14 = 6 is earlier than today.
        /// </summary>
        private void _CheckExpiringSoon(FunctionalityUse[] array2Check)
        {
            DateTime now = DateTime.Now;
            if (array2Check == null || array2Check.Length == 0)
                return;

            try
            {
                FunctionalityUse[] arrayToInvokeSoonExpiring = array2Check.Where(
                    f => (f.State == FunctionalityUseState.Used) && f.ValidTo.HasValue && (f.ValidTo.Value.Date.Subtract(PrilaDex.OnlineLicencing.ApplicationLayer.Constans.Date.ExpiringSoonTimeSpan) < now.Date)).ToArray();

                if (arrayToInvokeSoonExpiring.Length > 0)
                {
                    if (FunctionalitiesUseExpiringSoon != null)
                    {
                        FunctionalitiesUseExpiringSoon.BeginInvoke(
                            null, new FunctionalitiesUseEventArgs(arrayToInvokeSoonExpiring), null, null);

                    }
                }
            }
            catch
            {
            }
        }

        #region Timer

        /// <summary>
        /// Hourly timer callback. It releases each Used entry whose date has passed and raises its
        /// event. _Unuse leaves such entries Unknown, and the next _UseAll or
        /// UseModuleFunctionality call turns them into Expired.
        /// </summary>
        private void ExpiredFunctionalityCheck(object state)
        {
            lock (registrations)
            {
                // The filter is evaluated lazily while _Unuse changes states. That is harmless,
                // because an entry set to Unknown no longer matches and the list itself is not
                // modified.
                foreach (FunctionalityUse f in registrations.Where(i => (i.State == FunctionalityUseState.Used) && (i.ValidTo.HasValue && i.ValidTo.Value.Date < DateTime.Now.Date)))
                {
                    _Unuse(f, true);
                }
            }
        }

        #endregion

        #endregion // Private

        #region LoginAdapter handlers

        /// <summary>
        /// Checks are run only while the login adapter reports a positive user id. Registrations
        /// made before that stay Unknown until _PostLoggingOn runs _UseAll.
        /// </summary>
        private bool _CanUse
        {
            get { return (this.loginServiceAdapter.CurrentUserId > 0); }
        }

        private void _PostLoggingOn(object sender, EventArgs args)
        {
            _UseAll();
            // The first expiry check comes one interval after login and then repeats at that
            // interval, because both due time and period are set.
            expiredFunctionalityTimer.Change(expiredFunctionalityTimerInterval, expiredFunctionalityTimerInterval);
        }

        private void _PostLoggingOff(object sender, EventArgs args)
        {
            // The timer is stopped first so that no further checks are scheduled after the entries
            // are reset. A callback already running is serialized with _UnuseAll by the list lock.
            expiredFunctionalityTimer.Change(Timeout.Infinite, Timeout.Infinite);
            _UnuseAll();
        }

        private void _UserLoggedOn(object sender, EventArgs args)
        {
        }

        #endregion // LoginAdapter handlers

        #region Public

        #region UseChecking

        /// <summary>
        /// Matching uses exact string equality on both codes, and only the Used state counts. A
        /// registered entry in any other state returns false.
        /// </summary>
        public bool IsModuleFunctionalityInUse(string moduleCode, string functionalityCode)
        {
            return registrations.Any(f => f.ModuleCode == moduleCode && f.FunctionalityCode == functionalityCode
                                         && f.State == FunctionalityUseState.Used);
        }

        public bool IsModuleFunctionalityRegistered(string moduleCode, string functionalityCode)
        {
            return registrations.Any(f => f.ModuleCode == moduleCode && f.FunctionalityCode == functionalityCode);
        }

        #endregion // UseChecking

        #region UseNotification

        // state reporting

        public FunctionalityUseState GetFunctionalityUseState(string moduleCode, string functionalityCode)
        {
            // An unregistered pair also reports Unknown, so callers cannot tell it apart from a
            // registered but unchecked entry.
            FunctionalityUse fu = registrations.FirstOrDefault(f => f.ModuleCode == moduleCode && f.FunctionalityCode == functionalityCode);
            return fu != null ? fu.State : FunctionalityUseState.Unknown;
        }

        /// <summary>
        /// Metoda pozwala zarejestrować użycie funkcjonalności. 
        /// </summary>
        public void UseModuleFunctionality(string moduleCode, string functionalityCode)
        {
            // Registers the pair on first use. For a known pair that is not yet Used, the check
            // runs again only while a user is present, and it raises events.
            FunctionalityUse fu = registrations.FirstOrDefault(f => f.ModuleCode == moduleCode && f.FunctionalityCode == functionalityCode);
            if (fu == null)
            {
                RegisterModuleFunctionalityUse(moduleCode, functionalityCode);
            }
            else
            {
                if (fu.State != FunctionalityUseState.Used)
                {
                    // NIE ROBIMY nic, jeżeli użytkownik zostanie potwierdzony, to znaczy, że licencja
                    // w działającym gdzieś serwerze jest ok (bez sensu znów walić do serwera tym bardziej, że
                    // prawdopodobnie lecimy ścieżką -
                    // informacjajest dostarczana przez metodę OnlineLicencesAdapter.IsCurrentUserAuthorized) 
                    if (_CanUse)
                    {
                        _Use(fu, true);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the pair under the lock and then, outside the lock, checks it immediately if a user
        /// is present. A second registration of the same pair throws
        /// FunctionalityUseAlreadyRegisteredException.
        /// </summary>
        public void RegisterModuleFunctionalityUse(string moduleCode, string functionalityCode)
        {
            FunctionalityUse f2Use = null;
            lock (registrations)
            {
                if (IsModuleFunctionalityRegistered(moduleCode, functionalityCode))
                {
                    throw new FunctionalityUseAlreadyRegisteredException(moduleCode, functionalityCode);
                }
                else
                {
                    f2Use = new FunctionalityUse(moduleCode, functionalityCode);
                    registrations.Add(f2Use);
                }
            }
            // f2Use is non-null here whenever no exception was thrown, because both branches above
            // either throw or assign it.
            if (this._CanUse && f2Use != null) // _CanUse nie jest syncornizowane
            {
                _Use(f2Use, true);
            }
        }


        /// <summary>
        /// Releases and removes the entry. An unknown pair is silently ignored.
        /// </summary>
        public void UnregisterModuleFunctionalityUse(string moduleCode, string functionalityCode)
        {
            lock (registrations)
            {
                int index = registrations.FindLastIndex(f => f.ModuleCode == moduleCode && f.FunctionalityCode == functionalityCode);
                if (index > -1)
                {
                    // _Unuse runs before RemoveAt, while the entry is still in the list, so its
                    // seat is returned and its state event is raised.
                    _Unuse(registrations[index], true);
                    registrations.RemoveAt(index);
                }
            }
        }

        #endregion // UseNotification

        /// <summary>
        /// Builds a user-facing message explaining the pair's status. Problems are reported in
        /// order: no module mapped to the licence code, module not registered, licence lookup
        /// error, licence manager validation results, missing licence, validator errors, and
        /// finally the stored use state.
        /// </summary>
        public string GetModuleFunctionalityUseStatusMessage(string moduleCode, string functionalityCode)
        {
            string licModuleCode = moduleToLicenceRelationProvider.GetModuleCodeForLicenceCode(moduleCode);
            if (licModuleCode == null)
            {
                return string.Format("Nie zarejestrowano modułu odpowiadającego licencji '{0}'.", moduleCode);
            }

            RegisteredModuleInfo moduleInfo = registeredModulesService.GetRegisteredModuleInfo(licModuleCode);
            if (moduleInfo == null)
            {
                return string.Format("Nie zarejestrowano modułu o kodzie '{0}'.", licModuleCode);
            }
            // The fallback name is the licence code passed in, not licModuleCode.
            string moduleName = moduleInfo.Name ?? moduleCode;

            Licence licence;
            try
            {
                licence = licManager.GetModuleLicence(moduleCode, false);
                // tutaj to nie zadziała bo null = OK :-( -
                // 2010-08-06 Obsługa wyjątków typowo
            }
            catch (LicencingException ex)
            {
                return ex.Message;
            }

            // Any validation results held by the licence manager take priority over the licence
            // itself, and their descriptions are joined with new lines.
            if (licManager.LicenceValidationResult.Any())
                return string.Join(Environment.NewLine, licManager.LicenceValidationResult.Select(i => i.Desctiption));

            if (licence == null)
            {
                return string.Format("Brak licencji dla modułu '{0}'", moduleName);
            }

            // Validation is limited to the requested functionality. Every error found becomes one
            // line of the returned message.
            IEnumerable<ValidationError> verrors = licenceValidator.Validate(licence, new string[] { functionalityCode });
            // Jeżeli podana wersja modułu różni się od zarejestrowanej w licencji, to wejście nie jest możliwe
            if (verrors.Any())
            {
                StringBuilder sb = new StringBuilder();
                foreach (ValidationError vr in verrors)
                    sb.AppendLine(vr.Desctiption);

                return sb.ToString();
            }

            // The functionality's trimmed licence name is used when it has one, otherwise its
            // code.
            string functionalityName = functionalityCode;
            Functionality f = licence.Functionalities.FirstOrDefault(i => (i.Code == functionalityCode));
            if (f != null && !string.IsNullOrWhiteSpace(f.Name))
                functionalityName = f.Name.Trim();

            FunctionalityUse f2Use = registrations.FirstOrDefault(i => i.ModuleCode == moduleCode && i.FunctionalityCode == functionalityCode);
            // An unregistered pair is treated like an Unknown entry and gets the "not used"
            // message.
            FunctionalityUseState funcState = (f2Use == null) ? FunctionalityUseState.Unknown : f2Use.State;
            switch (funcState)
            {
                case FunctionalityUseState.Unknown:
                    return string.Format("Funkcjonalność '{1}' w module '{0}' nie jest używana.", moduleName, functionalityName);
                case FunctionalityUseState.Expired:
                    // The date shown comes from the licence manager's calculated validity, not
                    // from the ValidTo stored on the entry.
                    DateTime? expirationDate = licManager.GetCalculatedLicenceFunctionalityValidToDate(moduleCode, functionalityCode);
                    return string.Format("Minął termin {2} dostępu do funkcjonalności '{1}' w module '{0}'.",
                        moduleName, functionalityName, expirationDate.Value.ToString("yyyy-MM-dd"));
                case FunctionalityUseState.Used:
                    DateTime? datetime = licManager.GetCalculatedLicenceFunctionalityValidToDate(moduleCode, functionalityCode);
                    return string.Format("Funkcjonalność '{1}' w module '{0}' jest dostępna do dnia {2}.",
                        moduleName, functionalityName, datetime.Value.ToString("yyyy-MM-dd"));
                case FunctionalityUseState.Unavailable:
                    return string.Format("Funkcjonalność '{1}' w module '{0}' jest niedostępna.", moduleName, functionalityName);
                case FunctionalityUseState.NotAllowed:
                    return string.Format("Brak praw do operacji związanych z funkcjonalnością '{1}' w module '{0}'.", moduleName, functionalityName);
                case FunctionalityUseState.Exceeded:
                    // A main functionality that is over its limit is reported as the module's
                    // login limit being reached.
                    if (f2Use.IsMain)
                    {
                        return string.Format("Limit zalogowanych użytkowników dla modułu '{0}' został przekroczony.", moduleName);
                    }
                    else
                    {
                        return string.Format("Limit użytkowników korzystających z funkcjonalności '{1}' w module '{0}' został przekroczony.",
                            moduleName, functionalityName);
                    }
                default:
                    // Reached for the Error state and any other value not listed above.
                    return string.Format("Błąd przy próbie użycia funkcjonalności '{1}' w module '{0}'.", moduleName, functionalityName);
            }
        }

        #endregion // Public

        #endregion // Methods

        #region Events

        /// <summary>
        /// Raised asynchronously with copies of the entries whose state changed, either one at a
        /// time or in a batch after login or logout.
        /// </summary>
        public event EventHandler<FunctionalitiesUseEventArgs> FunctionalitiesUseStateChanged;
        /// <summary>
        /// Raised asynchronously with copies of the Used entries found by _CheckExpiringSoon to be
        /// close to their end date.
        /// </summary>
        public event EventHandler<FunctionalitiesUseEventArgs> FunctionalitiesUseExpiringSoon;

        #endregion // Events
    }
}
