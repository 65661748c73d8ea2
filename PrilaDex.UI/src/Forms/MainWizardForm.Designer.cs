using Lorvomex.Common.Defs;

namespace PrilaDex.UI.Forms
{
    partial class MainWizardForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWizardForm));
            this.ctrlWizard = new PrilaDex.UI.Controls.MainWizard();
            this.SuspendLayout();
            // 
            // ctrlWizard
            // 
            this.ctrlWizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlWizard.Location = new System.Drawing.Point(0, 0);
            this.ctrlWizard.Margin = new System.Windows.Forms.Padding(0);
            this.ctrlWizard.Name = "ctrlWizard";
            this.ctrlWizard.Size = new System.Drawing.Size(765, 421);
            this.ctrlWizard.TabIndex = 0;
            this.ctrlWizard.FinishedClicked += new NotifyEventHandler(this.ctrlWizard_FinishedClicked);
            this.ctrlWizard.CancelClicked += new NotifyEventHandler(this.ctrlWizard_CancelClicked);
            // 
            // MainWizardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(765, 421);
            this.Controls.Add(this.ctrlWizard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainWizardForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MainWizardForm";
            this.ResumeLayout(false);
        }

        #endregion

        private PrilaDex.UI.Controls.MainWizard ctrlWizard;
    }
}
