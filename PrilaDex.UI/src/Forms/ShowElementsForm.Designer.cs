namespace PrilaDex.UI.Forms
{
    partial class ShowElementsForm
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
            this.listedDetailed = new PrilaDex.UI.Controls.ListedDetailed();
            this.SuspendLayout();
            // 
            // listedDetailed
            // 
            this.listedDetailed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listedDetailed.Location = new System.Drawing.Point(0, 0);
            this.listedDetailed.Name = "listedDetailed";
            this.listedDetailed.Size = new System.Drawing.Size(944, 562);
            this.listedDetailed.TabIndex = 0;
            // 
            // ShowElementsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(944, 562);
            this.Controls.Add(this.listedDetailed);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "ShowElementsForm";
            this.Text = "ShowElementsForm";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ShowElementsForm_KeyDown);
            this.ResumeLayout(false);
        }

        #endregion

        public PrilaDex.UI.Controls.ListedDetailed listedDetailed;
    }
}
