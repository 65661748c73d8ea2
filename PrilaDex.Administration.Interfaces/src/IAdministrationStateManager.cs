/*
 * Hub for administration-wide requests: application and Cmn login, licence registration, demo
 * licence, drop-database permission, module permission code, log-off and showing, hiding or
 * closing the main frame. Each Fire method pairs with one event and returns that event's delegate
 * result type, so the caller gets its answer from the subscribed handler. SyncContext holds a
 * context that implementations can use to post work to a chosen thread.
 */
using System;
using System.Threading;

namespace PrilaDex.Administration.Interfaces
{
    public interface IAdministrationStateManager
    {
        bool FireLoginToApplicationRequested(object sender, LoginRequiredEventArgs args);
        ILoginToCmnResult FireLoginToCmnRequested(object sender, LoginToCmnRequiredEventArgs args);
        void FireShowMainFrame(object sender, EventArgs args);
        void FireHideMainFrame(object sender, EventArgs args);
		void FireCloseMainFrame(object sender, EventArgs args);

        event LoginRequiredEventHandler LoginToApplicationRequested;
        event LoginToCmnRequiredEventHandler LoginToCmnRequested;
        event EventHandler LogOffFromCmnRequested;
        event EventHandler AfterLogOffFromCmnRequested;
        event EventHandler ShowMainFrame;
        event EventHandler HideMainFrame;
        event EventHandler CloseMainFrame;

        event RegisterLicenseEventHandler RegisterLicenseRequested;
		/// <summary>
		/// When several handlers subscribe to a value-returning event, invoking the delegate
		/// directly yields only the last handler's return value.
		/// </summary>
		bool FireRegisterLicenseRequest(object sender, EventArgs args);

        event GetDemoLicenseHandler GetDemoLicenseRequested;
		string FireGetDemoLicenseRequest(object sender, EventArgs args);

        event CheckPermissionsToDropDBHandler CheckPermissionsToDropDBRequested;
		bool FireCheckPermissionsToDropDB(object sender, EventArgs args);

        event GetModuleWithPermissionCodeHandler GetModuleWithPermissionCodeRequest;
		string FireGetModuleWithPermissionCode(object sender, EventArgs args);

        void FireLogOffFromCmnRequested(object sender, EventArgs args);
        void FireAfterLogOffFromCmnRequested(object sender, EventArgs args);

        SynchronizationContext SyncContext { get; set; }
    }
}
