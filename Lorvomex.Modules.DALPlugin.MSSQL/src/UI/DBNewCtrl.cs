/*
 * Hosts the fields for creating a new database: a server name box, a database name box, and a
 * nested login control whose visibility also decides whether it is validated. The public
 * properties pass straight through to these child controls, so callers read and write the server,
 * name, credentials and integrated-login settings here. Validate first checks the database name
 * through FDatabase.ValidateDbName and reports only the first matching group of errors on the name
 * box. Only if the name passes and the login control is enabled does it defer to that control's
 * own Validate.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Lorvomex.Common.Defs;

using Lorvomex.Common.UI.Controls;

using Lorvomex.Common.DAL;

namespace Lorvomex.Modules.DALPlugin.MSSQL.UI
{
    /// <summary>
    /// Kontrolka do tworzenia nowej bazy danych.
    /// Używana do ustalenia konta oraz ustawienia nadanego bazie.
    /// Kontrola (metoda Validate()) wymaga sprawdzenia nazwy w bazie SQL SERVER
    /// (jak nie ma, pozwala stworzyć nową; jak jest - zgłasza błąd).
    /// </summary>
    public class DBNewCtrl : DaltedorUIControl
    {
        private System.ComponentModel.IContainer components;
        private DaltedorTextBox _textBoxDBName;
        private DaltedorLabel _labelBase;
        private DaltedorLabel _labelServer;
        /// <summary>
        /// Nested login control. ShowDBUserCtrl toggles both its Visible and Enabled state, and
        /// Validate consults it only while it is enabled.
        /// </summary>
        private DBUserCtrl _dbConnParamsCtrl;
        private DBServerCtrl _dbServerDropCtrl;
        /// <summary>
        /// The constructor shows this label in red. Its text is set only through ErrorMessage;
        /// Validate reports through ErrorProvider and does not write here.
        /// </summary>
        private DaltedorLabel _labelErrorMsg;

        public DBNewCtrl()
        {
            this.InitializeComponent();
            // This runs after InitializeComponent because the designer sets MaxLength to 0, which
            // means no limit. The next line replaces that, so the name box takes at most 123
            // characters.
            _labelErrorMsg.ForeColor = Color.Red;
            this._textBoxDBName.MaxLength = 123;
        }

        #region Properties
        /// <summary>
        /// Pokazanie lub ukrycie panelu kontolek zawierającego kontrolki resetowania i zmiany hasła, jako kontroler DBUser
        /// </summary>
        public bool ShowDBUserCtrl
        {
            get { return _dbConnParamsCtrl.Visible; }
            // Visibility and enabled state move together, so hiding the login panel also drops it
            // from the check in Validate.
            set { _dbConnParamsCtrl.Visible = _dbConnParamsCtrl.Enabled = value; }
        }

        /// <summary>
        /// Umożliwienie wpisywania nazwy serwera
        /// </summary>
        public bool EnableServerName
        {
            get { return _dbServerDropCtrl.Enabled; }
            set { _dbServerDropCtrl.Enabled = value; }
        }

        /// <summary>
        /// Umożliwienie logowania się przez Windows NT Auth
        /// </summary>
        public bool EnableIntegrated
        {
            get { return _dbConnParamsCtrl.EnableIntegrated; }
            set { _dbConnParamsCtrl.EnableIntegrated = value; }
        }

        /// <summary>
        /// Nazwa serwera SQL
        /// </summary>
        public string ServerName
        {
            get { return _dbServerDropCtrl.ServerName; }
            set { _dbServerDropCtrl.ServerName = value; }
        }

        /// <summary>
        /// Nazwa bazy danych na serwerze SQL
        /// </summary>
        public string DBName
        {
            get { return _textBoxDBName.Text; }
            set { _textBoxDBName.Text = value; }
        }

        /// <summary>
        /// Logowanie za pomocą uwierzytelnienia systemu Windows NT.
        /// </summary>
        public bool Integrated
        {
            get { return _dbConnParamsCtrl.Integrated; }
            set { _dbConnParamsCtrl.Integrated = value; }
        }

        /// <summary>
        /// Nazwa logowania (użytkownik SQL)
        /// </summary>
        public string User
        {
            get { return _dbConnParamsCtrl.User; }
            set { _dbConnParamsCtrl.User = value; }
        }

        /// <summary>
        /// Hasło logowania
        /// </summary>
        public string Password
        {
            get { return _dbConnParamsCtrl.Password; }
            set { _dbConnParamsCtrl.Password = value; }
        }
        /// <summary>
        /// Komunikat o błędzie
        /// </summary>
        public string ErrorMessage
        {
            get { return _labelErrorMsg.Text; }
            set { _labelErrorMsg.Text = value; }
        }
        #endregion Properties

        #region Validation

        /// <summary>
        /// Walidacja wprowadzonych danych.
        /// </summary>
        public bool Validate()
        {
            // Clears marks left by a previous run so that only the current outcome is shown.
            this.ErrorProvider.Clear();

            // The name is checked as typed, without trimming. The resulting CResult is then
            // searched below by exception type.
            CResult res = new CResult(FDatabase.ValidateDbName(_textBoxDBName.Text, false));
            if (res.Error)
            {
                // Database errors take priority. All their messages are joined with a period and a
                // space (messages A and B give "A. B") and placed on the name box.
                Exception[] errors = res.GetErrors(true, typeof(DatabaseException));
                string errorMessage = string.Empty;
                if (errors != null && errors.Length > 0)
                {
                    foreach (Exception ex in errors)
                    {
                        if (!string.IsNullOrEmpty(errorMessage))
                        {
                            errorMessage += ". ";
                        }
                        errorMessage += ex.Message;
                    }
                    this.ErrorProvider.SetError(_textBoxDBName, errorMessage);
                    return false;
                }

                // Reached only when no database error was found. A parameter validation failure is
                // reported with a fixed message about an empty name, not the exception's own text.
                errors = res.GetErrors(true, typeof(EVRIVIKParametersValidationFailedException));
                if (errors != null && errors.Length > 0)
                {
                    this.ErrorProvider.SetError(_textBoxDBName, "Nazwa bazy danych nie może być pusta");
                    return false;
                }

                // For a duplicate name, only the first exception's message is shown.
                errors = res.GetErrors(true, typeof(DALDuplicatedDBNameException));
                if (errors != null && errors.Length > 0)
                {
                    this.ErrorProvider.SetError(_textBoxDBName, errors[0].Message);
                    return false;
                }
            }

            // Runs only while the login control is enabled, which follows ShowDBUserCtrl. Because
            // the name checks above return early, login errors appear only once the name passes.
            if (_dbConnParamsCtrl.Enabled)
            {
                if (!_dbConnParamsCtrl.Validate())
                {
                    return false;
                }
            }

            return true;
        }
        #endregion Validation

        #region Disposing
        /// <summary>
        /// Disposes the designer's component container before the base class releases the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._textBoxDBName = new Lorvomex.Common.UI.Controls.DaltedorTextBox();
            this._labelBase = new Lorvomex.Common.UI.Controls.DaltedorLabel();
            this._labelServer = new Lorvomex.Common.UI.Controls.DaltedorLabel();
            this._dbServerDropCtrl = new Lorvomex.Modules.DALPlugin.MSSQL.UI.DBServerCtrl();
            this._dbConnParamsCtrl = new Lorvomex.Modules.DALPlugin.MSSQL.UI.DBUserCtrl();
            this._labelErrorMsg = new Lorvomex.Common.UI.Controls.DaltedorLabel();
            ((System.ComponentModel.ISupportInitialize)(this._textBoxDBName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _textBoxDBName
            // 
            this._textBoxDBName.Location = new System.Drawing.Point(118, 45);
            this._textBoxDBName.MaxLength = 0;
            this._textBoxDBName.Name = "_textBoxDBName";
            this._textBoxDBName.PasswordChar = '\0';
            this._textBoxDBName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._textBoxDBName.ReadOnly = false;
            this._textBoxDBName.Size = new System.Drawing.Size(192, 20);
            this._textBoxDBName.TabIndex = 10;
            this._textBoxDBName.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this._textBoxDBName.UseSystemPasswordChar = false;
            // 
            // _labelBase
            // 
            this._labelBase.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this._labelBase.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this._labelBase.Location = new System.Drawing.Point(12, 47);
            this._labelBase.Name = "_labelBase";
            this._labelBase.Size = new System.Drawing.Size(62, 13);
            this._labelBase.TabIndex = 1;
            this._labelBase.Text = "Nazwa bazy:";
            this._labelBase.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _labelServer
            // 
            this._labelServer.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this._labelServer.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this._labelServer.Location = new System.Drawing.Point(12, 13);
            this._labelServer.Name = "_labelServer";
            this._labelServer.Size = new System.Drawing.Size(60, 13);
            this._labelServer.TabIndex = 10;
            this._labelServer.Text = "Serwer SQL:";
            this._labelServer.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _dbServerDropCtrl
            // 
            this._dbServerDropCtrl.DataSupplier = null;
            this._dbServerDropCtrl.EnableDataChange = false;
            this._dbServerDropCtrl.Label = "Label not set";
            this._dbServerDropCtrl.Location = new System.Drawing.Point(118, 12);
            this._dbServerDropCtrl.Margin = new System.Windows.Forms.Padding(5);
            this._dbServerDropCtrl.MaximumSize = new System.Drawing.Size(2048, 2048);
            this._dbServerDropCtrl.Name = "_dbServerDropCtrl";
            this._dbServerDropCtrl.PreferredSize = new System.Drawing.Size(0, 0);
            this._dbServerDropCtrl.ServerName = "";
            this._dbServerDropCtrl.Size = new System.Drawing.Size(192, 24);
            this._dbServerDropCtrl.TabIndex = 5;
            this._dbServerDropCtrl.Verbose = false;
            // 
            // _dbConnParamsCtrl
            // 
            this._dbConnParamsCtrl.AllowEmptyPassword = false;
            this._dbConnParamsCtrl.EnableDataChange = false;
            this._dbConnParamsCtrl.EnableIntegrated = false;
            this._dbConnParamsCtrl.ErrorMessage = "";
            this._dbConnParamsCtrl.Integrated = false;
            this._dbConnParamsCtrl.LabelMain = "Parametry logowania administratora SQL";
            this._dbConnParamsCtrl.Location = new System.Drawing.Point(0, 71);
            this._dbConnParamsCtrl.Margin = new System.Windows.Forms.Padding(5);
            this._dbConnParamsCtrl.MaximumSize = new System.Drawing.Size(2048, 2048);
            this._dbConnParamsCtrl.Name = "_dbConnParamsCtrl";
            this._dbConnParamsCtrl.Password = "";
            this._dbConnParamsCtrl.ShowPasswordRepeat = false;
            this._dbConnParamsCtrl.Size = new System.Drawing.Size(394, 114);
            this._dbConnParamsCtrl.TabIndex = 12;
            this._dbConnParamsCtrl.User = "";
            // 
            // _labelErrorMsg
            // 
            this._labelErrorMsg.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this._labelErrorMsg.Location = new System.Drawing.Point(12, 244);
            this._labelErrorMsg.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this._labelErrorMsg.Name = "_labelErrorMsg";
            this._labelErrorMsg.Size = new System.Drawing.Size(0, 13);
            this._labelErrorMsg.TabIndex = 16;
            this._labelErrorMsg.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // DBNewCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._labelErrorMsg);
            this.Controls.Add(this._dbServerDropCtrl);
            this.Controls.Add(this._labelServer);
            this.Controls.Add(this._labelBase);
            this.Controls.Add(this._textBoxDBName);
            this.Controls.Add(this._dbConnParamsCtrl);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "DBNewCtrl";
            this.Size = new System.Drawing.Size(465, 297);
            this.Controls.SetChildIndex(this._dbConnParamsCtrl, 0);
            this.Controls.SetChildIndex(this._textBoxDBName, 0);
            this.Controls.SetChildIndex(this._labelBase, 0);
            this.Controls.SetChildIndex(this._labelServer, 0);
            this.Controls.SetChildIndex(this._dbServerDropCtrl, 0);
            this.Controls.SetChildIndex(this._labelErrorMsg, 0);
            ((System.ComponentModel.ISupportInitialize)(this._textBoxDBName.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
