/*
 * Adapts the static login machinery of FLoginService and FCommonServer to an instance service that
 * raises ordinary .NET events. The constructor only listens for sessions opening. Once the session
 * named in the run parameters opens, the static login and company events are hooked, and each
 * handler relays them to this service's own events, but only while the application state is
 * FirmLoggedOn. Cancellations and listener exceptions are gathered into a CResult that goes back
 * to the static caller. The signed-in user is loaded once under a lock and cached until logoff
 * clears it. Dispose unhooks every handler.
 */
using PrilaDex.App.Interfaces.Events;
using PrilaDex.CMNLibs.Interfaces;
using PrilaDex.Tools;
using PrilaDex.Users.Interfaces.DTO;
using PrilaDex.Users.Interfaces.Exceptions;
using PrilaDex.Users.Interfaces.Services;
using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.Company;
using Lorvomex.Common.Subjects.Persons;
using Lorvomex.Common.Users;
using Prism.Events;
using System;
using System.ComponentModel;
using CIdentifier = Lorvomex.Common.Defs.CIdentifier;
using CUserPassword = Lorvomex.Common.Users.CUserPassword;
using FCommonServer = Lorvomex.Common.Defs.FCommonServer;
using AuthenticationMode = PrilaDex.Users.Interfaces.DTO.AuthenticationMode;
using EVRIVIKUtility = Lorvomex.Common.Defs.EVRIVIKUtility;


namespace PrilaDex.Users.SQL.ApplicationLayer.Services {
    public class LoginService : ILoginService, ILoginServicePostEvents, IDisposable, ILoginService2
    {
        private object lockObj = new object();
        private User currentUser;
        private ICMNLibsRunParams cmnLibsRunParams;
        private IEventAggregator eventAggregator;

        /// <summary>
        /// Integrated login starts out as possible, and only the property setter changes it later.
        /// </summary>
        public LoginService(ICMNLibsRunParams cmnLibsRunParams, IEventAggregator eventAggregator)
        {
            this.cmnLibsRunParams = cmnLibsRunParams;
            this.IsIntegratedLoginPossible = true;
            this.eventAggregator = eventAggregator;
            FCommonServer.SessionOpened += FCommonServer_SessionOpened;
        }

        private void FLoginService_LoginRequiredInt(object sender, EventArgs e)
        {
            if (this.LoginRequired != null) this.LoginRequired(sender, e);
        }

        /// <summary>
        /// Opening a different session leaves this instance unhooked, so the service only follows
        /// logins in the session named by cmnLibsRunParams.SessionId.
        /// </summary>
        private void FCommonServer_SessionOpened(object obj, SessionArgs args)
        {
            if (cmnLibsRunParams.SessionId == FCommonServer.CurrentSession.SessionId) subscribe2Events();
        }

        /// <summary>
        /// Virtual so that a subclass can hook extra sources. If a matching session opens twice,
        /// every handler is added again and will fire twice.
        /// </summary>
        protected virtual void subscribe2Events()
        {
            FLoginService.UserLoggingOn += this.FLoginService_UserLoggingOn;
            FLoginService.UserLoggingOff += this.FLoginService_UserLoggingOff;
            FLoginService.UserLoggedOn += this.FLoginService_UserLoggedOn;
            FLoginService.UserLoggedOff += this.FLoginService_UserLoggedOff;
            FLoginService.LoginRequiredInt += this.FLoginService_LoginRequiredInt;
            FCompany.SystemVersionTooHigh += FCompany_CompanyNeedsUpdate;
        }

        protected virtual void unsubscribeFromEvents()
        {
            FLoginService.UserLoggingOn -= FLoginService_UserLoggingOn;
            FLoginService.UserLoggingOff -= FLoginService_UserLoggingOff;
            FLoginService.UserLoggedOn -= FLoginService_UserLoggedOn;
            FLoginService.UserLoggedOff -= FLoginService_UserLoggedOff;
            FLoginService.LoginRequiredInt -= FLoginService_LoginRequiredInt;
            // The company event is kept in the current session's data, so it is unhooked only
            // while this service's session is the current one.
            if (FCommonServer.CurrentSessionOpened && cmnLibsRunParams.SessionId == FCommonServer.CurrentSession.SessionId) FCompany.SystemVersionTooHigh -= FCompany_CompanyNeedsUpdate;
        }

        public void Dispose()
        {
            // The static login events are unhooked whatever session is current; removing handlers
            // that were never added has no effect.
            unsubscribeFromEvents();
            FCommonServer.SessionOpened -= FCommonServer_SessionOpened;
        }

        /// <summary>
        /// Passes the version reported by the company event to the application-wide aggregator so
        /// that listeners can look for updates.
        /// </summary>
        private void FCompany_CompanyNeedsUpdate(object obj, Version args)
        {
            eventAggregator.GetEvent<LookForNewUpdatesEvent>().Publish(args);
        }

        /// <summary>
        /// Each UserLoggingOn listener is called on its own with a fresh argument object, so one
        /// listener's Cancel flag cannot leak into the next.
        /// </summary>
        private IResult FLoginService_UserLoggingOn(object obj, EventArgs args)
        {
            CResult result = new CResult("LoginService.FLoginService_UserLoggingOn");
            // Outside the FirmLoggedOn state (no company open) no listener is asked, and the sign-in goes ahead with an
            // empty result.
            if (Lorvomex.Common.Application.FApplication.State != ApplicationState.FirmLoggedOn) return result;
            using (new PerformanceMeterScope("LoginService.FLoginService_UserLoggingOn"))
            {
                if (this.UserLoggingOn != null)
                    foreach (EventHandler<LoggingCancelEventArgs> EventHandler in this.UserLoggingOn.GetInvocationList())
                    {
                    using (new PerformanceMeterScope(EventHandler.Method))
                        {
                            LoggingCancelEventArgs logginCancelArg = new LoggingCancelEventArgs(AuthenticatingUser);
                            EventHandler(this, logginCancelArg);
                            // The first listener that cancels ends the loop, and later listeners
                            // are never asked. The reason text falls back to a fixed message when
                            // the listener gave none.
                            if (logginCancelArg.Cancel)
                            {
                                return result.Add(new LoginException(logginCancelArg.Reason??"Logowanie użytkownika zostało zablokowane"){MessageType=logginCancelArg.MessageType});
                            }
                        }
                    }
            }
            return result;
        }

        /// <summary>
        /// Logoff runs in two stages. Any cancelling listener stops it before the post-logoff
        /// listeners run. After that, post-logoff listeners cannot stop it.
        /// </summary>
        private IResult FLoginService_UserLoggingOff(object obj, EventArgs args)
        {
            CResult result = new CResult("LoginService.FLoginService_UserLoggingOff");
            if (Lorvomex.Common.Application.FApplication.State != ApplicationState.FirmLoggedOn) return result;
            if (this.UserLoggingOff != null)
                foreach (System.EventHandler<CancelEventArgs> EventHandler in this.UserLoggingOff.GetInvocationList())
                {
                    CancelEventArgs cancelEventArgs = new CancelEventArgs();
                    EventHandler(this, cancelEventArgs);
                    if (cancelEventArgs.Cancel)
                    {
                        return result.Add(new Exception("Wylogowanie użytkownika zostało zablokowane"));
                    }
                }
            if (this.PostUserLoggingOff != null)
                foreach (EventHandler EventHandler in this.PostUserLoggingOff.GetInvocationList())
                {
                    // Post-logoff exceptions are swallowed, so one failing listener neither blocks
                    // the logoff nor stops the other listeners.
                    try
                    {
                        EventHandler(this, new EventArgs());
                    }
                    catch { }
                }
            return result;
        }

        /// <summary>
        /// The session user id is written only when this service's session is the current one.
        /// Unless allSessions is set, that session must also be the default session. For example,
        /// with a current session id equal to both DefaultSessionName and
        /// cmnLibsRunParams.SessionId, a logoff stores 0.
        /// </summary>
        private void UpdateSessionUserId(int userId, bool allSessions)
        {
            if (this.cmnLibsRunParams != null) {
                if (FCommonServer.CurrentSession != null) {
                    if (allSessions || FCommonServer.DefaultSessionName == FCommonServer.CurrentSession.SessionId) {
                        if (cmnLibsRunParams.SessionId == FCommonServer.CurrentSession.SessionId)
                            FCommonServer.CurrentSession.SessionUserId = userId;
                        }
                }
            }
        }

        private void UpdateSessionUserId(int userId)
        {
            this.UpdateSessionUserId(userId, false);
        }

        /// <summary>
        /// Both flags are false here. A subclass can override them to skip listener notification
        /// during database work or on background threads, after the session user id has already
        /// been updated.
        /// </summary>
        protected virtual bool DbProcessingNow { get { return false; } }

        protected virtual bool IsBackgroundThread { get { return false; } }

        /// <summary>
        /// The session user id is set before the early return, so even a skipped notification
        /// leaves the session pointing at the new user.
        /// </summary>
        private IResult FLoginService_UserLoggedOn(object sender, EventArgs args)
        {
            CResult result = new CResult("LoginService.FLoginService_UserLoggedOn");

            if (Lorvomex.Common.Application.FApplication.State != ApplicationState.FirmLoggedOn) return result;

            using (new PerformanceMeterScope("LoginService.FLoginService_UserLoggedOn"))
            {
            this.UpdateSessionUserId(CurrentUser == null ? 0 : CurrentUser.Id);

                if (DbProcessingNow || IsBackgroundThread) return result;


                // Exceptions from post-login listeners are collected rather than thrown, so every
                // listener still runs.
                if (this.PostUserLoggingOn != null)

                    foreach (EventHandler EventHandler in this.PostUserLoggingOn.GetInvocationList())
                        try
                        {
                      using (new PerformanceMeterScope(EventHandler.Method))
                          EventHandler(this, new PostLoggingEventArgs(AuthenticatingUser));
                        }
                        catch (Exception E)
                        {
                            result.Add(E);
                        }
                // UserLoggedOn is raised only if the result still reports success after the
                // post-login listeners, so a failing listener suppresses the public logged-on
                // notification.
                if (result.Success)
                    if (this.UserLoggedOn != null)
                        foreach (EventHandler<EventArgs> EventHandler in this.UserLoggedOn.GetInvocationList())
                            try
                            {
                       using (new PerformanceMeterScope (EventHandler.Method))
                          EventHandler(this, new EventArgs());
                            }
                            catch (Exception E)
                            {
                                result.Add(E);
                            }
            }
            return result;
        }

        private IResult FLoginService_UserLoggedOff(object obj, EventArgs args)
        {
            CResult result = new CResult("LoginService.FLoginService_UserLoggedOff");

            if (Lorvomex.Common.Application.FApplication.State != ApplicationState.FirmLoggedOn) return result;
            this.UpdateSessionUserId(0);
            // Clearing the cached user makes the next CurrentUser read load the user again from
            // the login service.
            CurrentUser = null;
            if (DbProcessingNow || IsBackgroundThread) return result;

            if (this.UserLoggedOff != null) this.UserLoggedOff(this, new EventArgs());
            return result;
        }

        /// <summary>
        /// Verify turns a failed result from the login service into an exception for the caller.
        /// </summary>
        public void AuthenticateUser()
        {
            CResult.Verify(FLoginService.GetAuthenticatedUser());
        }

        public void AuthenticateUser(string login, bool integrated, string password)
        {
            CResult.Verify(FLoginService.AuthenticateUser("Grupa Firm", login, integrated, new CUserPassword(password)));
        }

        /// <summary>
        /// A lock guards both the lazy load and the setter, so concurrent readers build the cached
        /// user at most once.
        /// </summary>
        public User CurrentUser
        {
            get
            {
                lock (lockObj)
                {
                    // These early returns leave any cached user in place. Reads made while no
                    // session is open or no company is signed in return null without clearing the
                    // cache.
                    if (!FCommonServer.CurrentSessionOpened) return null;

                    if (Lorvomex.Common.Application.FApplication.State != ApplicationState.FirmLoggedOn) return null;

                    if (this.currentUser == null)
                    {
                        IIdentifier userId;
                        EVRIVIKUtility.Verify(FLoginService.GetCurrentUserIdWithoutLogon(out userId));
                        // A null or empty identifier means nobody is signed in, so nothing is
                        // cached and the next read tries again.
                        if (CIdentifier.IsNullOrEmpty(userId)) return null;

                        IUser User = null;
                        EVRIVIKUtility.Verify(FUsers.GetUser(userId, out User));
                        if (User == null) return null;

                        IPerson userPersonObj = null;
                        EVRIVIKUtility.Verify(FPersons.GetPersonByUserId(User.Id, out userPersonObj));
                        // Name fields fall back to empty strings when the user has no linked
                        // person record.
                        this.currentUser = new User
                        {
                            ActiveFrom = User.ActiveFrom,
                            ActiveTo = User.ActiveTo,
                            Authentication = (User.Authentication == UserAuthenticationMode.UsingIntegratedLogon ? AuthenticationMode.UsingIntegratedLogon : AuthenticationMode.UsingStandardLogon),
                            Description = User.Description,
                            FirstName = (userPersonObj == null ? string.Empty : userPersonObj.Firstname),
                            Hidden = User.Hidden,
                            Id = User.Id.IntId,
                            Login = User.LoginName,
                            Password = User.Password,
                            SecondName = (userPersonObj == null ? string.Empty : userPersonObj.SecondName),
                            Surname = (userPersonObj == null ? string.Empty : userPersonObj.Surname),
                            UserType = User.UserType,
                        };
                        // Callers get a new User built from the cached instance rather than the
                        // cached reference itself.
                        return new User(this.currentUser);
                    }
                    return new User(this.currentUser);
                }
            }
            set
            {
                lock (lockObj)
                {
                    this.currentUser = value;
                }
            }
        }

        /// <summary>
        /// Rebuilt from FLoginService on every read, without caching or locking. Person names are
        /// always empty here because no person record is looked up.
        /// </summary>
        public User AuthenticatingUser
        {
            get
            {
                if (!FCommonServer.CurrentSessionOpened) return null;
                IUser authUser = FLoginService.AuthenticatingUser;
                if (authUser == null) return null;
                User User = new User
                {
                    ActiveFrom = authUser.ActiveFrom,
                    ActiveTo = authUser.ActiveTo,
                    Authentication = (authUser.Authentication == UserAuthenticationMode.UsingIntegratedLogon ? AuthenticationMode.UsingIntegratedLogon : AuthenticationMode.UsingStandardLogon),
                    Description = authUser.Description,
                    FirstName = string.Empty,
                    Hidden = authUser.Hidden,
                    Id = authUser.Id.IntId,
                    Login = authUser.LoginName,
                    Password = authUser.Password,
                    SecondName = string.Empty,
                    Surname = string.Empty,
                    UserType = authUser.UserType,
                };
                return User;
            }
        }

        public bool IsIntegratedLoginPossible { get; set; }
        public void ResetAuthenticatedUser()
        {
            CResult.Verify(FLoginService.ResetAuthenticatedUser());
        }

        public string GetUserToken()
        {
            return FLoginService.GetUserToken();
        }

        public event EventHandler<LoggingCancelEventArgs> UserLoggingOn;

        public event EventHandler<CancelEventArgs> UserLoggingOff;

        public event EventHandler<EventArgs> UserLoggedOn;

        public event EventHandler<EventArgs> UserLoggedOff;

        public event EventHandler<EventArgs> LoginRequired;

        public event EventHandler PostUserLoggingOn;

        public event EventHandler PostUserLoggingOff;
    }
}
