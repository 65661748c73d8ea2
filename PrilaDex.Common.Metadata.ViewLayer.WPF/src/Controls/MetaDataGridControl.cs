/*
 * Extends a DevExpress WPF GridControl so that it works with a GridUIItem data context, adding
 * mouse, keyboard, focus and selection handling for editing rows and cells. Events raised by the
 * GridUIItem (collection changes, cell-edit requests, reloads, reverts, disposal) drive column
 * setup, editor opening, row moves and focus restoration. Mouse and key overrides turn input into
 * selection changes, row and column moves, checkbox toggles and command calls on the GridUIItem.
 * Several fields tie these paths together: the last and previous focused row handles, the
 * logical-focus and pending-restore flags, one-shot editor values, and a counted selection lock.
 * The control also applies runtime column attribute changes, restores saved layouts, computes
 * alternating row backgrounds and forwards custom sort comparisons, and marshals several entry
 * points onto the application dispatcher.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using PrilaDex.Common.Controls;
using PrilaDex.Common.Controls.Helpers;
using PrilaDex.Common.Interfaces.Enums;
using PrilaDex.Common.Tools;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using PrilaDex.Common.Metadata.API.Interfaces;
using PrilaDex.Common.Metadata.API.Enums;
using PrilaDex.Common.Metadata.API.Events;
using PrilaDex.Common.Wpf.Helpers;
using PrilaDex.Common.Metadata.API.Extensions;
using DevExpress.Mvvm.UI;
using DevExpress.Utils;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.LookUp;
using DevExpress.Xpf.Core;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using PrilaDex.App.Interfaces.DynamicDataAccess;
using PrilaDex.Common.Metadata.API.Services;
using Prism.Events;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Controls
{
    /// <summary>
    /// The ILayoutProvider side consists of RestoreLayout and GetCurrentLayout. The
    /// IAttributeModificationSubscriber side consists of CanModifyAttribute and ModifyAttribute.
    /// The control's own events are wired in the constructor, while the GridUIItem events are wired
    /// each time the data context changes.
    /// </summary>
    public class MetaDataGridControl : GridControl, ILayoutProvider, IAttributeModificationSubscriber
    {
        /// <summary>
        /// Defaults to false. Its change callback switches the TableView between cell and row
        /// navigation and then re-seats the focused row.
        /// </summary>
        public static readonly DependencyProperty IsEditModeProperty = DependencyProperty.Register("IsEditMode",
            typeof(bool), typeof(MetaDataGridControl), new PropertyMetadata(false, OnEditModeChanged));

        /// <summary>
        /// Defaults to true, so DataChanged and most GridUIItem handlers do nothing until a binding
        /// sets it to false. That transition runs DataChanged as a startup pass.
        /// </summary>
        public static readonly DependencyProperty LoadingDataProperty = DependencyProperty.Register("LoadingData",
            typeof(bool), typeof(MetaDataGridControl), new PropertyMetadata(true, OnLoadingDataChanged));

        /// <summary>
        /// Holds a copy of IsEditMode for handlers such as TableView_CellValueChanged. It is
        /// written only by OnEditModeChanged.
        /// </summary>
        private bool editMode = false;
        /// <summary>
        /// Holds a copy of LoadingData. It starts at true to match the dependency property default,
        /// so OnLoadingDataChanged reacts only to a real change of value.
        /// </summary>
        private bool loadingData = true;
        /// <summary>
        /// Caches whether the grid should behave as focused. The HasLogicalFocus getter lazily
        /// refreshes it from View.IsFocusedView while it is false.
        /// </summary>
        private bool hasLogicalFocus = false;
        /// <summary>
        /// Set when the HasLogicalFocus getter discovers focus on its own. This lets a later
        /// HasLogicalFocus = true still run RestoreFocusedRow, even though the value does not
        /// change.
        /// </summary>
        private bool postponedRestoreFocusedRow = false;
        /// <summary>
        /// Null means no restore is pending. Otherwise it holds the reset flag of a
        /// RestoreFocusedRow call made while View was null, which is replayed once by
        /// RestoreFocusedRowAfterLoad on Loaded.
        /// </summary>
        private bool? restoreFocusedRow = null;
        /// <summary>
        /// Marks that OnLostLogicalFocus cleared a single selection. RestoreFocusedRow then selects
        /// the current item again and clears the mark.
        /// </summary>
        private bool restoreSelectedItem = false;
        /// <summary>
        /// int.MinValue acts as the "no row" sentinel for both handles. LastFocusedRowHandle keeps
        /// the previous value in prevFocusedRowHandle, which serves as the Shift-click anchor.
        /// </summary>
        private int lastFocusedRowHandle = int.MinValue;
        private int prevFocusedRowHandle = int.MinValue;
        /// <summary>
        /// One-shot text that the next shown text editor receives in TableView_ShownEditor, which
        /// clears it afterwards. It is set by Grid_TryEditCell.
        /// </summary>
        private string ResetEditorValue = null;
        /// <summary>
        /// The four traversal requests are used by Tab and Shift+Tab in OnPreviewKeyDown to move
        /// keyboard focus out of the grid when no column move applies. First and Last act as the
        /// wrap-around fallbacks.
        /// </summary>
        private readonly TraversalRequest Forward = new TraversalRequest(FocusNavigationDirection.Next);
        private readonly TraversalRequest Backward = new TraversalRequest(FocusNavigationDirection.Previous);
        private readonly TraversalRequest First = new TraversalRequest(FocusNavigationDirection.First);
        private readonly TraversalRequest Last = new TraversalRequest(FocusNavigationDirection.Last);
        /// <summary>
        /// Field names that HideUnnecessaryColumns removes from the column chooser. It does not
        /// hide them from the grid itself.
        /// </summary>
        private readonly HashSet<string> hiddenColumns = new HashSet<string>() { "Id", "NodeId", "ParentId", "Guid" };
        /// <summary>
        /// The last layout string applied by DoRestoreLayout. It lets a repeated restore of the
        /// same string be skipped.
        /// </summary>
        private string currentGridLayout = null;
        /// <summary>
        /// Nesting counter behind UpdateSelectionLock, so nested lock and unlock pairs stay
        /// balanced.
        /// </summary>
        private int updateSelectionLock = 0;
        /// <summary>
        /// Set by PreapereColumnsSettings only when the GridUIItem has at least one column. Because
        /// of this, editor settings are built on the first reload that has columns and not again.
        /// </summary>
        private bool columnsSettingsPreapered = false;

        /// <summary>
        /// Only the control's own events are hooked here. The GridUIItem handlers are attached in
        /// MetaDataGridControl_DataContextChanged, because the data context is not known yet.
        /// </summary>
        public MetaDataGridControl()
        {
            this.DataContextChanged += MetaDataGridControl_DataContextChanged;
            CurrentItemChanged += MetaDataGridControl_CurrentItemChanged;
            SelectionChanged += MetaDataGridControl_SelectionChanged;
            Loaded += MetaDataGridControl_Loaded;
            FilterChanged += MetaDataGridControl_FilterChanged;
            CustomColumnSort += MetaDataGridControl_CustomColumnSort;
            EndSorting += MetaDataGridControl_EndSorting;
            MouseDoubleClick += MetaDataGridControl_MouseDoubleClick;
        }

        public bool IsEditMode
        {
            get { return (bool)GetValue(IsEditModeProperty); }
            set { SetValue(IsEditModeProperty, value); }
        }

        private static void OnEditModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MetaDataGridControl d1) d1.OnEditModeChanged(e);
        }

        /// <summary>
        /// The remembered handle is saved and written back around the NavigationStyle change. Any
        /// CurrentItemChanged raised by the switch goes through a handler that writes
        /// LastFocusedRowHandle, so this keeps the row remembered before the switch for
        /// ResetFocusedRow.
        /// </summary>
        private void OnEditModeChanged(DependencyPropertyChangedEventArgs e)
        {
            editMode = (bool)e.NewValue;

            if (View is TableView v && e.NewValue is bool isEditMode)
            {
                int rowHandle = lastFocusedRowHandle;
                v.NavigationStyle = isEditMode ? GridViewNavigationStyle.Cell : GridViewNavigationStyle.Row;
                lastFocusedRowHandle = rowHandle;

                ResetFocusedRow();
            }
        }

        public bool LoadingData
        {
            get { return (bool)GetValue(LoadingDataProperty); }
            set { SetValue(LoadingDataProperty, value); }
        }

        private static void OnLoadingDataChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MetaDataGridControl d1) d1.OnLoadingDataChanged(e);
        }

        /// <summary>
        /// Example: LoadingData going from true to false updates the field and calls DataChanged
        /// with isStartupExecution = true, which refreshes data when custom sort is active. Setting
        /// the same value again does nothing.
        /// </summary>
        private void OnLoadingDataChanged(DependencyPropertyChangedEventArgs e)
        {
            if (loadingData != (bool)e.NewValue)
            {
                loadingData = (bool)e.NewValue;
                DataChanged(null, true);
            }
        }

        /// <summary>
        /// A column counts as sorted if it is either in the grid's own SortInfo or reported as
        /// sorted by the GridUIItem.
        /// </summary>
        private bool IsSortColumn(string columnName)
        {
            return SortInfo.Any(x => x.FieldName == columnName) || (DataContext is GridUIItem grid && grid.IsSortColumn(columnName));
        }

        /// <summary>
        /// Does nothing while loading. Under custom sort, data is refreshed only on the startup
        /// pass or when the context is a string naming a sort column. Example: context "Name" with
        /// Name in SortInfo refreshes, while a DataRowView context does nothing. Without custom
        /// sort, the alternating rows are recomputed instead.
        /// </summary>
        private void DataChanged(object context = null, bool isStartupExecution = false)
        {
            if (!loadingData)
            {
                HideUnnecessaryColumns();

                if (CanCustomSort)
                {
                    if (isStartupExecution || (context is string sortColumn && IsSortColumn(sortColumn)))
                        RefreshData();
                }
                else UpdateAlternateRows();
            }
        }

        /// <summary>
        /// The setter accepts a change only when the handle is valid or no rows are visible, and
        /// shifts the old value into prevFocusedRowHandle. Example: writing 3 and then 7 leaves
        /// prev 3 and last 7. Writing 7 again changes nothing, so the anchor stays 3.
        /// </summary>
        private int LastFocusedRowHandle
        {
            get { return lastFocusedRowHandle; }
            set
            {
                if (lastFocusedRowHandle != value &&
                    (IsValidRowHandle(value) || VisibleItemsCount == 0))
                {
                    prevFocusedRowHandle = lastFocusedRowHandle;
                    lastFocusedRowHandle = value;
                }
            }
        }

        /// <summary>
        /// The getter only ever turns the cached flag on, never off. Only the setter or
        /// ResetFilters clears it.
        /// </summary>
        public bool HasLogicalFocus
        {
            get
            {
                if (!hasLogicalFocus)
                {
                    var v = View;
                    if (v is not null)
                    {
                        hasLogicalFocus = v.IsFocusedView;
                        postponedRestoreFocusedRow = hasLogicalFocus;
                    }
                }
                return hasLogicalFocus;
            }
            // Setting true runs RestoreFocusedRow(false), and setting false runs
            // OnLostLogicalFocus. The postponed flag lets true run the restore once even when the
            // getter had already set the field to true.
            set
            {
                if (value != hasLogicalFocus || postponedRestoreFocusedRow)
                {
                    hasLogicalFocus = value;
                    postponedRestoreFocusedRow = false;

                    if (hasLogicalFocus)
                        RestoreFocusedRow(false);
                    else OnLostLogicalFocus();
                }
            }
        }

        /// <summary>
        /// When the GridUIItem asks for sticky focus, RestoreFocusedRow returns at once and
        /// Grid_TryEditCell only changes the current column.
        /// </summary>
        public bool StickyFocusMode
        {
            get
            {
                return DataContext is GridUIItem gridUIItem && gridUIItem.StickyFocusMode;
            }
        }

        /// <summary>
        /// Clears the current item. A single selection is also cleared, with restoreSelectedItem
        /// set so that RestoreFocusedRow can select the current item again later. A selection of
        /// two or more rows is kept.
        /// </summary>
        private void OnLostLogicalFocus()
        {
            CurrentItem = null;
            if (SelectedItem is not null &&
                SelectedItemsCount < 2)
            {
                restoreSelectedItem = true;
                SelectedItem = null;
            }
        }

        /// <summary>
        /// Does nothing without a view. Setting HasLogicalFocus afterwards triggers
        /// RestoreFocusedRow when the flag changes or a postponed restore is pending.
        /// </summary>
        public void SetFocus()
        {
            if (View is not null)
            {
                View.Focus();
                HasLogicalFocus = true;
            }
        }

        private int SelectedItemsCount => SelectedItems?.Count ?? 0;

        /// <summary>
        /// Lets RestoreFocusedRow run during a mouse press. In edit mode it also stops
        /// RestoreFocusedRow from selecting the current item automatically when nothing is
        /// selected.
        /// </summary>
        public bool ForceRestoreFocusedRow
        {
            get;
            set;
        }

        /// <summary>
        /// Returns early during a mouse press unless forced, and in sticky focus mode. It holds the
        /// selection lock, so the UpdateSelection calls inside MoveToRow leave the selection alone
        /// while the current row is rebuilt.
        /// </summary>
        private void RestoreFocusedRow(bool reset)
        {
            if ((IsMouseDown && !ForceRestoreFocusedRow) ||
                StickyFocusMode) return;

            try
            {
                UpdateSelectionLock = true;
                if (HasLogicalFocus)
                {
                    if (View is not null)
                    {
                        View.Focus();
                        // The current row is chosen only when rows are visible and either reset is
                        // requested or there is no current item. With reset and an existing
                        // current item, only the empty-selection fill-in below runs.
                        if (0 < VisibleItemsCount && (reset || CurrentItem is null))
                        {
                            // Fallback order: the last focused handle, then the single selected
                            // item, then the first of a multi-selection, then the first row.
                            if (CurrentItem is null &&
                                !MoveToRow(LastFocusedRowHandle))
                            {
                                if (SelectedItem is not null) CurrentItem = SelectedItem;
                                else if (SelectionMode != MultiSelectMode.None && 0 < SelectedItemsCount) CurrentItem = SelectedItems[0];
                                else MoveToRow(MoveRowDirection.First);
                            }

                            // With selection mode None the selected item follows the current item.
                            // Otherwise the first of several selected items is used, or the
                            // current item when in edit mode (unless forced) or after a selection
                            // was dropped on focus loss.
                            if (SelectedItem is null)
                            {
                                if (SelectionMode == MultiSelectMode.None) SelectedItem = CurrentItem;
                                else if (0 < SelectedItemsCount) SelectedItem = SelectedItems[0];
                                else if (IsEditMode && !ForceRestoreFocusedRow || restoreSelectedItem) SelectedItem = CurrentItem;
                                restoreSelectedItem = false;
                            }
                        }
                    }
                    else
                    {
                        // Without a view the request is stored for RestoreFocusedRowAfterLoad, and
                        // the grid is treated as unfocused for now.
                        restoreFocusedRow = reset;
                        OnLostLogicalFocus();
                    }
                }
            }
            finally
            {
                UpdateSelectionLock = false;
            }
        }

        /// <summary>
        /// Runs on Loaded. It consumes the stored request exactly once by nulling it before
        /// replaying it.
        /// </summary>
        private void RestoreFocusedRowAfterLoad()
        {
            if (restoreFocusedRow.HasValue)
            {
                bool reset = restoreFocusedRow.Value;
                restoreFocusedRow = null;
                RestoreFocusedRow(reset);
            }
        }

        /// <summary>
        /// Forces reset = true so that RestoreFocusedRow re-checks the current row and selection.
        /// It has an effect only while the grid has logical focus.
        /// </summary>
        private void ResetFocusedRow()
        {
            try
            {
                UpdateSelectionLock = true;
                if (HasLogicalFocus) RestoreFocusedRow(true);
            }
            finally
            {
                UpdateSelectionLock = false;
            }
        }

        /// <summary>
        /// A column-level True or False wins. Default falls back to View.AllowEditing, and a
        /// missing view or column means no editing.
        /// </summary>
        private bool AllowEditCurrentColumn
        {
            get
            {
                if (CurrentColumn is null) return false;
                if (CurrentColumn.AllowEditing == DefaultBoolean.False) return false;
                if (CurrentColumn.AllowEditing == DefaultBoolean.Default) return View?.AllowEditing ?? false;
                return true;
            }
        }

        /// <summary>
        /// Field name of the grid's checkbox selector column. Clicks on it are left out of click
        /// selection and checkbox toggling, and it is skipped by Tab column moves.
        /// </summary>
        private string SelectorColumnName => "DX$CheckboxSelectorColumn";

        private bool MouseOverSelectionColumn(ColumnBase column) => column is not null && column.FieldName.Equals(SelectorColumnName);

        private bool MouseOverSelectionColumn(MouseEventArgs e)
        {
            if (View is TableView v)
            {
                var c = v.GetColumnByMouseEventArgs(e);
                return MouseOverSelectionColumn(c);
            }
            return false;
        }

        /// <summary>
        /// Makes the handle the sole selection. It skips the unselect-and-select when exactly that
        /// row is already the only selection, so no selection events are raised for a no-op.
        /// </summary>
        private void ResetSelection(int handle)
        {
            if (IsValidRowHandle(handle))
            {
                if (SelectedItemsCount != 1 ||
                    SelectedItem != GetRow(handle))
                {
                    UnselectAll();
                    SelectItem(handle);
                }
            }
        }

        /// <summary>
        /// Handles the selection for a left press before the grid processes it. No modifiers gives
        /// a single row, Ctrl adds the row, and Shift selects the range from the previous focused
        /// row. Nothing happens while locked (including selection mode None) or over the selector
        /// column.
        /// </summary>
        private void UpdateSelection(MouseButtonEventArgs e)
        {
            if (!UpdateSelectionLock)
            {
                if (View is TableView v)
                {
                    var handle = v.GetRowHandleByMouseEventArgs(e);

                    if (IsValidRowHandle(handle) && !MouseOverSelectionColumn(e))
                    {
                        if (Keyboard.Modifiers == ModifierKeys.None)
                        {
                            ResetSelection(handle);
                        }
                        else if (Keyboard.Modifiers == ModifierKeys.Control)
                        {
                            SelectItem(handle);
                        }
                        else if (Keyboard.Modifiers == ModifierKeys.Shift)
                        {
                            UnselectAll();
                            // Example: focus on row 2, then Shift-click row 5. The caller first
                            // stores 5 as last, leaving prev = 2, so SelectRange(2, 5) runs.
                            // Shift-clicking the anchor row itself, or with no valid anchor,
                            // selects just that row.
                            if (handle != prevFocusedRowHandle &&
                                IsValidRowHandle(prevFocusedRowHandle)) SelectRange(prevFocusedRowHandle, handle);
                            else SelectItem(handle);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// In edit mode, one click on a bool cell toggles it without opening the editor first. A
        /// null value is treated as false before negation, so it becomes true. SetCellValue
        /// receives the negated value.
        /// </summary>
        private void UpdateCheckBoxValue(MouseButtonEventArgs e)
        {
            if (IsEditMode)
            {
                if (View is TableView v &&
                    DataContext is GridUIItem)
                {
                    var c = v.GetColumnByMouseEventArgs(e);
                    if (c is not null && !c.ReadOnly && c.FieldType == typeof(bool) && !MouseOverSelectionColumn(c))
                    {
                        // A press landing directly on the cell editor element is left to the
                        // editor. Only presses on its inner visuals reach the toggle below.
                        if (e.OriginalSource is LightweightCellEditor) return;

                        if (e.OriginalSource is DependencyObject s &&
                            VisualTreeHelpers.FindAncestor<LightweightCellEditor>(s) is LightweightCellEditor led &&
                            led.IsEnabled &&
                            led.DataContext is EditGridCellData value)
                        {
                            bool? current = value.Value as bool?;
                            // SetCellValue(EditGridCellData) checks the per-row read-only rule
                            // before writing, so a read-only row keeps its value even though the
                            // column is editable.
                            SetCellValue(value, !(current ?? false));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs on every left press in edit mode, not only on double clicks, and only while no
        /// editor is active. The grid column is matched to the GridUIItem column definition by
        /// position in the two column lists.
        /// </summary>
        private void MouseDoubleClickToPressButtonWorkaround(MouseButtonEventArgs e)
        {
            if (IsEditMode)
            {
                if (View is TableView v &&
                    DataContext is GridUIItem grid &&
                    v.ActiveEditor is null)
                {
                    var c = v.GetColumnByMouseEventArgs(e);
                    if (c is not null)
                    {
                        var col = EnumerableHelper.IndexOf<ColumnBase>(Columns, c);
                        if (col >= 0 && col < grid.Columns.Count)
                        {
                            var defCol = grid.Columns[col];
                            // For columns that define button items, the button's command is run
                            // directly from the press and the event is consumed, so the grid never
                            // starts editing on that press.
                            if (defCol.ButtonItems.Count > 0)
                            {
                                var source = (DependencyObject)e.OriginalSource;

                                // The result of LoadContent is discarded, and the null-conditional
                                // stops at Column only if CalcHitInfo returns null.
                                v.CalcHitInfo(source)?.Column.CellTemplate?.LoadContent(); // force display template being created

                                // Looks for the nearest ButtonBase among the visual parents of the
                                // clicked element. A press outside any button falls through to the
                                // drop-down check.
                                var btn = LayoutTreeHelper.GetVisualParents(source, null).OfType<ButtonBase>().FirstOrDefault();
                                if (btn is not null && btn.Command is not null && btn.Command.CanExecute(null))
                                {
                                    // set current row handle
                                    var handle = v.GetRowHandleByMouseEventArgs(e);
                                    if (IsValidRowHandle(handle))
                                    {
                                        // Recording the handle and setting the GridUIItem's
                                        // current item from the list index both happen before
                                        // Execute. That way, the command runs with the clicked row
                                        // as current when none was set.
                                        LastFocusedRowHandle = handle;

                                        if (grid.CurrentItem == null)
                                        {
                                            int idx = GetListIndexByRowHandle(handle);
                                            grid.SetCurrentItem(idx, true);
                                        }
                                    }

                                    // execute command

                                    btn.Command.Execute(null);

                                    e.Handled = true; // completely consume event
                                    return;
                                }
                            }

                            // Reached when the column has no executable button under the press.
                            // For drop-down columns it opens the editor and asks
                            // TableView_ShownEditor to pop the list open.
                            if (defCol.DropDown is not null && View is not null)
                            {
                                ShowLookUpEditPopup = true;
                                View.ShowEditor();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// One-shot request read and then cleared by TableView_ShownEditor. It is set by the press
        /// workaround and by Grid_CollectionChanged_Implementation.
        /// </summary>
        private bool ShowLookUpEditPopup
        {
            get;
            set;
        }


        /// <summary>
        /// For lookup editors, the cell's drop source is configured for the row index. The popup
        /// opens when requested explicitly, or when the source's AutoPopup is true or unset and
        /// nothing is selected yet. For text editors, the pending ResetEditorValue replaces the
        /// text. Both one-shot values are cleared afterwards in every case.
        /// </summary>
        public void TableView_ShownEditor(object sender, DevExpress.Xpf.Grid.EditorEventArgs e)
        {
            if (e.Editor is LookUpEditBase le)
            {
                SubscribeEvents(le);
                IDropWithDisplayAndSelectionSources sources = null;
                if (le.DataContext is EditGridCellData cell)
                {
                    sources = cell.GridColumnDrop();
                    if (sources != null)
                    {
                        // GetRowIndex delegates to the GridUIItem and yields -1 when the data
                        // context is not a GridUIItem.
                        int idx = GetRowIndex(((DataRowView)cell.Row)?.Row);
                        sources.ConfigureGridRow(idx);
                    }
                }

                if (ShowLookUpEditPopup || (sources != null) && sources.AutoPopup.GetValueOrDefault(true) && le.SelectedItem == null)
                {
                    le.ShowPopup();
                    e.Handled = true;
                }

            }
            else if (e.Editor is TextEditBase te)
            {
                if (!string.IsNullOrEmpty(ResetEditorValue)) te.Text = ResetEditorValue;
            }
            ResetEditorValue = null;
            ShowLookUpEditPopup = false;
        }

        /// <summary>
        /// Closing a lookup editor also hides the async wait cursor, so a cursor shown while the
        /// list loaded does not outlive the editor.
        /// </summary>
        public void TableView_HiddenEditor(object sender, DevExpress.Xpf.Grid.EditorEventArgs e)
        {
            if (e.Editor is LookUpEditBase le)
            {
                UnsubscribeEvents(le);
                AsyncWaitCursor.Hide();
            }
        }

        /// <summary>
        /// When the search panel is set to never show but a search control exists, focus goes to it
        /// at SystemIdle priority. That is after all higher-priority work queued on the dispatcher.
        /// </summary>
        public void TableView_Loaded(object sender, RoutedEventArgs e)
        {
            if (View.ShowSearchPanelMode == ShowSearchPanelMode.Never && View.SearchControl is not null)
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    View.SearchControl.Focus();
                }), System.Windows.Threading.DispatcherPriority.SystemIdle);
        }

        private void SubscribeEvents(LookUpEditBase le)
        {
            UnsubscribeEvents(le);
        }

        private void UnsubscribeEvents(LookUpEditBase le)
        {
        }

        /// <summary>
        /// Returns the editor itself or its nearest visual ancestor editor. Non-visual sources
        /// yield null.
        /// </summary>
        private LightweightCellEditor GetCellEditor(object source)
        {
            if (source is LightweightCellEditor led) return led;
            if (source is DependencyObject s) return VisualTreeHelpers.FindAncestor<LightweightCellEditor>(s);
            return null;
        }

        private object GetCellValue(LightweightCellEditor led)
        {
            if (led?.DataContext is EditGridCellData editCell) return editCell.Value;
            return null;
        }

        private bool EmptyCell(string column) => EmptyCell(CurrentItem, column);

        /// <summary>
        /// Null, DBNull, int 0 and empty strings count as empty. Any other value counts as filled,
        /// including zero of other numeric types: a long 0 is not empty, while an int 0 is.
        /// </summary>
        private bool EmptyCell(object row, string column)
        {
            object v = GetCellValue(row, column);
            if (v is not null && v is not DBNull)
            {
                if (v is int i) return 0 == i;
                if (v is string s) return string.IsNullOrEmpty(s);
                return false;
            }
            return true;
        }

        private object GetCellValue(string column) => GetCellValue(CurrentItem, column);

        /// <summary>
        /// Reads by column name from a DataRowView only. Any exception from the indexer, such as an
        /// unknown column, is swallowed and null is returned, which EmptyCell then treats as empty.
        /// </summary>
        private object GetCellValue(object row, string column)
        {
            if (row is DataRowView rowView && !string.IsNullOrEmpty(column))
            {
                try
                {
                    return rowView[column];
                }
                catch (Exception) { }
            }
            return null;
        }

        private void SetCellValue(LightweightCellEditor led, object value)
        {
            if (led is not null && led.IsEnabled && led.DataContext is EditGridCellData cell)
            {
                SetCellValue(cell, value);
            }
        }

        /// <summary>
        /// The write goes through GridUIItem.SetCellValue rather than the grid. It passes the row
        /// handle from the cell's row data, or -1 when none is present, and skips rows whose column
        /// is read-only for that row.
        /// </summary>
        private void SetCellValue(EditGridCellData cell, object value)
        {
            if (cell is not null && DataContext is GridUIItem grid)
            {
                if (cell.GridRow() is GridDataRow row)
                {
                    if (cell.GridColumn() is GridUIItem.Column col)
                    {
                        if (GridDataRowHelper.IsReadOnly(col, row)) return;

                        int rowHandle = cell.RowData?.RowHandle?.Value ?? -1;

                        grid.SetCellValue(row, col, value, rowHandle);
                    }
                }
            }
        }

        /// <summary>
        /// Set only for the duration of the preview mouse-down overrides. While set, IsMouseDown
        /// suppresses RestoreFocusedRow unless ForceRestoreFocusedRow is on.
        /// </summary>
        private MouseButtonEventArgs MouseButtonContext
        {
            get;
            set;
        }

        public bool IsMouseDown => null != MouseButtonContext;

        protected override void OnPreviewMouseRightButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                MouseButtonContext = e;
                base.OnPreviewMouseRightButtonDown(e);
            }
            finally
            {
                MouseButtonContext = null;
            }
        }

        /// <summary>
        /// LastFocusedRowHandle is written before UpdateSelection, so the Shift branch finds the
        /// earlier row in prevFocusedRowHandle. The checkbox toggle and the button workaround run
        /// after base, once the grid has processed the press. The finally block clears the mouse
        /// context even if a step throws.
        /// </summary>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                MouseButtonContext = e;

                if (View is TableView v)
                {
                    var handle = v.GetRowHandleByMouseEventArgs(e);
                    LastFocusedRowHandle = handle;

                    UpdateSelection(e);
                }

                base.OnPreviewMouseLeftButtonDown(e);
                UpdateCheckBoxValue(e);
                MouseDoubleClickToPressButtonWorkaround(e);
            }
            finally
            {
                MouseButtonContext = null;
            }
        }

        /// <summary>
        /// In row navigation every left press is marked handled before base runs. In cell
        /// navigation, presses on a Decorator or in a column that does not allow editing are marked
        /// handled.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            if (View.NavigationStyle == GridViewNavigationStyle.Row)
            {
                e.Handled = true;
            }
            else if (View.NavigationStyle == GridViewNavigationStyle.Cell)
            {
                if (e.OriginalSource is System.Windows.Controls.Decorator) e.Handled = true;
                else if (!AllowEditCurrentColumn) e.Handled = true;
            }
            base.OnMouseLeftButtonDown(e);
        }

        /// <summary>
        /// Only acts when the view is a TableView and the data context is a GridUIItem. Up and Down
        /// are always consumed there. Tab and Shift+Tab are consumed when a column move or focus
        /// move succeeds. All other keys go to the base handler.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (View is TableView table && DataContext is GridUIItem grid)
            {
                if (e.Key == Key.Down || e.Key == Key.Up)
                {
                    bool next = e.Key == Key.Down;

                    if (IsEditMode)
                    {
                        var le = (e.OriginalSource as LookUpEditBase) ??
                                 (e.OriginalSource as FrameworkElement)?.TemplatedParent as LookUpEditBase;
                        // An open lookup popup keeps Up and Down for its own list, so the key is
                        // passed to base without moving the row.
                        if (le is not null && le.IsPopupOpen)
                        {
                            base.OnPreviewKeyDown(e);
                            return;
                        }

                        if (!TryMoveToRow(next))
                        {
                            // Down at the last row adds a row only if AutoNewRow is on and the
                            // named "empty row" column of the current row is filled. Example: with
                            // EmptyRowColumnName "Qty", a Qty of 0 adds nothing, while a Qty of 5
                            // adds a row.
                            if (next && grid.AutoNewRow &&
                                (string.IsNullOrEmpty(grid.EmptyRowColumnName) || !EmptyCell(grid.EmptyRowColumnName)))
                            {
                                // An active editor is committed first, and the add is posted at
                                // Background priority so it runs after the commit has been
                                // processed.
                                if (table.ActiveEditor is not null)
                                {
                                    table.CommitEditing();
                                    // add new row in the next message
                                    Dispatcher.BeginInvoke(AddNewRow, System.Windows.Threading.DispatcherPriority.Background);
                                }
                                else AddNewRow();
                            }
                        }
                    }
                    else MoveToRow(next);
                    e.Handled = true;
                    return;
                }
                else if (e.Key == Key.Tab)
                {
                    if (e.KeyboardDevice.Modifiers == ModifierKeys.None)
                    {
                        // In cell navigation during edit mode, Tab moves to the next editable
                        // column (wrapping to the next row) and opens its editor. Otherwise
                        // keyboard focus leaves the grid forward, wrapping to the first element.
                        if (table.NavigationStyle == GridViewNavigationStyle.Cell &&
                            IsEditMode &&
                            MoveToNextColumn(true))
                        {
                            table.ShowEditor(true);
                            e.Handled = true;
                            return;
                        }
                        else if (MoveFocus(Forward) || MoveFocus(First))
                        {
                            e.Handled = true;
                            return;
                        }
                    }
                    else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
                    {
                        // Shift+Tab mirrors Tab: it moves to the previous editable column,
                        // wrapping to the previous row, or else moves focus backward with a wrap
                        // to the last element.
                        if (table.NavigationStyle == GridViewNavigationStyle.Cell &&
                            IsEditMode &&
                            MoveToPreviousColumn(true))
                        {
                            table.ShowEditor(true);
                            e.Handled = true;
                            return;
                        }
                        else if (MoveFocus(Backward) || MoveFocus(Last))
                        {
                            e.Handled = true;
                            return;
                        }
                    }
                }
            }
            base.OnPreviewKeyDown(e);
        }

        /// <summary>
        /// The control inserts nothing itself. Row creation is delegated to the GridUIItem through
        /// a named operation.
        /// </summary>
        private void AddNewRow()
        {
            if (DataContext is GridUIItem grid)
            {
                grid.ExecuteOperation("AddItemToList", "BuildIn,CRUD");
            }
        }

        /// <summary>
        /// Each handler is removed before it is added, so assigning the same GridUIItem again never
        /// attaches a handler twice.
        /// </summary>
        private void MetaDataGridControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (DataContext is GridUIItem grid)
            {
                grid.CollectionChanged -= Grid_CollectionChanged;
                grid.CollectionChanged += Grid_CollectionChanged;

                grid.TryEditGridCell -= Grid_TryEditCell;
                grid.TryEditGridCell += Grid_TryEditCell;

                grid.EndEditGridCell -= Grid_EndEditCell;
                grid.EndEditGridCell += Grid_EndEditCell;

                grid.DisposeData -= Grid_DisposeData;
                grid.DisposeData += Grid_DisposeData;

                grid.RevertingFrame -= Grid_RevertingFrame;
                grid.RevertingFrame += Grid_RevertingFrame;

                grid.ReloadingData -= Grid_ReloadingData;
                grid.ReloadingData += Grid_ReloadingData;
            }
        }

        /// <summary>
        /// Commits the in-progress edit when the GridUIItem asks to end cell editing. It does
        /// nothing when no edit is open.
        /// </summary>
        private void Grid_EndEditCell(object sender, EventArgs e)
        {
            if (View is TableView v && v.IsEditing)
            {
                View.CommitEditing();
            }
        }

        public bool LongOperation => DataContext is GridUIItem gridUIItem && gridUIItem.LongOperation;

        /// <summary>
        /// Looks the column up by field name. An empty name leaves the current column unchanged.
        /// </summary>
        private void TryChangeColumn(TryEditGridCellEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Column))
            {
                CurrentColumn = Columns[e.Column];
            }
        }

        /// <summary>
        /// Outside sticky mode: optionally hides the open editor, takes focus, makes the focused
        /// row the sole selection, switches column, then opens the editor. SetFocus runs before
        /// ResetSelection so the focus restore happens first.
        /// </summary>
        private void Grid_TryEditCell(object sender, TryEditGridCellEventArgs e)
        {
            if (StickyFocusMode)
            {
                TryChangeColumn(e);
                return;
            }

            TableView table = View as TableView;

            if (table is not null && e.CancelEditor)
            {
                table.HideEditor();
            }

            SetFocus();

            if (table is not null) ResetSelection(table.FocusedRowHandle);

            TryChangeColumn(e);

            if (table is not null)
            {
                if (CurrentColumn?.DataContext is GridUIItem.Column gridUIItemColumn)
                {
                    // Presets a reset text only for value-type columns with a non-empty
                    // ResetEditorValue, outside long operations, and only when the cell is null or
                    // still holds the column's initial or default value.
                    if (!string.IsNullOrEmpty(gridUIItemColumn.DefaultUIMetadata?.ResetEditorValue) &&
                        gridUIItemColumn.Type is not null &&
                        gridUIItemColumn.Type.IsValueType &&
                        !LongOperation)
                    {
                        object focusedObj = gridUIItemColumn.InitValue ?? Activator.CreateInstance(gridUIItemColumn.Type);
                        if (CurrentCellValue is null || CurrentCellValue.Equals(focusedObj))
                        {
                            // Example: an int column with ResetEditorValue "1" and a cell value of
                            // 0. The default 0 prints as "0", which differs from "1", so the
                            // editor opens showing "1". With ResetEditorValue "0" nothing is
                            // preset.
                            if (focusedObj.ToString() != gridUIItemColumn.DefaultUIMetadata.ResetEditorValue)
                            {
                                ResetEditorValue = gridUIItemColumn.DefaultUIMetadata.ResetEditorValue;
                            }
                        }
                    }
                }
                table.ShowEditor(true);
            }
        }

        /// <summary>
        /// Runs the handler directly on the UI thread. From other threads it blocks on the
        /// application dispatcher until the handler finishes.
        /// </summary>
        private void Grid_CollectionChanged(object sender, GridCollectionChangedEventArgs e)
        {
            if (System.Windows.Application.Current.Dispatcher.CheckAccess()) Grid_CollectionChanged_Implementation(sender, e);
            else System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => Grid_CollectionChanged_Implementation(sender, e)));
        }

        /// <summary>
        /// Ignored while loading. In edit mode it reacts to inserts and removals and then to data
        /// changes. Outside edit mode only a collection reset recomputes the alternating rows.
        /// </summary>
        private void Grid_CollectionChanged_Implementation(object sender, GridCollectionChangedEventArgs e)
        {
            if (!loadingData)
            {
                if (sender is GridUIItem grid && View is TableView view)
                {
                    if (IsEditMode)
                    {
                        switch (e.Change)
                        {
                            case GridChangeType.InsertNewRow:
                                // Only inserts of rows that are no longer new move focus, and only
                                // when the GridUIItem neither locks its current item nor uses
                                // sticky focus.
                                if (e.Context is DataRowView rowView &&
                                    !rowView.IsNew &&
                                    !grid.CurrentItemLock &&
                                    !grid.StickyFocusMode)
                                {
                                    // Prefers the first visible editable column. If there is none,
                                    // the first visible column gets focus without an editor.
                                    string col = grid.FirstVisibleColumn(true);
                                    bool edit = true;
                                    if (string.IsNullOrEmpty(col))
                                    {
                                        col = grid.FirstVisibleColumn(false);
                                        edit = false;
                                    }
                                    if (!string.IsNullOrEmpty(col))
                                    {
                                        GridColumn column = Columns[col];
                                        if (column is not null)
                                        {
                                            CurrentColumn = column;
                                            if (edit)
                                            {
                                                int index = Columns.IndexOf(column);
                                                if (0 <= index && index < grid.Columns.Count && grid.Columns[index].DropDown is not null && rowView.Row is not null)
                                                {
                                                    // The value is read by the grid column's index,
                                                    // which assumes the DataRow columns share that
                                                    // order. The popup is requested when that value is
                                                    // null, blank or int 0.
                                                    object colValue = rowView.Row[index];
                                                    ShowLookUpEditPopup = colValue is null || string.IsNullOrWhiteSpace(colValue.ToString()) || (colValue is int i && 0 == i);
                                                }
                                                // Focus and the editor are posted at Render priority
                                                // so they run after the grid has processed the
                                                // insert.
                                                Dispatcher.BeginInvoke(() =>
                                                {
                                                    SetFocus();
                                                    view.ShowEditor(true);
                                                }, System.Windows.Threading.DispatcherPriority.Render);
                                            }
                                        }
                                    }
                                }
                                break;
                            case GridChangeType.RemoveRow:
                                view.Focus();
                                if (0 < VisibleItemsCount)
                                {
                                    // A MoveToIndex of -1 or one that no longer maps to a visible
                                    // row falls back to the first row.
                                    MoveToRowAfterDelete(e.MoveToIndex);
                                }
                                break;
                        }

                        // The range test depends on the numeric order of the GridChangeType
                        // members. Changes inside the range call DataChanged with e.Context, which
                        // under custom sort refreshes only when that context names a sort column.
                        if (GridChangeType.InsertNewRow <= e.Change && e.Change <= GridChangeType.ResetCollection)
                            DataChanged(e.Context);
                    }
                    else
                    {
                        if (e.Change == GridChangeType.ResetCollection)
                            UpdateAlternateRows();
                    }
                }
            }
        }

        /// <summary>
        /// Records the focused handle for later restores. When the grid lacks logical focus, a
        /// current item set from elsewhere is cleared again by OnLostLogicalFocus.
        /// </summary>
        protected virtual void MetaDataGridControl_CurrentItemChanged(object sender, CurrentItemChangedEventArgs e)
        {
            if (View is TableView v)
                LastFocusedRowHandle = v.FocusedRowHandle;

            if (CurrentItem is not null && !HasLogicalFocus)
            {
                OnLostLogicalFocus();
            }
        }

        /// <summary>
        /// On removal, a new current item is picked: in multi-select, the remaining selected row
        /// nearest to the controller row, or else the first selected item. In single mode it is the
        /// selected item, or null. The GridUIItem is notified of every selection change, found via
        /// the data context or by searching from the sender.
        /// </summary>
        protected virtual void MetaDataGridControl_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            if (e.Action == CollectionChangeAction.Remove)
            {
                if (SelectionMode != MultiSelectMode.None && 0 < SelectedItemsCount)
                {
                    int[] rows = GetSelectedRowHandles();
                    int controller = e.ControllerRow;
                    int closest = int.MinValue;
                    int delta = int.MaxValue;
                    // The scan stops once the distance grows, so the nearest row is found when the
                    // handles come in ascending order. Example: with selected rows 1, 4 and 9 and
                    // controller 5, the distances are 4, 1 and 4, so the scan stops at 9 and picks
                    // row 4.
                    foreach (int row in rows)
                    {
                        if (IsValidRowHandle(row))
                        {
                            int d1 = Math.Abs(row - controller);
                            if (d1 < delta)
                            {
                                delta = d1;
                                closest = row;
                            }
                            else if (d1 > delta) break;
                        }
                    }
                    object newCurrentItem = null;
                    if (IsValidRowHandle(closest)) newCurrentItem = GetRow(closest);
                    if (newCurrentItem is null) newCurrentItem = SelectedItems[0];
                    CurrentItem = newCurrentItem;
                }
                else if (SelectedItem is not null && SelectedItem != CurrentItem)
                    CurrentItem = SelectedItem;
                else CurrentItem = null;
            }

            if (DataContext is GridUIItem gridUIItem) gridUIItem.SelectionChanged();
            else if (sender is Control control && Helpers.GridControlExtensions.FindGridUIItem(control) is GridUIItem gridUIItemEx) gridUIItemEx.SelectionChanged();
        }

        /// <summary>
        /// When the GridUIItem handles double clicks, a double click on a valid row raises a
        /// synthetic Return KeyDown on this control, so it follows the same path as pressing Enter.
        /// The handled state is copied back to the mouse event.
        /// </summary>
        public void MetaDataGridControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (DataContext is GridUIItem grid && grid.HandleDoubleClick)
            {
                if (View is TableView view)
                {
                    int rowHandle = view.GetRowHandleByMouseEventArgs(e);
                    if (IsValidRowHandle(rowHandle))
                    {
                        PresentationSource source = e.Device?.ActiveSource ?? PresentationSource.FromVisual(this);
                        KeyEventArgs keyArgs = new KeyEventArgs(Keyboard.PrimaryDevice, source, 0, Key.Return);
                        keyArgs.RoutedEvent = Keyboard.KeyDownEvent;
                        RaiseEvent(keyArgs);
                        e.Handled = keyArgs.Handled;
                    }
                }
            }
        }

        /// <summary>
        /// Forwarded to the GridUIItem only in edit mode and after loading. CommitEditing runs even
        /// when no GridUIItem is found from the sender.
        /// </summary>
        public void TableView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Row is DataRowView dataRowView && e.Column is not null)
            {
                if (!loadingData && editMode)
                {
                    if (sender is Control control)
                    {
                        if (Helpers.GridControlExtensions.FindGridUIItem(control) is GridUIItem grid)
                        {
                            var row = dataRowView.Row;
                            object value = e.Value;
                            // Strings are trimmed unless the matching column's metadata sets Trim
                            // to false. A value without a matching column is also trimmed.
                            if (value is string s)
                            {
                                var col = grid.Columns.FirstOrDefault(x => x.FieldName == e.Column.FieldName);
                                if (col == null || col.DefaultUIMetadata?.Trim != false)
                                    value = s.Trim();
                            }
                            // The changed flag compares the trimmed value with the old one.
                            // Example: typing "a " over "a" gives "a", so the flag is false.
                            grid.CellChanged(row, e.Column.FieldName, value, !object.Equals(value, e.OldValue));
                        }

                        View.CommitEditing();
                    }
                }
            }
        }

        /// <summary>
        /// Replays any focus restore that was stored while the view was missing, then lets an
        /// ILayoutSubscriber data context register this control.
        /// </summary>
        private void MetaDataGridControl_Loaded(object sender, RoutedEventArgs e)
        {
            RestoreFocusedRowAfterLoad();

            if (DataContext is ILayoutSubscriber sub)
            {
                sub.Register(this);
            }
        }

        private void MetaDataGridControl_FilterChanged(object sender, RoutedEventArgs e)
        {
            UpdateAlternateRows();
        }

        /// <summary>
        /// Requires a GridUIItem with custom sort mode enabled and at least one active sort entry.
        /// </summary>
        private bool CanCustomSort => DataContext is GridUIItem gridUIItem && gridUIItem.IsCustomSortModeEnabled && SortInfo.Any();

        /// <summary>
        /// Ignored while loading. The alternating rows are recomputed at Render priority, after the
        /// grid has applied the new order.
        /// </summary>
        private void MetaDataGridControl_EndSorting(object sender, RoutedEventArgs e)
        {
            if (!loadingData)
            {
                if (CanCustomSort)
                {
                    ((GridUIItem)DataContext).CustomEndSorting();
                }

                Dispatcher.BeginInvoke(new Action(() =>
                {
                    UpdateAlternateRows();
                }), System.Windows.Threading.DispatcherPriority.Render);
            }
        }

        /// <summary>
        /// A null result from the GridUIItem leaves the event unhandled, so the grid's own
        /// comparison applies. The assignment inside the condition sets Handled as it tests it.
        /// </summary>
        private void MetaDataGridControl_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            if (!loadingData &&
                CanCustomSort &&
                e.SortOrder != ColumnSortOrder.None)
            {
                int? result = ((GridUIItem)DataContext).CustomColumnSort(e.Row1, e.Row2, e.Column.FieldName, e.SortOrder == ColumnSortOrder.Ascending);
                if (e.Handled = result.HasValue)
                {
                    e.Result = result.Value;
                }
            }
        }

        /// <summary>
        /// Detaches the handlers added on data-context change and the drop-down handlers added by
        /// PrepeareLookUpEditSettings. The RevertingFrame and ReloadingData handlers are left in
        /// place.
        /// </summary>
        private void Grid_DisposeData(object sender, EventArgs e)
        {
            if (sender is GridUIItem grid)
            {
                grid.DisposeData -= Grid_DisposeData;
                grid.CollectionChanged -= Grid_CollectionChanged;
                grid.TryEditGridCell -= Grid_TryEditCell;
                grid.EndEditGridCell -= Grid_EndEditCell;
                if (grid.Columns is not null)
                {
                    foreach (GridUIItem.Column column in grid.Columns)
                    {
                        IDropWithDisplayAndSelectionSources dropDown = column.DropDown;
                        if (dropDown is not null)
                        {
                            dropDown.DisplayItemsSourceChanged -= DropDown_DisplayItemsSourceChanged;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the grid filter synchronously on the application dispatcher. This works from any
        /// thread.
        /// </summary>
        private void Grid_RevertingFrame(object sender, EventArgs e)
        {
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                if (FilterCriteria != null) FilterCriteria = null;
            }));
        }

        /// <summary>
        /// Builds column editor settings on the first reload that has columns, and hides chooser
        /// columns on every reload.
        /// </summary>
        private void Grid_ReloadingData(object sender, EventArgs e)
        {
            if (DataContext is GridUIItem grid)
            {
                if (!columnsSettingsPreapered) PreapereColumnsSettings(grid);
                HideUnnecessaryColumns();
            }
        }

        public int GetRowIndex(DataRow row, int hint = -1)
        {
            if (DataContext is GridUIItem g)
            {
                return g.GetRowIndex(row, hint);
            }
            return -1;
        }

        /// <summary>
        /// Applies the layout on the UI thread, blocking the caller until it is done when called
        /// from another thread.
        /// </summary>
        public void RestoreLayout(string layout)
        {
            if (System.Windows.Application.Current.Dispatcher.CheckAccess()) DoRestoreLayout(layout);
            else System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => DoRestoreLayout(layout)));
        }

        /// <summary>
        /// Empty layouts are ignored. The comparison is against the last string passed here, not
        /// against the layout GetCurrentLayout would return now.
        /// </summary>
        private void DoRestoreLayout(string layout)
        {
            if (!string.IsNullOrEmpty(layout) &&
                !string.Equals(currentGridLayout, layout))
            {
                GridLayout.RestoreLayout(this, layout);
                currentGridLayout = layout;
            }
        }

        public string GetCurrentLayout()
        {
            return GridLayout.GetCurrentLayout(this);
        }

        /// <summary>
        /// True only when the parameters carry a UIItem under "Source" whose column name maps to an
        /// existing grid column.
        /// </summary>
        public bool CanModifyAttribute(Dictionary<string, object> parameters)
        {
            if (parameters.TryGetValue("Source", out object sourceObject) &&
                sourceObject is UIItem s)
            {
                var gridItem = DataContext as GridUIItem;
                var gridColumnName = GridHelpers.GetColumnNameFromUIItem(gridItem, s);
                return Columns[gridColumnName] is not null;
            }
            return false;
        }

        /// <summary>
        /// Attribute names that ModifyAttribute accepts. Any other name returns false without
        /// touching the columns.
        /// </summary>
        private static string[] ModifiableProperties = new string[]
            {
                "IsVisible",
                "IsReadOnly",
                "VisibleName",
                "Description",
                "ShowInColumnChooser",
                "ErrorMessage"
            };

        /// <summary>
        /// Each ModifyColumn_ method writes the value to three places: the column's default
        /// metadata when present, the GridUIItem column together with a property-changed
        /// notification, and the live grid column when one exists for the field.
        /// </summary>
        private void ModifyColumn_Visible(GridUIItem.Column col, bool value)
        {
            var defaultMetadata = col.DefaultUIMetadata;
            if (defaultMetadata != null)
                defaultMetadata.IsVisible = value;
            col.Visible = value;
            col.FirePropertyChanged("Visible");

            DevExpress.Xpf.Grid.BaseColumn gridCol = Columns[col.FieldName];
            if (gridCol != null)
                gridCol.Visible = value;
        }

        private void ModifyColumn_ReadOnly(GridUIItem.Column col, bool value)
        {
            var defaultMetadata = col.DefaultUIMetadata;
            if (defaultMetadata != null)
                defaultMetadata.IsReadOnly = value;
            col.ReadOnly = value;
            col.FirePropertyChanged("ReadOnly");

            DevExpress.Xpf.Grid.ColumnBase gridCol = Columns[col.FieldName];
            if (gridCol != null)
                gridCol.ReadOnly = value;
        }

        private void ModifyColumn_Header(GridUIItem.Column col, string value)
        {
            var defaultMetadata = col.DefaultUIMetadata;
            if (defaultMetadata != null)
                defaultMetadata.VisibleName = value;
            col.Header = value;
            col.FirePropertyChanged("Header");

            DevExpress.Xpf.Grid.BaseColumn gridCol = Columns[col.FieldName];
            if (gridCol != null)
                gridCol.Header = value;
        }

        private void ModifyColumn_ToolTip(GridUIItem.Column col, string value)
        {
            var defaultMetadata = col.DefaultUIMetadata;
            if (defaultMetadata != null)
                defaultMetadata.Description = value;
            col.ToolTip = value;
            col.FirePropertyChanged("ToolTip");

            DevExpress.Xpf.Grid.BaseColumn gridCol = Columns[col.FieldName];
            if (gridCol != null)
                gridCol.HeaderToolTip = value;
        }

        private void ModifyColumn_ShowInColumnChooser(GridUIItem.Column col, bool value)
        {
            var defaultMetadata = col.DefaultUIMetadata;
            if (defaultMetadata != null)
                defaultMetadata.ShowInColumnChooser = value;
            col.ShowInColumnChooser = value;
            col.FirePropertyChanged("ShowInColumnChooser");

            DevExpress.Xpf.Grid.ColumnBase gridCol = Columns[col.FieldName];
            if (gridCol != null)
                gridCol.ShowInColumnChooser = value;
        }

        /// <summary>
        /// The error message is written into the grid column's header tooltip, the same property
        /// the description uses, so whichever was applied last is what is shown.
        /// </summary>
        private void ModifyColumn_ErrorMessage(GridUIItem.Column col, string value)
        {
            var defaultMetadata = col.DefaultUIMetadata;
            if (defaultMetadata != null)
                defaultMetadata.ErrorMessage = value;
            col.ErrorMessage = value;
            col.FirePropertyChanged("ErrorMessage");

            DevExpress.Xpf.Grid.BaseColumn gridCol = Columns[col.FieldName];
            if (gridCol != null)
                gridCol.HeaderToolTip = value;
        }

        /// <summary>
        /// Matches by attribute name only. The value type passed in does not affect the result.
        /// </summary>
        private bool IsModifiableProperty(string attribute, Type type)
        {
            return ModifiableProperties.Contains(attribute);
        }

        /// <summary>
        /// Returns true for any listed attribute, before the column is found or the value checked.
        /// The work runs synchronously on the control's dispatcher.
        /// </summary>
        public bool ModifyAttribute(string attribute, object value, Dictionary<string, object> parameters)
        {
            if (!IsModifiableProperty(attribute, value?.GetType())) return false;

            Dispatcher.Invoke(() =>
            {
                if (parameters.TryGetValue("Source", out object sourceObject) &&
                    sourceObject is UIItem s &&
                    DataContext is GridUIItem grid)
                {
                    var colDef = grid.Columns.FirstOrDefault(x => x.FieldName.Equals(GridHelpers.GetColumnNameFromUIItem(grid, s)));
                    if (colDef != null)
                    {
                        try
                        {
                            // Boolean attributes accept a bool or a string that bool.TryParse
                            // reads, such as "True" or "false". Anything else returns from the
                            // lambda without changes.
                            if (attribute == "IsVisible")
                            {
                                bool ovalue;
                                if (value is bool)
                                    ovalue = (bool)value;
                                else if (!bool.TryParse(value?.ToString(), out ovalue))
                                    return;

                                ModifyColumn_Visible(colDef, ovalue);
                            }
                            else if (attribute == "IsReadOnly")
                            {
                                bool ovalue;
                                if (value is bool)
                                    ovalue = (bool)value;
                                else if (!bool.TryParse(value?.ToString(), out ovalue))
                                    return;

                                ModifyColumn_ReadOnly(colDef, ovalue);
                            }
                            else if (attribute == "VisibleName")
                            {
                                // String attributes need a string value. Null or other types are
                                // ignored, and exceptions from any branch are swallowed.
                                if (value is string ovalue)
                                    ModifyColumn_Header(colDef, ovalue);
                            }
                            else if (attribute == "Description")
                            {
                                if (value is string ovalue)
                                    ModifyColumn_ToolTip(colDef, ovalue);
                            }
                            else if (attribute == "ShowInColumnChooser")
                            {
                                bool ovalue;
                                if (value is bool)
                                    ovalue = (bool)value;
                                else if (!bool.TryParse(value?.ToString(), out ovalue))
                                    return;

                                ModifyColumn_ShowInColumnChooser(colDef, ovalue);
                            }
                            else if (attribute == "ErrorMessage")
                            {
                                if (value is string ovalue)
                                    ModifyColumn_ErrorMessage(colDef, ovalue);
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
            });

            return true;
        }

        public void LayoutChanged(object sender, LayoutChangedEventArgs e)
        {
            bool widthChanged = e.LayoutChangedTypes?.Count > 0;
        }

        /// <summary>
        /// Reads as locked while the counter is above zero and also whenever the selection mode is
        /// None. Each true increments the counter and each false decrements it without going below
        /// zero. Example: ResetFocusedRow takes it to 1, the nested RestoreFocusedRow to 2, and
        /// both finally blocks bring it back to 0.
        /// </summary>
        private bool UpdateSelectionLock
        {
            get { return 0 != updateSelectionLock || SelectionMode == MultiSelectMode.None; }
            set
            {
                if (value) updateSelectionLock++;
                else if (0 < updateSelectionLock) updateSelectionLock--;
            }
        }

        /// <summary>
        /// Set only inside TryMoveToRowIgnoreShift. It makes Shift+Tab wrapping to the previous row
        /// behave like an unmodified move instead of extending the selection.
        /// </summary>
        private bool IgnoreShiftModifier
        {
            get;
            set;
        }

        /// <summary>
        /// Keyboard-driven selection after a row move. No modifiers make the focused row the sole
        /// selection, Shift adds it, and other modifiers leave the selection unchanged.
        /// </summary>
        private void UpdateSelection()
        {
            if (!UpdateSelectionLock)
            {
                if (View is TableView v)
                {
                    ModifierKeys modifiers = Keyboard.Modifiers;
                    if (IgnoreShiftModifier && modifiers == ModifierKeys.Shift) modifiers = ModifierKeys.None;

                    switch (modifiers)
                    {
                        case ModifierKeys.None:
                            UnselectAll();
                            SelectItem(v.FocusedRowHandle);
                            break;
                        case ModifierKeys.Shift:
                            SelectItem(v.FocusedRowHandle);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// A MoveToIndex of -1, or an index whose row cannot be focused, falls back to the first
        /// row.
        /// </summary>
        private void MoveToRowAfterDelete(int moveToIndex)
        {
            if (moveToIndex == -1 || !MoveToRow(GetRowHandleByListIndex(moveToIndex)))
            {
                MoveToRow(MoveRowDirection.First);
            }
        }

        private enum MoveRowDirection
        {
            Next,
            Previous,
            First,
            Last
        }

        /// <summary>
        /// The current column is saved before the move and put back afterwards, so row navigation
        /// keeps the same column. Selection is updated after the move.
        /// </summary>
        private void MoveToRow(MoveRowDirection where)
        {
            if (View is TableView v)
            {
                var prevCol = CurrentColumn;
                switch (where)
                {
                    case MoveRowDirection.Next: v.MoveNextRow(); break;
                    case MoveRowDirection.Previous: v.MovePrevRow(); break;
                    case MoveRowDirection.First: v.MoveFirstRow(); break;
                    case MoveRowDirection.Last: v.MoveLastRow(); break;
                }
                if (where == MoveRowDirection.Next || where == MoveRowDirection.Previous || where == MoveRowDirection.First || where == MoveRowDirection.Last) UpdateSelection();
                CurrentColumn = prevCol;
            }
        }

        private void MoveToRow(bool next)
        {
            MoveToRow(next ? MoveRowDirection.Next : MoveRowDirection.Previous);
        }

        /// <summary>
        /// Accepts only valid, visible handles and converts them to a visible index for
        /// MoveFocusedRow. It sets the current item when the move left it null. Returns false
        /// without moving otherwise.
        /// </summary>
        private bool MoveToRow(int rowHandle)
        {
            if (IsValidRowHandle(rowHandle) && IsRowVisible(rowHandle))
            {
                if (View is TableView v)
                {
                    var prevCol = CurrentColumn;
                    int idx = GetRowVisibleIndexByHandle(rowHandle);
                    v.MoveFocusedRow(idx);
                    UpdateSelection();
                    if (CurrentItem == null)
                        CurrentItem = GetRow(rowHandle);
                    CurrentColumn = prevCol;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Scans right from the current column for one that is editable (when requested) and not
        /// the selector column. If none is found, it wraps to the first such column on the next
        /// row.
        /// </summary>
        private bool MoveToNextColumn(bool editable = true)
        {
            if (View is TableView v && v.VisibleColumns != null && 0 < v.VisibleColumns.Count)
            {
                GridColumn column = CurrentColumn;
                if (column is not null && column.Visible)
                {
                    int idx = NextColumnIndex(column.ActualVisibleIndex + 1, editable);
                    if (0 <= idx)
                    {
                        CurrentColumn = v.VisibleColumns[idx];
                        return true;
                    }
                    else
                    {
                        // Example: visible columns [selector, A, B (read-only), C] with C current.
                        // The scan from 4 finds nothing, and the wrap finds A at 1. Only if the
                        // row moves down does A become current; at the last row false is returned
                        // and Tab moves focus out of the grid.
                        idx = NextColumnIndex(0, editable);
                        if (0 <= idx && idx != column.ActualVisibleIndex && TryMoveToRowIgnoreShift(true))
                        {
                            CurrentColumn = v.VisibleColumns[idx];
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Mirror of MoveToNextColumn. It scans left, and otherwise wraps to the last matching
        /// column on the previous row.
        /// </summary>
        private bool MoveToPreviousColumn(bool editable = true)
        {
            if (View is TableView v && v.VisibleColumns != null && 0 < v.VisibleColumns.Count)
            {
                GridColumn column = CurrentColumn;
                if (column is not null && column.Visible)
                {
                    int idx = PreviousColumnIndex(column.ActualVisibleIndex - 1, editable);
                    if (0 <= idx)
                    {
                        CurrentColumn = v.VisibleColumns[idx];
                        return true;
                    }
                    else
                    {
                        idx = PreviousColumnIndex(v.VisibleColumns.Count - 1, editable);
                        if (0 <= idx && idx != column.ActualVisibleIndex && TryMoveToRowIgnoreShift(false))
                        {
                            CurrentColumn = v.VisibleColumns[idx];
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first index from the start position that is editable (when requested) and
        /// not the selector column, or -1. A start past the end returns -1 at once.
        /// </summary>
        private int NextColumnIndex(int index, bool editable)
        {
            if (View is TableView v && v.VisibleColumns != null)
            {
                while (index < v.VisibleColumns.Count)
                {
                    GridColumn column = v.VisibleColumns[index];
                    if (column is not null)
                    {
                        if (!editable || !column.ReadOnly)
                        {
                            if (column.FieldName != SelectorColumnName)
                                return index;
                        }
                    }
                    ++index;
                }
            }
            return -1;
        }

        /// <summary>
        /// Scans downward to index 0 under the same rules as NextColumnIndex. A negative start
        /// returns -1 at once.
        /// </summary>
        private int PreviousColumnIndex(int index, bool editable)
        {
            if (View is TableView v && v.VisibleColumns != null)
            {
                while (0 <= index)
                {
                    GridColumn column = v.VisibleColumns[index];
                    if (column is not null)
                    {
                        if (!editable || !column.ReadOnly)
                        {
                            if (column.FieldName != SelectorColumnName)
                                return index;
                        }
                    }
                    --index;
                }
            }
            return -1;
        }

        /// <summary>
        /// Reports whether the focused handle changed. At the first or last row the move has no
        /// effect and false is returned, which the Down key and the column wrapping use as the
        /// boundary test.
        /// </summary>
        private bool TryMoveToRow(bool next)
        {
            int? curIndex = View?.FocusedRowHandle;
            MoveToRow(next);
            int? newIndex = View?.FocusedRowHandle;
            return curIndex != newIndex;
        }

        private bool TryMoveToRowIgnoreShift(bool next)
        {
            try
            {
                IgnoreShiftModifier = true;
                return TryMoveToRow(next);
            }
            finally
            {

                IgnoreShiftModifier = false;
            }
        }

        /// <summary>
        /// Converts the row metadata decorations into ConditionalDecoration objects over
        /// GridDataRow. Bracketed field references in the conditions are resolved through GetValue.
        /// </summary>
        private List<ConditionalDecoration> CreateRowsDecorations(GridUIItem grid)
        {
            List<ConditionalDecoration> res = new List<ConditionalDecoration>();

            Func<ParameterExpression, string, System.Linq.Expressions.Expression> getValue = (ParameterExpression argParam, string value) => { return GetValue(argParam, value, grid); };
            res.AddRange(GridStyleHelper.ConvertDecorations(typeof(GridDataRow), grid.DefaultRowUIMetadata.Decorations, getValue));

            return res;
        }

        /// <summary>
        /// Built decorations are cached in the GridUIItem's cache under a key made from its XPath.
        /// Without a cache they are rebuilt on every call.
        /// </summary>
        private List<ConditionalDecoration> GetRowsDecorations(GridUIItem grid)
        {
            List<ConditionalDecoration> decorations = null;
            string cacheKey = "GetRowsDecorations_" + grid.XPath;

            var cache = grid?.Cache;
            if (cache != null)
            {
                cache.TryGetCacheValue(cacheKey, out decorations);
            }

            if (decorations == null)
            {
                decorations = CreateRowsDecorations(grid);
                if (cache != null)
                {
                    cache.AddCacheValue(cacheKey, decorations);
                }
            }

            return decorations;
        }

        /// <summary>
        /// Does nothing when the GridUIItem uses the default alternate row style. With an
        /// AlternateRowBackground decoration naming a group field, rows are banded by runs of equal
        /// values. Otherwise they are banded by visible position.
        /// </summary>
        private void UpdateAlternateRows()
        {
            if (View is TableView v && DataContext is GridUIItem grid && !grid.UseDefaultAlternateRowStyle)
            {
                ConditionalDecoration alternateColor = null;

                if (grid.DefaultRowUIMetadata?.Decorations != null)
                {
                    var decorations = GetRowsDecorations(grid);
                    alternateColor = decorations?.FirstOrDefault(x => x.DecorationKind == GridCellDecorationKind.AlternateRowBackground);
                }

                if (alternateColor is not null)
                {
                    if (alternateColor.Color is not null) v.AlternateRowBackground = alternateColor.Color;
                    string fieldName = alternateColor.GroupPropertyName;
                    if (!String.IsNullOrWhiteSpace(fieldName))
                    {
                        // An unknown group field throws ArgumentException naming the field,
                        // instead of silently banding by position.
                        if (grid.Columns.FirstOrDefault(x => x.FieldName == fieldName) == null)
                            throw new ArgumentException(string.Format("Typ danych nie zawiera pola {0}.", fieldName));

                        object groupValue = null;
                        int numberOfGroup = -1;
                        for (int i = 0; i < VisibleItemsCount; i++)
                        {
                            if (VisibleItems[i] is DataRowView drw &&
                                drw.Row is GridDataRow gridRow &&
                                gridRow.RowState != DataRowState.Detached)
                            {
                                // The group counter rises each time the value changes from the row
                                // before. Example: values A, A, B, B, A give groups 0, 0, 1, 1, 2,
                                // so only the two B rows are alternate. Detached rows are skipped
                                // and do not advance the counter.
                                object val = gridRow[fieldName];
                                if (!object.Equals(groupValue, val))
                                {
                                    ++numberOfGroup;
                                    groupValue = val;
                                }
                                gridRow.IsAlternateRow = ((numberOfGroup & 1) == 1);
                                // ChangeRowVersion is called on each banded row so the new
                                // IsAlternateRow value is picked up.
                                gridRow.ChangeRowVersion();
                            }
                        }
                        return;
                    }
                }

                // Position-based banding: rows at visible indexes 1, 3, 5 and so on are alternate.
                // This branch does not skip detached rows.
                for (int i = 0; i < VisibleItemsCount; i++)
                {
                    if (VisibleItems[i] is DataRowView drw && drw.Row is GridDataRow gridRow)
                    {
                        gridRow.IsAlternateRow = ((i & 1) == 1);
                    }
                }
            }
        }

        /// <summary>
        /// Only ShowInColumnChooser is turned off. Columns with these names stay in the grid with
        /// their current visibility.
        /// </summary>
        private void HideUnnecessaryColumns()
        {
            var v = View;
            if (v is null)
                return;
            v.ColumnChooserColumns
                .Where(c => hiddenColumns.Contains(c.FieldName))
                .ForEach(c => c.ShowInColumnChooser = false);
        }

        public int VisibleItemsCount => VisibleItems?.Count ?? 0;

        /// <summary>
        /// Strips the brackets from a reference, so "[Price]" becomes "Price". It builds
        /// argParam["Price"] through the indexer property named Item, converted to the column's
        /// type. A name with no column definition throws ArgumentException.
        /// </summary>
        private System.Linq.Expressions.Expression GetValue(ParameterExpression argParam, string value, GridUIItem grid)
        {
            string propertyName = value.Trim(new Char[] { '[', ']' });
            Type propertyType = grid.Columns.FirstOrDefault(x => x.FieldName == propertyName)?.Type;
            if (propertyType == null)
                throw new ArgumentException(String.Format("Typ danych nie zawiera pola {0}.", propertyName));
            return System.Linq.Expressions.Expression.Convert(System.Linq.Expressions.Expression.Property(argParam, "Item", System.Linq.Expressions.Expression.Constant(propertyName)), propertyType);
        }

        /// <summary>
        /// Clears the auto-filter value of each filtered column and returns focus and selection
        /// state to the sentinels used at construction. It then clears the current item and the
        /// selection.
        /// </summary>
        internal void ResetFilters()
        {
            Columns.ForEach(c =>
            {
                if (c.IsFiltered)
                    c.AutoFilterValue = null;
            });

            lastFocusedRowHandle = int.MinValue;
            prevFocusedRowHandle = int.MinValue;
            restoreFocusedRow = null;
            restoreSelectedItem = false;
            hasLogicalFocus = false;

            CurrentItem = null;
            SelectedItem = null;
            if (SelectionMode != MultiSelectMode.None)
                SelectedItems?.Clear();
        }

        /// <summary>
        /// The prepared flag is set before the loop, so a failure inside it does not cause a retry
        /// on the next reload.
        /// </summary>
        private void PreapereColumnsSettings(GridUIItem grid)
        {
            if (grid?.Columns.Count > 0)
            {
                columnsSettingsPreapered = true;
                foreach (var colGrid in grid.Columns)
                {
                    PreapereColumnSettings(colGrid, grid.CustomSortMode);
                }
            }
        }

        /// <summary>
        /// Drop-down columns get lookup settings, and other columns with metadata get mask
        /// settings. Numeric spin editors filter and sort by value, other editors by display text.
        /// Custom sort mode overrides the sort mode even when no settings were built.
        /// </summary>
        private void PreapereColumnSettings(GridUIItem.Column cdef, bool customSortMode)
        {
            GridColumn col = Columns[cdef.FieldName];
            if (col is not null)
            {
                BaseEditSettings settings = null;
                if (cdef.DropDown is not null)
                {
                    settings = PrepeareLookUpEditSettings(cdef);
                }
                else if (cdef.DefaultUIMetadata is not null)
                {
                    settings = PreapereEditSettings(cdef);
                }
                if (settings is not null)
                {
                    col.EditSettings = settings;

                    if (settings is SpinEditSettings)
                    {
                        col.ColumnFilterMode = ColumnFilterMode.Value;
                        col.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
                    }
                    else
                    {
                        col.ColumnFilterMode = ColumnFilterMode.DisplayText;
                        col.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
                    }
                }
                if (customSortMode)
                {
                    col.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
                }
            }
        }

        /// <summary>
        /// Lookup settings are built only when the display and value members are both non-empty and
        /// differ. Otherwise null is returned and the column keeps its default editor. The change
        /// handler is removed before it is added, so repeated preparation attaches it once.
        /// </summary>
        private LookUpEditSettings PrepeareLookUpEditSettings(GridUIItem.Column cdef)
        {
            LookUpEditSettings settings = null;

            IDropWithDisplayAndSelectionSources sources = cdef.DropDown;
            if (sources.DisplayMember != sources.ValueMember && !String.IsNullOrEmpty(sources.DisplayMember) && !String.IsNullOrEmpty(sources.ValueMember))
            {
                settings = new LookUpEditSettings();
                settings.DisplayMember = sources.DisplayMember;
                settings.ValueMember = sources.ValueMember;

                if (sources is IDropWithDisplayAndSelectionSources dropDisplay)
                {
                    settings.ItemsSource = dropDisplay.DisplayItemsSource;
                    dropDisplay.DisplayItemsSourceChanged -= DropDown_DisplayItemsSourceChanged;
                    dropDisplay.DisplayItemsSourceChanged += DropDown_DisplayItemsSourceChanged;
                }
                else settings.ItemsSource = sources.ItemsSource;

            }
            return settings;
        }

        /// <summary>
        /// Numeric masks produce spin settings, and any other mask type produces text settings. A
        /// missing mask or mask type None returns null.
        /// </summary>
        private BaseEditSettings PreapereEditSettings(GridUIItem.Column cdef)
        {
            string mask = cdef.Mask;
            MaskType mastType = cdef.MaskType;

            if (mastType != MaskType.None && !String.IsNullOrEmpty(mask))
            {
                if (mastType == MaskType.Numeric) return new SpinEditSettings { Mask = mask, MaskUseAsDisplayFormat = cdef.MaskUseAsDisplayFormat, MaskType = mastType };
                return new TextEditSettings { Mask = mask, MaskUseAsDisplayFormat = cdef.MaskUseAsDisplayFormat, MaskType = mastType };
            }
            return null;
        }

        /// <summary>
        /// Every GridUIItem column that shares the sender drop-down gets its lookup items source
        /// refreshed. Columns whose editor settings are not lookup settings are left alone.
        /// </summary>
        private void DropDown_DisplayItemsSourceChanged_Implementation(object sender, EventArgs e)
        {
            if (DataContext is GridUIItem UIItem)
            {
                var colDefs = UIItem.Columns.Where(x => x.DropDown == sender);
                foreach (var colDef in colDefs)
                {
                    var sources = colDef.DropDown;
                    if (sources is not null)
                    {
                        if (Columns[colDef.FieldName]?.EditSettings is LookUpEditSettings settings)
                        {
                            settings.ItemsSource = sources.DisplayItemsSource;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// On the UI thread the update is queued with InvokeAsync, so it runs after the current
        /// handler returns. From other threads it runs synchronously on the application dispatcher.
        /// </summary>
        private void DropDown_DisplayItemsSourceChanged(object sender, EventArgs e)
        {
            if (System.Windows.Application.Current.Dispatcher.CheckAccess()) Dispatcher.InvokeAsync(new Action(() => DropDown_DisplayItemsSourceChanged_Implementation(sender, e)));
            else System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => DropDown_DisplayItemsSourceChanged_Implementation(sender, e)));
        }
    }
}
