/*
 * Hosts a multi-page wizard that attaches an existing SQL Server database as a company, plus a
 * form that wraps it. OnLoad fetches the plugin's default parameters into one shared list, builds
 * six pages in a fixed order and hands that list to every page that implements a parameter
 * interface. Each Next click saves the current page into the shared list, keeps snapshots for the
 * server-user and attach steps, and records the admin and user account flags. Entering the attach
 * page runs the attach synchronously with those snapshots and flags. Meanwhile
 * AttachingCompanyInProgress lets the wrapping form refuse to close until the attach returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.UI.DAL.Interfaces;

namespace Lorvomex.Modules.DALPlugin.MSSQL.UI
{
    /// <summary>Wizard służący do dołączania istniejącej bazy danych</summary>
    [DaltedorADMHelp(HelpKeyWord = "176270")]
    public class AttachFirmWizard : DaltedorWizardControl
    {
        /// <summary>Guid plugina</summary>
        System.Guid pluginGuid = System.Guid.Empty;
        /// <summary>Guid plugina</summary>
        public System.Guid PluginGuid
        {
            get
            {
                return pluginGuid;
            }
            set
            {
                pluginGuid = value;
            }
        }
        /// <summary>Parametry wspólne całego procesu</summary>
        DALPluginParameterHolderList pluginParameters;
        /// <summary>Wspólne parametry plugina</summary>
        public DALPluginParameterHolderList PluginParameters
        {
            // Null until OnLoad fills it from GetDefaultParameters; after that the same list
            // instance is handed to every parameter page.
            get { return pluginParameters; }
            set { pluginParameters = value; }
        }
        /// <summary>Parametry dla użytkownika serwerowego bazy danych</summary>
        DALPluginParameterHolderList pluginParametersForServerUser;
        /// <summary>Parametry do dołączenia bazy danych</summary>
        DALPluginParameterHolderList pluginParametersForAttachDB;

        /// <summary>
        /// Set in OnNextClick from the FixAlien value of the admin (IsAdmin true) and non-admin
        /// user pages respectively, and passed to AttachDB when the attach page is entered.
        /// </summary>
        bool fixAlienAdmin;
        bool fixAlienUser;

        /// <summary>Flagi została utworzona</summary>
        bool createDBAdmin;
        /// <summary>Flagi została utworzona</summary>
        bool createDBUser;
        /// <summary>Handler to matain that user can't restore all variables from admin page in user page, after chenging server.</summary>
        public System.EventHandler<ServerNamePassEventArgs> OnServerNameChange;
        /// <summary>Konstruktor</summary>
        public AttachFirmWizard()
        {
            InitializeComponent();
            //ustawiając wartość właściwości Verbose na false powodujemy
            //niewyświetlanie okna użytkownika postępu operacji
            Verbose = false;
            // Verbose is assigned above, but AttachFirmWizardForm's designer code assigns Verbose
            // = true to its instance after construction, so inside that form the later value is
            // the one in effect.
            CloseWindowOnUserLogOff = false;
        }

        #region Overrides of DaltedorUIControl
        /// <summary>
        ///	Konstruowanie i ustawianie właściwości stron dialogu kreatora
        /// </summary>
        /// <param name="e">Argumenty zdarzenia zawierające dane dotyczące tego zdarzenia</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            CResult theResult = new CResult("Pobieranie stron wizarda");
            
            // Fills pluginParameters with the plugin's defaults for pluginGuid, so PluginGuid must
            // be set before the control loads.
            theResult.Check(FDALPlugin.GetDefaultParameters(pluginGuid, out pluginParameters));
            
            //strony kreatora
            DBUserServerPage page;
            // This page raises OnServerNameChange; OnServerNameChangeInform forwards it through
            // the wizard's own event to both DBUsersPage instances subscribed below, so they learn
            // of a server change made here.
            page = new DBUserServerPage(true, false);
            page.SetIsAccountCreatorOnUserControl(false);
            page.OnServerNameChange += OnServerNameChangeInform;
            Pages.Add(page);

            // Page order matters: OnSelectedPageChanged starts the attach as soon as the
            // AttachCompanyPage is reached, so every parameter page must come before it and the
            // summary page after it.
            Pages.Add(new ExistingDBPage());

            DBUsersPage page2;
            // The two DBUsersPage instances differ in their first constructor argument;
            // OnNextClick tells them apart by IsAdmin to decide which flag pair each one sets.
            page2 = new DBUsersPage(true, false);
            this.OnServerNameChange += page2.ServerNameChanged;
            Pages.Add(page2);

            DBUsersPage page3;
            page3 = new DBUsersPage(false, false);
            this.OnServerNameChange += page3.ServerNameChanged;
            Pages.Add(page3);

            Pages.Add(new AttachCompanyPage());

            Pages.Add(new AttachedDBSummaryPage());

            //ustawienia kontrolek kreatora
            foreach (IDaltedorWizardPage page4 in Pages)
            {
                // A page implementing both interfaces receives the same guid and list twice, which
                // leaves it in the same state.
                IDBCreatorPluginParamsControl pluginParamsControl = page4 as IDBCreatorPluginParamsControl;
                if (pluginParamsControl != null)
                {
                    pluginParamsControl.PluginGuid = PluginGuid;
                    pluginParamsControl.PluginParameters = pluginParameters;
                }
                IDBUserPluginParamsControl pluginParamsUserControl = page4 as IDBUserPluginParamsControl;
                if (pluginParamsUserControl != null)
                {
                    pluginParamsUserControl.PluginGuid = PluginGuid;
                    pluginParamsUserControl.PluginParameters = pluginParameters;
                }
            }
            
        }
        /// <summary>
        ///	Wykonuje akcje po kliknięciu przycisku Nastepny
        /// </summary>
        /// <param name="e">Argumenty zdarzenia zawierające dane dotyczące tego zdarzenia</param>
        public override void OnNextClick(CancelEventArgs e)
        {
            CResult theResult = new CResult("OnNextClick");
            try
            {
                if (SelectedPage != null)
                {
                    //Check - user dialog page or data should be saved
                    bool cancel = false;

                    //Logic working on page 1 - User page
                    if (SelectedPage is IDBCreatorPluginParamsControl)
                    {
                        //Save data on page
                        theResult.Add(((IDBCreatorPluginParamsControl)SelectedPage).SaveToPluginParams());
                        //If data saved successfully, restore page and plugin parameters as for users page
                        if (theResult.Success == true)
                        {
                            // Kept only if the cumulative result is still successful. The snapshot
                            // is retaken on every Next from such a page, so the latest one is what
                            // AttachDB receives as the server-user parameters.
                            pluginParametersForServerUser = ((IDBCreatorPluginParamsControl)SelectedPage).PluginParameters.Clone();
                        }
                    }
                    //Logic working on page 2 - User page
                    if (SelectedPage is IDBUserPluginParamsControl)
                    {
                        //Same operations as on previous page
                        theResult.Add(((IDBUserPluginParamsControl)SelectedPage).SaveToPluginParams());
                        if (theResult.Success == true)
                        {
                            // Same pattern for the attach parameters. Both DBUsersPage instances
                            // implement this interface, so a Next from either one replaces the
                            // previous snapshot; in forward order the non-admin user page is last.
                            pluginParametersForAttachDB = ((IDBUserPluginParamsControl)SelectedPage).PluginParameters.Clone();
                        }
                    }

                    // The page decides whether navigation is blocked. For ExistingDBPage this also
                    // pushes the parameters to the plugin, propagates them and validates the
                    // chosen database.
                    theResult.Add(SelectedPage.ProceedToNextPage(out cancel));
                    e.Cancel = cancel;

                    if (SelectedPage is IDBUserPluginParamsControl)
                    {
                        IDBUserPluginParamsControl userPluginParams = (IDBUserPluginParamsControl)SelectedPage;

                        // Flags are recorded even when the page cancelled the move. createDB* is
                        // the negation of ExistingUser, e.g. ExistingUser false on the admin page
                        // gives createDBAdmin true.
                        if (userPluginParams.IsAdmin)
                        {
                            fixAlienAdmin = userPluginParams.FixAlien;
                            createDBAdmin = !userPluginParams.ExistingUser;
                        }
                        else
                        {
                            fixAlienUser = userPluginParams.FixAlien;
                            createDBUser = !userPluginParams.ExistingUser;
                        }
                    }

                    // The base class advances only when no page cancelled the move.
                    if (!e.Cancel)
                    {
                        base.OnNextClick(e);
                    }
                }
                else
                {
                    // With no selected page nothing is saved and the base handling runs directly.
                    base.OnNextClick(e);
                }
            }
            catch (Exception ex)
            {
                // An exception is folded into theResult rather than rethrown, so it reaches the
                // dialog below and navigation stays wherever it had got to.
                theResult.Add(ex);
            }
            if (theResult.Success == false)
            {
                // Every failure collected above, including a failed page save, is shown to the
                // user once, at the end.
                UserInteraction.ShowResult(theResult);
            }
        }

        /// <summary>
        /// True only while AttachDB runs inside OnSelectedPageChanged; AttachFirmWizardForm reads
        /// it through AttachingCompanyInProgress to cancel closing during the attach.
        /// </summary>
        bool attachingCompany = false;

        /// <summary>Indicates the process of attaching database is in progress</summary>
        public bool AttachingCompanyInProgress
        {
            get
            {
                return attachingCompany;
            }
        }

        /// <summary>
        /// Wykonuje operacje przy zmianie strony
        /// </summary>
        /// <param name="prevPage">Poprzednia wyświetlana strona</param>
        public override void OnSelectedPageChanged(IDaltedorWizardPage prevPage)
        {
            // Each time a parameter page is entered, it is re-bound to the shared list and
            // reloaded from it, so values saved on other pages show up.
            if (SelectedPage is IDBUserPluginParamsControl)
            {
                ((IDBUserPluginParamsControl)SelectedPage).PluginGuid = PluginGuid;
                ((IDBUserPluginParamsControl)SelectedPage).PluginParameters = pluginParameters;
                ((IDBUserPluginParamsControl)SelectedPage).ReadFromPluginParams();
            }

            // Creator pages are handled the same way; for ExistingDBPage, ReadFromPluginParams
            // reloads the database list.
            if (SelectedPage is IDBCreatorPluginParamsControl)
            {
                ((IDBCreatorPluginParamsControl)SelectedPage).PluginGuid = PluginGuid;
                ((IDBCreatorPluginParamsControl)SelectedPage).PluginParameters = pluginParameters;
                ((IDBCreatorPluginParamsControl)SelectedPage).ReadFromPluginParams();
            }

            // The summary text is rebuilt on every entry from all pages that provide one.
            if (SelectedPage is ISummaryControl)
            {
                ((ISummaryControl)SelectedPage).Summary = CreateSummary();
            }

            // The attached-database summary page fetches its server, database, company and module
            // details when it is shown.
            if (SelectedPage is IAttachedDBSummaryProvider)
            {
                ((IAttachedDBSummaryProvider)SelectedPage).ShowSummaryOfAttached();
            }

            // Entering the attach page starts the attach at once, on the UI thread, using the
            // snapshots and flags gathered by OnNextClick.
            if (SelectedPage is IAttachCompanyControl)
            {
                //set flag
                attachingCompany = true;
                //set wait cursor for browser, it can take a while
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                //lock wizard while attaching
                bool lockWizard;
                // All three buttons are disabled so no navigation or cancel can happen mid-attach.
                EnableBackButton = EnableNextButton = EnableCancelButton = lockWizard = false;

                //attach
                IResult theResult;
                try
                {
                    // If the attach throws, the finally block still clears the flag and restores
                    // Back, Cancel and the cursor. The exception then leaves this method with Next
                    // still disabled and the base handler not called.
                    theResult = ((IAttachCompanyControl)SelectedPage).AttachDB(PluginGuid, pluginParametersForServerUser, pluginParametersForAttachDB, fixAlienAdmin, fixAlienUser, createDBAdmin, createDBUser);
                }
                finally
                {
                    //clear flag
                    attachingCompany = false;
                    //unlock wizard
                    EnableBackButton = EnableCancelButton = true;
                    //restore default cursor
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }
                // Next, which leads to the summary page, is enabled only when the attach
                // succeeded; after a failure the user can go Back or Cancel.
                EnableNextButton = theResult.Success;
            }

            base.OnSelectedPageChanged(prevPage);
        }

        /// <summary>
        /// Joins the Summary of every ISummaryProviderControl page, one per line, in page order. An
        /// exception stops the collecting, and the text gathered so far is returned.
        /// </summary>
        private string CreateSummary()
        {
            System.Text.StringBuilder res = new System.Text.StringBuilder();
            try
            {
                foreach (IDaltedorWizardPage page in Pages)
                {
                    ISummaryProviderControl cpage = page as ISummaryProviderControl;
                    if (cpage != null)
                    {
                        res.AppendLine(cpage.Summary);
                    }
                }
            }
            catch (System.Exception)
            {
            }
            return res.ToString();
        }
        /// <summary>
        ///	Wykonuje akcje po kliknięciu przycisku Anuluj
        /// </summary>
        /// <param name="e">Argumenty zdarzenia zawierające dane dotyczące tego zdarzenia</param>
        public override void OnCancelClick(EventArgs e)
        {
            base.OnCancelClick(e);
        }
        /// <summary>
        ///	Wykonuje akcje po modyfikacji danych
        /// </summary>
        protected override bool AllowProceedWithDataChanges()
        {
            // On any page but the last, the user is asked to confirm abandoning the attach. The
            // loop returns on its first page, so the question is asked once, and No or Cancel
            // keeps the wizard open.
            if ((SelectedPage != null) && !Pages.IsLastPage(SelectedPage))
            {
                IsDataChangedParameters parameters = new IsDataChangedParameters();

                foreach (IDaltedorWizardPage page in Pages)
                {
                    InteractionResult result = UserInteraction.ShowMessage("Czy na pewno chcesz przerwać procedurę dołączania firmy?",
                        "Potwierdzenie przerwania procedury",
                        PossibleInteractions.YesNo,
                        InteractionType.Question);

                    if ((result == InteractionResult.Cancel) || (result == InteractionResult.No))
                    {
                        return false;
                    }
                    return true;
                }
            }
            return true;
        }
        /// <summary>Implementuje operacje potwierdzenia zapisu zmiany danych przed przejściem do następnej strony</summary>
        /// <returns>true - przechodzi dalej, false - oczekuje na dalsza decyzje</returns>
        protected override bool ConfirmSaveDataAndProceed()
        {
            // On the last page the base confirmation is skipped, so the wizard always proceeds.
            if (Pages.IsLastPage(SelectedPage))
            {
                return true;
            }
            return base.ConfirmSaveDataAndProceed();
        }
        /// <summary>Rethrow of event userDbPage</summary>
        public void OnServerNameChangeInform(object sender, ServerNamePassEventArgs e)
        {
            // The null check covers the time before OnLoad attaches the two DBUsersPage handlers;
            // the event is re-raised with this wizard as the sender.
            if ( OnServerNameChange != null) 
            { 
                OnServerNameChange(this, e); 
            }
        }

        /// <summary>Clean resources</summary>
        /// <param name="disposing">True - clean managed</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// 	Metoda wymagana dla obsługi projektanta - nie należy modyfikować
        /// 	jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CreateFirmWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CreateFirmWizard";
            this.Size = new System.Drawing.Size(424, 370);
            this.ResumeLayout(false);

        }
        #endregion
    }
    /// <summary>Wrapper do AttachFirmWizard umozliwiajacy poprawne zamkniecie okna wizarda</summary>
    public class AttachFirmWizardForm : DaltedorForm
    {
        /// <summary>Kontrolka sterujaca</summary>
        AttachFirmWizard wizardCtrl;
        /// <summary>Wspólne parametry plugina</summary>
        public DALPluginParameterHolderList PluginParameters
        {
            // Returns the wizard's shared list, which is null until the wizard has loaded.
            get
            {
                return wizardCtrl.PluginParameters;
            }
        }

        /// <summary>Guid plugina</summary>
        public System.Guid PluginGuid
        {
            get
            {
                return wizardCtrl.PluginGuid;
            }
            // Must be set before the form is shown, because the wizard reads it in OnLoad to fetch
            // the defaults.
            set
            {
                wizardCtrl.PluginGuid = value;
            }
        }

        /// <summary>Konstruktor</summary>
        public AttachFirmWizardForm()
        {
            // Creates wizardCtrl, so it must run before the picture and handlers are attached.
            InitializeComponent();
            wizardCtrl.Picture = Lorvomex.Common.Resources.FResources.GetBitmap("WizardBack");
            wizardCtrl.FinishClick += new EventHandler(_wizardCtrl_FinishClick);
            wizardCtrl.CancelClick += new EventHandler(_wizardCtrl_CancelClick);
        }
        private void _wizardCtrl_CancelClick(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown with ShowDialog closes it and returns this
            // value to the caller.
            this.DialogResult = DialogResult.Cancel;
        }

        private void _wizardCtrl_FinishClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
        /// <summary>Zablokowanie mozliwosci zamkniecia wizarda przez uzytkownika</summary>
        /// <remarks>Devex zamieniający wyświetlane okno automatycznie wywouluje zamknięcie okna</remarks>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Blocks every close request while the attach is running, including one raised by the
            // platform itself. With ControlBox off and the wizard's buttons disabled, the dialog
            // stays up until AttachDB returns.
            if (wizardCtrl != null && wizardCtrl.AttachingCompanyInProgress)
            {
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Clean resources
        /// </summary>
        /// <param name="disposing">True - clean managed</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.wizardCtrl = new AttachFirmWizard();
            this.SuspendLayout();
            // 
            // _wizardCtrl
            // 
            this.wizardCtrl.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.wizardCtrl.ButtonBackText = "< Wstecz";
            this.wizardCtrl.ButtonCancelText = "Anuluj";
            this.wizardCtrl.ButtonNextText = "Dalej >";
            this.wizardCtrl.ChangesCancelStyle = ChangesCancelConfirmationStyle.FormsOnly;
            this.wizardCtrl.DataSupplier = null;
            this.wizardCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardCtrl.EnableNextButton = true;
            this.wizardCtrl.Label = "Label not set";
            this.wizardCtrl.Location = new System.Drawing.Point(0, 0);
            this.wizardCtrl.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.wizardCtrl.Name = "_wizardCtrl";
            this.wizardCtrl.ParentUI = null;
            this.wizardCtrl.PreferredSize = new System.Drawing.Size(0, 0);
            this.wizardCtrl.VisibleButtonNext = true;
            this.wizardCtrl.Size = new System.Drawing.Size(520, 370);
            this.wizardCtrl.SubTitleColor = System.Drawing.Color.Black;
            this.wizardCtrl.TabIndex = 3;
            this.wizardCtrl.TitleColor = System.Drawing.Color.Black;
            this.wizardCtrl.Verbose = true;
            // 
            // JoinFirmWizardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 410);
            this.Controls.Add(this.wizardCtrl);
            this.MinimumSize = new System.Drawing.Size(520, 410);
            this.Name = "JoinFirmWizardForm";
            this.Text = "Dołączanie istniejącej firmy";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ControlBox = false;
        }
        #endregion
    }
}
