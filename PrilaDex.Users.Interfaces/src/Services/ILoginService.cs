/*
 * Login contract: authenticate from stored or explicit credentials, read or reset the current
 * user, and watch the cancellable logging-on and logging-off events, the completed log-on and
 * log-off events and a login-required signal. Only logging on gets LoggingCancelEventArgs with the
 * user; logging off gets a bare CancelEventArgs. ILoginService2 adds the user still being
 * authenticated and a token string.
 */
using PrilaDex.Users.Interfaces.DTO;
using System;
using System.ComponentModel;

namespace PrilaDex.Users.Interfaces.Services
{
    public interface ILoginService
    {
        void AuthenticateUser();

        void AuthenticateUser(string login, bool integrated, string password);

        User CurrentUser { get; }

        bool IsIntegratedLoginPossible { get; set; }

        void ResetAuthenticatedUser();

        event EventHandler<LoggingCancelEventArgs> UserLoggingOn;

        event EventHandler<CancelEventArgs> UserLoggingOff;
        
        event EventHandler<EventArgs> UserLoggedOn;
        event EventHandler<EventArgs> UserLoggedOff;

        event EventHandler<EventArgs> LoginRequired;
    }

    public interface ILoginService2 : ILoginService
    {
        User AuthenticatingUser { get; }

        string GetUserToken();
    }
}
