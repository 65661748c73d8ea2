namespace Lorvomex.Modules.DALPlugin.MSSQL.UI
{
    partial class SecureDBUserCtrl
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
            this.daltedorPanelLabelMain = new Lorvomex.Common.UI.Controls.DaltedorPanel();
            this.labelMain = new Lorvomex.Common.UI.Controls.DaltedorLabel();
            this.daltedorPanelAuthorization = new Lorvomex.Common.UI.Controls.DaltedorPanel();
            this.radioSQL = new Lorvomex.Common.UI.Controls.DaltedorRadioButton();
            this.radioWindows = new Lorvomex.Common.UI.Controls.DaltedorRadioButton();
            this.daltedorPanelLabelSQLAuth = new Lorvomex.Common.UI.Controls.DaltedorPanel();
            this.labelSQLAuth = new Lorvomex.Common.UI.Controls.DaltedorLabel();
            this.daltedorPanelUser = new Lorvomex.Common.UI.Controls.DaltedorPanel();
            this.textBoxUser = new Lorvomex.Common.UI.Controls.DaltedorTextBox();
            this.labelUser = new Lorvomex.Common.UI.Controls.DaltedorLabel();
            this.daltedorPanelPassword = new Lorvomex.Common.UI.Controls.DaltedorPanel();
            this.textBoxPassword = new Lorvomex.Common.UI.Controls.DaltedorTextBox();
            this.labelPassword = new Lorvomex.Common.UI.Controls.DaltedorLabel();
            this.daltedorPanelCurrentPassword = new Lorvomex.Common.UI.Controls.DaltedorPanel();
            this.labelCurrentPassword = new Lorvomex.Common.UI.Controls.DaltedorLabel();
            this.textBoxCurrentPassword = new Lorvomex.Common.UI.Controls.DaltedorTextBox();
            this.daltedorPanelError = new Lorvomex.Common.UI.Controls.DaltedorPanel();
            this.labelErrorMsg = new Lorvomex.Common.UI.Controls.DaltedorLabel();
            this.flowLayoutPanel = new Lorvomex.Common.UI.Controls.DaltedorFlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.daltedorPanelLabelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.daltedorPanelLabelMain)).BeginInit();
            this.daltedorPanelAuthorization.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.daltedorPanelAuthorization)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioSQL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioWindows.Properties)).BeginInit();
            this.daltedorPanelLabelSQLAuth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.daltedorPanelLabelSQLAuth)).BeginInit();
            this.daltedorPanelUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.daltedorPanelUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxUser.Properties)).BeginInit();
            this.daltedorPanelPassword.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.daltedorPanelPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPassword.Properties)).BeginInit();
            this.daltedorPanelCurrentPassword.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.daltedorPanelCurrentPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxCurrentPassword.Properties)).BeginInit();
            this.daltedorPanelError.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.daltedorPanelError)).BeginInit();
            this.flowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // daltedorPanelLabelMain
            // 
            this.daltedorPanelLabelMain.AutoSize = true;
            this.daltedorPanelLabelMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.daltedorPanelLabelMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.daltedorPanelLabelMain.Controls.Add(this.labelMain);
            this.daltedorPanelLabelMain.Location = new System.Drawing.Point(3, 3);
            this.daltedorPanelLabelMain.Name = "daltedorPanelLabelMain";
            this.daltedorPanelLabelMain.Size = new System.Drawing.Size(191, 31);
            this.daltedorPanelLabelMain.TabIndex = 1;
            this.daltedorPanelLabelMain.UseDisabledStatePainter = false;
            // 
            // labelMain
            // 
            this.labelMain.Appearance.Options.UseTextOptions = true;
            this.labelMain.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelMain.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelMain.Location = new System.Drawing.Point(3, 3);
            this.labelMain.Name = "labelMain";
            this.labelMain.Padding = new System.Windows.Forms.Padding(0, 6, 0, 6);
            this.labelMain.Size = new System.Drawing.Size(185, 25);
            this.labelMain.TabIndex = 0;
            this.labelMain.Text = "Parametry logowania użytkownika SQL";
            this.labelMain.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // daltedorPanelAuthorization
            // 
            this.daltedorPanelAuthorization.AutoSize = true;
            this.daltedorPanelAuthorization.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.daltedorPanelAuthorization.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.daltedorPanelAuthorization.Controls.Add(this.radioSQL);
            this.daltedorPanelAuthorization.Controls.Add(this.radioWindows);
            this.daltedorPanelAuthorization.Location = new System.Drawing.Point(3, 77);
            this.daltedorPanelAuthorization.MaximumSize = new System.Drawing.Size(0, 54);
            this.daltedorPanelAuthorization.MinimumSize = new System.Drawing.Size(0, 54);
            this.daltedorPanelAuthorization.Name = "daltedorPanelAuthorization";
            this.daltedorPanelAuthorization.Size = new System.Drawing.Size(188, 54);
            this.daltedorPanelAuthorization.TabIndex = 3;
            this.daltedorPanelAuthorization.UseDisabledStatePainter = false;
            // 
            // radioSQL
            // 
            this.radioSQL.Cursor = System.Windows.Forms.Cursors.Default;
            this.radioSQL.EditValue = true;
            this.radioSQL.Location = new System.Drawing.Point(12, 27);
            this.radioSQL.Name = "radioSQL";
            this.radioSQL.Properties.Caption = "Uwierzytelnianie SQL";
            this.radioSQL.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioSQL.Size = new System.Drawing.Size(173, 19);
            this.radioSQL.TabIndex = 1;
            this.radioSQL.Click += new System.EventHandler(this._radioSQL_Click);
            this.radioSQL.KeyDown += new System.Windows.Forms.KeyEventHandler(this._radioSQL_KeyDown);
            // 
            // radioWindows
            // 
            this.radioWindows.Cursor = System.Windows.Forms.Cursors.Default;
            this.radioWindows.Location = new System.Drawing.Point(12, 6);
            this.radioWindows.Name = "radioWindows";
            this.radioWindows.Properties.Caption = "Uwierzytelnianie Windows";
            this.radioWindows.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioWindows.Size = new System.Drawing.Size(173, 19);
            this.radioWindows.TabIndex = 0;
            this.radioWindows.Click += new System.EventHandler(this._radioWindows_Click);
            this.radioWindows.KeyDown += new System.Windows.Forms.KeyEventHandler(this._radioWindows_KeyDown);
            // 
            // daltedorPanelLabelSQLAuth
            // 
            this.daltedorPanelLabelSQLAuth.AutoSize = true;
            this.daltedorPanelLabelSQLAuth.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.daltedorPanelLabelSQLAuth.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.daltedorPanelLabelSQLAuth.Controls.Add(this.labelSQLAuth);
            this.daltedorPanelLabelSQLAuth.Location = new System.Drawing.Point(3, 40);
            this.daltedorPanelLabelSQLAuth.Name = "daltedorPanelLabelSQLAuth";
            this.daltedorPanelLabelSQLAuth.Size = new System.Drawing.Size(125, 31);
            this.daltedorPanelLabelSQLAuth.TabIndex = 2;
            this.daltedorPanelLabelSQLAuth.UseDisabledStatePainter = false;
            // 
            // labelSQLAuth
            // 
            this.labelSQLAuth.Appearance.Options.UseTextOptions = true;
            this.labelSQLAuth.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelSQLAuth.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelSQLAuth.Location = new System.Drawing.Point(12, 9);
            this.labelSQLAuth.Margin = new System.Windows.Forms.Padding(9);
            this.labelSQLAuth.Name = "labelSQLAuth";
            this.labelSQLAuth.Size = new System.Drawing.Size(104, 13);
            this.labelSQLAuth.TabIndex = 0;
            this.labelSQLAuth.Text = "Uwierzytelnianie SQL:";
            this.labelSQLAuth.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // daltedorPanelUser
            // 
            this.daltedorPanelUser.AutoSize = true;
            this.daltedorPanelUser.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.daltedorPanelUser.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.daltedorPanelUser.Controls.Add(this.textBoxUser);
            this.daltedorPanelUser.Controls.Add(this.labelUser);
            this.daltedorPanelUser.Location = new System.Drawing.Point(3, 137);
            this.daltedorPanelUser.Name = "daltedorPanelUser";
            this.daltedorPanelUser.Size = new System.Drawing.Size(340, 27);
            this.daltedorPanelUser.TabIndex = 4;
            this.daltedorPanelUser.UseDisabledStatePainter = false;
            // 
            // textBoxUser
            // 
            this.textBoxUser.Location = new System.Drawing.Point(118, 4);
            this.textBoxUser.Margin = new System.Windows.Forms.Padding(3, 3, 30, 3);
            this.textBoxUser.MaxLength = 0;
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.PasswordChar = '\0';
            this.textBoxUser.Properties.Appearance.Options.UseTextOptions = true;
            this.textBoxUser.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.textBoxUser.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.textBoxUser.Size = new System.Drawing.Size(192, 20);
            this.textBoxUser.TabIndex = 1;
            this.textBoxUser.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxUser.UseSystemPasswordChar = false;
            // 
            // labelUser
            // 
            this.labelUser.Appearance.Options.UseTextOptions = true;
            this.labelUser.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelUser.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelUser.Location = new System.Drawing.Point(54, 7);
            this.labelUser.Name = "labelUser";
            this.labelUser.Size = new System.Drawing.Size(58, 13);
            this.labelUser.TabIndex = 0;
            this.labelUser.Text = "Użytkownik:";
            this.labelUser.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // daltedorPanelPassword
            // 
            this.daltedorPanelPassword.AutoSize = true;
            this.daltedorPanelPassword.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.daltedorPanelPassword.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.daltedorPanelPassword.Controls.Add(this.textBoxPassword);
            this.daltedorPanelPassword.Controls.Add(this.labelPassword);
            this.daltedorPanelPassword.Location = new System.Drawing.Point(3, 203);
            this.daltedorPanelPassword.Name = "daltedorPanelPassword";
            this.daltedorPanelPassword.Size = new System.Drawing.Size(340, 27);
            this.daltedorPanelPassword.TabIndex = 6;
            this.daltedorPanelPassword.UseDisabledStatePainter = false;
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(118, 4);
            this.textBoxPassword.Margin = new System.Windows.Forms.Padding(3, 3, 30, 3);
            this.textBoxPassword.MaxLength = 0;
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '\0';
            this.textBoxPassword.Properties.Appearance.Options.UseTextOptions = true;
            this.textBoxPassword.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.textBoxPassword.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.textBoxPassword.Properties.UseSystemPasswordChar = true;
            this.textBoxPassword.Size = new System.Drawing.Size(192, 20);
            this.textBoxPassword.TabIndex = 1;
            this.textBoxPassword.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxPassword.UseSystemPasswordChar = true;
            // 
            // labelPassword
            // 
            this.labelPassword.Appearance.Options.UseTextOptions = true;
            this.labelPassword.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelPassword.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelPassword.Location = new System.Drawing.Point(81, 7);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(31, 13);
            this.labelPassword.TabIndex = 0;
            this.labelPassword.Text = "Hasło:";
            this.labelPassword.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // daltedorPanelCurrentPassword
            // 
            this.daltedorPanelCurrentPassword.AutoSize = true;
            this.daltedorPanelCurrentPassword.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.daltedorPanelCurrentPassword.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.daltedorPanelCurrentPassword.Controls.Add(this.labelCurrentPassword);
            this.daltedorPanelCurrentPassword.Controls.Add(this.textBoxCurrentPassword);
            this.daltedorPanelCurrentPassword.Location = new System.Drawing.Point(3, 170);
            this.daltedorPanelCurrentPassword.MaximumSize = new System.Drawing.Size(0, 27);
            this.daltedorPanelCurrentPassword.MinimumSize = new System.Drawing.Size(0, 27);
            this.daltedorPanelCurrentPassword.Name = "daltedorPanelCurrentPassword";
            this.daltedorPanelCurrentPassword.Size = new System.Drawing.Size(340, 27);
            this.daltedorPanelCurrentPassword.TabIndex = 5;
            this.daltedorPanelCurrentPassword.UseDisabledStatePainter = false;
            // 
            // labelCurrentPassword
            // 
            this.labelCurrentPassword.Appearance.Options.UseTextOptions = true;
            this.labelCurrentPassword.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelCurrentPassword.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelCurrentPassword.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelCurrentPassword.Location = new System.Drawing.Point(12, 7);
            this.labelCurrentPassword.Name = "labelCurrentPassword";
            this.labelCurrentPassword.Size = new System.Drawing.Size(100, 17);
            this.labelCurrentPassword.TabIndex = 1;
            this.labelCurrentPassword.Text = "Aktualne hasło:";
            this.labelCurrentPassword.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBoxCurrentPassword
            // 
            this.textBoxCurrentPassword.Location = new System.Drawing.Point(118, 4);
            this.textBoxCurrentPassword.Margin = new System.Windows.Forms.Padding(3, 3, 30, 3);
            this.textBoxCurrentPassword.MaxLength = 0;
            this.textBoxCurrentPassword.Name = "textBoxCurrentPassword";
            this.textBoxCurrentPassword.PasswordChar = '\0';
            this.textBoxCurrentPassword.Properties.Appearance.Options.UseTextOptions = true;
            this.textBoxCurrentPassword.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.textBoxCurrentPassword.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.textBoxCurrentPassword.Properties.UseSystemPasswordChar = true;
            this.textBoxCurrentPassword.Size = new System.Drawing.Size(192, 20);
            this.textBoxCurrentPassword.TabIndex = 0;
            this.textBoxCurrentPassword.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxCurrentPassword.ToolTip = "Wprowadź aktualne hasło, aby potwierdzić zmiany";
            this.textBoxCurrentPassword.UseSystemPasswordChar = true;
            // 
            // daltedorPanelError
            // 
            this.daltedorPanelError.AutoSize = true;
            this.daltedorPanelError.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.daltedorPanelError.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.daltedorPanelError.Controls.Add(this.labelErrorMsg);
            this.daltedorPanelError.Location = new System.Drawing.Point(3, 236);
            this.daltedorPanelError.Name = "daltedorPanelError";
            this.daltedorPanelError.Size = new System.Drawing.Size(90, 31);
            this.daltedorPanelError.TabIndex = 0;
            this.daltedorPanelError.UseDisabledStatePainter = false;
            // 
            // labelErrorMsg
            // 
            this.labelErrorMsg.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelErrorMsg.Appearance.Options.UseForeColor = true;
            this.labelErrorMsg.Appearance.Options.UseTextOptions = true;
            this.labelErrorMsg.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelErrorMsg.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelErrorMsg.Location = new System.Drawing.Point(12, 9);
            this.labelErrorMsg.Margin = new System.Windows.Forms.Padding(9);
            this.labelErrorMsg.Name = "labelErrorMsg";
            this.labelErrorMsg.Size = new System.Drawing.Size(69, 13);
            this.labelErrorMsg.TabIndex = 0;
            this.labelErrorMsg.Text = "Error message";
            this.labelErrorMsg.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.AutoSize = true;
            this.flowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel.Controls.Add(this.daltedorPanelLabelMain);
            this.flowLayoutPanel.Controls.Add(this.daltedorPanelLabelSQLAuth);
            this.flowLayoutPanel.Controls.Add(this.daltedorPanelAuthorization);
            this.flowLayoutPanel.Controls.Add(this.daltedorPanelUser);
            this.flowLayoutPanel.Controls.Add(this.daltedorPanelCurrentPassword);
            this.flowLayoutPanel.Controls.Add(this.daltedorPanelPassword);
            this.flowLayoutPanel.Controls.Add(this.daltedorPanelError);
            this.flowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Size = new System.Drawing.Size(346, 270);
            this.flowLayoutPanel.TabIndex = 0;
            // 
            // SecureDBUserCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.flowLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(100, 100);
            this.Name = "SecureDBUserCtrl";
            this.Size = new System.Drawing.Size(349, 273);

            this.Controls.SetChildIndex(this.flowLayoutPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.daltedorPanelLabelMain.ResumeLayout(false);
            this.daltedorPanelLabelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.daltedorPanelLabelMain)).EndInit();
            this.daltedorPanelAuthorization.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.daltedorPanelAuthorization)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioSQL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioWindows.Properties)).EndInit();
            this.daltedorPanelLabelSQLAuth.ResumeLayout(false);
            this.daltedorPanelLabelSQLAuth.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.daltedorPanelLabelSQLAuth)).EndInit();
            this.daltedorPanelUser.ResumeLayout(false);
            this.daltedorPanelUser.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.daltedorPanelUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxUser.Properties)).EndInit();
            this.daltedorPanelPassword.ResumeLayout(false);
            this.daltedorPanelPassword.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.daltedorPanelPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPassword.Properties)).EndInit();
            this.daltedorPanelCurrentPassword.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.daltedorPanelCurrentPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxCurrentPassword.Properties)).EndInit();
            this.daltedorPanelError.ResumeLayout(false);
            this.daltedorPanelError.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.daltedorPanelError)).EndInit();
            this.flowLayoutPanel.ResumeLayout(false);
            this.flowLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        
        private Common.UI.Controls.DaltedorPanel daltedorPanelLabelMain;
        private Common.UI.Controls.DaltedorLabel labelMain;
        private Common.UI.Controls.DaltedorPanel daltedorPanelAuthorization;
        private Common.UI.Controls.DaltedorRadioButton radioSQL;
        private Common.UI.Controls.DaltedorRadioButton radioWindows;
        private Common.UI.Controls.DaltedorPanel daltedorPanelLabelSQLAuth;
        private Common.UI.Controls.DaltedorLabel labelSQLAuth;
        private Common.UI.Controls.DaltedorPanel daltedorPanelUser;
        private Common.UI.Controls.DaltedorTextBox textBoxUser;
        private Common.UI.Controls.DaltedorLabel labelUser;
        private Common.UI.Controls.DaltedorPanel daltedorPanelPassword;
        private Common.UI.Controls.DaltedorTextBox textBoxPassword;
        private Common.UI.Controls.DaltedorLabel labelPassword;
        private Common.UI.Controls.DaltedorPanel daltedorPanelCurrentPassword;
        private Common.UI.Controls.DaltedorLabel labelCurrentPassword;
        private Common.UI.Controls.DaltedorTextBox textBoxCurrentPassword;
        private Common.UI.Controls.DaltedorPanel daltedorPanelError;
        private Common.UI.Controls.DaltedorLabel labelErrorMsg;
        private Common.UI.Controls.DaltedorFlowLayoutPanel flowLayoutPanel;
    }
}
