namespace Lorvomex.Modules.DALPlugin.MSSQL.UI
{
    partial class DBExistingCtrl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            this.labelBase = new Lorvomex.Common.UI.Controls.DaltedorLabel();
            this.dbDropCtrl = new Lorvomex.Common.UI.Controls.DaltedorComboBox();
            this.labelErrorMsg = new Lorvomex.Common.UI.Controls.DaltedorLabel();
            this.daltedorDBTextBox = new Lorvomex.Common.UI.Controls.DaltedorTextBox();
            this.SuspendLayout();
            // 
            // labelBase
            // 
            this.labelBase.Location = new System.Drawing.Point(11, 6);
            this.labelBase.Name = "labelBase";
            this.labelBase.Size = new System.Drawing.Size(74, 23);
            this.labelBase.TabIndex = 1;
            this.labelBase.Text = "Nazwa bazy:";
            this.labelBase.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // dbDropCtrl
            // 
            this.dbDropCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dbDropCtrl.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.dbDropCtrl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dbDropCtrl.FormattingEnabled = true;
            this.dbDropCtrl.InformAboutColorSchemeChange = true;
            this.dbDropCtrl.Location = new System.Drawing.Point(91, 3);
            this.dbDropCtrl.Name = "dbDropCtrl";
            this.dbDropCtrl.ShowFocusByColor = true;
            this.dbDropCtrl.Size = new System.Drawing.Size(235, 21);
            this.dbDropCtrl.TabIndex = 14;
            // 
            // labelErrorMsg
            // 
            this.labelErrorMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelErrorMsg.AutoSize = true;
            this.labelErrorMsg.Location = new System.Drawing.Point(7, 47);
            this.labelErrorMsg.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelErrorMsg.Name = "labelErrorMsg";
            this.labelErrorMsg.Size = new System.Drawing.Size(0, 13);
            this.labelErrorMsg.TabIndex = 15;
            // 
            // daltedorDBTextBox
            // 
            this.daltedorDBTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.daltedorDBTextBox.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.daltedorDBTextBox.Location = new System.Drawing.Point(91, 3);
            this.daltedorDBTextBox.Name = "daltedorDBTextBox";
            this.daltedorDBTextBox.Size = new System.Drawing.Size(235, 20);
            this.daltedorDBTextBox.TabIndex = 14;
            // 
            // DBExistingCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dbDropCtrl);
            this.Controls.Add(this.labelBase);
            this.Controls.Add(this.labelErrorMsg);
            this.Controls.Add(this.daltedorDBTextBox);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "DBExistingCtrl";
            this.Size = new System.Drawing.Size(349, 32);
            this.Verbose = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected Common.UI.Controls.DaltedorLabel labelBase;
        protected Common.UI.Controls.DaltedorComboBox dbDropCtrl;
        protected Common.UI.Controls.DaltedorLabel labelErrorMsg;
        protected Common.UI.Controls.DaltedorTextBox daltedorDBTextBox;
    }
}
