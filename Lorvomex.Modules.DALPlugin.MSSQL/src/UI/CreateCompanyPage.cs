using System;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.Utils;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.UI.DAL;
using System.Data.SqlClient;
using Lorvomex.Common.UI.DAL.Interfaces;

namespace Lorvomex.Modules.DALPlugin.MSSQL.UI
{
    /// <summary>
    /// Last wizard page: it shows progress and hands creation to whoever subscribes to
    /// CreateCompany.
    /// </summary>
    public class CreateCompanyPage : IDaltedorWizardPage, ICreateCompanyControl
    {
        private ErrorProvider errorProvider = null;
        // wyœwietla progress zak³adania firmy
        private CompanyProgressCtrl ccCtrl = null;

        #region Zak³adanie firmy
        public CreateCompanyPage()
        {
            this.errorProvider = new ErrorProvider();
            this.errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            this.ccCtrl = new CompanyProgressCtrl();
            this.SubTitle = "Zakładanie nowej firmy";
        }
        #endregion

        #region ICreateCompanyForm Members

        /// <summary>
        /// Zak³ada firmê
        /// </summary>
        /// <param name="pluginGuid"></param>
        /// <param name="pluginParams"></param>
        /// <param name="companyShortName"></param>
        /// <param name="cyvetroAdminName"></param>
        /// <param name="cyvetroAdminPwd"></param>
        /// <param name="cyvetroAdminIntegrated"></param>
        /// <returns></returns>
        public IResult CreateDBAndCompany(Guid pluginGuid, DALPluginParameterHolderList pluginParams, string companyShortName, string cyvetroAdminName, string cyvetroAdminPwd, bool cyvetroAdminIntegrated)
        {
            CResult res = new CResult("CreateDBAndCompany");
            // wczytanie bazowych parametrów wtyczki
            DALPluginParameterHolderList ph;
            // Starts from the plugin's stored parameters, so settings not chosen in the wizard
            // keep their configured values.
            res.Check(FDALPlugin.GetCurrentParameters(pluginGuid, out ph));
            // baza bierze siê z parametrów dostarczonych z wizarda tworzenia firmy, nie z ustawieñ w pliku Config!
            ph.HoldOnStringValue("Database", pluginParams.GetHoldedStringValue("Database"));
            // flaga zak³adania baz
            ph.HoldOnBoolValue("CreateMisingDB", true);
            // inne parametry s¹ ustawiane w tym formatce, zak³adamy firmê
            if ((res.Success) && (CreateCompany != null))
            {
                // The wizard's own pluginParams go along with the merged ph, so the handler sees
                // both sets.
                res.Check(CreateCompany(ph, pluginParams, companyShortName, cyvetroAdminName, cyvetroAdminPwd, cyvetroAdminIntegrated));
            }
            return res;
        }
        public event CreateDBAndCompanyHander CreateCompany;
        #endregion

        #region IDaltedorWizardPage Members

        public DaltedorUIControl Control
        {
            get { return ccCtrl; }
        }

        public string SubTitle { get; private set; }

        /// <summary>
        /// Always valid: this page has no input of its own to check.
        /// </summary>
        public IResult Validate(out bool valid)
        {
            CResult res = new CResult("Zakładanie nowej firmy - walidacja");
            valid = true;
            return res;
        }

        /// <summary>
        /// Nie potrzebujê ju¿ ¿adnych informacji z logowania SQL.
        /// </summary>
        /// <param name="cancel"></param>
        /// <returns></returns>
        public IResult ProceedToNextPage(out bool cancel)
        {
            CResult res = new CResult("Zakładanie nowej firmy");
            cancel = false;
            return res;
        }

        public ErrorProvider ErrorProvider
        {
            get { return this.errorProvider; }
        }

        #endregion
    }
}
