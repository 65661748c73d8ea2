/*
 * Lists dictionaries in a multi-select grid and drives their toolbar actions: permission checks
 * for add, edit and delete, toggling the active flag, sharing, and import and export through
 * format components taken from FContainer. The constructor wires, in order, a
 * DictionaryMasterDataSupplier, a single DictionaryDetailControl editor, the grid columns, the
 * toolbar buttons, the grid context menu and the search strip. Rows are read back from the grid
 * view as IDict or CDict. Permission calls to FDicts decide both whether an action runs and how
 * ManageToolStripState shows the buttons. Import and export run on a background task that waits
 * for the progress window to be shown, and their CResult is reported after the progress scope
 * ends.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Dictionaries;
using Lorvomex.Common.Dictionaries.DataSuppliers;

using Lorvomex.Common.Criteria;
using Lorvomex.Common.ImportExport;
using Lorvomex.Common.Resources;

using Lorvomex.Common.StructTree.Struct;

using Lorvomex.Common.Users;
using Lorvomex.Common.UI;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.UI.OGS;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;


namespace Lorvomex.Common.Dictionaries.UI
{
    [DaltedorDataSupplierParameters("SelectedItemId", "FilterItems")]
    [DaltedorParametrized(ConfigEntryScope.User, ParametrizationLevel.PerClass, "FilterOptions")]
    public class DictionaryMasterControl : DaltedorMasterGrid
    {
        /// <summary>
        /// Overwritten by the constructor chain: the parameterless constructor forwards
        /// default(TomatoMode), the enum's zero value, so a constructed control does not keep this
        /// initializer value unless the two coincide.
        /// </summary>
        private TomatoMode m_TomatoMode = TomatoMode.IgnoreTomato;
        /// <summary>
        /// Created in SetupActionsButtons; ManageToolStripState enables it and sets its tooltip
        /// from the permission checks on the selected rows.
        /// </summary>
        private DaltedorToolStripButton m_ButtonChangeActive;
        /// <summary>
        /// ManageToolStripState enables it only when exactly one row is selected and the focused
        /// dictionary may be delegated; clicking it runs DisclosureDict.
        /// </summary>
        private DaltedorToolStripButton m_ButtonDelegatePermissions;
        private FilterOptions m_FilterOptions = new FilterOptions();
        /// <summary>
        /// Handed to the base grid by PrepareDataObject; ButtonChangeActive_Click also uses its
        /// Count to decide whether the earlier focused handle can be restored.
        /// </summary>
        private DictBindingList m_dictBindingList = new DictBindingList();
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Kept only for compatibility: the getter always returns null and the setter discards the
        /// value, so m_FilterOptions is never read or written through it.
        /// </summary>
        [Obsolete("FilterOptions zostały usunięte")]
        [ObsoleteFrom("15.0.503.0")]
        public FilterOptions FilterOptions
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Gives the id of the dictionary in the focused row; reading yields CIdentifier.Empty when
        /// no row is focused or the row is not an IDict.
        /// </summary>
        public IIdentifier SelectedItemId
        {
            get
            {
                int index = View.FocusedRowHandle;
                object row = View.GetRow(index);
                if (row != null)
                {
                    IDict p = row as IDict;
                    if (p != null)
                    {
                        return p.Id;
                    }
                    else
                    {
                        return CIdentifier.Empty;
                    }
                }
                return CIdentifier.Empty;
            }
            set
            {
                // The lookup needs FindById, so the setter does nothing unless the control's data
                // object is a DictBindingList.
                DictBindingList dBind = ControlDataObject as DictBindingList;

                if (dBind != null)
                {
                    if (value == null)
                    {
                        // A null id moves focus to the row shown at the top of the visible area
                        // instead of clearing focus.
                        View.FocusedRowHandle = View.GetVisibleRowHandle(View.TopRowIndex);
                    }
                    else
                    {
                        // A negative index means the id is not in the list; focus and selection
                        // are then left as they were.
                        int index = dBind.FindById(value);
                        if (index >= 0)
                        {
                            // FindById yields a list index, which GetRowHandle converts to a grid
                            // row handle; the two can differ once the view is sorted.
                            View.FocusedRowHandle = View.GetRowHandle(index);
                            // Clearing first leaves the requested dictionary as the only selected
                            // row, which matters because the view allows multi-select.
                            View.ClearSelection();
                            View.SelectRow(View.GetRowHandle(index));
                            // The grid scrolls only when focusing actually produced a valid
                            // handle.
                            if (View.FocusedRowHandle != GridControl.InvalidRowHandle)
                            {
                                View.TopRowIndex = View.FocusedRowHandle;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Read at construction only: a later set does not reach the DictionaryDetailControl that
        /// was already created.
        /// </summary>
        public TomatoMode TomatoMode
        {
            get
            {
                return m_TomatoMode;
            }
            set
            {
                m_TomatoMode = value;
            }
        }

        public DictionaryMasterControl()
            : this(default(TomatoMode))
        {
        }

        /// <summary>
        /// Builds the control in a fixed order: designer layout, data supplier, editor, grid
        /// columns, then toolbar items, context menu and search strip. SetupActionsButtons must run
        /// before any ManageToolStripState call, because that method uses both action buttons
        /// without checking them for null.
        /// </summary>
        public DictionaryMasterControl(TomatoMode tomatoMode)
        {
            InitializeComponent();

            this.TomatoMode = tomatoMode;

            DictionaryMasterDataSupplier dsup = new DictionaryMasterDataSupplier();
            DataSupplier = dsup;
            
            AddDeleteButtonsLocation = DaltedorToolStripItemLocation.External;

            List<IDaltedorDetailControl> editors = new List<IDaltedorDetailControl>();
            // The single editor gets the same TomatoMode as the grid, taken from the argument
            // rather than from the property.
            editors.Add(new DictionaryDetailControl(tomatoMode));
            this.Editors = editors.ToArray();

            SetupGridView();

            AddToolStripItems(new DaltedorToolStripSeparator());
            SetupFilterPopup(true, "176174");
            SetupColumnsMenu();
            SetupActionsButtons();

            // A context menu the base grid already has is reused; otherwise one is created so that
            // BeforePopup can be attached.
            if (Grid.ContextMenu == null)
            {
                Grid.ContextMenu = new ContextMenu();
            }
            Grid.ContextMenu.Popup += BeforePopup;

            SetupSearchToolStrip();

            // AskMayDelete rewrites MayDeleteCurrRowText on every delete request, so the text set
            // here is only its starting value.
            StdAskForDelete = true;
            MayDeleteCurrRowTitle = Resource.DeletingDictionary;
            MayDeleteCurrRowText = Resource.SureDeleteSelectedDictionary;

            m_label = Resource.DictionariesList;
        }

        /// <summary>
        /// Virtual, so a derived control can supply its own search strip; the searchable fields
        /// come from FDicts.
        /// </summary>
        protected virtual void SetupSearchToolStrip()
        {
            TextSearchField[] searchFields;
            FDicts.GetTextSearchFields(out searchFields);

            CreateSearchToolStrip(false, searchFields, "Szukaj słownika...", "SearchDictionary");
        }

        private void SetupGridView()
        {
            // Starts from an empty column set, so only the two columns defined below are shown.
            View.Columns.Clear();

            GridColumn column = new GridColumn();
            column.Caption = "Nazwa";
            column.FieldName = "Name";
            column.OptionsColumn.AllowEdit = false;
            column.Visible = true;
            column.VisibleIndex = 0;

            // By default the rows are sorted by name in ascending order.
            column.SortIndex = 0;
            column.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;

            View.Columns.Add(column);

            column = new GridColumn();
            column.Caption = "Aktywny";
            column.FieldName = "Active";
            column.Visible = true;
            column.VisibleIndex = 1;
            column.Width = 50;
            column.OptionsColumn.AllowEdit = false;
            // The Active column takes no cell focus and cannot be edited, so it is display-only.
            column.OptionsColumn.AllowFocus = false;
            View.Columns.Add(column);

            //MultiSelect
            View.OptionsSelection.MultiSelect = true;
        }

        private void SetupActionsButtons()
        {
            // Insert(6, "&") places the access-key marker before the seventh character of the
            // resource text; ManageToolStripState removes the marker again when it reuses the
            // caption as a tooltip.
            this.m_ButtonChangeActive = this.CreateToolStripButton(Resource.ChangeActive.Insert(6, "&"), DaltedorStandardIcons.Refresh, ButtonChangeActive_Click);
            this.AddToolStripItems(this.m_ButtonChangeActive);
            // This toolbar button and the context-menu item added in BeforePopup both call
            // DisclosureDict.
            this.m_ButtonDelegatePermissions = this.CreateToolStripButton("&Udostępnij", DaltedorStandardIcons.DelegateDictPerms, DisclosureDict);
            this.AddToolStripItems(this.m_ButtonDelegatePermissions);
        }

        /// <summary>
        /// Builds one menu entry per IImportFormat&lt;CDict&gt; component, keyed by format name,
        /// and each entry runs that format's import when clicked. When no components are found, an
        /// empty dictionary is returned.
        /// </summary>
        protected override Dictionary<string, ItemClickEventHandler> GetImports()
        {
            Dictionary<string, ItemClickEventHandler> imports = new Dictionary<string, ItemClickEventHandler>();

            IEnumerable<IImportFormat<CDict>> impColl = FContainer.GetComponents<IImportFormat<CDict>>();

            if (impColl != null)
            {
                foreach (var iex in impColl)
                {
                    String fTitle = iex.FormatName;
                    int c = 0;
                    // Duplicate format names get a counter suffix: if two formats are named CSV,
                    // the second becomes CSV1, a third CSV2. After ten suffixes (1 to 10) the loop
                    // stops, and the check below drops the format if its name still collides.
                    while (imports.ContainsKey(fTitle) && (c++) < 10)
                    {
                        fTitle = iex.FormatName + c.ToString();
                    }
                    if (!imports.ContainsKey(fTitle))
                    {
                        imports.Add(fTitle, delegate (object sender, ItemClickEventArgs e)
                        {
                            // Nothing happens unless the format's own source selection returns
                            // true.
                            if (iex.SelectDataSource())
                            {
                                DictionaryMasterDataSupplier ds = DataSupplier as DictionaryMasterDataSupplier;
                                IResult importRes = null;
                                bool shown = false;

                                // When the supplier is a DictionaryMasterDataSupplier, the finally
                                // block resubscribes it and rereads the list even if the import
                                // throws.
                                try
                                {
                                    if (ds != null)
                                    {
                                        // Change notifications are switched off while the import
                                        // runs.
                                        ds.UsubscribeFromChanges();
                                    }

                                    using (OperationProgressBarControlScope controlScope = new OperationProgressBarControlScope("Import słowników", allowCancel: false, timer:false))
                                    {
                                        // The task first polls every 200 ms until the Show
                                        // callback sets shown, so Import starts reporting through
                                        // controlScope.DoWork only after the progress window has
                                        // signalled it is shown.
                                        Task x = new Task(() =>
                                        {
                                            try
                                            {
                                                do
                                                {
                                                    System.Threading.Thread.Sleep(200);

                                                } while (!shown);

                                                importRes = iex.Import(controlScope.DoWork);
                                            }
                                            finally
                                            {
                                                // Set in finally so that the progress window may
                                                // close even if Import throws.
                                                controlScope.CanClose = true;
                                            }
                                        });
                                        x.Start();

                                        // Show receives the parent form and the callback that
                                        // releases the polling loop; Wait then blocks until the
                                        // task has finished.
                                        controlScope.Show(ParentForm, (obj, args) => shown = true);
                                        x.Wait();
                                    }
                                }
                                finally
                                {
                                    // importRes is still null if Import threw, and in that case no
                                    // import result is shown.
                                    if (importRes != null)
                                    {
                                        ImportExportUtilities.VerifyImportResult(ParentForm, importRes);
                                    }

                                    if (ds != null)
                                    {
                                        ds.SubscribeForChanges();
                                        // Rereading after resubscribing makes the list reflect the
                                        // import, even though notifications were off while it ran.
                                        ReadDataHR();
                                    }
                                }
                            }
                        });
                    }
                }
            }
            return imports;
        }

        /// <summary>
        /// Uses the same naming and progress pattern as GetImports, but each entry exports only the
        /// rows selected in the grid.
        /// </summary>
        protected override Dictionary<string, ItemClickEventHandler> GetExportsSelectedItems()
        {
            Dictionary<string, ItemClickEventHandler> exports = new Dictionary<string, ItemClickEventHandler>();

            IEnumerable<IExportFormat<CDict>> expColl = FContainer.GetComponents<IExportFormat<CDict>>();

            if (expColl != null)
            {
                foreach (var iex in expColl)
                {
                    String fTitle = iex.FormatName;
                    int c = 0;
                    while (exports.ContainsKey(fTitle) && (c++) < 10)
                    {
                        fTitle = iex.FormatName + c.ToString();
                    }
                    if (!exports.ContainsKey(fTitle))
                    {
                        exports.Add(fTitle, delegate (object sender, ItemClickEventArgs e)
                        {
                            if (iex.SelectDataTarget())
                            {
                                CResult exportRes = new CResult("Eksport elementów");
                                bool shown = false;

                                using (OperationProgressBarControlScope controlScope = new OperationProgressBarControlScope("Eksport słowników", allowCancel: false, timer: false))
                                {
                                    Task x = new Task(() =>
                                    {
                                        try
                                        {
                                            do
                                            {
                                                System.Threading.Thread.Sleep(200);

                                            } while (!shown);

                                            // Each selected row becomes one CDict, so the count
                                            // passed to Export equals the number of selected rows.
                                            List<CDict> dicts = new List<CDict>();

                                            foreach (int rHandle in View.GetSelectedRows())
                                            {
                                                dicts.Add(new CDict((IDict)View.GetRow(rHandle)));
                                            }

                                            // Check folds the export result into exportRes, which
                                            // VerifyExportResult shows after the progress scope
                                            // ends.
                                            exportRes.Check(Export<CDict>(iex, dicts.Count, dicts, controlScope.DoWork));

                                        }
                                        finally
                                        {
                                            controlScope.CanClose = true;
                                        }
                                    });
                                    x.Start();
                                    controlScope.Show(ParentForm, (obj, args) => shown = true);
                                    x.Wait();
                                }
                                ImportExportUtilities.VerifyExportResult(ParentForm, exportRes);
                            }
                        });
                    }
                }
            }

            return exports;
        }

        /// <summary>
        /// Exports every dictionary matching the current filter and text search rather than only
        /// the selected rows, and fetches them again through FDicts.
        /// </summary>
        protected override Dictionary<string, ItemClickEventHandler> GetExportsAllItems()
        {
            Dictionary<string, ItemClickEventHandler> exports = new Dictionary<string, ItemClickEventHandler>();

            IEnumerable<IExportFormat<CDict>> expColl = FContainer.GetComponents<IExportFormat<CDict>>();

            if (expColl != null)
            {
                foreach (var iex in expColl)
                {
                    String fTitle = iex.FormatName;
                    int c = 0;
                    while (exports.ContainsKey(fTitle) && (c++) < 10)
                    {
                        fTitle = iex.FormatName + c.ToString();
                    }
                    if (!exports.ContainsKey(fTitle))
                    {
                        exports.Add(fTitle, delegate (object sender, ItemClickEventArgs e)
                        {
                            if (iex.SelectDataTarget())
                            {
                                CResult exportRes = new CResult("Eksport elementów");
                                bool shown = false;

                                using (OperationProgressBarControlScope controlScope = new OperationProgressBarControlScope("Eksport słowników", allowCancel: false, timer: false))
                                {
                                    Task x = new Task(() =>
                                    {
                                        try
                                        {
                                            do
                                            {
                                                System.Threading.Thread.Sleep(200);

                                            } while (!shown);

                                            // Combines the current FilterItems with the
                                            // search-strip item, when there is one, into the
                                            // criteria used for both the count and the fetch.
                                            TextSearchItem tsiSel = TextSearchItem;
                                            FilterItems sPoz = new FilterItems(FilterItems);
                                            if (tsiSel != null)
                                            {
                                                sPoz.Add(tsiSel);
                                            }

                                            DREnumerable<CDict> dicts = null;
                                            int cnt = 0;

                                            // The count comes first. The items are fetched only
                                            // when counting succeeded, and Export runs only when
                                            // both calls succeeded, receiving the count together
                                            // with the items.
                                            if (exportRes.Check(FDicts.GetDictsCount(out cnt, sPoz)).Success)
                                            {
                                                exportRes.Check(FDicts.GetDicts(out dicts, sPoz));
                                            }

                                            if (exportRes.Success)
                                            {
                                                exportRes.Check(Export<CDict>(iex, cnt, dicts, controlScope.DoWork));
                                            }
                                        }
                                        finally
                                        {
                                            controlScope.CanClose = true;
                                        }
                                    });
                                    x.Start();
                                    controlScope.Show(ParentForm, (obj, args) => shown = true);
                                    x.Wait();
                                }
                                // The result is reported here, after the progress window closes.
                                ImportExportUtilities.VerifyExportResult(ParentForm, exportRes);
                            }
                        });
                    }
                }
            }

            return exports;
        }

        /// <summary>
        /// Toggles Active on each selected dictionary for which the user may both edit and change
        /// activity, saves each one in its own TransScope, and collects failures and denials in
        /// res.
        /// </summary>
        void ButtonChangeActive_Click(object sender, EventArgs e)
        {
            CResult res = CResult.New(Resource.ChangeActive);

            // Declared outside the try so that finally can restore focus; -1 means there is
            // nothing to restore.
            int focused = -1;

            try
            {
                using (CursorScope cScope = new CursorScope(this, Cursors.WaitCursor))
                {
                    int[] selected = View.GetSelectedRows();

                    List<IIdentifier> changedIds = new List<IIdentifier>();
                    focused = View.FocusedRowHandle;

                    // Grid data updates are suspended while rows change; EndDataUpdate in finally
                    // resumes them, even after the early return or an exception.
                    View.BeginDataUpdate();

                    foreach (int handle in selected)
                    {
                        IDict tDict = new CDict((IDict)View.GetRow(handle));
                        bool hasPermission = false;
                        // Activity permission is checked only when edit permission was granted,
                        // and both must hold before the flag is toggled.
                        CResult rVal = new CResult(FDicts.VerifyAccessToDict(tDict, FDicts.EditDictOperationId, out hasPermission));
                        if (hasPermission)
                        {
                            rVal.Check(FDicts.VerifyAccessToDict(tDict, FDicts.ChangeActivityOperationId, out hasPermission));
                        }
                        res.Check(rVal);
                        // An error from either check stops processing of the remaining rows;
                        // finally still reports the result and restores focus.
                        if (rVal.Error)
                        {
                            return;
                        }

                        // A denied row is skipped but recorded both as an exception and as an info
                        // message naming the dictionary.
                        if (!hasPermission)
                        {
                            DictModifyPermissionDeniedException x = new DictModifyPermissionDeniedException(tDict.Name);
                            res.Add(x);
                            res.AddInfo(x.Message);
                        }
                        else if (!CIdentifier.IsNullOrEmpty(tDict.Id))
                        {
                            tDict.Active = !tDict.Active;
                            using (TransScope sc = new TransScope())
                            {
                                rVal = new CResult(FDicts.SaveDict(tDict));
                                res.Check(rVal);
                                if (rVal.Success)
                                {
                                    // Complete receives true for selections of up to ten rows; for
                                    // larger ones it receives true only for the focused row. For
                                    // example, with 25 rows selected, 24 of the saves pass false.
                                    sc.Complete(selected.Length <= 10 || handle == View.FocusedRowHandle);
                                    changedIds.Add(tDict.Id);
                                }
                            }
                        }
                    }

                    // For more than ten selected rows, one Modify notification carrying every
                    // changed id is raised here instead.
                    if (selected.Length > 10 && changedIds.Count > 0)
                    {
                        EVRIVIKUtility.Verify(OnDataChanged(new DataChangedParameters(DataChangeType.Modify, changedIds)));
                    }
                }
            }
            catch (Exception x)
            {
                res.Add(x);
            }
            finally
            {
                View.EndDataUpdate();

                // The result is shown only when it does not convert to true and Verbose is set.
                if (!res && Verbose)
                {
                    UserInteraction.ShowResult(Resource.ChangeActive, res);
                }

                // The handle focused before the changes is restored only if it is still below
                // m_dictBindingList's row count.
                if (focused > -1 && m_dictBindingList != null && focused < m_dictBindingList.Count)
                {
                    View.FocusedRowHandle = focused;
                    View.SelectRow(focused);
                }
            }
        }

        /// <summary>
        /// Rebuilds the confirmation text on every call: it is reset to the plain question, and if
        /// the current dictionary has elements, the warning and count are put in front. With 3
        /// elements, the text is the contains-elements line, the count line ending in 3, and then
        /// the question.
        /// </summary>
        protected override bool AskMayDelete()
        {
            CDict curIt = CurrentRowData as CDict;
            MayDeleteCurrRowText = Resource.SureDeleteSelectedDictionary;
            if (curIt != null)
            {
                int cnt;
                EVRIVIKUtility.Verify(FElements.GetElementsCount(curIt.Id, out cnt));
                if (cnt > 0)
                {
                    this.MayDeleteCurrRowText =
                        Resource.SelectedDictionaryContainsElements + "\n" +
                        Resource.ElementsNumber + ": " + cnt.ToString() + "\n" +
                        Resource.SureDeleteSelectedDictionary;
                }
            }
            return base.AskMayDelete();
        }

        /// <summary>
        /// Returns true only when a current IDict exists and the edit-operation check neither fails
        /// nor denies. Only in that fail or deny case does outMsg name the dictionary; any
        /// exception yields false with outMsg left null.
        /// </summary>
        private bool HasPermissionToModifyDict(out string outMsg)
        {
            outMsg = null;
            try
            {
                IDict curIt = CurrentRowData as IDict;
                if (curIt == null)
                {
                    return false;
                }

                bool hasPermission;
                if (FDicts.VerifyAccessToDict(curIt, FDicts.EditDictOperationId, out hasPermission).Error || !hasPermission)
                {
                    outMsg = EVRIVIKUtility.FormatString(Lorvomex.Common.Dictionaries.UI.Resource.NoPermissionToModifyDictionary, curIt.Name);
                    return false;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Requires the add-dictionary permission before deferring to the base check; an exception
        /// gives false with outMsg null.
        /// </summary>
        public override bool MayAdd(out string outMsg)
        {
            outMsg = null;
            try
            {
                bool hasAccess = false;
                // Uses the non-short-circuit '&', so hasAccess is read even when the call fails; both
                // must be true to continue.
                if (FPermissions.VerifyAccess(FDicts.AddDictPermissionRequest, out hasAccess).Success & hasAccess)
                {
                    return base.MayAdd(out outMsg);
                }
                else
                {
                    outMsg = string.Format("Użytkownik nie ma nadanego prawa: {0}", FDicts.AddDictPermissionRequest.OperationName);
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Checks in order: the base rules, a CDict current row, EditableInUI, then
        /// FDicts.CanChangeDict for Delete. The first failing step decides, and outMsg is whatever
        /// that step set.
        /// </summary>
        public override bool MayDelete(out string outMsg)
        {
            if (!base.MayDelete(out outMsg))
            {
                return false;
            }
            CDict curDict = CurrentRowData as CDict;
            if (curDict == null)
            {
                return false;
            }

            if (!curDict.EditableInUI)
            {
                outMsg = string.Format("Usuwanie słownika '{0}' przy użyciu interfejsu użytkownika jest zablokowane", curDict.Name);
                return false;
            }

            bool hasPermission;
            if (FDicts.CanChangeDict(curDict, null, Lorvomex.Common.Defs.DataChangeType.Delete, out hasPermission, out outMsg).Success
                && hasPermission)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Works like MayDelete but for Modify; when more than one row is selected, only the base
        /// check applies.
        /// </summary>
        public override bool MayEdit(out string outMsg)
        {
            if (!base.MayEdit(out outMsg))
            {
                return false;
            }

            if (View.SelectedRowsCount > 1)
            {
                return true;
            }

            CDict curDict = CurrentRowData as CDict;
            if (curDict == null)
            {
                return false;
            }

            if (!curDict.EditableInUI)
            {
                outMsg = string.Format("Modyfikowanie słownika '{0}' przy użyciu interfejsu użytkownika jest zablokowane", curDict.Name);
                return false;
            }

            bool hasPermission;
            // Since '&' binds tighter than '&&', this reads as (CanChangeDict succeeded and
            // permission was granted) && HasPermissionToModifyDict. The last call runs only when
            // the first part holds, and it then replaces outMsg.
            return FDicts.CanChangeDict(curDict, null, Lorvomex.Common.Defs.DataChangeType.Modify, out hasPermission, out outMsg).Success
                        & hasPermission && HasPermissionToModifyDict(out outMsg);
        }

        /// <summary>
        /// Returns a new list holding the base items, so a caller can change the list without
        /// altering the sequence the base returned.
        /// </summary>
        public override List<IDaltedorToolStripItem> GetToolbarItems(DaltedorToolStripItemLocation location)
        {
            return new List<IDaltedorToolStripItem>(base.GetToolbarItems(location));
        }

        /// <summary>
        /// Refreshes both action buttons from the current selection after the base has updated its
        /// own toolbar state.
        /// </summary>
        public override void ManageToolStripState()
        {
            base.ManageToolStripState();

            string outMsg = string.Empty;
            bool hasPermission = true;

            // When nothing is selected but a row is focused, that row is selected so the checks
            // below cover it.
            if (View.SelectedRowsCount == 0 && View.FocusedRowHandle >= 0)
            {
                View.SelectRow(View.FocusedRowHandle);
            }
            int[] selectedRows = View.GetSelectedRows();
            // Change-active stays enabled only if every selected IDict is editable in the UI and
            // passes both the change-activity check and the Modify check; the first failure
            // disables it. Rows that are not IDict are skipped, and an empty selection leaves the
            // button enabled.
            foreach (var handle in selectedRows)
            {
                var it =  View.GetRow(handle) as IDict;
                if (it != null)
                {
                    if (!it.EditableInUI || 
                        FDicts.VerifyAccessToDict(it, FDicts.ChangeActivityOperationId, out hasPermission).Error || !hasPermission || 
                        FDicts.CanChangeDict(it, null, Lorvomex.Common.Defs.DataChangeType.Modify, out hasPermission, out outMsg).Error || !hasPermission)
                    {
                        hasPermission = false;
                        break;
                    }
                }
            }
            this.m_ButtonChangeActive.Enabled = hasPermission;
            // The tooltip shows the message last returned by CanChangeDict, or, when there is
            // none, the caption without its '&' marker.
            this.m_ButtonChangeActive.ToolTipText = string.IsNullOrEmpty(outMsg) ?
                this.m_ButtonChangeActive.Caption.Replace("&", "") : outMsg;

            // Sharing needs exactly one selected row, and its permission is checked against the
            // focused row.
            if (selectedRows != null && selectedRows.Length == 1)
            {
                m_ButtonDelegatePermissions.ToolTipText = string.Empty;
                bool hasPermission2 = false;
                int index = View.FocusedRowHandle;
                object row = View.GetRow(index);
                if (row != null)
                {
                    IDict d = row as IDict;
                    if (d != null)
                    {
                        FDicts.VerifyAccessToDict(d, FDicts.DelegateOperationId, out hasPermission2);
                        if (!hasPermission2)
                        {
                            m_ButtonDelegatePermissions.ToolTipText = "Brak prawa do udostępniania słownika";
                        }
                    }
                }
                m_ButtonDelegatePermissions.Enabled = hasPermission2;
                return;
            }
            m_ButtonDelegatePermissions.Enabled = false;
            m_ButtonDelegatePermissions.ToolTipText = "Udostępnianie jest możliwe tylko dla jednego zaznaczonego słownika";
        }

        /// <summary>
        /// Runs each time the grid's context menu opens. It removes any earlier 'Udostępnij' item
        /// and adds a fresh one only if the focused dictionary may be delegated, so repeated popups
        /// do not stack duplicates. Without a focused row the menu is left unchanged.
        /// </summary>
        private void BeforePopup(object sender, EventArgs args)
        {
            int index = View.FocusedRowHandle;
            object row = View.GetRow(index);
            if (row != null)
            {
                bool hasPermission = false;
                IDict d = row as IDict;
                if (d != null)
                {
                    // Unlike ManageToolStripState, this call passes the dictionary's GuidId rather
                    // than the IDict itself.
                    FDicts.VerifyAccessToDict(d.Id.GuidId, FDicts.DelegateOperationId, out hasPermission);
                }
                foreach (MenuItem item in Grid.ContextMenu.MenuItems)
                {
                    if (item.Text == "Udostępnij")
                    {
                        Grid.ContextMenu.MenuItems.Remove(item);
                    }
                }

                if (hasPermission)
                {
                    Grid.ContextMenu.MenuItems.Add(new MenuItem("Udostępnij", this.DisclosureDict));
                }
            }
        }

        /// <summary>
        /// Opens the permission-delegation control for the focused dictionary in a new
        /// DaltedorForm; without a focused IDict row it does nothing.
        /// </summary>
        private void DisclosureDict(object sender, EventArgs args)
        {
            int index = View.FocusedRowHandle;
            object row = View.GetRow(index);
            if (row != null)
            {
                IDict d = row as IDict;
                if (d != null)
                {
                    DelegatePermissionsControl uc = new DelegatePermissionsControl(d);
                    DaltedorForm cf = new DaltedorForm();
                    FOGS.RunControl(true, uc, "Udostępnianie słownika", cf);
                }
            }
        }

        /// <inheritdoc/>
        protected override object PrepareDataObject()
        {
            // Returns the list instance created along with the control, so every call yields the
            // same object.
            return m_dictBindingList;
        }

        /// <summary>
        /// Disposes the designer components only on explicit disposal, then lets the base release
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: sets the name and a default and minimum size of 250 by 200, between
        /// BeginInit and EndInit on the base binding source.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DictionaryMasterControl));
            ((System.ComponentModel.ISupportInitialize)(this.m_BindingSource)).BeginInit();
            this.SuspendLayout();
            //
            // DictionaryMasterControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "DictionaryMasterControl";
            this.Size = new System.Drawing.Size(250, 200);
            this.MinimumSize = new System.Drawing.Size(250, 200);
            ((System.ComponentModel.ISupportInitialize)(this.m_BindingSource)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
