namespace PrilaDex.UI.Controls
{
	partial class WizardRadioChoose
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
			this.grpMain = new System.Windows.Forms.GroupBox();
			this.SuspendLayout();
			// 
			// grpMain
			// 
			this.grpMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpMain.Location = new System.Drawing.Point(0, 0);
			this.grpMain.Margin = new System.Windows.Forms.Padding(12);
			this.grpMain.Name = "grpMain";
			this.grpMain.Padding = new System.Windows.Forms.Padding(12);
			this.grpMain.Size = new System.Drawing.Size(546, 210);
			this.grpMain.TabIndex = 0;
			this.grpMain.TabStop = false;
			this.grpMain.Text = "groupBox1";
			// 
			// WizardRadioChoose
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grpMain);
			this.Name = "WizardRadioChoose";
			this.Size = new System.Drawing.Size(546, 210);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.GroupBox grpMain;
	}
}
