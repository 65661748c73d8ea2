/*
 * Two plain EventHandler events, without typed arguments, for post log-on and log-off.
 */
using System;

namespace PrilaDex.Users.Interfaces.Services
{
    public interface ILoginServicePostEvents
    {
        event EventHandler PostUserLoggingOn;
        event EventHandler PostUserLoggingOff;
    }
}
