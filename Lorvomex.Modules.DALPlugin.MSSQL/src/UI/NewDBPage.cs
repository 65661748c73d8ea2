/*
 * Wizard page for choosing the new database. It owns the NewDBCtrl shown to the user and a
 * non-blinking ErrorProvider, and it moves values between that control and a plugin parameter list
 * assigned from outside. ReadFromPluginParams copies the SQLServer parameter into the control, and
 * SaveToPluginParams writes the entered database name back and asks for a missing database to be
 * created. Summary reports both values, and ProceedToNextPage lets the wizard continue only after
 * validation succeeds.
 */
using System;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.Utils;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.UI.DAL.Interfaces;

namespace Lorvomex.Modules.DALPlugin.MSSQL.UI
{
    public class NewDBPage : IDaltedorWizardPage, ISummaryProviderControl, IDBCreatorPluginParamsControl
    {
        private ErrorProvider errorProvider = null;
        private NewDBCtrl newDBCtrl = null;

        /// <summary>
        /// Set through PluginParameters, and must be set before ReadFromPluginParams or
        /// SaveToPluginParams; otherwise the dereference throws and the exception only ends up in
        /// the result.
        /// </summary>
        private DALPluginParameterHolderList pluginParams = null;
        private Guid pluginGuid = Guid.Empty;

       #region Plik z danymi
        public NewDBPage()
            : base()
        {
            this.errorProvider = new ErrorProvider();
            this.errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            this.newDBCtrl = new NewDBCtrl(this.errorProvider);
            this.SubTitle = "Baza danych";
        }
        #endregion


        #region IDBCreatorPluginParamsControl Members

        public Guid PluginGuid
        {
            set { pluginGuid = value; }
        }

        public DALPluginParameterHolderList PluginParameters
        {
            get
            {
                return pluginParams;
            }
            set
            {
                pluginParams = value;
            }
        }

        public IResult ReadFromPluginParams()
        {
            CResult res = new CResult(Lorvomex.Modules.DALPlugin.MSSQL.Resource.FRes_MSSQLPlugin_SaveConfig);
            try
            {
                // Because NewDBCtrl turns off editing of the server name, the server shown to the
                // user and in Summary is taken from here.
                newDBCtrl.DBNewCtrl.ServerName = pluginParams.GetHoldedStringValue("SQLServer");
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            return res;
        }

        public IResult SaveToPluginParams()
        {
            CResult res = new CResult(Lorvomex.Modules.DALPlugin.MSSQL.Resource.FRes_MSSQLPlugin_SaveConfig);
            try
            {
                pluginParams.HoldOnBoolValue("CreateMisingDB", true);
                // CreateDBAndCompany on the company page reads this Database key back from the
                // parameters it is given.
                pluginParams.HoldOnStringValue("Database", newDBCtrl.DBNewCtrl.DBName);
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            return res;
        }
        #endregion

        #region ISummaryProviderControl
        public string Summary
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                // Example: server SRV1 and database db1 give three lines: this header, then " - "
                // with the resource label and value for the server, and the same for the database.
                sb.AppendLine("Baza danych");
                sb.AppendLine(" - " + Lorvomex.Modules.DALPlugin.MSSQL.Resource.DBSummary_Server + ": " + newDBCtrl.DBNewCtrl.ServerName);
                sb.AppendLine(" - " + Lorvomex.Modules.DALPlugin.MSSQL.Resource.DBSummary_Database + ": " + newDBCtrl.DBNewCtrl.DBName);

                return sb.ToString();
            }
        }
        #endregion

        #region IDaltedorWizardPage Members
        /// <summary>
        /// Walidacja wszystkich kontrolek
        /// </summary>
        /// <returns></returns>
        public IResult Validate(out bool valid)
        {
            CResult res = new CResult(Lorvomex.Modules.DALPlugin.MSSQL.Resource.FRes_MSSQLPlugin_Validate);
            valid = true;

            if (this.newDBCtrl != null)
            {
                // valid takes the control's verdict and replaces the initial true.
                res.Add(newDBCtrl.Validate(out valid));
            }


            return res;
        }

        public IResult ProceedToNextPage(out bool cancel)
        {
            CResult res = new CResult("ProceedToNextPage");
            // cancel starts true, so an error result blocks the page change; otherwise validity
            // decides, and for example valid false gives cancel true.
            cancel = true;
            bool valid;
            res.Add(Validate(out valid));
            if (res.Error)
            {
                return res;
            }
            cancel = !valid;
            return res;
        }



        public DaltedorUIControl Control
        {
            get { return this.newDBCtrl; }
        }

        public string SubTitle { get; private set; }

        public ErrorProvider ErrorProvider
        {
            get { return this.errorProvider; }
        }

        #endregion
    }
}
