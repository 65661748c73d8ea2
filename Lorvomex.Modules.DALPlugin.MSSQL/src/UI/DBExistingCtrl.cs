/*
 * Lets the user give the name of an existing database, either by picking it from a drop-down list
 * or by typing it into a text box; one flag decides which of the two is shown. DBName reads and
 * writes whichever control the flag selects, so the flag has to be set before the name is used.
 * LoadDatabases fills the drop-down from the server's database list, and the two validation
 * methods report problems through the error provider passed in at construction.
 */
using System;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.DAL;
using Lorvomex.Common.UI.DAL.Interfaces;
using Lorvomex.Common.Resources;
using Lorvomex.Common.UI;

namespace Lorvomex.Modules.DALPlugin.MSSQL.UI
{
    public partial class DBExistingCtrl : DaltedorUIControl
    {
        /// <summary>
        /// Starts as false, so the drop-down is the control shown until a caller changes the flag.
        /// </summary>
        private bool showTextBoxInsteadOfDrop = false;
        /// <summary>
        /// Czy wyświetlać dropListę czy zwykłe textbox
        /// </summary>
        public bool ShowTextBoxInsteadOfDrop 
        { 
            get
            {
                return showTextBoxInsteadOfDrop;
            }
            // Both visibilities are set together, so exactly one of the two controls is visible
            // after each assignment.
            set
            {
                showTextBoxInsteadOfDrop = value;
                dbDropCtrl.Visible = !this.showTextBoxInsteadOfDrop;
                daltedorDBTextBox.Visible = this.showTextBoxInsteadOfDrop;
            }
        }
        
        private DALPluginParameterHolderList pluginParameters;

        /// <summary>
        /// Creates its own ErrorProvider; the other constructor lets a host supply one to share.
        /// </summary>
        public DBExistingCtrl()
            : this(new ErrorProvider())
        {
        }

        public DBExistingCtrl(ErrorProvider errorProvider) : base()
        {
            this.errorProvider = errorProvider;

            // Visibility can only be applied after InitializeComponent creates the children. The
            // designer puts both at the same location, so without it they would overlap.
            InitializeComponent();
            
            dbDropCtrl.Visible = !this.showTextBoxInsteadOfDrop;
            daltedorDBTextBox.Visible = this.showTextBoxInsteadOfDrop;
            
            labelErrorMsg.ForeColor = System.Drawing.Color.Red;
        }

        /// <summary>
        /// Reads from the visible control, so in drop-down mode this is the combo's text, not a
        /// typed value.
        /// </summary>
        public string DBName
        {
            get {
                if (this.showTextBoxInsteadOfDrop)
                {
                    return this.daltedorDBTextBox.Text;
                }
                else
                {
                    return dbDropCtrl.Text;
                }                
            }
            set
            {
                if (this.showTextBoxInsteadOfDrop)
                {
                    this.daltedorDBTextBox.Text = value;
                }
                else
                {
                    // A value equal to a loaded item is selected by its index. Strings compare
                    // case-sensitively, so "Demo" does not select an item "demo" and falls through
                    // to setting Text.
                    if (dbDropCtrl.Items.Contains(value))
                    {
                        dbDropCtrl.SelectedIndex = dbDropCtrl.Items.IndexOf(value);
                    }
                    else
                    {
                        dbDropCtrl.Text = value;
                    }
                }                                
            }
        }

        public DaltedorComboBox DropCtrl
        {
            get { return dbDropCtrl; }
        }

        public DALPluginParameterHolderList PluginParameters
        {
            get { return this.pluginParameters; }
            set { this.pluginParameters = value; }
        }

        
        /// <summary>
        /// Runs the database version check. On failure it gathers a message and sets it as an error
        /// on the drop-down, then returns the same result the caller must inspect.
        /// </summary>
        public CResult Validate()
        {
            CResult result = new CResult(Resource.FRes_MSSQLPlugin_Validate);

            //sprawdź, czy strony zgadzają się wersje modułów i baza ma dobry kod wersji
            result.Check(FDatabase.CheckCanWorkOnSageSystemDatabase());

            if (result.Error)
            {
                string errorMsg;
                // Messages from errors of these two exception types go one per line. Only when
                // there are none does it fall back to user-info texts joined with "\n".
                var versionException = result.GetErrors(true, typeof(ModulesVersionsException), typeof(DatabaseException));
                if (versionException != null && versionException.Length > 0)
                {
                    var sb = new System.Text.StringBuilder();
                    foreach (var ex in versionException)
                    {
                        sb.AppendLine(ex.Message);
                    }
                    errorMsg = sb.ToString();
                }
                else
                    errorMsg = string.Join("\n", result.GetUsersInfos(string.Empty));
                
                // The message ends with a line naming the database as read through DBName.
                errorProvider.SetError(dbDropCtrl, errorMsg + string.Format("\nBaza danych '{0}' nie może być dołączona.", this.DBName));
                return result;
            }
            return result;
        }

        /// <summary>
        /// Clears every error on the provider first, so messages left from Validate disappear. The
        /// only check is that a name is present, and its error goes on the visible control.
        /// </summary>
        public bool ValidateControls()
        {
            bool valid = true;

            errorProvider.Clear();
            //sprawdzenie kontrolek

            Control ctrl;

            if (this.showTextBoxInsteadOfDrop)
                ctrl = daltedorDBTextBox;
            else
                ctrl = dbDropCtrl;

            if (string.IsNullOrEmpty(this.DBName))
            {
                errorProvider.SetError(ctrl, "Nazwa bazy danych nie została podana");
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Rebuilds the drop-down from the server list. The finally block restores the cursor even
        /// if the query throws.
        /// </summary>
        public IResult LoadDatabases()
        {
            CResult toReturn = new CResult("Ładowanie listy baz danych");
            try
            {

                this.Cursor = Cursors.WaitCursor;
                // The list is cleared before the query, so a failed load leaves it empty.
                dbDropCtrl.Items.Clear();
                if (errorProvider != null)
                    errorProvider.Clear();

                System.Collections.Generic.List<string> dbNames;
                toReturn.Check(FDatabase.GetServerDatabasesForApplication(out dbNames));
                if (toReturn.Success)
                {
                    labelErrorMsg.Text = string.Empty;
                    // Sorted with the default string comparer, so names appear alphabetically.
                    dbNames.Sort();
                    dbDropCtrl.Items.AddRange(dbNames.ToArray());
                    if (dbDropCtrl.Items.Count > 0)
                    {
                        // With a held "Database" value, the current text is kept only if it
                        // exactly matches a loaded item; otherwise the first item is selected.
                        // Example: items ["A","B"] with text "B" keeps "B", while text "C"
                        // switches to "A".
                        if (!string.IsNullOrEmpty(this.pluginParameters.GetHoldedStringValue("Database")))
                        {
                            if (dbDropCtrl.FindStringExact(dbDropCtrl.Text) < 0)
                                dbDropCtrl.SelectedIndex = 0;
                        }
                        else
                        {
                            dbDropCtrl.SelectedIndex = 0;
                        }
                    }
                    else
                    {
                        // An empty server list leaves nothing selected and clears the text.
                        dbDropCtrl.Text = "";
                    }
                }
                else
                {
                    // On failure the result is shown to the user and also returned to the caller.
                    UserInteraction.ShowResult(Resource.GetDatabases_MessageTitle, toReturn);
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            return toReturn;
        }

        #region DaltedorUIControl Members
        /// <summary>
        /// Nothing is loaded from parameters here; the name comes from LoadDatabases or the DBName
        /// setter.
        /// </summary>
        protected override void OnLoadParameters()
        {

        }
        #endregion
    }
}
