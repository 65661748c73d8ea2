/*
 * Each Fire method copies its event into a local before testing it for null, then hands the call
 * to one of two Raise helpers. Plain EventHandler events go through the void overload, which wraps
 * the call in a Func<bool> so that the same generic path decides the thread.
 */
using System;
using System.Threading;
using PrilaDex.Administration.Interfaces;

namespace PrilaDex.Administration.ApplicationLayer
{
    /// <summary>
    /// Routes the login, licence and main frame requests of the administration to whoever handles
    /// them: each Fire method raises its event. The ones that answer return what the handler returns
    /// (the last one when several are attached); with no handler they return the default (false or
    /// null). When SyncContext is set the event is raised on it (the UI thread), else on the calling
    /// thread.
    /// </summary>
    public class AdministrationStateManager : IAdministrationStateManager
    {
        public event LoginRequiredEventHandler LoginToApplicationRequested;
        public event LoginToCmnRequiredEventHandler LoginToCmnRequested;
        public event EventHandler LogOffFromCmnRequested;
        public event EventHandler AfterLogOffFromCmnRequested;
        public event EventHandler ShowMainFrame;
        public event EventHandler HideMainFrame;
        public event EventHandler CloseMainFrame;
        public event RegisterLicenseEventHandler RegisterLicenseRequested;
        public event GetDemoLicenseHandler GetDemoLicenseRequested;
        public event CheckPermissionsToDropDBHandler CheckPermissionsToDropDBRequested;
        public event GetModuleWithPermissionCodeHandler GetModuleWithPermissionCodeRequest;

        /// <summary>
        /// Read once per raise; setting it while an event is being raised affects only later
        /// raises.
        /// </summary>
        public SynchronizationContext SyncContext { get; set; }

        public bool FireLoginToApplicationRequested(object sender, LoginRequiredEventArgs args)
        {
            // Copying the delegate first means a handler removed between the null test and the
            // call is still invoked, and a null delegate is never called.
            var handler = LoginToApplicationRequested;
            return handler != null && Raise(() => handler(sender, args));
        }

        public ILoginToCmnResult FireLoginToCmnRequested(object sender, LoginToCmnRequiredEventArgs args)
        {
            var handler = LoginToCmnRequested;
            return handler == null ? null : Raise(() => handler(sender, args));
        }

        public void FireShowMainFrame(object sender, EventArgs args)
        {
            Raise(ShowMainFrame, sender, args);
        }

        public void FireHideMainFrame(object sender, EventArgs args)
        {
            Raise(HideMainFrame, sender, args);
        }

        public void FireCloseMainFrame(object sender, EventArgs args)
        {
            Raise(CloseMainFrame, sender, args);
        }

        public bool FireRegisterLicenseRequest(object sender, EventArgs args)
        {
            var handler = RegisterLicenseRequested;
            // Tested like the login event: the result is false both when nothing listens and when
            // the handler answers false.
            return handler != null && Raise(() => handler(sender, args));
        }

        public string FireGetDemoLicenseRequest(object sender, EventArgs args)
        {
            var handler = GetDemoLicenseRequested;
            return handler == null ? null : Raise(() => handler(sender, args));
        }

        public bool FireCheckPermissionsToDropDB(object sender, EventArgs args)
        {
            var handler = CheckPermissionsToDropDBRequested;
            return handler != null && Raise(() => handler(sender, args));
        }

        public string FireGetModuleWithPermissionCode(object sender, EventArgs args)
        {
            var handler = GetModuleWithPermissionCodeRequest;
            return handler == null ? null : Raise(() => handler(sender, args));
        }

        public void FireLogOffFromCmnRequested(object sender, EventArgs args)
        {
            Raise(LogOffFromCmnRequested, sender, args);
        }

        public void FireAfterLogOffFromCmnRequested(object sender, EventArgs args)
        {
            Raise(AfterLogOffFromCmnRequested, sender, args);
        }

        /// <summary>
        /// A null handler is skipped here, so the void Fire methods need no check of their own.
        /// </summary>
        private void Raise(EventHandler handler, object sender, EventArgs args)
        {
            // The bool returned by the wrapper is discarded; it only lets a void handler go
            // through Raise<T>.
            if (handler != null)
                Raise(() => { handler(sender, args); return true; });
        }

        private T Raise<T>(Func<T> call)
        {
            var context = SyncContext;
            // Calling directly when already on the context skips the Send round trip; the call
            // then runs on the current thread.
            if (context == null || context == SynchronizationContext.Current)
                return call();

            T result = default(T);
            // Send waits for the delegate to finish on the context, so result holds the handler's
            // value by the time it is returned.
            context.Send(state => result = call(), null);
            return result;
        }
    }
}
