/*
 * Shows product-line modules for one configured database in a DevExpress grid, each with a Code, a
 * Name and an Available checkbox, and saves the codes of the checked rows back to the database.
 * The control's data object is a single binding list that the nested supplier clears and refills
 * on read and turns into a list of codes on write; cancelling re-reads the same list. A nested
 * selector handles check-all, uncheck-all and invert across every row. Whether Available can be
 * edited, and where the save/cancel and select buttons go, is decided once at construction from
 * whether the application state is FirmLoggedOn.
 */
namespace Lorvomex.Common.UI.DAL
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraLayout;

    using Lorvomex.Common.UI.Controls;
    using Lorvomex.Common.Defs;
    using Lorvomex.Common.DAL;
    using System.Windows.Forms;
    using DevExpress.XtraGrid.Views.Grid;
    using Lorvomex.Common.Licencing;
    using Lorvomex.Common.Subjects.Company;
    using Lorvomex.Common.Application;
    using Lorvomex.Common.Resources;
    using System.Linq;

    /// <summary>
    /// Klasa do edycji widocznych modulów.
    /// </summary>
    public class VisibleModulesControl : DaltedorMasterGrid
    {
        #region Fields
        /// <summary>
        /// Informacje o skonfigurowanej bazie danych.
        /// </summary>
        private IConfiguredDatabaseInfo confDBInfo;
        /// <summary>
        /// Disposed in Dispose only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.Columns.GridColumn colCode;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        /// <summary>
        /// The only column whose editability changes at runtime: InitializeComponent sets AllowEdit
        /// to true, and InitializeButtons then overwrites it from the application state.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colAvailable;
        /// <summary>
        /// Lista danych wyświetlanych w gridzie.
        /// </summary>
        private DaltedorBindingList<VisibleModulesData> dataBindingList = new DaltedorBindingList<VisibleModulesData>();
        #endregion

        #region Class Methods
        /// <summary>
        /// Zabroniony konstruktor domyślny.
        /// </summary>
        private VisibleModulesControl()
        {
           // Builds only the designer layout; no data object, supplier or selector is set up here.
           InitializeComponent();
        }

        /// <summary>
        /// Standardowy konstruktor.
        /// </summary>
        /// <param name="icdi">Dostawca danych.</param>
        public VisibleModulesControl(IConfiguredDatabaseInfo icdi)
        {
            // Must come before InitializeButtons, which writes to colAvailable.OptionsColumn and
            // needs the column to exist already.
            InitializeComponent();
            this.InitializeButtons();
            //Ustawienie etykiety.
            this.Label = "Widoczne moduły";

            //Ustawienie w sobie dostawcy danych.
            this.confDBInfo = icdi;
            // PrepareDataObject returns dataBindingList itself, so the control's data object and
            // the field are the same list, and the supplier fills it in place.
            this.ControlDataObject = this.PrepareDataObject();
            // The supplier gets the same database info as this control, so reads and writes target
            // the database this window was opened for.
            this.DataSupplier = new VisibleModulesSupplier(icdi);
            // Registering the supplier with the container ties its disposal to the container's
            // disposal.
            this.Container.Add((IComponent)this.DataSupplier);

            // Ustawienie selektora.
            m_CheckListSelector = new VisibleModulesCheckGridSelector(this, this.View);

            // The Available editability and the button placement are fixed in the constructor from
            // the log-on state, and the window closes when a user logs on or off.
            this.CloseWindowOnUserLogOn = true;
            this.CloseWindowOnUserLogOff = true;

            // Turns off copying grid contents to the clipboard.
            this.CopyToClipboardAllowed = false;
        }

        /// <summary>
        /// Inicjalizuje wielkość i położenie przycisków.
        /// </summary>
        private void InitializeButtons()
        {
            // True only in the FirmLoggedOn state; this value is read once, and later state
            // changes do not update the column or the buttons.
            bool setCurentModuleButtonsVisible = FApplication.State.Equals(ApplicationState.FirmLoggedOn);
            //Allow edit tylko dla administatora.
            colAvailable.OptionsColumn.AllowEdit = setCurentModuleButtonsVisible;
            // Logged on: save/cancel and select buttons go to External. Otherwise both groups go
            // to Internal. Add/delete buttons are set to Internal in both cases.
            if (setCurentModuleButtonsVisible)
            {
                //Przyciski widoczne jedynie w trybie administartora.
                this.SaveCancelButtonsLocation = this.SelectButtonsLocation
                    = DaltedorToolStripItemLocation.External;
            }
            else
            { 
                this.SaveCancelButtonsLocation = this.SelectButtonsLocation
                    = DaltedorToolStripItemLocation.Internal;
            }
            
            //Brak przycisków dodawania/usuwania.
            this.AddDeleteButtonsLocation = DaltedorToolStripItemLocation.Internal;
        }

        /// <summary>
        /// Adds nothing to the base toolbar items; it returns exactly what the base returns.
        /// </summary>
        public override List<IDaltedorToolStripItem> GetToolbarItems(DaltedorToolStripItemLocation location)
        {
            return base.GetToolbarItems(location);
        }
 
        #endregion

        #region Overriden Methods
        /// <summary>
        /// Dla edytujących okienek musi zwrocić DataObject.
        /// </summary>
        protected override object PrepareDataObject()
        {
            // Returns the field rather than a new list, so repeated calls share one instance.
            return this.dataBindingList;
        }

        #endregion

        #region EVENTHANDLERY
        /// <summary>
        /// Loads the module list, opening the company first when no firm is logged on. For example,
        /// in the FirmLoggedOn state nothing is opened or closed and ReadData runs directly.
        /// </summary>
        private void OnButtonFetchFromLicenses(object sender, EventArgs e)
        {
            CResult result = CResult.New("Pobieranie listy modułów z licencji");
            bool dataBaseOpened = false;
            try
            {
                if (FApplication.State != ApplicationState.FirmLoggedOn)
                {
                    using (new CursorScope(Cursors.WaitCursor))
                    {
                        result.Check(FCompany.OpenCompany(confDBInfo));
                        // Records whether this handler opened the company, so that the finally
                        // block closes only a company it opened itself.
                        dataBaseOpened = result.Success;
                    }
                }
                
                // If opening the company failed, neither the licences nor the module list are
                // read.
                if(result.Success)
                {
                    List<ILicence> licencjications;
                    result.Check(FLicencing.GetActiveLicences(out licencjications));
                    // Passes null, so the base ReadData works on its own data object, which is the
                    // shared binding list.
                    result.Check(this.ReadData(null));
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            finally
            {
                //Zamknięcie firmy.
                if (dataBaseOpened)
                {
                    // Runs even after an exception in the try block, so a company opened here is
                    // always closed.
                    result.Check(FCompany.CloseCompany());
                }
            }
        }
        #endregion

        #region Overriden methods
        /// <summary>
        /// Zwolnienie zasobów.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Clean up any resources being used.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The base Dispose runs whether or not disposing is true.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Procedura przygotowuje kontrolę do pracy.
        /// </summary>
        private void InitializeComponent() 
        {
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAvailable = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.daltedorGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // daltedorGrid
            // 
            this.daltedorGrid.Size = new System.Drawing.Size(600, 300);
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCode,
            this.colName,
            this.colAvailable});
            this.gridView.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsCustomization.AllowGroup = false;
            this.gridView.OptionsMenu.EnableColumnMenu = false;
            this.gridView.OptionsMenu.EnableFooterMenu = false;
            this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView.OptionsView.EnableAppearanceOddRow = true;
            this.gridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowIndicator = false;
            this.gridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colName, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colCode
            // 
            this.colCode.Caption = "Kod";
            this.colCode.FieldName = "Code";
            this.colCode.MinWidth = 25;
            this.colCode.Name = "colCode";
            this.colCode.OptionsColumn.AllowEdit = false;
            this.colCode.Visible = true;
            this.colCode.VisibleIndex = 0;
            this.colCode.Width = 60;
            // 
            // colName
            // 
            this.colName.Caption = "Nazwa";
            this.colName.FieldName = "Name";
            this.colName.MinWidth = 75;
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 1;
            this.colName.Width = 180;
            // 
            // colAvailable
            // 
            this.colAvailable.Caption = "Dostępny";
            this.colAvailable.FieldName = "Available";
            this.colAvailable.MinWidth = 25;
            this.colAvailable.Name = "colAvailable";
            this.colAvailable.OptionsColumn.AllowEdit = true;
            this.colAvailable.Visible = true;
            this.colAvailable.VisibleIndex = 2;
            this.colAvailable.Width = 60;
            // 
            // VisibleModulesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.MinimumSize = new System.Drawing.Size(300, 300);
            this.Name = "SelectedModulesControl";
            this.Size = new System.Drawing.Size(300, 300);
            ((System.ComponentModel.ISupportInitialize)(this.daltedorGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BindingSource)).EndInit();
            this.ResumeLayout(false);
            this.HelpProvider.SetShowHelp(this, true);
        }
        #endregion
        #region Class Variables
        /// <summary>
        /// Applies a checkbox action to every row in the control's data list, not only to selected
        /// rows.
        /// </summary>
        private class VisibleModulesCheckGridSelector 
            : ICheckListSelector
        {
            /// <summary>
            /// Powiązana kontrolka.
            /// </summary>
            private VisibleModulesControl control = null;
            /// <summary>
            /// Przechowuje viewer danego grid'a.
            /// </summary>
            private GridView view;

            /// <summary>
            /// Inicjalizuje selektor danymi.
            /// </summary>
            public VisibleModulesCheckGridSelector(VisibleModulesControl ctrl, GridView view)
            {
                this.control = ctrl;
                this.view = view;
            }

            private void Select(SelectingActions action)
            {
                #region zakończenie edycji danych
                // Reads the grid view through the control, while the refresh below uses the view
                // stored by the constructor; both come from the control's View.
                GridView view = this.control.View;
                if (view != null)
                {
                    // Commits any checkbox edit still in the editor, and ends the BindingSource
                    // edit, so that the bulk change is not overwritten by a pending cell value.
                    view.PostEditor();
                    BindingSource bindingSource = view.DataSource as BindingSource;
                    if (bindingSource != null)
                        bindingSource.EndEdit();
                }
                // Marks the control as changed before the list is checked, so the flag is set even
                // when the list cast fails.
                this.control.Edited = true;
                #endregion

                // pobranie i modyfikacja danych
                IList<VisibleModulesData> list = this.control.ControlDataObject as IList<VisibleModulesData>;
                // If the data object is not an IList of VisibleModulesData, no row changes and the
                // grid is not refreshed.
                if (list != null)
                {
                    // modyfikacja danych
                    foreach (VisibleModulesData data in list)
                    {
                        switch (action)
                        {
                            // zaznaczenie
                            case SelectingActions.SelectingAll:
                                data.Available = true;
                                break;
                            // odznaczenie
                            case SelectingActions.UnselectingAll:
                                data.Available = false;
                                break;
                            // zmiana zaznaczenia
                            case SelectingActions.InvertingSelection:
                                // Flips each row separately, for example [true, false, true]
                                // becomes [false, true, false].
                                data.Available = !data.Available;
                                break;
                        }
                    }
                    // odświeżenie grida
                    this.view.RefreshData();
                }
            }
            #region ICheckListSelector Members
            public void SelectAll()
            {
                // Each public selector method forwards to Select with its matching action.
                Select(SelectingActions.SelectingAll);
            }

            public void UnselectAll()
            {
                Select(SelectingActions.UnselectingAll);
            }

            public void InvertSelection()
            {
                Select(SelectingActions.InvertingSelection);
            }

            #endregion
        }


        /// <summary>
        /// Data supplier that maps the database's visible-module list to grid rows and back.
        /// </summary>
        public class VisibleModulesSupplier
            : DaltedorDataSupplier
        {
            private IConfiguredDatabaseInfo confDBInfo;
            /// <summary>
            /// A copy of the possible product-line modules taken when the supplier is built; only
            /// registered modules whose code is in this list become rows.
            /// </summary>
            private List<string> modulesToShow = new List<string>(FResources.PossibleProductLineModules);
            /// <summary>
            /// Konstruktor.
            /// </summary>
            public VisibleModulesSupplier(IConfiguredDatabaseInfo icdi)
            {
                this.confDBInfo = icdi;
            }

            protected override IResult OnNewData(ref object data, NewDataParameters newDataParams)
            {
                // Only checks that data is the expected binding-list type; no row is created.
                return EVRIVIKParamsValidator.Validate("NewData",
                    new CParamValidator("data", data, data is DaltedorBindingList<VisibleModulesData>));
            }

            /// <summary>
            /// Fills the binding list from the registered modules, marking a row Available when the
            /// database's visible-module list contains its code.
            /// </summary>
            protected override IResult OnReadData(ref object data, ReadDataParameters readParams)
            {
                //Sprawdzenie czy przekazane dane są prawidłowe, czyli czy jest to lista danych.
                CResult result = EVRIVIKParamsValidator.Validate("ReadData",
                    new CParamValidator("data", data, data is DaltedorBindingList<VisibleModulesData>));
                //Zakończenie gdy dane nieprawidłowe.
                if (!result)
                    return result;
                try
                {
                    //Pobranie danych oraz sprawdzenie ich poprawności.
                    DaltedorBindingList<VisibleModulesData> list = data as DaltedorBindingList<VisibleModulesData>;
                    if (list == null)
                        return result;

                    // The list is cleared first so that repeated reads, including those made on
                    // cancel, do not add duplicate rows.
                    list.Clear();
                    //Pobieranie wszystkich modułów.
                    Dictionary<string, IRegisteredModule> registeredModules;
                    // A failure here is recorded but does not stop the read; a null dictionary is
                    // skipped below, leaving the list empty.
                    result.Check(FModulesVersions.GetRegisteredModules(out registeredModules));
                    //Pobranie modułów widocznych w danej bazie.
                    IList<string> availableModules;
                    // If the visible modules cannot be read, the method returns with the list
                    // already cleared.
                    if (!result.Check(FDatabase.GetVisibleModules(this.confDBInfo, out availableModules)))
                        return result;
                    //Dodanie modułów.
                    if (registeredModules != null)
                    {
                        foreach (KeyValuePair<string, IRegisteredModule> registeredModule in registeredModules)
                        {
                            //Utworzenie modułu.
                            VisibleModulesData module = new VisibleModulesData();
                            //Ustawienie danych.
                            module.Code = registeredModule.Value.Code;
                            // Defaults to not available; only the matches found below set it to
                            // true.
                            module.Available = false;
                            //Nazwa modułu + nazwa firmy.
                            if(registeredModule.Value.Code.Equals("KIP"))
                            {//Dodawane nazwa firmy informacja. 

                                // The KIP row takes its name from the company-name variant and is
                                // marked available when the visible list contains "ZENTEDEX", as
                                // well as through its own code below.
                                module.Name = FResources.GetModuleNameWithCompanyName(registeredModule.Value.Name);

                                if (!module.Available)
                                    module.Available = availableModules.Contains("ZENTEDEX");
                            }
                            else 
                            {
                                // Every other module uses the name formatted for the About window.
                                module.Name = FResources.GetModuleNameForAboutWindow(registeredModule.Value.Name);
                            }
                            //Ustawienie czy dostępny.
                            if (availableModules != null)
                                foreach (string modulCode in availableModules)
                                {
                                    // Exact, case-sensitive comparison: with code "ABC" and a
                                    // visible list of ["XYZ", "ABC"], the row becomes available.
                                    if (modulCode == module.Code)
                                    {
                                        module.Available = true;
                                    }
                                }
                            //Dodanie modułu do listy, jeśli należy do modułów wyświetlanych.
                            if (modulesToShow.Contains(module.Code))
                                list.Add(module);
                        }
                    }
                    
                }
                catch (Exception ex)
                {
                    result.Add(ex);
                }
                return result;

            }

            /// <summary>
            /// The write needs writeParams to contain a CurrentRowData entry of type
            /// VisibleModulesData, yet it saves the whole list. For example, rows A=true, B=false,
            /// C=true pass ["A", "C"] to SaveVisibleModules.
            /// </summary>
            protected override IResult OnWriteData(object data, WriteDataParameters writeParams)
            {

                //Sprawdzenie czy przekazane dane są prawidłowe, czyli czy jest to lista danych.
                CResult result = EVRIVIKParamsValidator.Validate("OnWriteData",
                     new CParamValidator("data", data, data is DaltedorBindingList<VisibleModulesData>),
                     new CParamValidator("writeParams", writeParams, 
                     writeParams != null
                     && writeParams.ContainsKey("CurrentRowData")
                     && writeParams["CurrentRowData"] is VisibleModulesData));

                //Zakończenie gdy dane nieprawidłowe.
                if (!result)
                    return result;

                try
                {
                    //Pobranie danych oraz sprawdzenie ich poprawności.
                    DaltedorBindingList<VisibleModulesData> list = data as DaltedorBindingList<VisibleModulesData>;
                    if (list == null)
                        return result;
                    //Stworzenie listy danych.

                    IList<string> modules = new List<string>();
                    //Dodanie modułów.
                    foreach (VisibleModulesData module in list)
                    {
                        //Dodanie do listy tylko modułów o ustawionej dostępności.
                        if (module.Available)
                        {
                            // Only codes go to the database; names are rebuilt from resources on
                            // the next read.
                            modules.Add(module.Code);
                        }
                    }

                    //Wywołanie metody.
                    if (!result.Check(FDatabase.SaveVisibleModules(this.confDBInfo,modules)))
                        return result;
                    
                }
                catch (Exception ex)
                {
                    // Exceptions become part of the result instead of propagating to the caller.
                    result.Add(ex);
                }
                return result;
            }

            protected override IResult OnValidateData(object data, ValidateDataParameters validateParams)
            {
                // Validates no parameters, so any data passes.
                return EVRIVIKParamsValidator.Validate("OnValidateData");
            }

            protected override IResult OnCancelChanges(object data, CancelChangesParameters cancelParams)
            {
                CResult result = EVRIVIKParamsValidator.Validate("OnCancelChanges");
                // Cancelling re-reads into the same list, which clears it and throws away unsaved
                // checkbox changes.
                result.Add(OnReadData(ref data, new ReadDataParameters(cancelParams)));
                return result;
            }
        }//end of class VisibleModulesSupplier

        /// <summary>
        /// One grid row; Code, Name and Available are plain stored values with no change
        /// notification of their own.
        /// </summary>
        public class VisibleModulesData 
            : IControlData, IRegisteredModuleIdentity
        {
            private string code;
            private string name;
            private bool available;
            /// <summary>
            /// Nie używane.
            /// </summary>
            public IIdentifier Id
            {
                get
                {
                    // Always returns an empty identifier, and the setter discards any value.
                    return CIdentifier.Empty;
                }
                set
                {
                }
            }
            /// <summary>
            /// Przechowuje informację o kodzie modułu.
            /// </summary>
            public string Code
            {
                get
                {
                    return this.code;
                }
                set
                {
                    this.code = value;
                }
            }
            /// <summary>
            /// Przechowuje informację o nazwie modułu.
            /// </summary>
            public string Name
            {
                get
                {
                    return this.name;
                }
                set
                {
                    this.name = value;
                }
            }
            /// <summary>
            /// Przechowuje informację o dostępności modułu.
            /// </summary>
            public bool Available
            {
                get
                {
                    return this.available;
                }
                set
                {
                    this.available = value;
                }
            }
            public string DataName
            {
                // A fixed name, the same for every instance.
                get { return "VisibleModulesData"; }
            }
            public bool HasData(DataState state)
            {
                // Always reports no data, whatever state is passed.
                return false;
            }

        }//end of class VisibleModulesData
        #endregion
    }//end of class VisibleModulesControl
}
