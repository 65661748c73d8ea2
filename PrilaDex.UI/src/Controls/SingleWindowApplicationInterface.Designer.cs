namespace PrilaDex.UI.Controls
{
    partial class SingleWindowApplicationInterface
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
            this.scMain = new System.Windows.Forms.SplitContainer();
            this.ctrlNavigation = new NavigationPanel();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.scMain.Panel1.SuspendLayout();
            this.scMain.Panel2.SuspendLayout();
            this.scMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // scMain
            // 
            this.scMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.scMain.Location = new System.Drawing.Point(0, 0);
            this.scMain.Name = "scMain";
            // 
            // scMain.Panel1
            // 
            this.scMain.Panel1.Controls.Add(this.ctrlNavigation);
            this.scMain.Panel1.Padding = new System.Windows.Forms.Padding(4, 4, 0, 4);
            this.scMain.Panel1MinSize = 64;
            // 
            // scMain.Panel2
            // 
            this.scMain.Panel2.Controls.Add(this.pnlRight);
            this.scMain.Panel2.Padding = new System.Windows.Forms.Padding(0, 4, 4, 4);
            this.scMain.Panel2MinSize = 0;
            this.scMain.Size = new System.Drawing.Size(871, 517);
            this.scMain.SplitterDistance = 289;
            this.scMain.TabIndex = 0;
            this.scMain.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.scMain_SplitterMoved);
            // 
            // ctrlNavigation
            // 
            this.ctrlNavigation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlNavigation.Location = new System.Drawing.Point(4, 4);
            this.ctrlNavigation.Name = "ctrlNavigation";
            this.ctrlNavigation.Size = new System.Drawing.Size(285, 509);
            this.ctrlNavigation.TabIndex = 0;
            this.ctrlNavigation.GroupChanging += new NotifyEventHandler<System.ComponentModel.CancelEventArgs>(this.ctrlNavigation_GroupChanging);
            this.ctrlNavigation.GroupChanged += new NotifyEventHandler(this.ctrlNavigation_GroupChanged);
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = System.Drawing.Color.Transparent;
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight.Location = new System.Drawing.Point(0, 4);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(574, 509);
            this.pnlRight.TabIndex = 0;
            // 
            // SingleWindowApplicationInterface
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.scMain);
            this.Name = "SingleWindowApplicationInterface";
            this.Size = new System.Drawing.Size(871, 517);
            this.scMain.Panel1.ResumeLayout(false);
            this.scMain.Panel2.ResumeLayout(false);
            this.scMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.SplitContainer scMain;
        private NavigationPanel ctrlNavigation;
        private System.Windows.Forms.Panel pnlRight;
    }
}
