/*
 * Wraps a single text box for the server name and keeps that name trimmed on both read and write.
 * Each text change marks the data as changed and raises OnServerName with a flag saying whether
 * the name points at an Azure SQL host, judged by a substring test. Change tracking counts only
 * while EnableDataChange is true, and turning it off clears the flag. Validate rejects an empty or
 * blank name, and CheckErrorRefersToServerName turns an exception naming the SQLServer parameter
 * into a warning on this control.
 */
using System;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;
using System.Drawing;
using Lorvomex.Common.DAL;

namespace Lorvomex.Modules.DALPlugin.MSSQL.UI
{
    /// <summary>
    /// Carries the Azure flag that DBServerCtrl computes on each server name change.
    /// </summary>
    public class ServerNamePassEventArgs : EventArgs
    {
        public bool IsAzure { get; }

        public ServerNamePassEventArgs(bool isAzure)
        {
            this.IsAzure = isAzure;
        }
    }
    /// <summary>
    /// Kontrolka wyboru lub wpisania nazwy serwera
    /// </summary>
    public class DBServerCtrl : DaltedorUIControl
    {
        #region fields
        /// <summary>
        /// Zmienna przechowująca informację o tym, czy dane zostały zmienione (w przypadku gdy EnableDataChange jest ustawione na true
        /// </summary>
        private bool dataChanged = false;
        /// <summary>
        /// Gate for change tracking. While it is false, IsDataChanged returns false no matter what
        /// was edited.
        /// </summary>
        private bool enableDataChange = false;
        private System.ComponentModel.IContainer components;
        private DaltedorTextBox serverTextBox;
        #endregion fields

        #region events
        /// <summary>
        /// Raised on every text change, not only when the Azure state flips.
        /// </summary>
        public event EventHandler<ServerNamePassEventArgs> OnServerName;
        #endregion events

        #region .ctor
        /// <summary>
        /// Konstruktor
        /// </summary>
        public DBServerCtrl()
        {
            this.InitializeComponent();
            // Hooked after InitializeComponent, so only edits made after construction set the
            // change flag and raise the event.
            this.serverTextBox.TextChanged += this.serverTextBox_TextChanged;

            ChangesCancelStyle = ChangesCancelConfirmationStyle.AskForLeaveEditableDataAndCancelOperation;
        }
        #endregion .ctor

        #region properties
        /// <summary>
        /// Nazwa serwera
        /// </summary>
        public string ServerName
        {
            get { return serverTextBox.Text.Trim(); }
            // The value must not be null, since Trim is called on it. Spaces around the name are
            // dropped before it is stored.
            set { this.serverTextBox.Text = value.Trim(); }
        }

        /// <summary>
        /// Ukrywanie nazwy serwera w polu tekstowym (znaki maskowane)
        /// </summary>
        public bool IsServerNameHidden
        {
            get { return serverTextBox.UseSystemPasswordChar; }
            set { serverTextBox.UseSystemPasswordChar = value; }
        }

        /// <summary>
        /// Flaga potrzebna do śledzenia, czy zmieniono nazwę serwera
        /// </summary>
        public bool EnableDataChange
        {
            get
            {
                return this.enableDataChange;
            }
            set
            {
                if (!value)
                {
                    // Clearing here means that re-enabling starts from an unchanged state instead
                    // of carrying over edits made while tracking was off.
                    this.dataChanged = false;
                }

                this.enableDataChange = value;
            }
        }
        #endregion properties

        #region public methods
        public bool Validate()
        {
            bool res = true;

            this.ErrorProvider.Clear();
            // ServerName is already trimmed, so a name made only of spaces also fails.
            if (string.IsNullOrEmpty(ServerName?.Trim()))
            {
                this.ErrorProvider.SetError(this, "Błędna nazwa serwera");
                res = false;
            }

            return res;
        }

        public IResult CheckErrorRefersToServerName(DALPluginParameterIncorrectException ex, out bool valid)
        {
            // The result always carries the validation heading, but a warning is added only for a
            // server name error. The out flag gives the verdict.
            CResult res = new CResult(Resource.FRes_MSSQLPlugin_Validate);
            // Only the exact parameter name SQLServer counts. Any other or missing name leaves
            // valid true and adds no warning to the result.
            if ((ex != null) &&
                !string.IsNullOrWhiteSpace(ex.ParamName) &&
                (ex.ParamName == "SQLServer"))
            {
                this.ErrorProvider.SetError(this, Resource.WrongServerName);
                //nie jest to critical, bo pierwszy test z nową nazwą serwera przechodzi, dopiero drugi po wciśnięciu "OK" rzuca wyjątek
                res.Add(new ObjectValidationWarning(Resource.WrongServerName, ex.ParamName));
                valid = false;
            }
            else
            {
                valid = true;
            }
            return res;
        }
        #endregion public methods

        #region protected methods
        /// <summary>
        /// Metoda służąca do sprawdzania zmian danych
        /// </summary>
        /// <param name="isChangedParams">Parametry informujące co ma być brane pod uwagę podczas sprawdzania zmiany danych</param>
        public override bool IsDataChanged(IsDataChangedParameters isChangedParams)
        {
            // When tracking is off, && skips everything and returns false. When it is on, the
            // non-short-circuit | still runs the base check even if the local flag is already set.
            return this.enableDataChange && (this.dataChanged | base.IsDataChanged(isChangedParams));
        }
        #endregion protected methods

        #region private methods
        /// <summary>
        /// Metoda realizująca zdarzenie, mająca na celu zmianę informacji o zaistnieniu zmian w danych
        /// </summary>
        private void serverTextBox_TextChanged(object sender, EventArgs e)
        {
            // Set even while tracking is off. IsDataChanged masks it in that case, and setting
            // EnableDataChange to false resets it.
            this.dataChanged = true;
            var server = this.serverTextBox.Text;
            // Case-insensitive match anywhere in the text: "srv.database.windows.net" gives true,
            // "localhost\SQL" gives false.
            var isAzure = server.ToLower().Contains("database.windows.net");
            this.OnServerName?.Invoke(this, new ServerNamePassEventArgs(isAzure));
        }
        #endregion private methods

        #region Disposing
        /// <summary>
        /// Disposes the designer's component container, if one exists, before the base class
        /// releases the rest.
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
        /// Besides the text box, this sizes the bar dock controls inherited from the base class to
        /// match the control's 197 by 24 area.
        /// </summary>
        private void InitializeComponent()
        {
            this.serverTextBox = new Lorvomex.Common.UI.Controls.DaltedorTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverTextBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.Size = new System.Drawing.Size(197, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 24);
            this.barDockControlBottom.Size = new System.Drawing.Size(197, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 24);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.Location = new System.Drawing.Point(197, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 24);
            // 
            // serverTextBox
            // 
            this.serverTextBox.AllowDrop = true;
            this.serverTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.serverTextBox.Location = new System.Drawing.Point(0, 0);
            this.serverTextBox.MaxLength = 0;
            this.serverTextBox.Name = "serverTextBox";
            this.serverTextBox.PasswordChar = '\0';
            this.serverTextBox.ReadOnly = false;
            this.serverTextBox.Size = new System.Drawing.Size(197, 20);
            this.serverTextBox.TabIndex = 0;
            this.serverTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.serverTextBox.UseSystemPasswordChar = false;
            // 
            // DBServerCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.serverTextBox);
            this.Name = "DBServerCtrl";
            this.Size = new System.Drawing.Size(197, 24);
            this.Controls.SetChildIndex(this.barDockControlTop, 0);
            this.Controls.SetChildIndex(this.barDockControlBottom, 0);
            this.Controls.SetChildIndex(this.barDockControlRight, 0);
            this.Controls.SetChildIndex(this.barDockControlLeft, 0);
            this.Controls.SetChildIndex(this.serverTextBox, 0);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverTextBox.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
