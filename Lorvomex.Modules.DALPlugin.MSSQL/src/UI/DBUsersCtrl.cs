/*
 * Wraps one DBUserCtrl with a choice between an existing and a new database user, and keeps the
 * inner control in step with that choice. Choosing the new user shows the password-repeat field,
 * marks the inner control as the account creator and switches integrated login off. Choosing the
 * existing user allows integrated login again only when CanEnableIntegrated permits it. Validate
 * delegates to the inner control and records any exception in the returned result.
 */
using System;
using System.Windows.Forms;

using Lorvomex.Common.Defs;

using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Modules.DALPlugin.MSSQL.UI
{
    public partial class DBUsersCtrl : DaltedorUIControl
    {
        private bool canEnableIntegrated;

        public DBUserCtrl DBUserCtrl
        {
            get { return dbUserCtrl; }
        }

        public DBUsersCtrl(ErrorProvider errorProvider) : base()
        {
            InitializeComponent();

            this.Verbose = false;
            this.radioExistingUser.Checked = true;
            this.radioNewUser.Checked = false;
            this.dbUserCtrl.ShowPasswordRepeat = this.radioNewUser.Checked;
            // canEnableIntegrated still has its default false here, so integrated login starts
            // disabled until CanEnableIntegrated is set.
            dbUserCtrl.EnableIntegrated = canEnableIntegrated;
        }

        public bool ExistingUser
        {
            get { return radioExistingUser.Checked; }
            set 
            {
                radioExistingUser.Checked = value;
            }
        }

        public bool NewUserEnabled
        {
            get { return radioNewUser.Enabled; }
            set 
            {
                radioNewUser.Enabled = value;
                // When the new-user option is disabled, the panel holding both radio buttons gets
                // a tooltip giving the reason; enabling the option passes null instead.
                string tipMessage = value ? null : "Brak uprawnień do utworzenia nowego loginu";
                this.groupBoxUserNewOrExisting.ToolTipController.SetToolTip(panelFor2Checks, tipMessage);
            }
        }

        /// <summary>
        /// Turning this on re-enables integrated login only while "new user" is not selected.
        /// </summary>
        public bool CanEnableIntegrated
        {
            get { return canEnableIntegrated; }
            set 
            {
                canEnableIntegrated = value;
                this.SuspendLayout();
                dbUserCtrl.EnableIntegrated = canEnableIntegrated && !this.radioNewUser.Checked;
                this.ResumeLayout();
            }
        }

        public string Title
        {
            set { groupBoxAll.Text = value; }
        }

        public string SubTitle
        {
            set { groupBoxUserNewOrExisting.Text = value; }
        }
        public void SetIsCloudDb(bool isCloudDb)
        {
            this.DBUserCtrl.IsCloudDb = isCloudDb;
        }
        private void radioNewUser_StateChanged(object sender, EventArgs e)
        {
            dbUserCtrl.ShowPasswordRepeat = this.radioNewUser.Checked;
            // Same rule as the CanEnableIntegrated setter: integrated login is allowed only when
            // permitted and the new-user option is off.
            dbUserCtrl.EnableIntegrated = canEnableIntegrated ? !this.radioNewUser.Checked : false;
            this.DBUserCtrl.IsAccountCreator = this.radioNewUser.Checked;
        }

        public IResult Validate(out bool valid)
        {
            CResult res = new CResult("Validate");
            valid = true;
            try
            {
                // If the inner validation throws, valid keeps its initial true and the exception
                // is recorded in res instead.
                valid = valid && dbUserCtrl.Validate();
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }
    }
}
