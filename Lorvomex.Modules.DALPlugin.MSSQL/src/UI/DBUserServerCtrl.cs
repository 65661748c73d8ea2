/*
 * Collects the SQL Server name and the credentials of an account allowed to create the database,
 * by combining a server picker (DBServerCtrl) with a user and password control (DBUserCtrl) and
 * exposing their values as pass-through properties. The public constructor subscribes to the
 * picker's OnServerName event; each time it fires, the user control switches to cloud mode with
 * integrated login turned off when the server is Azure, and the same event args are passed on
 * through OnServerNamePass. On load the server name is prefilled from the company-adding trace
 * when one is returned.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.Utils;
using Lorvomex.Common.DAL;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.DAL;
using Lorvomex.Common.DAL.UI;

namespace Lorvomex.Modules.DALPlugin.MSSQL.UI
{
    public class DBUserServerCtrl : DaltedorUIControl
    {
        /// <summary>
        /// Backing field for IsAccountCreator; the setter keeps it equal to
        /// userCtrl.IsAccountCreator.
        /// </summary>
        private bool _isAccountCreator;

        /// <summary>
        /// Public delegate field, raised again with the picker's event args from ServerNameChanged;
        /// it is null while nobody has subscribed.
        /// </summary>
        public EventHandler<ServerNamePassEventArgs> OnServerNamePass;

        private System.ComponentModel.IContainer components;
        private Lorvomex.Common.UI.Controls.DaltedorPanel panel;
        private Lorvomex.Common.UI.Controls.DaltedorLabel labelServer;
        private DBServerCtrl dbServerDropCtrl;
        private DBUserCtrl userCtrl;
        private Lorvomex.Common.UI.Controls.DaltedorGroupBox groupBoxServer;
        private Lorvomex.Common.UI.Controls.DaltedorGroupBox groupBoxUser;

        public bool IsAccountCreator
        {
            get { return _isAccountCreator; }
            set
            {
                _isAccountCreator = value;
                // Pushes the flag down to the user control, which exists once a constructor has
                // run InitializeComponent.
                this.userCtrl.IsAccountCreator = value;
            }
        }

        #region Konstruktory
        /// <summary>
        /// Konstruktor domyœlny, wymagany przez Designera.
        /// </summary>
        private DBUserServerCtrl() : base()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Turns off change-cancel confirmation for both this control and the server picker.
            this.dbServerDropCtrl.ChangesCancelStyle = ChangesCancelConfirmationStyle.Disabled;
            this.ChangesCancelStyle = ChangesCancelConfirmationStyle.Disabled;
        }

        public DBUserServerCtrl(ErrorProvider errorProvider)
            : base()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // gdy dropctrl zosttanie pobrane, by sprawdziæ dostêpne serwery SQL
            dbServerDropCtrl.OnServerName += new EventHandler<ServerNamePassEventArgs>(ServerNameChanged);
            this.dbServerDropCtrl.ChangesCancelStyle = ChangesCancelConfirmationStyle.Disabled;
            this.ChangesCancelStyle = ChangesCancelConfirmationStyle.Disabled;
        }

        /// <summary>
        /// Sprawdza czy server SQL jest w chmurze
        /// </summary>
        private void ServerNameChanged(object sender, ServerNamePassEventArgs e)
        {
            // Example: an Azure server gives IsCloudDb true and EnableIntegrated false; any other
            // server turns integrated login back on, so switching servers back and forth keeps
            // both settings consistent.
            this.userCtrl.IsCloudDb = e.IsAzure;
            this.userCtrl.EnableIntegrated = !e.IsAzure;
            //pass server name event args above suplied by DBServerDropCtrl
            if (this.OnServerNamePass != null)
                OnServerNamePass(this, e);

        }


        protected override void OnLoad(EventArgs e)
        {
            var res = new CResult("Ładowanie danych kontrolki do podawania serwera SQL, loginu i hasła użytkownika, który ma utworzyć nową bazę danych i firmę");
            base.OnLoad(e);
            Common.Subjects.Company.ICompanyAddingTrace companyAddingTrace;

            // The server name is copied only when the call succeeded and a trace came back;
            // otherwise the picker keeps its current value.
            res.AddAndVerify(Common.Subjects.Company.FCompany.GetCompanyAddingTrace(out companyAddingTrace));
            if (res && companyAddingTrace != null)
                this.ServerName = companyAddingTrace.ServerName;


        }
        #endregion


        public DBServerCtrl DBServerDropCtrl
        {
            get { return this.dbServerDropCtrl; }
        }

        /// <summary>
        /// Reads and writes go straight to the picker; like the properties below, this holds no
        /// state of its own.
        /// </summary>
        public string ServerName
        {
            get { return this.dbServerDropCtrl.ServerName; }
            set { this.dbServerDropCtrl.ServerName = value; }
        }

        public string Username
        {
            get { return this.userCtrl.User; }
            set { this.userCtrl.User = value; }
        }

        public string Password
        {
            get { return this.userCtrl.Password; }
            set { this.userCtrl.Password = value; }
        }

        public bool Integrated
        {
            get { return this.userCtrl.Integrated; }
            set { this.userCtrl.Integrated = value; }
        }

        public string GroupBoxServerLabel
        {
            get { return this.groupBoxServer.Text; }
            set { this.groupBoxServer.Text = value; }
        }

        public string GroupBoxUserLabel
        {
            get { return this.groupBoxUser.Text; }
            set { this.groupBoxUser.Text = value; }
        }

        public IResult Validate(out bool valid)
        {
            CResult res = new CResult(Lorvomex.Modules.DALPlugin.MSSQL.Resource.FRes_MSSQLPlugin_Validate);
            valid = true;
            try
            {
                // The non-short-circuit & still runs userCtrl.Validate after the server check
                // fails, so both children report their errors; valid ends true only if both return
                // true.
                valid = valid & dbServerDropCtrl.Validate();
                valid = valid & userCtrl.Validate();
            }
            catch (Exception ex)
            {
                // An exception is recorded in the result rather than thrown; valid keeps the value
                // it had before the failing call.
                res.Add(ex);
            }
            return res;
        }

        public IResult CheckErrorRefersToUserName(DALPluginParameterIncorrectException ex, out bool valid)
        {
            return this.userCtrl.CheckErrorRefersToUserName(ex, out valid);
        }

        public IResult CheckErrorRefersToServerName(DALPluginParameterIncorrectException ex, out bool valid)
        {
            // Server-side counterpart of the method above; it asks the picker instead of the user
            // control.
            return this.dbServerDropCtrl.CheckErrorRefersToServerName(ex, out valid);
        }


		#region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel = new Lorvomex.Common.UI.Controls.DaltedorPanel();
            this.userCtrl = new DBUserCtrl();
            this.labelServer = new Lorvomex.Common.UI.Controls.DaltedorLabel();
            this.groupBoxServer = new Lorvomex.Common.UI.Controls.DaltedorGroupBox();
            this.dbServerDropCtrl = new Lorvomex.Modules.DALPlugin.MSSQL.UI.DBServerCtrl();
            this.groupBoxUser = new Lorvomex.Common.UI.Controls.DaltedorGroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.panel)).BeginInit();
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxServer)).BeginInit();
            this.groupBoxServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxUser)).BeginInit();
            this.groupBoxUser.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel.Controls.Add(this.userCtrl);
            this.panel.Location = new System.Drawing.Point(6, 35);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(392, 133);
            this.panel.TabIndex = 0;
            // 
            // userCtrl
            // 
            this.userCtrl.AllowEmptyPassword = false;
            this.userCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userCtrl.EnableDataChange = false;
            this.userCtrl.EnableIntegrated = true;
            this.userCtrl.ErrorMessage = "";
            this.userCtrl.Integrated = false;
            this.userCtrl.LabelMain = "";
            this.userCtrl.Location = new System.Drawing.Point(0, 0);
            this.userCtrl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.userCtrl.MaximumSize = new System.Drawing.Size(2048, 2048);
            this.userCtrl.Name = "userCtrl";
            this.userCtrl.Password = "";
            this.userCtrl.ShowPasswordRepeat = false;
            this.userCtrl.Size = new System.Drawing.Size(392, 133);
            this.userCtrl.TabIndex = 2;
            this.userCtrl.User = "";
            // 
            // labelServer
            // 
            this.labelServer.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelServer.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelServer.Location = new System.Drawing.Point(22, 24);
            this.labelServer.Name = "labelServer";
            this.labelServer.Size = new System.Drawing.Size(78, 13);
            this.labelServer.TabIndex = 0;
            this.labelServer.Text = "Nazwa serwera:";
            this.labelServer.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // groupBoxServer
            // 
            this.groupBoxServer.Controls.Add(this.labelServer);
            this.groupBoxServer.Controls.Add(this.dbServerDropCtrl);
            this.groupBoxServer.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxServer.Location = new System.Drawing.Point(0, 0);
            this.groupBoxServer.Name = "groupBoxServer";
            this.groupBoxServer.Size = new System.Drawing.Size(416, 55);
            this.groupBoxServer.TabIndex = 3;
            this.groupBoxServer.Text = "Proszę podać nazwę serwera, na którym ma zostać utworzona baza danych";
            // 
            // dbServerDropCtrl
            // 
            this.dbServerDropCtrl.DataSupplier = null;
            this.dbServerDropCtrl.EnableDataChange = false;
            this.dbServerDropCtrl.Label = "Label not set";
            this.dbServerDropCtrl.Location = new System.Drawing.Point(125, 23);
            this.dbServerDropCtrl.Margin = new System.Windows.Forms.Padding(5);
            this.dbServerDropCtrl.MaximumSize = new System.Drawing.Size(2048, 2048);
            this.dbServerDropCtrl.Name = "dbServerDropCtrl";
            this.dbServerDropCtrl.PreferredSize = new System.Drawing.Size(0, 0);
            this.dbServerDropCtrl.ServerName = "";
            this.dbServerDropCtrl.Size = new System.Drawing.Size(192, 24);
            this.dbServerDropCtrl.TabIndex = 1;
            this.dbServerDropCtrl.Verbose = true;
            // 
            // groupBoxUser
            // 
            this.groupBoxUser.Controls.Add(this.panel);
            this.groupBoxUser.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxUser.Location = new System.Drawing.Point(0, 55);
            this.groupBoxUser.Name = "groupBoxUser";
            this.groupBoxUser.Size = new System.Drawing.Size(416, 171);
            this.groupBoxUser.TabIndex = 4;
            this.groupBoxUser.Text = "Proszę podać login i hasło użytkownika posiadającego uprawnienia\r\nna serwerze do utworzenia bazy danych i loginów";
            // 
            // DBUserServerCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxUser);
            this.Controls.Add(this.groupBoxServer);
            this.Name = "DBUserServerCtrl";
            this.Size = new System.Drawing.Size(416, 236);
            this.Controls.SetChildIndex(this.groupBoxServer, 0);
            this.Controls.SetChildIndex(this.groupBoxUser, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panel)).EndInit();
            this.panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxServer)).EndInit();
            this.groupBoxServer.ResumeLayout(false);
            this.groupBoxServer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxUser)).EndInit();
            this.groupBoxUser.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
    }
}
