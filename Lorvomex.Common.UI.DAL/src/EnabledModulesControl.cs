/*
 * Shows every module known to the application or to the database in a grid sorted by name, and
 * lets the user switch modules on or off with a checkbox column. An EnabledModulesSupplier fills
 * and writes the shared dataBindingList, which is also the control's data object, and the grid
 * edits those same objects. A checkbox edit must pass a version check before it takes effect, and
 * each change is tracked in ChangingModules. SaveChanges reads that tracker to warn before any
 * module is switched off, then clears it. The nested selector handles select-all, unselect-all and
 * invert by writing the list objects directly and then refreshing the grid.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Licencing;
using Lorvomex.Common.Resources;
using Lorvomex.Common.Subjects.Company;
using Lorvomex.Common.UI.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Lorvomex.Common.UI.DAL
{
    [DaltedorADMHelp(HelpKeyWord = "176281")]
    public class EnabledModulesControl : DaltedorMasterGrid
    {
        /// <summary>
        /// Connection details for the database whose modules are shown; they are passed to the
        /// supplier and used to open a company when fetching from licences.
        /// </summary>
        private IConfiguredDatabaseInfo confDBInfo;
        private System.ComponentModel.IContainer components;
        private GridColumn colCode;
        private GridColumn colName;
        private GridColumn colEnabled;
        private RepositoryItemCheckEdit repositoryItemCheckEditEnabled;
        /// <summary>
        /// Pending checkbox changes keyed by module code, with the new state as the value; a second
        /// toggle of the same code removes its entry instead of storing a second value.
        /// </summary>
        private Dictionary<string, bool> ChangingModules = new Dictionary<string, bool>();
        /// <summary>
        /// One list shared by the grid, the supplier's read and write, and the selector; the
        /// supplier clears and refills it in place.
        /// </summary>
        private DaltedorBindingList<EnabledModulesData> dataBindingList = new DaltedorBindingList<EnabledModulesData>();

        /// <summary>
        /// Builds the designer-made columns; the public constructor chains here first because
        /// InitializeButtons reads colEnabled.
        /// </summary>
        private EnabledModulesControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The selector later reads the rows back through ControlDataObject, which is set here to
        /// the same dataBindingList the grid shows.
        /// </summary>
        public EnabledModulesControl(IConfiguredDatabaseInfo icdi)
            : this()
        {
            InitializeButtons();

            Label = "Włączone moduły";
            confDBInfo = icdi;

            ControlDataObject = PrepareDataObject();
            DataSupplier = new EnabledModulesSupplier(icdi);
            Container.Add((System.ComponentModel.IComponent)DataSupplier);
            m_CheckListSelector = new EnableModulesCheckGridSelector(this, View);

            CloseWindowOnUserLogOn = true;
            CloseWindowOnUserLogOff = true;
            CopyToClipboardAllowed = false;

            // CellValueChanging records changes for SaveChanges, while EditValueChanging on the
            // check editor can veto an edit before the cell value changes.
            this.View.CellValueChanging += View_CellValueChanging;
            this.repositoryItemCheckEditEnabled.EditValueChanging += RepositoryItemCheckEditEnabled_EditValueChanging;
        }

        /// <summary>
        /// Vetoes turning a module on when the application cannot use it; turning one off is never
        /// stopped here. A missing database version lets the edit through, and a module not
        /// registered in the application cancels it. Otherwise the database version must equal the
        /// application's current or previous version, or be 0.0.0.0. Example: with application
        /// version 2.1 and previous version 2.0, a database at 2.0 or 2.1 is accepted, but one at
        /// 1.9 is cancelled.
        /// </summary>
        private void RepositoryItemCheckEditEnabled_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (View.FocusedColumn.Equals(colEnabled))
            {
                bool newValue = Convert.ToBoolean(e.NewValue);
                if (newValue)
                {
                    // The code is read from the focused row's displayed text, and an empty code
                    // cancels the edit.
                    string moduleCode = View.GetFocusedRowCellDisplayText(colCode);
                    if (string.IsNullOrWhiteSpace(moduleCode))
                    {
                        e.Cancel = true;
                        return;
                    }
                    IRegisteredModule? module;
                    FModulesVersions.GetRegisteredModule(moduleCode, out module);
                    IModuleDataBaseVersion? moduleDataBaseVersion;
                    FModulesVersions.GetModuleVersionByCode(moduleCode, out moduleDataBaseVersion);

                    if (moduleDataBaseVersion == null)
                    {
                        return;
                    }
                    if (module == null)
                    {
                        UserInteraction.ShowMessage(this, "Nie można włączyć wybranego modułu ponieważ nie jest dostępny w tej aplikacji.",
                            "Włączanie modułu", PossibleInteractions.OK, InteractionType.Information);
                        e.Cancel = true;
                        return;
                    }
                    if (!moduleDataBaseVersion.Version.Equals(module.Version) &&
                            !moduleDataBaseVersion.Version.Equals(new Version(0, 0, 0, 0)) &&
                        !moduleDataBaseVersion.Version.Equals(module.PreviousVersion))
                    {

                        UserInteraction.ShowMessage(this, "Nie można włączyć wybranego modułu ponieważ jego wersja w bazie danych jest zbyt stara.",
                            "Włączanie modułu", PossibleInteractions.OK, InteractionType.Information);

                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Toggles the tracking entry for the edited row's code: the first change adds it with the
        /// new value, and the next change to that code removes it, because a two-state box changed
        /// twice is back where it started. Example: unchecking A stores {A: false}, and checking A
        /// again leaves the dictionary empty. Rows with a null code are ignored.
        /// </summary>
        private void View_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column.Equals(colEnabled))
            {
                object? codeObject = View.GetRowCellValue(e.RowHandle, colCode);
                if (codeObject != null)
                {
                    bool value = Convert.ToBoolean(e.Value);

                    string? code = codeObject.ToString();

                    if (ChangingModules.ContainsKey(code!))
                    {
                        ChangingModules.Remove(code!);
                        return;
                    }

                    ChangingModules.Add(code!, value);
                }
            }
        }

        /// <summary>
        /// Sets the Enabled cell of each listed module through the grid; codes with no matching row
        /// are skipped, and only the first row with a matching code is set.
        /// </summary>
        private void SetStateForLinkedModulesState(bool enabled, params string[] linkedModulesCodes)
        {
            foreach (string code in linkedModulesCodes)
            {
                EnabledModulesData? selMod = dataBindingList.FirstOrDefault(m => m.Code.Equals(code));
                if (selMod != null)
                {
                    // The grid is sorted by name, so the list index is converted to a row handle
                    // before the row is addressed.
                    int selIndex = View.GetRowHandle(dataBindingList.IndexOf(selMod));
                    View.SetRowCellValue(selIndex, colEnabled, enabled);
                }
            }
        }

        /// <summary>
        /// While a company is logged on, the checkbox column is read-only and the save, cancel and
        /// selection buttons sit inside the control; otherwise those buttons are placed externally.
        /// Add and delete buttons are always internal.
        /// </summary>
        private void InitializeButtons()
        {
            bool readOnly = FApplication.State.Equals(ApplicationState.FirmLoggedOn);
            colEnabled.OptionsColumn.AllowEdit = !readOnly;

            if (!readOnly)
            {
                SaveCancelButtonsLocation = SelectButtonsLocation = DaltedorToolStripItemLocation.External;
            }
            else
            {
                SaveCancelButtonsLocation = SelectButtonsLocation = DaltedorToolStripItemLocation.Internal;
            }

            AddDeleteButtonsLocation = DaltedorToolStripItemLocation.Internal;
        }

        #region IUIControl Members

        protected override object PrepareDataObject()
        {
            return dataBindingList;
        }

        /// <summary>
        /// Adds nothing and returns the base toolbar items for the given location.
        /// </summary>
        public override List<IDaltedorToolStripItem> GetToolbarItems(DaltedorToolStripItemLocation location)
        {
            return base.GetToolbarItems(location);
        }

        #endregion

        /// <summary>
        /// Reloads the list after querying the active licences. A company is opened only when none
        /// is logged on, and companyOpened makes the finally block close only a company this method
        /// opened, even after an exception. Errors from every step, including exceptions, are
        /// gathered in returnValue.
        /// </summary>
        private void OnButtonFetchFromLicenses(object? sender, EventArgs e)
        {
            CResult returnValue = CResult.New("Pobieranie listy modułów z licencji");
            bool companyOpened = false;

            try
            {
                if (!FApplication.State.Equals(ApplicationState.FirmLoggedOn))
                {
                    using (new CursorScope(Cursors.WaitCursor))
                    {
                        returnValue.Check(FCompany.OpenCompany(confDBInfo));
                        companyOpened = returnValue.Success;
                    }
                }

                if (returnValue.Success)
                {
                    //Sprawdzanie czy lista modułów w licencjach aktualna
                    List<ILicence>? licenceList;
                    returnValue.Check(FLicencing.GetActiveLicences(out licenceList));

                    // Runs only when opening the company, if that was needed, succeeded.
                    returnValue.Check(ReadData(null));
                }
            }
            catch (Exception ex)
            {
                returnValue.Add(ex);
            }
            finally
            {
                if (companyOpened)
                {
                    returnValue.Check(FCompany.CloseCompany());
                }
            }
        }

        #region IDaltedorManagedControl Members

        /// <summary>
        /// Asks for confirmation only when at least one pending change turns a module off; the
        /// warning says switched-off modules will not be converted to the next version and cannot
        /// be switched on afterwards. Answering No returns false and keeps the tracked changes, so
        /// the question comes again on the next save.
        /// </summary>
        public override bool SaveChanges()
        {
            if (ChangingModules.Count > 0)
            {
                if (ChangingModules.Any(m => !m.Value)
                    && InteractionResult.No == UserInteraction.ShowMessage(this, "Uwaga! Wyłączone moduły nie będą konwertowane do następnej wersji!\n\r" +
                        "Po kolejnej konwersji nie będzie można już ich włączyć!\n\r" +
                        "Czy chcesz kontynuować?", "Wyłączanie modułów",
                        PossibleInteractions.YesNo, InteractionType.Warning))
                {
                    return false;
                }
            }

            // The tracker is emptied before the base save runs, so it is also empty when that save
            // returns false.
            ChangingModules.Clear();

            if (!base.SaveChanges())
            {
                return false;
            }
            // After a successful save the list is read again, so the grid shows the stored state.
            return ReadDataHR();
        }

        /// <summary>
        /// Pending changes are forgotten only when the base cancel succeeds.
        /// </summary>
        public override bool CancelChanges()
        {
            bool success = base.CancelChanges();

            if (success)
            {
                ChangingModules.Clear();
            }

            return success;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout with three columns bound to Code, Name and Enabled; only Enabled uses
        /// the check editor, and the default ascending sort on Name makes row handles differ from
        /// list indices.
        /// </summary>
        private void InitializeComponent()
        {
            this.colName = new GridColumn();
            this.colCode = new GridColumn();
            this.colEnabled = new GridColumn();
            this.repositoryItemCheckEditEnabled = new RepositoryItemCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.daltedorGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditEnabled)).BeginInit();
            this.SuspendLayout();
            // 
            // daltedorGrid
            // 
            this.daltedorGrid.Size = new System.Drawing.Size(600, 300);
            this.daltedorGrid.RepositoryItems.AddRange(new RepositoryItem[] {
                this.repositoryItemCheckEditEnabled});
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new GridColumn[] {
                this.colCode,
                this.colName,
                this.colEnabled});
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
            this.gridView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowIndicator = false;
            this.gridView.SortInfo.AddRange(new GridColumnSortInfo[] {
                new GridColumnSortInfo(this.colName, DevExpress.Data.ColumnSortOrder.Ascending)});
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
            // colEnabled
            // 
            this.colEnabled.Caption = "Włączony";
            this.colEnabled.FieldName = "Enabled";
            this.colEnabled.MinWidth = 25;
            this.colEnabled.ColumnEdit = this.repositoryItemCheckEditEnabled;
            this.colEnabled.Name = "colEnabled";
            this.colEnabled.Visible = true;
            this.colEnabled.VisibleIndex = 2;
            this.colEnabled.Width = 60;
            // 
            // repositoryItemCheckEditEnabled
            // 
            this.repositoryItemCheckEditEnabled.AllowGrayed = false;
            this.repositoryItemCheckEditEnabled.AutoHeight = false;
            this.repositoryItemCheckEditEnabled.CheckStyle = (CheckStyles)(-2);
            this.repositoryItemCheckEditEnabled.Name = "repositoryItemCheckEditEnabled";
            // 
            // EnabledModulesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Cursor = Cursors.Default;
            this.MinimumSize = new System.Drawing.Size(300, 300);
            this.Name = "SelectedModulesControl";
            this.Size = new System.Drawing.Size(300, 300);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.daltedorGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BindingSource)).EndInit();
            this.ResumeLayout(false);
            this.HelpProvider.SetShowHelp(this, true);
        }

        #region ControlSelector

        /// <summary>
        /// Implements the select-all, unselect-all and invert commands for the checkbox column by
        /// editing the list objects directly.
        /// </summary>
        private class EnableModulesCheckGridSelector : ICheckListSelector
        {
            private EnabledModulesControl control;
            private DevExpress.XtraGrid.Views.Grid.GridView view;

            public EnableModulesCheckGridSelector(EnabledModulesControl ctrl, DevExpress.XtraGrid.Views.Grid.GridView view)
            {
                control = ctrl;
                this.view = view;
            }

            /// <summary>
            /// Commits any open cell edit first so the loop sees current values, then applies the
            /// action to every row. Enabling here is stricter than in the checkbox handler: a row
            /// is turned on only when a database version and a registered module both exist and
            /// their versions are equal. Example: database 2.1 with application 2.1 turns on, while
            /// database 2.0 with application 2.1 stays off and its code is listed in a single
            /// message after the loop.
            /// </summary>
            private void Select(SelectingActions action)
            {
                DevExpress.XtraGrid.Views.Grid.GridView? view = control.View;

                if (view != null)
                {
                    view.PostEditor();
                    if (view.DataSource is System.Windows.Forms.BindingSource)
                    {
                        ((System.Windows.Forms.BindingSource)view.DataSource).EndEdit();
                    }
                }

                // The assignments below bypass the grid editor, so Edited is set here by hand, and
                // these actions do not update ChangingModules.
                control.Edited = true;

                IList<EnabledModulesData>? data = control.ControlDataObject as IList<EnabledModulesData>;

                if (data != null)
                {
                    IList<IModuleDataBaseVersion>? modulesVers;

                    FModulesVersions.GetModulesVersions(out modulesVers);
                    List<string> cantEnableModules = [];

                    foreach (var selMod in data)
                    {
                        switch (action)
                        {
                            case SelectingActions.SelectingAll:
                                var moduleDataBaseVersion = modulesVers!.FirstOrDefault(m => m.Code.Equals(selMod.Code));

                                FModulesVersions.GetRegisteredModule(selMod.Code, out var registeredModule);
                                selMod.Enabled = moduleDataBaseVersion != null && registeredModule != null && moduleDataBaseVersion.Version.Equals(registeredModule.Version);
                                if (!selMod.Enabled)
                                    cantEnableModules.Add(selMod.Code);
                                break;
                            case SelectingActions.UnselectingAll:
                                selMod.Enabled = false;
                                break;
                            // Checked rows are always turned off, and unchecked rows go through
                            // the same version rule as select-all.
                            case SelectingActions.InvertingSelection:
                                if (selMod.Enabled)
                                {
                                    selMod.Enabled = false;
                                }
                                else
                                {
                                    moduleDataBaseVersion = modulesVers!.FirstOrDefault(m => m.Code.Equals(selMod.Code));

                                    FModulesVersions.GetRegisteredModule(selMod.Code, out registeredModule);
                                    selMod.Enabled = moduleDataBaseVersion != null && registeredModule != null && moduleDataBaseVersion.Version.Equals(registeredModule.Version);
                                    if (!selMod.Enabled)
                                        cantEnableModules.Add(selMod.Code);
                                }
                                break;
                        }
                    }

                    // The objects were changed without going through the grid, so the grid is
                    // refreshed to show the new values.
                    this.view.RefreshData();

                    if (cantEnableModules.Count > 0)
                    {
                        UserInteraction.ShowMessage(this,
                            string.Format("Nie można włączyć modułów {0} ponieważ nie są w wersji zgodnej z wersją aplikacji",
                            string.Join(", ", cantEnableModules)),
                            "Problem ze zgodnością wersji",
                            PossibleInteractions.OK, InteractionType.Information);
                    }
                }
            }

            #region ICheckListSelector Members

            public void SelectAll()
            {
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

        #endregion
    }
}
