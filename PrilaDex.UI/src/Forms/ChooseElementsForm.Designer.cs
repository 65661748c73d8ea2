namespace PrilaDex.UI.Forms
{
    partial class ChooseElementsForm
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

        private void InitializeComponent()
        {
            this.ctrlData = new PrilaDex.UI.Controls.TreeListedControl();
            this.SuspendLayout();
            // 
            // ctrlData
            // 
            this.ctrlData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlData.Location = new System.Drawing.Point(0, 0);
            this.ctrlData.Margin = new System.Windows.Forms.Padding(0);
            this.ctrlData.Name = "ctrlData";
            this.ctrlData.Size = new System.Drawing.Size(1095, 613);
            this.ctrlData.TabIndex = 0;
            this.ctrlData.TypeChanged += new NotifyEventHandler(this.ctrlData_TypeChanged);
            // 
            // ChooseElementsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1095, 613);
            this.Controls.Add(this.ctrlData);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 300);
            this.Name = "ChooseElementsForm";
            this.Icon = Messenger.OpeningWindowIcon;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ChooseElementsForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChooseLElementsForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ChooseLElementsForm_KeyDown);
            this.ResumeLayout(false);
        }

        private PrilaDex.UI.Controls.TreeListedControl ctrlData;
    }
}
