/*
 * Shows a wizard control in a fixed-size modal dialog. ShowWizard hands the wizard to the control,
 * sets the title and help keyword, pins the window to the control's size and then blocks in
 * ShowDialog. The finish and cancel handlers set the result and hide the form. OnClosing refuses
 * to close while the control reports it cannot.
 */
using System.ComponentModel;
using System.Windows.Forms;
using PrilaDex.Tools;
using PrilaDex.SplashAndLogin.Controls;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users.UI;
using Lorvomex.Common.Users;
using Lorvomex.Common.UI.Controls;

namespace PrilaDex.UI.Forms
{
    public partial class MainWizardForm : FormWithHelpCtrl
    {
        public MainWizardForm()
        {
            InitializeComponent();
            EVRIVIKUtility.Verify(HelpHelper.ApplyHelpSettings(this));

        }

        public DialogResult ShowWizard(IWizard wizard)
        {
            ctrlWizard.ShowWizard(wizard);

            Text = ApplicationLineResourcesManager.WizardHeaderText;

            HelpProvider.SetHelpKeyword(this, wizard.HelpKeyWord);

            // Clears any result left from an earlier run before the dialog is shown.
            DialogResult = DialogResult.None;
            // The size limits are emptied first so ClientSize can take the control's size. Min and
            // max are then pinned to the new outer Size, so the user cannot resize the dialog.
            MinimumSize = System.Drawing.Size.Empty;
            MaximumSize = System.Drawing.Size.Empty;
            ClientSize = ctrlWizard.GetSize();
            MinimumSize = Size;
            MaximumSize = Size;
            return ShowDialog();
        }

        private void ctrlWizard_CancelClicked()
        {
            DialogResult = DialogResult.Cancel;
            Hide();
        }

        private void ctrlWizard_FinishedClicked()
        {
            DialogResult = DialogResult.OK;
            Hide();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // While the wizard control reports it cannot close, the close is cancelled and the
            // result is reset, so the caller does not see a stale OK or Cancel.
            if (!ctrlWizard.CanClose)
            {
                DialogResult = DialogResult.None;
                e.Cancel = true;
            }
            else if (DialogResult == DialogResult.Cancel)
            {
                Hide();
            }
        }

    }
}
