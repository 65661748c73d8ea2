/*
 * Opens a separate common-server session for the lifetime of the object and returns to the
 * previous one on disposal. The constructor records the current session id and the GUI flag, sets
 * the flag from UIAllowed, and opens a session and instance through its own CMNLibs_MSSQL.
 * Disposal reverses this through CloseSession. If opening throws, the constructor undoes whatever
 * was done and rethrows. _sessionOpened makes both OpenSession and CloseSession return early when
 * there is nothing to do.
 */
using Microsoft.Practices.Prism.Logging;
using PrilaDex.App.Interfaces;
using PrilaDex.CMNLibs.Interfaces;
using Lorvomex.Common;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Users;
using System;


namespace PrilaDex.CMNLibs.Module
{
    public class SessionController : ISessionController, IDisposable
    {
        readonly bool _previousSessionWithGui;
        readonly ICMNLibsRunParams _cMNLibsRunParams;
        readonly ISessionWithGUI _sessionWithGUI;
        private string? _sessionOwnerTag;
        private string? _sessionOld;
        private readonly ICMNLibs _cmnLibs_MSSQL;
        private PasswordPolicyScope? _passwordPolicyScope;
        private AdministrationOperationsScope? _administrationOperationsScope;
        private bool _sessionOpened;

        public string? UserLogin { get; set; }
        public string? UserPassword { get; set; }
        public bool IntegratedLogin { get; set; }

        public SessionController(ICMNLibsRunParams cMNLibsRunParams, IApplicationInfo applicationInfo, ISessionWithGUI sessionWithGUI, ILoggerFacade logger)
        {
            _cMNLibsRunParams = cMNLibsRunParams;
            _sessionWithGUI = sessionWithGUI;
            _previousSessionWithGui = _sessionWithGUI.WithGUI;
            _sessionWithGUI.WithGUI = _cMNLibsRunParams.UIAllowed;
            // Remembered so CloseSession can switch back to it.
            _sessionOld = FCommonServer.CurrentSession.SessionId;
            _cmnLibs_MSSQL = new CMNLibs_MSSQL(logger, _cMNLibsRunParams, applicationInfo);
            try
            {
                OpenSession();
            }
            catch
            {
                // If the server open failed, _sessionOpened is still false and CloseSession
                // returns early, so the GUI flag is restored here as well.
                CloseSession();
                _sessionWithGUI.WithGUI = _previousSessionWithGui;
                throw;
            }
        }

        private void OpenSession()
        {

            if (_sessionOpened == true)
            {
                return;
            }

            // The resolved business line is dereferenced when entering the instance, so a null
            // resolution fails there.
            var businessLine = (IBusinessLine)FServiceLocator.Current.Resolve(typeof(IBusinessLine));


            EVRIVIKUtility.Verify(FCommonServer.OpenSession(_cMNLibsRunParams.SessionId, _cMNLibsRunParams.UIAllowed, out _sessionOwnerTag));
            // Set right after the server session opens, so a later failure in EnterInstance still
            // lets CloseSession close it.
            _sessionOpened = true;
            _cmnLibs_MSSQL.EnterInstance(businessLine!.Line);
            _passwordPolicyScope = new PasswordPolicyScope(new CPasswordPolicy());
            _administrationOperationsScope = new AdministrationOperationsScope();
            
        }

        private void CloseSession()
        {
            if (_sessionOpened == false)
            {
                return;
            }

            // The scopes are created last in OpenSession and disposed first here, before the
            // instance is exited.
            _passwordPolicyScope?.Dispose();
            _passwordPolicyScope = null;

            _administrationOperationsScope?.Dispose();
            _administrationOperationsScope = null;

            try
            {
                _cmnLibs_MSSQL.ExitInstance();
                FCommonServer.CloseSession(_cMNLibsRunParams.SessionId, _sessionOwnerTag);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // These steps run even when exit or close throws, so the flag and the previous
                // session are always restored.
                _sessionOpened = false;
                _sessionWithGUI.WithGUI = _previousSessionWithGui;
                if (FCommonServer.SwitchSession(_sessionOld) == null)
                {
                    // Thrown whenever switching back returns null, even after a successful close.
                    throw new Exception("SessionController: Błąd powrotu do sesji głównej.");
                }
            }

        }
        #region IDisposable

        private bool _disposedValue;

        protected virtual void Dispose(bool disposing)
        {
            // Only the first call does any work; later calls change nothing.
            if (!_disposedValue)
            {
                if (disposing)
                {
                    CloseSession();
                }
                _disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
        }
        #endregion IDisposable

    }

}
