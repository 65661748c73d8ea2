using System;
using System.Resources;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Provides a scope in which the session of the current thread will be switched to the CommonData session,
    /// and the session will be set back to its original value once the scope is left.
    /// </summary>
    public sealed class CommonDataSessionScope : IDisposable
    {
        #region Fields
        private string sessionOld;
        private string sessionSwitched;
        /// <summary>
        /// Disposed flag for dispose
        /// </summary>
        private bool disposed;
        #endregion

        /// <summary>
        /// The switch depends on the current session's CommonData state; OnlyMirror and any unknown
        /// state throw, as no CommonData session exists to switch to.
        /// </summary>
        public CommonDataSessionScope()
        {
            // Check correct Working State. Throw particular Exception
            if (!FCommonServer.CurrentSession.CommonDataInitialized)
            {
                throw new CommonDataSessionScopeNotInitializedException();
            }

            // Execute based on current CommonData State
            switch (FCommonServer.CurrentSession.CommonDataSessionState)
            {
                // A normal session paired with CommonData moves to the separate CommonData session
                // id.
                case CommonDataState.WithCommonData:
                    Switch(FCommonServer.CurrentSession.CommonDataSessionId, true);
                    break;
                // The current session already is the CommonData session, so SmartSwitch makes no
                // switch and only records it as the session to return to.
                case CommonDataState.CommonData:
                    Switch(FCommonServer.CurrentSession.SessionId, true);
                    break;
                case CommonDataState.OnlyMirror:
                    throw new CommonDataSessionScopeCommonDataNotExistException();
                default:
                    throw new CommonDataSessionScopeCommonDataNotExistException();
            }

            // If CommonData state has been switched
            // we have to be sure that current session
            // is opened in CommonData state, which
            // is typically all the same and success
            // but we do not trust anybody
            if (FCommonServer.CurrentSession.CommonDataSessionState != CommonDataState.CommonData)
            {
                throw new CommonDataSessionScopeNotInitializedException();
            }
        }

        #region Private methods
        /// <summary>
        /// Smartness, first check that session is 
        /// not yet in a correct state, so no switch 
        /// will be needed, are the same, no switch
        /// </summary>
        /// <param name="sessionToSwitchTo">SessionId to switch to</param>
        /// <returns>Is returned old session that has been switched or the same if switch hasn't been performed</returns>
        private string SmartSwitch(string sessionToSwitchTo)
        {
            // A null or empty target yields an empty string, which Dispose treats as nothing to
            // restore.
            if (!string.IsNullOrEmpty(sessionToSwitchTo))
            {
                // ask if we are now in opened session
                if (FCommonServer.CurrentSessionOpened)
                {
                    // so if current session Id is not the same as desired and switch has to be made
                    if (FCommonServer.CurrentSession.SessionId != sessionToSwitchTo)
                    {
                        //perform session switch
                        return FCommonServer.SwitchSession(sessionToSwitchTo);
                    }
                    else
                    {
                        // if current session and desired one are same
                        // return current one - means switch not performed
                        return FCommonServer.CurrentSession.SessionId;                       
                    }
                }
                // if not in opened session, perform session switch
                else
                {
                    // With no opened session there is nothing to compare against, so the switch is
                    // always made.
                    return FCommonServer.SwitchSession(sessionToSwitchTo);
                }
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Switch session and also keeps in mind old session to be switched back
        /// </summary>
        /// <param name="sessionToUse">New Session Id to switch to</param>
        /// <param name="rememberCurrentAsOriginal">If current session should be remembered as old to switch back after scope ends</param>
        /// <exception cref="SessionScopeSwitchException">Thrown if the session switch doesn't work properly.</exception>        
        private void Switch(string sessionToUse, bool rememberCurrentAsOriginal)
        {
            // if session exists
            if (sessionToUse != null)
            {
                // Switch session to set state, if now the same, no switch performed
                string previousSession = SmartSwitch(sessionToUse);

                // if set flag, than set current session as remembered old
                if (rememberCurrentAsOriginal)
                {
                    // Holds whatever SwitchSession returned, or the unchanged id when no switch
                    // was needed; Dispose switches back to this value.
                    sessionOld = previousSession;
                }

                // Remember session rep by SessionId string to which original session was switched
                sessionSwitched = sessionToUse;

                // If remembered scope has been set and switching was successfull we are OK
                if (sessionOld == null || FCommonServer.CurrentSession.SessionId != sessionToUse)
                {
                    throw new SessionScopeSwitchException();
                }
            }
            else
            {
                // if no session was recieved, make all related fields to null
                sessionOld = sessionSwitched = null;
            }
        }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Restores only when sessionOld is non-empty; a scope that never remembered a session does
        /// nothing but mark itself disposed.
        /// </summary>
        public void Dispose()
        {
            // if not finished yet
            if (!this.disposed)
            {
                // if session wasn't changed yet, being 
                // the same or switch method wasn't called
                if (!string.IsNullOrEmpty(sessionOld))
                {
                    // Because we are switching out of session scope, we need to be sure we are still in the opened session
                    bool currentSessionOpened = FCommonServer.CurrentSessionOpened;
                    // A switched session that is no longer open cannot be switched out of cleanly,
                    // so this throws before any switch back is tried.
                    if (!string.IsNullOrEmpty(sessionSwitched) && !currentSessionOpened)
                    {
                        // There is a problem - session is not opened anymore
                        // probably because of closing. Your operation probably
                        // overlooked when session is not opened
                        throw new SessionScopeNoOpenedSessionException(Resources.EX_SESS_MSG_DISPOSE_1);
                    }
                    
                    // Session was successfully stored but not yet switched back.
                    // switch now
                    string previousSession = SmartSwitch(sessionOld);

                    // If session after switch - switching back - isn't the same as should
                    if (FCommonServer.CurrentSessionOpened)
                    {
                        // Checked only while a session is open; with none open after the switch
                        // back, the mismatch goes unreported.
                        if (FCommonServer.CurrentSession.SessionId != sessionOld || previousSession == null)
                        {
                            // We have a problem - design error and
                            // something we have to solve
                            throw new SessionScopeSwitchException(Resources.EX_SESS_MSG_DISPOSE_2);
                        }
                    }
                    
                    // Nullify Original member for not to switch any more
                    sessionOld = null;
                }

                // declare disposed
                this.disposed = true;
            }
        }
        #endregion
    }
}
