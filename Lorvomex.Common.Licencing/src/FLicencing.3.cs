/*
 * Keeps each registered licensed module's licence state current and reports problems through each
 * registration's LicenceProblem delegate. _VerifyRegisteredModule finds or copies a licence,
 * checks hard-key permission, decodes the licence, sorts decode errors in _VerifyErrors, and for
 * licences without a hard key takes a limited SQL resource lock per concurrent user. Shared state
 * lives in SessionData: RegisteredLMs guarded by RegisteredLicencesLockObject, and each
 * CLockLicenceRegistration, which callers lock and which holds LockResult (negative when no SQL
 * slot is held) and HKUnavailableCount. A background thread re-verifies every minute, connection
 * resets and licence-change notifications force re-verification, and _EndRegisteredModule releases
 * what verification acquired.
 */
using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;
using Lorvomex.Common.Users;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Threading;

namespace Lorvomex.Common.Licencing
{
    public static partial class FLicencing
    {
        /// <summary>
        /// Handler run after the database connection is reset: every SQL slot held before the reset
        /// is treated as lost, so each LockResult is set to -1 and the following verification
        /// acquires a new slot. If the class is not initialized it returns an empty result and does
        /// nothing.
        /// </summary>
        private static IResult _ConnectionResetDone(object sender, EventArgs args)
        {
            CResult result = new CResult("_ConnectionResetDone");
            if (!FLicencing.Initialized().Success)
                return (IResult)result;
            try
            {
                // The outer lock keeps the set of registrations stable while iterating, and each
                // entry is also locked, in that order, before its LockResult is changed.
                lock (FLicencing.SessionData.RegisteredLicencesLockObject)
                {
                    foreach (string key in (IEnumerable)FLicencing.SessionData.RegisteredLMs.Keys)
                    {
                        // Null entries in the dictionary are skipped.
                        if (FLicencing.SessionData.RegisteredLMs[key] != null)
                        {
                            lock (FLicencing.SessionData.RegisteredLMs[key])
                                FLicencing.SessionData.RegisteredLMs[key].LockResult = -1;
                        }
                    }
                }
                // Runs only after all sentinels are reset, so the verification takes the
                // LockResult < 0 branch and calls LockResourceWithLimit again.
                result.Check(FLicencing._VerifyRegisteredModules(false));
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return (IResult)result;
        }

        /// <summary>
        /// Reacts to a licence-number notification in the shared context by re-verifying the first
        /// registered module whose RealPrefix starts that number.
        /// </summary>
        private static void _LicencesContextChanged(object sender, ContextEventArgs args)
        {
            // In online temporary licensing mode these notifications are ignored.
            if (FTemporaryOnlineLicencing.Settings.Online)
                return;
            NotificationValue notificationValue = args.Value as NotificationValue;
            // Notifications raised by this same session are skipped, as are ones without a value.
            if (notificationValue == null || notificationValue.GeneratedInThisSession || notificationValue.Value == null)
                return;
            string str = notificationValue.Value.ToString();
            foreach (CLockLicenceRegistration licenceRegistration in FLicencing._Registrations)
            {
                lock (licenceRegistration)
                {
                    // Modules marked NotLicenced never match, even if the prefix fits.
                    if (!licenceRegistration.Registration.NotLicenced && str.StartsWith(licenceRegistration.Registration.RealPrefix))
                    {
                        IIdentifier userId;
                        EVRIVIKUtility.Verify(FLoginService.GetCurrentUserIdWithoutLogon(out userId));
                        // Passes dontForceFindLicence = false, so a module already in
                        // LicenceNotFound state searches the store again instead of returning
                        // early.
                        EVRIVIKUtility.Verify(FLicencing._VerifyRegisteredModule(licenceRegistration, userId, false, false));
                        // Only the first matching registration is re-verified.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Publishes a saved licence number into the shared context under _LicencesContextKey; the
        /// value has the licence-number form that _LicencesContextChanged compares with
        /// registration prefixes.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.Runtime.Remoting.Messaging.CallContext.SetData(System.String,System.Object)", Justification = "I cannot translate to .Net 4.")]
        private static void NotifyRemoteServiceOnLicenceSaved(string licenceNumber)
        {
            CResult.Verify(FContext.SetValue(FLicencing._LicencesContextKey, (object)licenceNumber, "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}"));
        }

        /// <summary>
        /// Applies a changed licence to the registered module whose RealPrefix matches its number,
        /// then re-verifies that module. A null licence returns an empty result, as does an
        /// uninitialized class.
        /// </summary>
        private static IResult _RefreshLicenceInRegisteredModules(ILicence licence)
        {
            CResult result = new CResult("_VerifyRegisteredModules");
            if (!FLicencing.Initialized().Success)
                return (IResult)result;
            try
            {
                if (licence == null)
                    return (IResult)result;
                // The context notification is dispatched asynchronously with the licence number
                // before the local registrations are updated, so it does not wait for
                // verification.
                HandlersInvoker.BeginInvoke((ICollection<Delegate>)new FLicencing.NotifyRemoteServiceOnLicenceSavedDelegate[1]
                {
          new FLicencing.NotifyRemoteServiceOnLicenceSavedDelegate(FLicencing.NotifyRemoteServiceOnLicenceSaved)
                }, new object[1] { (object)licence.LicenceNumber });
                foreach (CLockLicenceRegistration licenceRegistration in FLicencing._Registrations)
                {
                    lock (licenceRegistration)
                    {
                        CLicenceRegistration registration = licenceRegistration.Registration;
                        // The match uses the passed licence's number; the variable is then
                        // reassigned with the stored copy, and the loop breaks right after, so no
                        // later comparison sees the reloaded object.
                        if (!registration.NotLicenced && licence.LicenceNumber.StartsWith(registration.RealPrefix))
                        {
                            // A licence no longer visible is dropped from the registration; the
                            // following verification then has to look the module's licence up
                            // again.
                            if (!licence.Visible)
                                registration.Licence = (CLicence)null;
                            else
                            {
                                // Visible licences are reloaded from storage by their Guid, so the
                                // registration gets the stored state instead of the caller's
                                // object.
                                result.Check(FLicencing.GetLicence(licence.ID.GuidId, out licence));
                                registration.Licence = licence;
                            }
                            IIdentifier userId;
                            result.Check(FLoginService.GetCurrentUserIdWithoutLogon(out userId));
                            // The three-argument overload passes dontForceFindLicence = true, so a
                            // module in LicenceNotFound state with no licence returns without
                            // searching.
                            result.Check(FLicencing._VerifyRegisteredModule(licenceRegistration, userId, false));
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return (IResult)result;
        }

        /// <param name="lockRegistration">Zablokowac zanim poda sie do funkcji!!!</param>
        private static IResult _VerifyRegisteredModule(CLockLicenceRegistration lockRegistration, IIdentifier userId, bool registering)
        {
            // Convenience overload used on refresh paths: a module already known to have no
            // licence is not searched again.
            return FLicencing._VerifyRegisteredModule(lockRegistration, userId, registering, true);
        }

        /// <summary>
        /// Turns the errors of a failed decode into a single status and LicenceProblem event,
        /// checking exception types in a fixed priority order: expired, activation expired, too
        /// many users per hard key, hard key unavailable, then secure errors. The first three each
        /// return as soon as they match. Handled errors are removed from localRes so they do not
        /// reach the caller as failures.
        /// </summary>
        private static void _VerifyErrors(CLockLicenceRegistration lockRegistration, ILicence licence, IResult localRes)
        {
            CLicenceRegistration registration = lockRegistration.Registration;
            Exception[] errors = (Exception[])null;
            try
            {
                if (licence != null)
                {
                    // GetErrors is called with true and the exception type; the removal then
                    // applies to whatever it returned.
                    errors = localRes.GetErrors(true, typeof(LicenceExpiredException));
                    if (errors != null && errors.Length != 0)
                    {
                        localRes.RemoveError(errors);
                        registration.Status = LicenceEventType.ExpiredLicence;
                        FCommonServer.BeginInvoke((Delegate)registration.LicenceProblem, (AsyncCallback)null, (object)new FCommonServer.ParamsForMetodExecution(new object[] { registration.Prefix, LicenceEventType.ExpiredLicence, localRes }));
                        FTrace.TraceInfo("Common Licencing: {0}, {1}", "Licencing.VerifyErrors", (object)registration.Prefix, (object)LicenceEventType.ExpiredLicence.ToString());
                        return;
                    }
                    errors = localRes.GetErrors(true, typeof(LicenceActiveExpiredException));
                    if (errors != null && errors.Length != 0)
                    {
                        localRes.RemoveError(errors);
                        registration.Status = LicenceEventType.ExpiredActivatedLicence;
                        FCommonServer.BeginInvoke((Delegate)registration.LicenceProblem, (AsyncCallback)null, (object)new FCommonServer.ParamsForMetodExecution(new object[] { registration.Prefix, LicenceEventType.ExpiredLicence, localRes }));
                        FTrace.TraceInfo("Common Licencing: {0}, {1}", "Licencing.VerifyErrors", (object)registration.Prefix, (object)LicenceEventType.ExpiredLicence.ToString());
                        return;
                    }
                    errors = localRes.GetErrors(true, typeof(ToManyUsersPerHKLicenceException));
                    if (errors != null && errors.Length != 0)
                    {
                        localRes.RemoveError(errors);
                        registration.Status = LicenceEventType.ToManyUsersLoggedOn;
                        FCommonServer.BeginInvoke((Delegate)registration.LicenceProblem, (AsyncCallback)null, (object)new FCommonServer.ParamsForMetodExecution(new object[] { registration.Prefix, LicenceEventType.ToManyUsersLoggedOn, localRes }));
                        FTrace.TraceInfo("Common Licencing: {0}, {1}", "Licencing.VerifyErrors", (object)registration.Prefix, (object)LicenceEventType.ToManyUsersLoggedOn.ToString());
                        return;
                    }
                    errors = localRes.GetErrors(true, typeof(HKUnavailableException));
                    // A missing hard key is tolerated once: the counter is incremented and the
                    // error removed, and any decode without this error resets the counter to 0.
                    if (errors != null && errors.Length != 0)
                    {
                        ++lockRegistration.HKUnavailableCount;
                        localRes.RemoveError(errors);
                    }
                    else
                        lockRegistration.HKUnavailableCount = 0;
                    // Secure errors raise FindingLicenceError here, and this does not return, so
                    // the hard-key threshold below can raise the same event a second time.
                    errors = localRes.GetErrors(true, typeof(SecureException));
                    if (errors != null && errors.Length != 0)
                    {
                        localRes.RemoveError(errors);
                        registration.Status = LicenceEventType.FindingLicenceError;
                        FCommonServer.BeginInvoke((Delegate)registration.LicenceProblem, (AsyncCallback)null, (object)new FCommonServer.ParamsForMetodExecution(new object[] { registration.Prefix, LicenceEventType.FindingLicenceError, localRes }));
                        FTrace.TraceInfo("Common Licencing: {0}, {1}", "Licencing.VerifyErrors", (object)registration.Prefix, (object)LicenceEventType.FindingLicenceError.ToString());
                    }
                }
                // With a licence present, the final FindingLicenceError is raised only when the
                // hard key has been unavailable on consecutive passes. Example: first failure
                // gives count 1, 1 <= 1, so the method returns quietly; a second consecutive
                // failure gives count 2 and the event fires. With a null licence this check is
                // skipped and the event always fires.
                if (licence != null)
                {
                    if (lockRegistration.HKUnavailableCount <= 1)
                        return;
                }
                registration.Status = LicenceEventType.FindingLicenceError;
                FCommonServer.BeginInvoke((Delegate)registration.LicenceProblem, (AsyncCallback)null, (object)new FCommonServer.ParamsForMetodExecution(new object[] { registration.Prefix, LicenceEventType.FindingLicenceError, localRes }));
                FTrace.TraceInfo("Common Licencing: {0}, {1}", "Licencing.VerifyErrors", (object)registration.Prefix, (object)LicenceEventType.FindingLicenceError.ToString());
            }
            finally
            {
                // Runs on every exit, including the early returns, and strips all remaining errors
                // GetErrors reports for LicenceException, so the caller only keeps errors of other
                // types.
                errors = localRes.GetErrors(true, typeof(LicenceException));
                if (errors != null && errors.Length != 0)
                    localRes.RemoveError(errors);
            }
        }

        /// <param name="lockRegistration">Zablokowac zanim poda sie do funkcji!!!</param>
        private static IResult _VerifyRegisteredModule(CLockLicenceRegistration lockRegistration, IIdentifier userId, bool registering, bool dontForceFindLicence)
        {
            // Loads or copies the licence for a registration, then hands off to the ILicence
            // overload. Not-found and missing-licence cases become status changes and events
            // instead of result errors; exceptions are caught into the result.
            CResult result = new CResult("_VerifyRegisteredModule");
            try
            {
                if (lockRegistration == null)
                    return (IResult)result;
                ILicence licence = (ILicence)null;
                IResult res = (IResult)null;
                CLicenceRegistration registration;
                lock (lockRegistration)
                {
                    registration = lockRegistration.Registration;
                    if (registration.NotLicenced)
                        return (IResult)result;
                    // Without a stored licence the module is looked up; with one, a copy is
                    // verified so decoding does not change the registration's object.
                    if (registration.Licence == null)
                    {
                        if (registration.Status == LicenceEventType.LicenceNotFound)
                        {
                            // A module already marked LicenceNotFound is searched again only when
                            // the caller forces it, and that search is then treated as a
                            // registration so the granted-users check below runs.
                            if (dontForceFindLicence)
                                return (IResult)result;
                            registering = true;
                        }
                        res = FLicencing._FindCurrenLicence(registration, out licence);
                        // Not finding a licence is reported as status LicenceNotFound plus an
                        // event; the error is removed from res, and the returned result stays
                        // successful.
                        Exception[] errors = res.GetErrors(true, typeof(LicenceForModuleNotFoundException));
                        if (errors != null && errors.Length != 0)
                        {
                            registration.Status = LicenceEventType.LicenceNotFound;
                            FCommonServer.BeginInvoke((Delegate)registration.LicenceProblem, (AsyncCallback)null, (object)new FCommonServer.ParamsForMetodExecution(new object[] { registration.Prefix, LicenceEventType.LicenceNotFound, res }));
                            FTrace.TraceInfo("Common Licencing: {0}, {1}", "Licencing.VerifyRegisteredModule", (object)registration.Prefix, (object)LicenceEventType.LicenceNotFound.ToString());
                            res.RemoveError(errors);
                            return (IResult)result;
                        }
                    }
                    else
                        licence = (ILicence)new CLicence(registration.Licence);
                    // With verification disabled the found licence is stored and marked valid
                    // without hard-key, decode, user-limit or SQL-lock checks.
                    if (!registration.VerificationEnabled)
                    {
                        if (registration.Licence == null)
                            registration.Licence = licence;
                        if (registration.Licence != null)
                            registration.Status = LicenceEventType.ValidLicence;
                        return (IResult)result;
                    }
                }
                // Reached when the lookup returned no licence without the not-found error, for
                // example after a failed query; this is reported as FindingLicenceError.
                if (licence == null)
                {
                    registration.Status = LicenceEventType.FindingLicenceError;
                    FCommonServer.BeginInvoke((Delegate)registration.LicenceProblem, (AsyncCallback)null, (object)new FCommonServer.ParamsForMetodExecution(new object[] { registration.Prefix, LicenceEventType.FindingLicenceError, res }));
                    FTrace.TraceInfo("Common Licencing: {0}, {1}", "Licencing.VerifyRegisteredModule", (object)registration.Prefix, (object)LicenceEventType.FindingLicenceError.ToString());
                    return (IResult)result;
                }
                // This call is outside the lock on lockRegistration; the ILicence overload takes
                // the lock again for its state changes.
                result.Check((IResult)FLicencing._VerifyRegisteredModule(lockRegistration, userId, registering, licence));
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return (IResult)result;
        }

        /// <param name="lockRegistration">Zablokowac zanim poda sie do funkcji!!!</param>
        private static CResult _VerifyRegisteredModule(CLockLicenceRegistration lockRegistration, IIdentifier userId, bool registering, ILicence licence)
        {
            // Performs the full check of one licence. Hard-key permission is checked first, the
            // licence is decoded with that permission flag, then under the registration lock the
            // decoded copy is stored and the status is chosen. It ends in one of: decode errors,
            // expired, too many granted users, SQL lock or permission failure, expiring soon, or
            // valid. Failures are reported through status and LicenceProblem events, and the
            // returned result carries only the errors left after _VerifyErrors.
            CResult result = new CResult("_VerifyWithHK");
            bool flag = FLicencing._AccessPermissionToModuleWithHK(result, lockRegistration, userId, registering, licence);
            // Decode errors are collected in a separate result so _VerifyErrors can sort and
            // remove them before they are merged into the returned result.
            CResult res = new CResult("_VerifyWithHK");
            if (licence != null)
                res.Check((IResult)FLicencing._DecodeLicence((CLicence)licence, flag, true, true));
            lock (lockRegistration)
            {
                CLicenceRegistration registration = lockRegistration.Registration;
                if (licence != null)
                    registration.Licence = new CLicence(licence);
                if (!res.Success || licence == null)
                {
                    FLicencing._VerifyErrors(lockRegistration, licence, res);
                    result.Check((IResult)res);
                    return result;
                }
                // A successful decode means the hard key responded, so the unavailability counter
                // restarts.
                lockRegistration.HKUnavailableCount = 0;
                if (licence.Expired)
                {
                    registration.Status = LicenceEventType.ExpiredLicence;
                    FCommonServer.BeginInvoke((Delegate)registration.LicenceProblem, (AsyncCallback)null, (object)new FCommonServer.ParamsForMetodExecution(new object[] { registration.Prefix, LicenceEventType.ExpiredLicence, res }));
                    FTrace.TraceInfo("Common Licencing: {0}, {1}", "Licencing.VerifyRegisteredModule", (object)registration.Prefix, (object)LicenceEventType.ExpiredLicence.ToString());
                    return result;
                }
                // The granted-users check runs only while registering, for named-user licences
                // with a positive limit and a registration right. Example: UsersLimit 5 with 6
                // granted users gives 5 < 6, so ToManyUsersGrantedOn; with exactly 5 granted the
                // check passes.
                if (registering && !CIdentifier.IsNullOrEmpty(registration.RegistrationRightId) && (licence.UsersLimit > 0 && registration.UserVerification == UserVerificationType.NamedUser))
                {
                    int usersCount = 0;
                    result.Check(FOPermissions.GrantedUsersCount(registration.RegistrationRightId, out usersCount));
                    if (licence.UsersLimit < usersCount)
                    {
                        registration.Status = LicenceEventType.ToManyUsersGrantedOn;
                        FCommonServer.BeginInvoke((Delegate)registration.LicenceProblem, (AsyncCallback)null, (object)new FCommonServer.ParamsForMetodExecution(new object[] { registration.Prefix, LicenceEventType.ToManyUsersGrantedOn, res }));
                        FTrace.TraceInfo("Common Licencing: {0}, {1}", "Licencing.VerifyRegisteredModule", (object)registration.Prefix, (object)LicenceEventType.ToManyUsersGrantedOn.ToString());
                        return result;
                    }
                }
                // Stops without changing the status further if locking or permission failed, or if
                // the status already records a user-count or permission problem.
                if (!FLicencing._AccessSQLLockAndPermissionToModuleNoHK(result, lockRegistration, userId, registering, licence) || registration.Status == LicenceEventType.ToManyUsersLoggedOn || (registration.Status == LicenceEventType.ToManyUsersGrantedOn || registration.Status == LicenceEventType.NoPermissionToModule))
                    return result;
                if (!licence.IsPerpetual)
                {
                    // Licences that are not perpetual are flagged ExpiringSoon in their last 30
                    // days. Example: with the timeout 20 days away, today is after timeout minus
                    // 30 days, so ExpiringSoon; at exactly 30 days away today equals that date, so
                    // the licence is still ValidLicence.
                    if (DateTime.Now.Date > licence.TimeOut.Date.AddDays(-30.0))
                    {
                        registration.Status = LicenceEventType.ExpiringSoon;
                        FCommonServer.BeginInvoke((Delegate)registration.LicenceProblem, (AsyncCallback)null, (object)new FCommonServer.ParamsForMetodExecution(new object[] { registration.Prefix, LicenceEventType.ExpiringSoon, res }));
                    }
                    else
                        registration.Status = LicenceEventType.ValidLicence;
                }
                else
                    registration.Status = LicenceEventType.ValidLicence;
            }
            return result;
        }

        /// <param name="lockRegistration">Zablokowac zanim poda sie do funkcji!!!</param>
        private static bool _AccessPermissionToModuleWithHK(CResult res, CLockLicenceRegistration lockRegistration, IIdentifier userId, bool registering, ILicence licence)
        {
            // Applies only to hard-key licences; any other licence passes at once. Permission is
            // checked at most once per registration: not after access was granted, and not after
            // NoPermissionToModule was set.
            if (!licence.HardKey)
                return true;
            lock (lockRegistration)
            {
                CLicenceRegistration registration = lockRegistration.Registration;
                bool flag = false;
                if (!CIdentifier.IsNullOrEmpty(userId) && !CIdentifier.IsNullOrEmpty(registration.RegistrationRightId) && (!lockRegistration.Logon2ModuleGranted && lockRegistration.Registration.Status != LicenceEventType.NoPermissionToModule))
                {
                    res.Add(FOPermissions.VerifyAccess(userId, out flag, new IIdentifier[1]
                    {
            lockRegistration.Registration.RegistrationRightId
                    }));
                    // For named users the registration is marked granted whether or not access was
                    // allowed, so the check is not repeated, and the returned flag carries the
                    // answer. For concurrent users a denial ends the hard-key licence and records
                    // NoPermissionToModule. Other verification types fall through to the status
                    // test at the end.
                    switch (lockRegistration.Registration.UserVerification)
                    {
                        case UserVerificationType.NamedUser:
                            lockRegistration.Logon2ModuleGranted = true;
                            return flag;
                        case UserVerificationType.ConcurrentUser:
                            lockRegistration.Logon2ModuleGranted = flag;
                            if (!lockRegistration.Logon2ModuleGranted)
                            {
                                res.Check(FSecure.EndLicence((CLicence)licence));
                                lockRegistration.Registration.Status = LicenceEventType.NoPermissionToModule;
                                FCommonServer.BeginInvoke((Delegate)lockRegistration.Registration.LicenceProblem, (AsyncCallback)null, (object)new FCommonServer.ParamsForMetodExecution(new object[] { lockRegistration.Registration.Prefix, LicenceEventType.NoPermissionToModule, (IResult)res }));
                                return false;
                            }
                            break;
                    }
                }
            }
            // When the check was skipped or passed, the result depends only on whether
            // NoPermissionToModule was set earlier.
            return lockRegistration.Registration.Status != LicenceEventType.NoPermissionToModule;
        }

        /// <param name="lockRegistration">Zablokowac zanim poda sie do funkcji!!!</param>
        private static bool _AccessSQLLockAndPermissionToModuleNoHK(CResult res, CLockLicenceRegistration lockRegistration, IIdentifier userId, bool registering, ILicence licence)
        {
            // Applies only to licences without a hard key, and only to concurrent-user licences
            // with a positive UsersLimit; every other case returns true without locking. The
            // caller holds the registration lock.
            if (licence.HardKey)
                return true;
            CLicenceRegistration registration = lockRegistration.Registration;
            if (licence.UsersLimit > 0 && registration.UserVerification == UserVerificationType.ConcurrentUser && registration.Status != LicenceEventType.NoPermissionToModule)
            {
                // LockResult < 0 means this registration holds no slot yet, so one of the
                // UsersLimit slots in the shared named resource is requested. Example: UsersLimit
                // 3 with three slots already taken should give a negative lockResult, which is
                // reported as ToManyUsersLoggedOn.
                if (lockRegistration.LockResult < 0)
                {
                    int lockResult = 0;
                    // The lock name is SqlLockString followed by the licence prefix, so all
                    // sessions using the same licence prefix share one limited resource.
                    if (!res.Check(Lorvomex.Common.DAL.FDALResourceLocks.LockResourceWithLimit(FLicencing.SqlLockString + registration.Licence.Prefix, licence.UsersLimit, out lockResult)).Success)
                    {
                        registration.Status = LicenceEventType.LockLicenceError;
                        FCommonServer.BeginInvoke((Delegate)registration.LicenceProblem, (AsyncCallback)null, (object)new FCommonServer.ParamsForMetodExecution(new object[] { registration.Prefix, LicenceEventType.LockLicenceError, (IResult)null }));
                        FTrace.TraceInfo("Common Licencing: {0}, {1}", "Licencing.LockAndPermissionToModule", (object)registration.Prefix, (object)LicenceEventType.LockLicenceError.ToString());
                        return false;
                    }
                    // The value is stored even when negative, so a rejected registration tries
                    // again on the next verification.
                    lockRegistration.LockResult = lockResult;
                    if (lockResult < 0)
                    {
                        registration.Status = LicenceEventType.ToManyUsersLoggedOn;
                        FCommonServer.BeginInvoke((Delegate)registration.LicenceProblem, (AsyncCallback)null, (object)new FCommonServer.ParamsForMetodExecution(new object[] { registration.Prefix, LicenceEventType.ToManyUsersLoggedOn, (IResult)null }));
                        FTrace.TraceInfo("Common Licencing: {0}, {1}", "Licencing.LockAndPermissionToModule", (object)registration.Prefix, (object)LicenceEventType.ToManyUsersLoggedOn.ToString());
                        return false;
                    }
                    // After a slot is acquired the module is marked valid first, and then the
                    // user's permission is checked; a denial releases the slot again in
                    // _VerifyUserPermissionToModuleNoHK.
                    registration.Status = LicenceEventType.ValidLicence;
                    res.Check(FLicencing._VerifyUserPermissionToModuleNoHK(userId, lockRegistration));
                    if (registration.Status == LicenceEventType.NoPermissionToModule)
                        return false;
                }
                else
                    res.Check(Lorvomex.Common.DAL.FDALResourceLocks.CheckLimitLockInUse(FLicencing.SqlLockString + registration.Licence.Prefix));
            }
            return true;
        }

        /// <summary>
        /// Checks that the user holds the module's registration right, and when they do not, sets
        /// NoPermissionToModule, raises the event and gives back any SQL slot so it does not count
        /// against the user limit. If that status is already set, it returns at once.
        /// </summary>
        private static IResult _VerifyUserPermissionToModuleNoHK(IIdentifier userId, CLockLicenceRegistration lockRegistration)
        {
            CResult result = new CResult("Sprawdzenia prawa do modułu");
            if (lockRegistration.Registration.Status == LicenceEventType.NoPermissionToModule)
                return (IResult)result;
            // Without a user id or a registration right the access check is skipped, and the user
            // is treated as permitted.
            if (!CIdentifier.IsNullOrEmpty(userId) && !CIdentifier.IsNullOrEmpty(lockRegistration.Registration.RegistrationRightId))
            {
                bool allow = false;
                result.Add(FOPermissions.VerifyAccess(userId, out allow, new IIdentifier[1]
                {
          lockRegistration.Registration.RegistrationRightId
                }));
                if (!allow)
                {
                    lockRegistration.Registration.Status = LicenceEventType.NoPermissionToModule;
                    FCommonServer.BeginInvoke((Delegate)lockRegistration.Registration.LicenceProblem, (AsyncCallback)null, (object)new FCommonServer.ParamsForMetodExecution(new object[] { lockRegistration.Registration.Prefix, LicenceEventType.NoPermissionToModule, (IResult)result }));
                }
            }
            // The slot is released only while one is held (LockResult > -1), and the sentinel is
            // reset so it is not released twice.
            if (lockRegistration.Registration.Status == LicenceEventType.NoPermissionToModule && lockRegistration.LockResult > -1)
            {
                result.Check(Lorvomex.Common.DAL.FDALResourceLocks.UnLockResourceWithLimit(FLicencing.SqlLockString + lockRegistration.Registration.Licence.Prefix));
                lockRegistration.LockResult = -1;
            }
            return (IResult)result;
        }

        /// <summary>
        /// Ends every registered module under RegisteredLicencesLockObject, collecting each
        /// module's result into one.
        /// </summary>
        private static IResult _EndRegisteredModules()
        {
            CResult result = new CResult("_EndRegisteredModules");
            result.Check((IResult)FLicencing.Initialized());
            if (!result.Success)
                return (IResult)result;
            try
            {
                lock (FLicencing.SessionData.RegisteredLicencesLockObject)
                {
                    foreach (string key in (IEnumerable)FLicencing.SessionData.RegisteredLMs.Keys)
                        result.Check(FLicencing._EndRegisteredModule(FLicencing.SessionData.RegisteredLMs[key]));
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return (IResult)result;
        }

        /// <param name="LockRegistration">Zablokowac zanim poda sie do funkcji!!!</param>
        private static IResult _EndRegisteredModule(CLockLicenceRegistration LockRegistration)
        {
            // Releases what verification acquired for one module: the concurrent-user SQL slot,
            // the hard-key session or the last-access update. It then clears the licence and sets
            // the status to Unknown, so the next verification starts from a lookup.
            CResult result = new CResult("_EndRegisteredModule");
            try
            {
                if (LockRegistration == null || LockRegistration.Registration == null || LockRegistration.Registration.NotLicenced)
                    return (IResult)result;
                lock (LockRegistration)
                {
                    CLicenceRegistration registration = LockRegistration.Registration;
                    ILicence licence = registration.Licence;
                    if (licence == null)
                        return (IResult)result;
                    // The release conditions match the acquisition conditions: a held slot, a user
                    // type other than named user, verification enabled and a positive user limit.
                    if (LockRegistration.LockResult >= 0 && registration.UserVerification != UserVerificationType.NamedUser && (registration.VerificationEnabled && registration.Licence.UsersLimit > 0))
                    {
                        // LockResult returns to -1 only when the unlock succeeded.
                        if (result.Check(Lorvomex.Common.DAL.FDALResourceLocks.UnLockResourceWithLimit(FLicencing.SqlLockString + registration.Licence.Prefix)).Success)
                            LockRegistration.LockResult = -1;
                        if (result.Error)
                        {
                            // A missing lock, or an SqlException with error number 10054, is only
                            // traced and removed from the result; any other SQL error stays in the
                            // result.
                            foreach (Exception exception in result.GetErrors(true, typeof(SqlException), typeof(Lorvomex.Common.DAL.DALLockNotExistedException)))
                            {
                                if (!(exception is Lorvomex.Common.DAL.DALLockNotExistedException) && !((SqlException)exception).Number.Equals(10054))
                                    continue;
                                FTrace.TraceError(exception.Message, "Licencing.RegisteredModule");
                                result.RemoveError(exception);
                            }
                        }
                    }
                    // Hard-key licences are ended through FSecure; other licences that are
                    // verified get their last access date saved instead.
                    if (licence.HardKey)
                        FSecure.EndLicence((CLicence)licence);
                    else if (registration.VerificationEnabled)
                        FLicencing._UpdateLastAccessDate(licence);
                    registration.Licence = (CLicence)null;
                    registration.Status = LicenceEventType.Unknown;
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return (IResult)result;
        }

        /// <summary>
        /// Saves the stored copy of a licence again inside the UpdateLastAccess operation scope. It
        /// is skipped for null, hard-key and expired licences, and for activated licences with no
        /// positive DaysLimit.
        /// </summary>
        private static IResult _UpdateLastAccessDate(ILicence licence)
        {
            CResult result = new CResult(LResources._UpdateLastAccessDate);
            try
            {
                if (licence == null || licence.Activated && licence.DaysLimit <= 0 || (licence.HardKey || licence.Expired))
                    return (IResult)result;
                IResult res = (IResult)null;
                ILicence storedLicence = (ILicence)null;
                res = FLicencing.GetLicence(licence.ID.GuidId, out storedLicence);
                // The same exclusions are checked on the freshly loaded stored licence, because
                // its state may differ from the caller's copy; if they fail, the lookup result is
                // returned as is.
                if (res.Success && storedLicence != null && !storedLicence.Expired && ((!storedLicence.Activated || storedLicence.DaysLimit > 0) && !storedLicence.HardKey))
                {
                    // Both scopes are opened in this order around the save and disposed in reverse
                    // order when it returns.
                    using (new InternalOperationScope(InternalOperationScope.InternalOperation))
                    {
                        using (new InternalOperationScope(InternalOperationScope.UpdateLastAccess))
                            res = FLicencing.SaveLicence(storedLicence, true, true);
                    }
                }
                result.Check(res);
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return (IResult)result;
        }

        /// <summary>
        /// Finds the first visible licence whose number starts with the registration's RealPrefix.
        /// An empty match adds LicenceForModuleNotFoundException, which _VerifyRegisteredModule
        /// turns into status LicenceNotFound; licence stays null whenever an error is returned.
        /// </summary>
        private static IResult _FindCurrenLicence(ILicenceRegistration registration, out ILicence licence)
        {
            licence = (ILicence)null;
            CResult result = new CResult("_FindCurrenLicence");
            result.Check((IResult)FLicencing.Initialized());
            if (!result.Success)
                return (IResult)result;
            try
            {
                DSLicencing.LicencesDataTable table = new DSLicencing.LicencesDataTable();
                List<Lorvomex.Common.DAL.ICondition> list = new List<Lorvomex.Common.DAL.ICondition>();
                list.Add((Lorvomex.Common.DAL.ICondition)new Lorvomex.Common.DAL.CCondition(table.VisibleColumn, (object)true));
                // The condition is a LIKE on the licence number with the prefix and a trailing
                // wildcard, so "AB" matches any number starting with "AB".
                list.Add((Lorvomex.Common.DAL.ICondition)new Lorvomex.Common.DAL.CCondition(table.LicenceNumberColumn, SSOperationType.Like, registration.RealPrefix + "%"));
                List<ILicence> licences = new List<ILicence>();
                // In service mode the database conditions are not used: the first entry in the
                // service licence dictionary whose key starts with Prefix (not RealPrefix) and has
                // a licence is taken.
                if (FLicencing.Service)
                {
                    foreach (string key in (IEnumerable)FLicencing.SessionData.ServiceLicencesDict.Keys)
                    {
                        if (key.StartsWith(registration.Prefix) && FLicencing.SessionData.ServiceLicencesDict[key].Licence != null)
                        {
                            licences.Add((ILicence)FLicencing.SessionData.ServiceLicencesDict[key].Licence);
                            break;
                        }
                    }
                }
                else
                {
                    result.Check(FLicencing.GetLicences(true, list.ToArray(), out licences));
                    if (!result.Success)
                        return (IResult)result;
                }
                if (licences.Count == 0)
                {
                    result.Add((Exception)new LicenceForModuleNotFoundException(registration.Prefix));
                    return (IResult)result;
                }
                // When several licences match, the first one returned is used.
                licence = licences[0];
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return (IResult)result;
        }

        /// <summary>
        /// Replaces any running verifier thread with a new session-bound background thread at
        /// AboveNormal priority. In online temporary licensing or service mode no thread is
        /// started, but an existing one is still stopped first.
        /// </summary>
        private static void _SpawnLicencesVerifierThread()
        {
            FLicencing._ShutdownLicencesVerifierThread();
            if (FTemporaryOnlineLicencing.Settings.Online || FLicencing.Service)
                return;
            Thread thread = FCommonServer.StartThreadWithSession(new ParameterizedThreadStart(FLicencing._LicencesVerifierThreadProc), EVRIVIKUtility.FormatString("LicencesVerifierThread_{0}", (object)FCommonServer.CurrentSession.SessionId), ThreadPriority.AboveNormal, true, (object)null);
            // Failing to start the thread throws instead of returning a result, so callers of this
            // method must handle a LicenceException.
            if (thread == null)
                throw new LicenceException("Nie można uruchomić wątku weryfikacji zarejestrowanych licencji");
            FLicencing.SessionData.LicencesVerifierThread = thread;
        }

        /// <summary>
        /// Aborts the verifier thread; the reference is cleared in finally, so the next spawn
        /// starts clean even if Abort throws.
        /// </summary>
        private static void _ShutdownLicencesVerifierThread()
        {
            if (FLicencing.SessionData.LicencesVerifierThread == null)
                return;
            try
            {
                FLicencing.SessionData.LicencesVerifierThread.Abort();
            }
            finally
            {
                FLicencing.SessionData.LicencesVerifierThread = (Thread)null;
            }
        }

        /// <summary>
        /// Re-verifies all registered modules, then sleeps 60000 ms (one minute), until the thread
        /// is aborted. An abort ends the loop whether it arrives during verification or during the
        /// sleep. Any other exception from a pass is swallowed, so one failed pass does not stop
        /// later ones.
        /// </summary>
        private static void _LicencesVerifierThreadProc(object parameter)
        {
            while (true)
            {
                try
                {
                    EVRIVIKUtility.Verify(FLicencing._VerifyRegisteredModules(false));
                }
                catch (ThreadAbortException ex)
                {
                    break;
                }
                catch
                {
                }
                try
                {
                    Thread.Sleep(60000);
                }
                catch (ThreadAbortException ex)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Reads the hard-key configuration from the database configuration entry HKConfKey. An
        /// active HKConfigScope takes precedence and skips the database lookup.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Wielopoziomowe ify nie maja sensu - dzieci na poziomie i-2. Lepszy wibór informacji o problemie.")]
        [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times", MessageId = "_Reader", Justification = "Juz w future proof jest.")]
        public static IResult GetHardKeyConfiguration(out IHardKeyConfiguration hkConfig)
        {
            hkConfig = (IHardKeyConfiguration)null;
            CResult result = new CResult(LResources.GetHardKeyConfiguration);
            result.Check((IResult)FLicencing.Initialized());
            if (!result.Success)
                return (IResult)result;
            try
            {
                if (HKConfigScope.Alive)
                {
                    hkConfig = HKConfigScope.HKConfig;
                    return (IResult)result;
                }
                bool exists = false;
                result.Check(FConfig.EntityExists(FLicencing.HKConfKey, ConfigEntryScope.Database, out exists));
                // A missing entry is not an error: the result stays successful and hkConfig stays
                // null.
                if (result.Error || !exists)
                    return (IResult)result;
                result.Check(FConfig.GetEntityValue<IHardKeyConfiguration>(FLicencing.HKConfKey, ConfigEntryScope.Database, out hkConfig));
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return (IResult)result;
        }

        /// <summary>
        /// Stores the hard-key configuration under HKConfKey, defining the entry on first save and
        /// updating it afterwards. When that succeeds, the database configuration is saved as well.
        /// </summary>
        public static IResult SaveHardKeyConfiguration(IHardKeyConfiguration hkConfig)
        {
            CResult result = EVRIVIKParamsValidator.Validate(LResources.SaveHardKeyConfiguration, new IParamValidator[1]
            {
        (IParamValidator) new CParamValidator("hkConfig", (object) hkConfig, (object[]) null)
            });
            if (!result.Success)
                return (IResult)result;
            result.Check((IResult)FLicencing.Initialized());
            if (!result.Success)
                return (IResult)result;
            try
            {
                bool exists = false;
                result.Check(FConfig.EntityExists(FLicencing.HKConfKey, ConfigEntryScope.Database, out exists));
                if (result.Error)
                    return (IResult)result;
                if (!exists)
                    result.Check(FConfig.DefineEntity(FLicencing.HKConfKey, (object)hkConfig, ConfigEntryScope.Database));
                else
                    result.Check(FConfig.SetEntityValue(FLicencing.HKConfKey, (object)hkConfig, ConfigEntryScope.Database));
                if (result.Success)
                    result.Add(Lorvomex.Common.DAL.DALFInitialization.SaveDatabaseConfig());
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return (IResult)result;
        }
    }
}
