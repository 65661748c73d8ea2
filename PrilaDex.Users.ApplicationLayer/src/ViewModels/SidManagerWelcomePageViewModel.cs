/*
 * First wizard page. The user confirms that a backup was made and that an admin user exists, and
 * Next is enabled only when both are true. Going forward navigates to the SID manager page and
 * hands over ProcessSummary.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using PrilaDex.Users.ApplicationLayer.DTO;
using System.ComponentModel;

namespace PrilaDex.Users.ApplicationLayer.ViewModels
{
    public class SidManagerWelcomePageViewModel : SidSynchronizationWizardViewModelBase, ISupportWizardNextCommand
    {
        private static readonly string SidManagerPageName = "SidManagerPage";

        private bool isBackupPerformed;
        private bool isAdminUserPresent;

        /// <summary>
        /// The non-short-circuit &amp; on two bools gives the same result as &amp;&amp;.
        /// </summary>
        public bool CanGoForward => IsBackupPerformed & IsAdminUserPresent;

        public virtual bool IsBackupPerformed
        {
            get => this.isBackupPerformed;
            set
            {
                if (this.isBackupPerformed == value) return;
                this.isBackupPerformed = value;
                // Each setter recomputes AllowNext from both flags. For example, backup true with
                // admin still false keeps Next disabled.
                this.AllowNext = value & this.isAdminUserPresent;
            }
        }

        public virtual bool IsAdminUserPresent
        {
            get => this.isAdminUserPresent;
            set
            {
                if (this.isAdminUserPresent == value) return;
                this.isAdminUserPresent = value;
                this.AllowNext = value & this.isBackupPerformed;
            }
        }
        protected SidManagerWelcomePageViewModel()
        {
            // Replaced whenever the wizard assigns a navigation parameter through
            // ISupportParameter.
            ProcessSummary = new SidSynchronizationStateSummary();
            ShowCancel = false;
            ShowNext = true;
            ShowFinish = AllowNext = AllowFinish = false;
        }

        public static SidManagerWelcomePageViewModel Create()
        {
            return ViewModelSource.Create(() => new SidManagerWelcomePageViewModel());
        }

        public void OnGoForward(CancelEventArgs e)
        {
            IsGoForwardAllowed();
        }

        protected void IsGoForwardAllowed()
        {
            // ProcessSummary becomes the next page's navigation parameter.
            this.GetRequiredService<IWizardService>().Navigate(SidManagerPageName, ProcessSummary, this);
        }
    }
}
