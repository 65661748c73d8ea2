namespace PrilaDex.UI.Controls
{
    partial class CheckboxParametersEditor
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
            this.components = new System.ComponentModel.Container();
            this.cmsParamsEditor = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CheckAllItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UncheckAllItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsParamsEditor.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmsParamsEditor
            // 
            this.cmsParamsEditor.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CheckAllItem,
            this.UncheckAllItem});
            this.cmsParamsEditor.Name = "cmsParamsEditor";
            this.cmsParamsEditor.Size = new System.Drawing.Size(246, 48);
            // 
            // CheckAllItem
            // 
            this.CheckAllItem.Name = "CheckAllItem";
            this.CheckAllItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.CheckAllItem.Size = new System.Drawing.Size(245, 22);
            this.CheckAllItem.Text = "Zaznacz wszystkie";
            this.CheckAllItem.Click += new System.EventHandler(this.CheckAllItem_Click);
            // 
            // UncheckAllItem
            // 
            this.UncheckAllItem.Name = "UncheckAllItem";
            this.UncheckAllItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.A)));
            this.UncheckAllItem.Size = new System.Drawing.Size(245, 22);
            this.UncheckAllItem.Text = "Odznacz wszystkie";
            this.UncheckAllItem.Click += new System.EventHandler(this.UncheckAllItem_Click);
            // 
            // CheckboxParametersEditor
            // 
            this.ContextMenuStrip = this.cmsParamsEditor;
            this.cmsParamsEditor.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip cmsParamsEditor;
        private System.Windows.Forms.ToolStripMenuItem CheckAllItem;
        private System.Windows.Forms.ToolStripMenuItem UncheckAllItem;
    }
}
