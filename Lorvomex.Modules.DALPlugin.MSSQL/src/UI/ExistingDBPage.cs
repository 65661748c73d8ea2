using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.UI.DAL.Interfaces;

namespace Lorvomex.Modules.DALPlugin.MSSQL.UI
{
    /// <summary>Control do edycji istniejacej bazy danych w oparciu o parametry plugina</summary>
    public class ExistingDBPage : IDaltedorWizardPage, IDBCreatorPluginParamsControl
    {
        /// <summary>Parametry serwera i bazy jako DALPluginParameterHolderList</summary>
        DALPluginParameterHolderList pluginParameters;
        /// <summary>Kontrolka na bledy</summary>
        ErrorProvider errorProvider;
        /// <summary>Kontrolka do edycji parametrow bazy danych</summary>
        DBExistingCtrl ctrl;
        /// <summary>Kontrolka do grupowania elementów sterujących</summary>
        DaltedorGroupBox groupBox;
        /// <summary>GUID plugina</summary>
        Guid pluginGuid = Guid.Empty;

        /// <summary>Konstruktor kontrolki</summary>
        public ExistingDBPage()
        {
            // Layout is suspended while the child control is added and sized, then resumed once.
            groupBox = new DaltedorGroupBox();
            groupBox.SuspendLayout();
            groupBox.Text = "Proszę wybrać bazę danych";
            groupBox.Dock = DockStyle.Top;

            errorProvider = new ErrorProvider();
            
            // The control gets this page's ErrorProvider, so its own validation marks fields
            // through the same provider the wizard sees.
            ctrl = new DBExistingCtrl(errorProvider);
            groupBox.Controls.Add(ctrl);
            
            ctrl.Location = new System.Drawing.Point(35, 24);
            ctrl.Size = new Size(370, 32);
            ctrl.DropCtrl.Size = new Size(200, 21);

            groupBox.ResumeLayout();

            SubTitle = "Wybór bazy danych";
        }

        #region IDALPluginParamsControl Members

        /// <summary>Parametry plugina MSSQL</summary>
        public DALPluginParameterHolderList PluginParameters
        {
            get
            {
                return pluginParameters;
            }
            set
            {
                // The same list instance goes to the control, so page and control read and write
                // one parameter set.
                pluginParameters = value;
                ctrl.PluginParameters = value;
            }
        }

        public Guid PluginGuid
        {
            set
            {
                pluginGuid = value;
            }
        }
        /// <summary>Odczyt parametrów zawartych w DALPluginParameterHolderList do elementów sterujących</summary>
        /// <returns>Rezultat odczytu</returns>
        public IResult ReadFromPluginParams()
        {
            CResult theResult = new CResult("ReadFromPluginParams");

            // The wizard calls this on every entry to the page, after it has assigned the shared
            // parameters. The list therefore follows the server chosen on the earlier page.
            theResult.Check(ctrl.LoadDatabases());

            return theResult;
        }
        /// <summary>Zapis parametrów z elementów sterujących do DALPluginParameterHolderList</summary>
        /// <returns>Rezultat zapisu</returns>
        public IResult SaveToPluginParams()
        {
            // Only the Database key is written. PluginParameters must be assigned before this
            // runs.
            pluginParameters.HoldOnStringValue("Database", ctrl.DBName);

            return new CResult("SaveToPluginParams");
        }
        /// <summary>Walidacja zawartości parametrów wejściowych</summary>
        /// <param name="valid">Wynik sprawdzenia poprawności danych (true - poprawne, false - niepoprawne)</param>
        /// <returns>Rezultat walidacji (Success=true, Failure=false)</returns>
        public IResult Validate(out bool valid)
        {
            CResult theResult = new CResult("Validate");

            // The returned result is always a success. The outcome of the check comes back only
            // through valid.
            valid = ctrl.Validate().Success;

            return theResult;
        }

        /// <summary>Allows the logic to validate user input on the input page and block user from proceeding to the next page if parameters are incorrect.</summary>
        /// <param name="cancel">value that determines whether the wizard should proceed to the next form or not</param>
        /// <returns>IResult, holding error message in case of problems</returns>
        public IResult ProceedToNextPage(out bool cancel)
        {
            CResult theResult = new CResult("ProceedToNextPage");
            cancel = false;
            bool isValid = true;
            //Propagacja parametrów
            theResult.Add(FDALPlugin.SetPluginParameters(pluginGuid, pluginParameters));
            theResult.Check(DALFInitialization.PropagatePluginsParameters());
            //Klient bez konieczności weryfikacji na serwerze (ta jest w dołączniu firmy)
            if (theResult.Success == true)
            {
                theResult.Add(Validate(out isValid));
            }
            else
            {
                isValid = false;
            }
            cancel = !isValid;

            return theResult;
        }
        #endregion
        #region IDaltedorWizardPage Members
        /// <summary>Kontrolka właściwa</summary>
        public DaltedorUIControl Control
        {
            get { return ctrl; }
        }
        /// <summary>Tytmuł</summary>
        public string SubTitle
        {
            get;
            private set;
        }

        /// <summary>Obsługa błędów kontrolki</summary>
        public ErrorProvider ErrorProvider
        {
            get
            {
                return errorProvider;
            }
        }
        #endregion
    }
}
