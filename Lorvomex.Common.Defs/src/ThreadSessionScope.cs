using System;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Provides a scope in which the session of the current thread will be switched to the specified session,
    /// and the session will be set back to its original value once the scope is left.
    /// </summary>
    public sealed class ThreadSessionScope : IDisposable
    {
        /// <summary>
        /// Captured before any switch, so Dispose restores this state even when no switch happened
        /// or the constructor returned early.
        /// </summary>
        private readonly SessionState previousSession;
        private bool disposed;
        /// <summary>
        /// Sets the current thread session to the session specified by the <paramref name="sessionToUse"/>.
        /// If that section is not currently open, it will be opened.
        /// </summary>
        /// <param name="sessionToUse">The session to switch the current thread session to.</param>
        /// <exception cref="SessionScopeSwitchException">Thrown if the session switch doesn't work properly.</exception>
        public ThreadSessionScope(string sessionToUse)
        {
            // store the session state prior to switching, so we can
            // restore it when the scope is disposed
            previousSession = FCommonServer.ThreadSessionState;
            // A null or empty session id means no switch; the scope is then a no-op apart from
            // restoring the captured state on Dispose.
            if (string.IsNullOrEmpty(sessionToUse))
            {
                return;
            }
            
            // Any failure, including the explicit check below, restores the captured state before
            // rethrowing, so a failed constructor leaves the thread as it found it.
            try
            {
                // switch to the session.
                FCommonServer.SwitchSession(sessionToUse);
                // grab the session state
                var current = FCommonServer.ThreadSessionState;
                // check that we managed the switch. We do this manually, since the
                // SwitchSession method is a bit sketchy in how it can fail.
                if (!(current != null 
                    && current.State != ESessionState.Closed 
                    && current.SessionId == sessionToUse))
                {
                    // Reached when the thread ends up without a state, in a closed session, or in
                    // a session with a different id.
                    throw new SessionScopeSwitchException();
                }
            }
            catch
            {
                // restore the session, so we don't manage somehow to mess up
                // the calling threads state
                FCommonServer.ThreadSessionState = previousSession;
                throw;
            }
        }
        /// <summary>
        /// Safe to call twice; only the first call writes the captured state back onto the thread.
        /// </summary>
        public void Dispose()
        {
            if (disposed)
            {
                return;
            }
            // restore the session.
            FCommonServer.ThreadSessionState = previousSession;
            disposed = true;
        }
    }
}
