namespace Lorvomex.Modules.DALPlugin.MSSQL.UI
{
    partial class DBUsersCtrl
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
            this.dbUserCtrl = new Lorvomex.Modules.DALPlugin.MSSQL.UI.DBUserCtrl();
            this.groupBoxAll = new Lorvomex.Common.UI.Controls.DaltedorGroupBox();
            this.panelUserNewOrExisting = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBoxUserNewOrExisting = new Lorvomex.Common.UI.Controls.DaltedorGroupBox();
            this.panelFor2Checks = new System.Windows.Forms.FlowLayoutPanel();
            this.radioExistingUser = new Lorvomex.Common.UI.Controls.DaltedorRadioButton();
            this.radioNewUser = new Lorvomex.Common.UI.Controls.DaltedorRadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxAll)).BeginInit();
            this.groupBoxAll.SuspendLayout();
            this.panelUserNewOrExisting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxUserNewOrExisting)).BeginInit();
            this.groupBoxUserNewOrExisting.SuspendLayout();
            this.panelFor2Checks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioExistingUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioNewUser.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // dbUserCtrl
            // 
            this.dbUserCtrl.AllowEmptyPassword = false;
            this.dbUserCtrl.AutoSize = true;
            this.dbUserCtrl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.dbUserCtrl.Dock = System.Windows.Forms.DockStyle.Top;
            this.dbUserCtrl.EnableDataChange = false;
            this.dbUserCtrl.EnableIntegrated = true;
            this.dbUserCtrl.ErrorMessage = "";
            this.dbUserCtrl.Integrated = false;
            this.dbUserCtrl.LabelMain = "";
            this.dbUserCtrl.Location = new System.Drawing.Point(2, 94);
            this.dbUserCtrl.Margin = new System.Windows.Forms.Padding(4);
            this.dbUserCtrl.Name = "dbUserCtrl";
            this.dbUserCtrl.Password = "";
            this.dbUserCtrl.ShowPasswordRepeat = true;
            this.dbUserCtrl.Size = new System.Drawing.Size(361, 162);
            this.dbUserCtrl.TabIndex = 0;
            this.dbUserCtrl.User = "";
            // 
            // groupBoxAll
            // 
            this.groupBoxAll.AutoSize = true;
            this.groupBoxAll.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxAll.Controls.Add(this.dbUserCtrl);
            this.groupBoxAll.Controls.Add(this.panelUserNewOrExisting);
            this.groupBoxAll.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxAll.Location = new System.Drawing.Point(0, 0);
            this.groupBoxAll.Name = "groupBoxAll";
            this.groupBoxAll.Size = new System.Drawing.Size(365, 258);
            this.groupBoxAll.TabIndex = 4;
            this.groupBoxAll.Text = "Proszę podać parametry logowania administratora bazy danych";
            // 
            // panelUserNewOrExisting
            // 
            this.panelUserNewOrExisting.AutoSize = true;
            this.panelUserNewOrExisting.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelUserNewOrExisting.Controls.Add(this.groupBoxUserNewOrExisting);
            this.panelUserNewOrExisting.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelUserNewOrExisting.Location = new System.Drawing.Point(2, 20);
            this.panelUserNewOrExisting.Name = "panelUserNewOrExisting";
            this.panelUserNewOrExisting.Size = new System.Drawing.Size(361, 74);
            this.panelUserNewOrExisting.TabIndex = 1;
            // 
            // groupBoxUserNewOrExisting
            // 
            this.groupBoxUserNewOrExisting.AutoSize = true;
            this.groupBoxUserNewOrExisting.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxUserNewOrExisting.Controls.Add(this.panelFor2Checks);
            this.groupBoxUserNewOrExisting.Location = new System.Drawing.Point(10, 10);
            this.groupBoxUserNewOrExisting.Margin = new System.Windows.Forms.Padding(10);
            this.groupBoxUserNewOrExisting.Name = "groupBoxUserNewOrExisting";
            this.groupBoxUserNewOrExisting.Size = new System.Drawing.Size(204, 54);
            this.groupBoxUserNewOrExisting.TabIndex = 6;
            this.groupBoxUserNewOrExisting.Text = "Administrator bazy danych";
            // 
            // panelFor2Checks
            // 
            this.panelFor2Checks.AutoSize = true;
            this.panelFor2Checks.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelFor2Checks.Controls.Add(this.radioExistingUser);
            this.panelFor2Checks.Controls.Add(this.radioNewUser);
            this.panelFor2Checks.Location = new System.Drawing.Point(4, 22);
            this.panelFor2Checks.Margin = new System.Windows.Forms.Padding(0);
            this.panelFor2Checks.Name = "panelFor2Checks";
            this.panelFor2Checks.Size = new System.Drawing.Size(196, 29);
            this.panelFor2Checks.TabIndex = 6;
            // 
            // radioExistingUser
            // 
            this.radioExistingUser.EditValue = true;
            this.radioExistingUser.Location = new System.Drawing.Point(5, 5);
            this.radioExistingUser.Margin = new System.Windows.Forms.Padding(5);
            this.radioExistingUser.Name = "radioExistingUser";
            this.radioExistingUser.Properties.Caption = "Istniejący";
            this.radioExistingUser.Size = new System.Drawing.Size(105, 19);
            this.radioExistingUser.TabIndex = 4;
            // 
            // radioNewUser
            // 
            this.radioNewUser.Location = new System.Drawing.Point(120, 5);
            this.radioNewUser.Margin = new System.Windows.Forms.Padding(5);
            this.radioNewUser.Name = "radioNewUser";
            this.radioNewUser.Properties.Caption = "Nowy";
            this.radioNewUser.Size = new System.Drawing.Size(71, 19);
            this.radioNewUser.TabIndex = 5;
            this.radioNewUser.StateChanged += new System.EventHandler(this.radioNewUser_StateChanged);
            // 
            // DBUsersCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.groupBoxAll);
            this.MinimumSize = new System.Drawing.Size(100, 100);
            this.Name = "DBUsersCtrl";
            this.Size = new System.Drawing.Size(365, 303);
            this.Controls.SetChildIndex(this.groupBoxAll, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxAll)).EndInit();
            this.groupBoxAll.ResumeLayout(false);
            this.groupBoxAll.PerformLayout();
            this.panelUserNewOrExisting.ResumeLayout(false);
            this.panelUserNewOrExisting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxUserNewOrExisting)).EndInit();
            this.groupBoxUserNewOrExisting.ResumeLayout(false);
            this.groupBoxUserNewOrExisting.PerformLayout();
            this.panelFor2Checks.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioExistingUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioNewUser.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion


        #region Components

        private DBUserCtrl dbUserCtrl;
        private Common.UI.Controls.DaltedorGroupBox groupBoxAll;
        private Common.UI.Controls.DaltedorGroupBox groupBoxUserNewOrExisting;
        private System.Windows.Forms.FlowLayoutPanel panelUserNewOrExisting;
        private Common.UI.Controls.DaltedorRadioButton radioExistingUser;
        private Common.UI.Controls.DaltedorRadioButton radioNewUser;
        private System.Windows.Forms.FlowLayoutPanel panelFor2Checks;
        #endregion
    }
}
