/*
 * Hosts the SID synchronization wizard in a dialog. Create builds a DevExpress POCO proxy, which
 * the service lookups rely on. ShowDialog opens the dialog with OK and Cancel buttons, and
 * ViewLoaded moves the wizard to the welcome page, handing it the summary created in the
 * constructor.
 */
using System;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;

namespace PrilaDex.Users.ApplicationLayer.ViewModels
{
    public class SidManagerDialogWindowViewModel
    {
        /// <summary>
        /// Protected, so outside code obtains instances through Create.
        /// </summary>
        protected SidManagerDialogWindowViewModel()
        {
            SidSynchronizationSummary = new PrilaDex.Users.ApplicationLayer.DTO.SidSynchronizationStateSummary();
        }

        public virtual string Text { get; protected set; }

        public virtual PrilaDex.Users.ApplicationLayer.DTO.SidSynchronizationStateSummary SidSynchronizationSummary { get; set; }

        private static readonly string WelcomePageName = "SidManagerWelcomePage";

        public static SidManagerDialogWindowViewModel Create()
        {
            return ViewModelSource.Create(() => new SidManagerDialogWindowViewModel());
        }

        public void ShowDialog()
        {
            this.GetRequiredService<IDialogService>().ShowDialog(MessageButton.OKCancel, String.Empty, this);
        }

        public void ViewLoaded()
        {
            // No page view model is supplied here. The summary goes as the navigation parameter,
            // which the page receives through ISupportParameter.
            this.GetRequiredService<IWizardService>().Navigate(WelcomePageName, null, SidSynchronizationSummary, this);
        }
    }
}
