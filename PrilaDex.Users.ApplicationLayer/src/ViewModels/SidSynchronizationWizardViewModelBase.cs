/*
 * Shared base for the wizard pages. It exposes the Show and Allow flags that drive the wizard
 * buttons and maps the navigation parameter onto ProcessSummary. On cancel it asks for a Yes/No
 * confirmation and keeps the wizard open on No.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using PrilaDex.Users.ApplicationLayer.DTO;
using System.ComponentModel;

namespace PrilaDex.Users.ApplicationLayer.ViewModels
{
    public abstract class SidSynchronizationWizardViewModelBase : ISupportParameter, ISupportWizardCancelCommand
    {
        public virtual SidSynchronizationStateSummary ProcessSummary { get; protected set; }

        public virtual bool ShowNext { get; set; }

        public virtual bool ShowBack { get; set; }

        public virtual bool ShowCancel { get; set; }

        public virtual bool ShowFinish { get; set; }

        public virtual bool AllowNext { get; set; }

        public virtual bool AllowBack { get; set; }

        public virtual bool AllowCancel { get; set; }

        public virtual bool AllowFinish { get; set; }

        public bool CanCancel => IsCancelAllowed();

        object ISupportParameter.Parameter
        {
            get => this.ProcessSummary;
            // Any non-null parameter that is not a SidSynchronizationStateSummary makes this cast
            // throw.
            set => this.ProcessSummary = (SidSynchronizationStateSummary)value;
        }

        public void OnCancel(CancelEventArgs e)
        {
            var messageBoxService = this.GetService<IMessageBoxService>();
            // Without a message box service, the cancel goes ahead without asking.
            if (messageBoxService != null)
            {
                if (messageBoxService.ShowMessage(Resources.CancelWizardWindowMessage, Resources.CancelWizardWindowCaption, MessageButton.YesNo, MessageIcon.Warning) == MessageResult.No)
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Returns false here, so CanCancel is false unless a subclass overrides this method.
        /// </summary>
        protected virtual bool IsCancelAllowed()
        {
            return false;
        }
    }
}
