/*
 * Final wizard page showing what was attached: the SQL server and database of the main DAL plugin,
 * the company's name, NIP and Regon, and the modules. The wizard calls ShowSummaryOfAttached each
 * time the page is entered. Validate and ProceedToNextPage never block, so the page only reports.
 */
using System.Text;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Subjects.Company;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.UI.DAL.Attach;

namespace Lorvomex.Modules.DALPlugin.MSSQL.UI
{
    /// <summary>Page to show summary of database attach process</summary>
    class AttachedDBSummaryPage : IDaltedorWizardPage, IAttachedDBSummaryProvider
    {
        /// <summary>Summary control</summary>
        AttachedDBSummaryCtrl ctrl;
        /// <summary>Error provider required to implement IDaltedorWizardPage</summary>
        ErrorProvider errorProvider;

        /// <summary>
        /// Constructor
        /// </summary>
        public AttachedDBSummaryPage()
        {
            errorProvider = new ErrorProvider();
            ctrl = new AttachedDBSummaryCtrl();
            ctrl.Dock = DockStyle.Fill;
            
            //SubTitle of Wizard page
            SubTitle = "Dołączanie firmy zakończyło się powodzeniem";
        }
        /// <summary>
        /// Control to be places in wizard
        /// </summary>
        public DaltedorUIControl Control
        {
            get
            {
                return ctrl;
            }
        }
        /// <summary>Title of page</summary>
        public string SubTitle
        {
            get;
            private set;
        }
        /// <summary>Implementation of IDaltedorWizardPage ErrorProvider</summary>
        public ErrorProvider ErrorProvider
        {
            get 
            {
                return errorProvider;
            }

        }
        /// <summary>Implementation of IDaltedorWizardPage Validate</summary>
        /// <param name="valid">Return value of control validation</param>
        /// <returns>Result of validation</returns>
        public IResult Validate(out bool valid)
        {
            CResult theResult = new CResult("Dołączanie firmy (podsumowanie) - walidacja");

            // Always valid, since the page takes no input.
            valid = true;

            return theResult;
        }

        /// <summary>Implementation of IDaltedorWizardPage ProceedToNextPage</summary>
        /// <param name="cancel">Value returned by transition to next page</param>
        /// <returns></returns>
        public IResult ProceedToNextPage(out bool cancel)
        {

            CResult theResult = new CResult("Dołączanie firmy (podsumowanie) - dalej");

            cancel = false;

            return theResult;
        }

        /// <summary>Summary of created database</summary>
        public void ShowSummaryOfAttached()
        {
            IDALPluginRegistrationInfo modPlugRegInfo;
            // The registration lookup seeds theResult, so a failure here also suppresses the
            // database and company sections below; the modules are still loaded.
            CResult theResult = new CResult( FDALPlugin.GetMainPluginRegistrationInfo(out modPlugRegInfo));
            
            string firmName;
            string NIP;
            string Regon;
            
            theResult.Check(FCompany.GetCompanyNameNipAndRegon(out firmName, out NIP, out Regon));

            if (theResult.Success)
            {
                // The database section needs the main plugin's runtime registration id to fetch
                // its current parameters; if either lookup yields null, DBInfo keeps its previous
                // value.
                if (modPlugRegInfo != null)
                {
                    DALPluginParameterHolderList mhPluginParams;
                    theResult.Check(FDALPlugin.GetCurrentParameters(modPlugRegInfo.RuntimeRegUId, out mhPluginParams));
                    if(mhPluginParams != null)
                    {
                        //Database's info
                        StringBuilder dbInfoBldr = new StringBuilder();
                        // Reads the values stored under "SQLServer" and "Database", the latter
                        // being the key ExistingDBPage.SaveToPluginParams writes. For example,
                        // values S and D give "Serwer SQL: S" and "Baza danych: D" on two lines.
                        dbInfoBldr.AppendFormat("Serwer SQL: {0}\r\nBaza danych: {1}",
                            mhPluginParams.GetHoldedStringValue("SQLServer"),
                            mhPluginParams.GetHoldedStringValue("Database"));
                        ctrl.DBInfo = dbInfoBldr.ToString();
                    }
                }
                //Company's info
                if (!(string.IsNullOrWhiteSpace(firmName) && string.IsNullOrWhiteSpace(NIP) && string.IsNullOrWhiteSpace(Regon)))
                {
                    StringBuilder cmpnyBldr = new StringBuilder();
                    cmpnyBldr.AppendFormat("Nazwa firmy: {0}\r\nNIP: {1}\r\nRegon: {2}", firmName, NIP, Regon);
                    ctrl.CompanyInfo = cmpnyBldr.ToString();
                }
            }

            //Modules' info
            theResult.Add(ctrl.LoadModules());
        }
    }
}
