namespace PrilaDex.LorvomexDataCollector.Client.UI
{
    partial class XFormRow
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctrlMain = new System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();
            // 
            // ctrlMain
            // 
            this.ctrlMain.ColumnCount = 1;
            this.ctrlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ctrlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlMain.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.ctrlMain.Location = new System.Drawing.Point(2, 2);
            this.ctrlMain.Margin = new System.Windows.Forms.Padding(0);
            this.ctrlMain.Name = "ctrlMain";
            this.ctrlMain.Padding = new System.Windows.Forms.Padding(2);
            this.ctrlMain.RowCount = 1;
            this.ctrlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ctrlMain.Size = new System.Drawing.Size(17, 7);
            this.ctrlMain.TabIndex = 0;
            // 
            // XFormRow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ctrlMain);
            this.Name = "XFormRow";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Size = new System.Drawing.Size(21, 11);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel ctrlMain;
    }
}
