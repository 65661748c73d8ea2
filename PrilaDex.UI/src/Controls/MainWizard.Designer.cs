namespace PrilaDex.UI.Controls
{
	partial class MainWizard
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

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
			this.pnlLeft = new System.Windows.Forms.Panel();
			this.pnlSteps = new System.Windows.Forms.Panel();
			this.ctrlStep = new WizardStep();
			this.pnlTitle = new System.Windows.Forms.Panel();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblLogoSecurity = new System.Windows.Forms.Label();
			this.tlpMain.SuspendLayout();
			this.pnlLeft.SuspendLayout();
			this.pnlTitle.SuspendLayout();
			this.SuspendLayout();
			// 
			// tlpMain
			// 
			this.tlpMain.ColumnCount = 2;
			this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 204F));
			this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpMain.Controls.Add(this.pnlLeft, 0, 1);
			this.tlpMain.Controls.Add(this.ctrlStep, 1, 1);
			this.tlpMain.Controls.Add(this.pnlTitle, 0, 0);
			this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpMain.Location = new System.Drawing.Point(0, 0);
			this.tlpMain.Margin = new System.Windows.Forms.Padding(0);
			this.tlpMain.Name = "tlpMain";
			this.tlpMain.RowCount = 2;
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpMain.Size = new System.Drawing.Size(720, 420);
			this.tlpMain.TabIndex = 1;
			// 
			// pnlLeft
			// 
			this.pnlLeft.Controls.Add(this.pnlSteps);
			this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlLeft.Location = new System.Drawing.Point(0, 45);
			this.pnlLeft.Margin = new System.Windows.Forms.Padding(0);
			this.pnlLeft.Name = "pnlLeft";
			this.pnlLeft.Padding = new System.Windows.Forms.Padding(0, 18, 0, 0);
			this.pnlLeft.Size = new System.Drawing.Size(204, 375);
			this.pnlLeft.TabIndex = 4;
			// 
			// pnlSteps
			// 
			this.pnlSteps.AutoSize = true;
			this.pnlSteps.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.pnlSteps.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlSteps.Location = new System.Drawing.Point(0, 18);
			this.pnlSteps.Margin = new System.Windows.Forms.Padding(0, 18, 0, 0);
			this.pnlSteps.Name = "pnlSteps";
			this.pnlSteps.Size = new System.Drawing.Size(204, 0);
			this.pnlSteps.TabIndex = 4;
			// 
			// ctrlStep
			// 
			this.ctrlStep.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctrlStep.Location = new System.Drawing.Point(204, 45);
			this.ctrlStep.Margin = new System.Windows.Forms.Padding(0);
			this.ctrlStep.Name = "ctrlStep";
			this.ctrlStep.Size = new System.Drawing.Size(516, 375);
			this.ctrlStep.TabIndex = 2;
			this.ctrlStep.FinishClicked += new NotifyEventHandler(this.ctrlStep_FinishClicked);
			this.ctrlStep.CloseClicked += new NotifyEventHandler(this.ctrlStep_CloseClicked);
			this.ctrlStep.PreviuosClicked += new NotifyEventHandler(this.ctrlStep_PreviuosClicked);
			this.ctrlStep.CancelClicked += new NotifyEventHandler(this.ctrlStep_CancelClicked);
			this.ctrlStep.NextClicked += new NotifyEventHandler(this.ctrlStep_NextClicked);
			// 
			// pnlTitle
			// 
			this.tlpMain.SetColumnSpan(this.pnlTitle, 2);
			this.pnlTitle.Controls.Add(this.lblTitle);
			this.pnlTitle.Controls.Add(this.lblLogoSecurity);
			this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTitle.Location = new System.Drawing.Point(0, 0);
			this.pnlTitle.Margin = new System.Windows.Forms.Padding(0);
			this.pnlTitle.Name = "pnlTitle";
			this.pnlTitle.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
			this.pnlTitle.Size = new System.Drawing.Size(720, 45);
			this.pnlTitle.TabIndex = 0;
			// 
			// lblTitle
			// 
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
			this.lblTitle.Size = new System.Drawing.Size(287, 44);
			this.lblTitle.TabIndex = 1;
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblLogoSecurity
			// 
			this.lblLogoSecurity.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblLogoSecurity.Location = new System.Drawing.Point(287, 0);
			this.lblLogoSecurity.Name = "lblLogoSecurity";
			this.lblLogoSecurity.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
			this.lblLogoSecurity.Size = new System.Drawing.Size(433, 44);
			this.lblLogoSecurity.TabIndex = 2;
			this.lblLogoSecurity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// MainWizard
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tlpMain);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "MainWizard";
			this.Size = new System.Drawing.Size(720, 420);
			this.Load += new System.EventHandler(this.MainWizard_Load);
			this.tlpMain.ResumeLayout(false);
			this.pnlLeft.ResumeLayout(false);
			this.pnlLeft.PerformLayout();
			this.pnlTitle.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel tlpMain;
		private System.Windows.Forms.Panel pnlTitle;
		private System.Windows.Forms.Label lblLogoSecurity;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Panel pnlLeft;
		private System.Windows.Forms.Panel pnlSteps;
		private WizardStep ctrlStep;
	}
}
