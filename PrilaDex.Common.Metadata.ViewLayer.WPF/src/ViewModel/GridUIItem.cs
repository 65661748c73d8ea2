/*
 * Keeps a WPF grid's rows in a GridDataTable that mirrors a repeated XML element, and each row
 * remembers its source XElement. Data enters through LoadGridItems, CreateRows, UpdateItemsFromXml
 * and SetRowFromXml, and leaves through GetXElement, RowToXml and GetGridChangedParameters.
 * CreateColumns builds the columns from the children of a row definition and wires drop-down
 * children so that their value changes are written into cells. Cell and row changes go out as
 * property-change names "Items-row" and "Items-row-column", which are later turned back into
 * one-based data and UI XPaths. A shared lock guards structural changes and the custom-sort
 * caches, while the LongOperation and CurrentItemLock nesting counters damp notifications and
 * focus moves during bulk work.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using DevExpress.Xpf.Grid;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Services;
using PrilaDex.Common.Metadata.API;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Enums;
using PrilaDex.Common.Metadata.API.Events;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Interfaces;
using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.API.Tools;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.DTO;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Events;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    /// <summary>
    /// The grid is at once the object the view binds to (flags, Items, CurrentItem, SelectedItems,
    /// Columns) and the bridge to XML. It also takes part in post-creation preparation, layout
    /// saving and attribute modification through the interfaces it implements.
    /// </summary>
    public class GridUIItem : ComplexUIItem, IPrepareUIItemAfterCreate, ILayoutSubscriber, IAttributeModificationSubscriber
    {
        /// <summary>
        /// Splits the names "Items-{row}" and "Items-{row}-{column}" that FireItemsRowChanged and
        /// FireCellChanged raise. GetGridChangedParameters splits on it to recover the row and the
        /// column.
        /// </summary>
        private const char GridElementNameSeparator = '-';

        /// <summary>
        /// Maps a column field name to its UI metadata XPath. GetPositionUIXPath returns the mapped
        /// value and gives an empty string for a column with no entry, so cell-level UI paths exist
        /// only for columns listed here.
        /// </summary>
        public Dictionary<string, string> ColumnsXPathUI;

        /// <summary>
        /// Metod pobierania atrybutów po ścieżce xpath.
        /// </summary>
        private GetUIItemsByXPathDelegate _getUIItemsByXPathDelegate;

        /// <summary>
        /// Created once per grid by the factory. SetRowFromXml uses it to compare a row's stored
        /// source XML with incoming XML, and skips a row whose comparison reports no differences.
        /// </summary>
        private readonly IXElementComparer RowsComparer;

        /// <summary>
        /// The owning view model. It supplies the form cache, the enum value provider for the row
        /// table, named operations and the commands manager. Dispose sets it to null.
        /// </summary>
        public IMetadataViewModel ViewModel { get; private set; }

        /// <summary>
        /// Przechowuje informacje na temat stanu kompozytu.
        /// </summary>
        public IFormCache Cache
        {
            get
            {
                return ViewModel.Cache;
            }
        }

        //Kolekcja elementów składających się na zawartość wiersza występujących poza kolekcjami kolumn.
        public IList<UIItem> RowTemplateItems
        {
            get
            {
                // Recomputed on every read. Each column whose drop-down is also a UIItem adds that
                // drop-down to a new list, in column order. Columns without a drop-down add
                // nothing.
                return Columns.Where(x => x.DropDown is UIItem).Select(x => x.DropDown as UIItem).ToList();
            }
        }

        /// <summary>
        /// CreateColumns replaces this with the row definition's ColumnSummaries. It becomes null
        /// when that metadata has none, and HasSummaries treats that as having no summaries.
        /// </summary>
        public List<ColumnSummary> Summaries { get; protected set; }

        public bool HasSummaries
        {
            get
            {
                return (Summaries != null) && (Summaries.Count > 0);
            }
        }

        public string FilterString
        {
            get
            {
                // Without UI metadata or a filter, an empty string is returned, so the view never
                // receives null here.
                return UIMetadata?.FilterString ?? "";
            }
            set
            {
            }
        }

        /// <summary>
        /// This flag and the ones below read UI metadata on every access and fall back to a fixed
        /// default when UIMetadata or the value is missing. The defaults differ per flag: sorting,
        /// column filtering, the indicator and column headers default on, while grouping, the group
        /// panel and the auto filter row default off.
        /// </summary>
        public bool AllowGrouping
        {
            get
            {
                return UIMetadata?.AllowGrouping ?? false;
            }
        }

        public bool ShowGroupPanel
        {
            get
            {
                return UIMetadata?.ShowGroupPanel ?? false;
            }
        }

        public bool HandleDoubleClick
        {
            get
            {
                return UIMetadata?.HandleDoubleClick ?? false;
            }
        }

        public ShowSearchPanelMode ShowSearchPanelMode
        {
            get
            {
                // The search panel is set to Default when the metadata flag ShowSearchPanel is true,
                // and to Never otherwise.
                return (UIMetadata?.ShowSearchPanel ?? false) ? ShowSearchPanelMode.Default : ShowSearchPanelMode.Never;
            }
        }

        public System.Windows.HorizontalAlignment SearchPanelHorizontalAlignment
        {
            get
            {
                // The panel is left-aligned when the ShowSearchPanel flag is set and stretched
                // otherwise. It follows the same flag as ShowSearchPanelMode, so the two
                // properties always change together.
                return (UIMetadata?.ShowSearchPanel ?? false) ? System.Windows.HorizontalAlignment.Left : System.Windows.HorizontalAlignment.Stretch;
            }
        }

        public SmartObservableCollection<Column> Columns
        {
            get;
            set;
        }

        /// <summary>
        /// The row store the grid binds to. CreateColumns replaces it with a new table, and
        /// LoadGridItems swaps it briefly. Code that keeps an older reference may therefore hold a
        /// table that is no longer shown.
        /// </summary>
        public GridDataTable Items
        {
            get;
            private set;
        }

        /// <summary>
        /// Name of the repeated row element. Joined to XPath with a one-based "[n]" it forms every
        /// row path built and parsed below, for example by GetPositionXPath and
        /// GetRowIndexFromXPath.
        /// </summary>
        public string ItemName
        {
            get;
            protected set;
        }

        /// <summary>
        /// The currently selected row views. SetCurrentItem replaces the contents with the single
        /// new current row, RestoreSelection rebuilds them from saved indexes, and
        /// GetSelectedRowsIndexes maps them back to table indexes.
        /// </summary>
        public SmartObservableCollection<DataRowView> SelectedItems
        {
            get;
            set;
        }

        public bool ShowCheckBoxSelectorColumn
        {
            get
            {
                return UIMetadata?.ShowCheckBoxSelectorColumn ?? true;
            }
        }

        public bool ShowColumnHeaders
        {
            get
            {
                return UIMetadata?.ShowColumnHeaders ?? true;
            }
        }

        public bool ShowIndicator
        {
            get
            {
                return UIMetadata?.ShowIndicator ?? true;
            }
        }

        public int CheckBoxSelectorColumnWidth
        {
            get
            {
                return UIMetadata?.CheckBoxSelectorColumnWidth ?? 27;
            }
        }

        public MultiSelectMode SelectionMode
        {
            get
            {
                // Multi-row selection is on exactly when the check-box selector column is shown.
                // That column defaults to shown, so the default mode is Row.
                return ShowCheckBoxSelectorColumn ? MultiSelectMode.Row : MultiSelectMode.None;
            }
        }

        public bool UseCustomSelectionChanged
        {
            get
            {
                return UIMetadata?.UseCustomSelectionChanged ?? false;
            }
        }

        public bool AllowSorting
        {
            get
            {
                return UIMetadata?.AllowSorting ?? true;
            }
        }

        public bool CustomSortMode
        {
            get
            {
                return UIMetadata?.CustomSortMode ?? false;
            }
        }

        public bool GroupExpanded
        {
            get
            {
                return UIMetadata?.GroupExpanded ?? false;
            }
        }

        public bool AllowColumnFiltering
        {
            get
            {
                return UIMetadata?.AllowColumnFiltering ?? true;
            }
        }

        public string ShowFilterPanelMode
        {
            get
            {
                return UIMetadata?.ShowFilterPanelMode ?? "Default";
            }
        }

        public bool ShowAutoFilterRow
        {
            get
            {
                return UIMetadata?.ShowAutoFilterRow ?? false;
            }

        }


        public bool LargeCollectionMode
        {
            get
            {
                // Defaults to true. When it is on, GetPositionUIXPath and GetPositionUINameXPath
                // use position 1 for every row, so all rows share the UI metadata path of the
                // first row.
                return UIMetadata?.LargeCollectionMode ?? true;
            }

        }

        public bool UseDefaultAlternateRowStyle
        {
            get
            {
                return UIMetadata?.UseDefaultAlternateRowStyle ?? true;
            }

        }

        public string VerticalScrollbarVisibility
        {
            get
            {
                // An empty or missing value falls back to Visible for the vertical bar, while the
                // horizontal bar below falls back to Hidden. Both are returned as
                // ScrollBarVisibility names.
                if (!string.IsNullOrEmpty(UIMetadata?.VerticalScrollbarVisibility))
                {
                    return UIMetadata.VerticalScrollbarVisibility;
                }
                else
                {
                    return System.Windows.Controls.ScrollBarVisibility.Visible.ToString();
                }
            }
        }

        public string HorizontalScrollbarVisibility
        {
            get
            {
                if (!string.IsNullOrEmpty(UIMetadata?.HorizontalScrollbarVisibility))
                {
                    return UIMetadata.HorizontalScrollbarVisibility;
                }
                else
                {
                    return System.Windows.Controls.ScrollBarVisibility.Hidden.ToString();
                }
            }
        }


        /// <summary>
        /// The focused row view. SetCurrentItem, RestoreSelection and UpdateItemsFromXml set it,
        /// and DeleteRows and Dispose clear it. GetFocusedRowIndex maps it back to a table index,
        /// giving -1 when the row is no longer in the table.
        /// </summary>
        public DataRowView CurrentItem { get; set; }

        /// <summary>
        /// Read by GetCustomFieldsDefinitions without a null check, so it must be assigned before
        /// PrepareAfterCreate runs.
        /// </summary>
        public UIMetadata DefaultRowUIMetadata { get; set; }

        public bool AutoNewRow
        {
            get
            {
                return UIMetadata?.AutoNewRow ?? false;
            }
        }

        public string EmptyRowColumnName
        {
            get
            {
                return UIMetadata?.EmptyRowColumnName;
            }
        }

        /// <summary>
        /// Raised through FireCollectionChanged with a change kind (Reload, Metadata, Insert,
        /// Remove or Update), an optional context such as the new current row or a column name, and
        /// a target visible index where -1 means none.
        /// </summary>
        public event GridCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// Asks the view to open an editor on a named column, and can ask it to cancel the current
        /// editor first. EndEditGridCell, ReloadingData, DisposeData and RevertingFrame are plain
        /// notifications raised by the methods and signal handlers below.
        /// </summary>
        public event TryEditGridCellEventHandler TryEditGridCell;

        public event EventHandler EndEditGridCell;

        public event EventHandler ReloadingData;

        public event EventHandler DisposeData;

        public event EventHandler RevertingFrame;

        /// <summary>
        /// Raised only while custom sort mode is enabled, each time LongOperation starts or ends
        /// the outermost bulk operation.
        /// </summary>
        internal event CollectionRefreshBlockedEventHandler CollectionRefreshBlocked;

        /// <summary>
        /// A single monitor for structural work: rebuilding Items, loading, creating, deleting and
        /// updating rows, turning rows into XML, the reload selection snapshot and the sort caches.
        /// Monitor locks are re-entrant, so UpdateItemsFromXml can call DeleteRows and CreateRows
        /// while it holds the lock.
        /// </summary>
        private readonly object lockObj = new object();

        /// <summary>
        /// Layout text received through SetUserSettings. ApplyLayout passes it to the layout
        /// provider only when no layout manager is registered.
        /// </summary>
        private string RestoredLayout { get; set; } = string.Empty;

        private void FireCollectionChanged(GridChangeType change, object context = null, int moveToIndex = -1)
        {
            // Any change to the row collection makes the cached sort data and column display
            // values stale, so they are cleared before listeners react.
            ClearSortData();
            this.CollectionChanged?.Invoke(this, new GridCollectionChangedEventArgs(change, context, moveToIndex));
        }

        public void FireCollectionReloaded(string columnName)
        {
            // Raised at the end of PrepareAfterDataLoad with the name of the prepared column, or
            // with null when every column was prepared.
            FireCollectionChanged(GridChangeType.Reload, columnName);
        }

        public void FireEndEditGridCell()
        {
            EndEditGridCell?.Invoke(this, new EventArgs());
        }

        public void FireTryEditGridCell(string column = null, bool cancelEditor = false)
        {
            // Without a column, the editor goes to the first column that is visible and not
            // read-only. If no column qualifies, the event still fires, with a null column.
            if (String.IsNullOrEmpty(column))
            {
                column = Columns.FirstOrDefault(x => x.Visible && !x.ReadOnly)?.FieldName;
            }
            TryEditGridCell?.Invoke(this, new TryEditGridCellEventArgs(column, cancelEditor));
        }

        public void FireButtonsAvailability()
        {
            // Only columns that have buttons are told to re-read ButtonItems, so the view
            // re-evaluates the availability of those buttons.
            foreach (var column in Columns.Where(x => x.ButtonItems.Any()))
            {
                column.FirePropertyChanged("ButtonItems");
            }
        }

        public int Count
        {
            get
            {
                return Items.Count;
            }
        }

        public bool IsGridXPath(string xPath)
        {
            // Gives true for the grid's own path or any path below it, and false for null.
            // Requiring the separator after XPath stops a sibling path that merely starts with the
            // same text from matching.
            if (xPath?.Equals(XPath) == true)
            {
                return true;
            }
            else
            {
                return xPath?.StartsWith(XPath + XPathExtensions.Separator) == true;
            }
        }

        /// <summary>
        /// Czy podany indeks wiersza jest w zakresie.
        /// </summary>
        /// <param name="rowId">Indeks wiersza.</param>
        /// <returns>Informacja, czy indeks wiersza jest poprawny.</returns>
        public bool ValidRowIndex(int rowId)
        {
            return Items.ValidRowIndex(rowId);
        }

        public int GetRowIndex(DataRow row, int hint = -1)
        {
            // The hint is passed through to the row table's lookup, with -1 meaning no hint.
            return Items.GetRowIndex(row, hint);
        }

        protected static object GridValueToXml(object value)
        {
            // Grid cells store a missing value as DBNull, while the XML side uses null. This
            // helper and XmlValueToGrid convert between the two and leave every other value
            // unchanged.
            if (value == DBNull.Value)
            {
                return null;
            }
            return value;
        }

        protected static object XmlValueToGrid(object value)
        {
            return value ?? DBNull.Value;
        }

        public GridUIItem(string name,
            DataMetadataExt metadata,
            UIMetadata uiMetadata,
            UIItem parent,
            string itemName,
            IMetadataViewModel viewModel,
            string selectedValue = null)
            : base(name, selectedValue, metadata, uiMetadata, parent)
        {
            // The row table starts empty and gets its columns only in CreateColumns. The
            // constructor also claims ownership in the signal manager and marks the item as having
            // registered modifiers.
            ViewModel = viewModel;

            Items = new GridDataTable(Description, this, viewModel?.EnumValueProvider);
            SelectedItems = new SmartObservableCollection<DataRowView>();
            ItemName = itemName;
            Columns = new SmartObservableCollection<Column>();
            Summaries = new List<ColumnSummary>();
            ColumnsXPathUI = new Dictionary<string, string>();
            RowsComparer = XElementComparerFactory.CreateComparer();
            SignalManager.ClaimOwnership();
            HasRegisteredModifiers = true;
        }

        public Func<string, object> GetRowValueProvider(UIItem baseUIItem, bool valueToFilterBy = false)
        {
            // Returns a resolver bound to the row of baseUIItem. A path under the grid reads that
            // row's cell, and any other path is read from the view model by name. With
            // valueToFilterBy, a non-null, non-DBNull value is swapped for the matching drop-down
            // item when one exists. An invalid row gives null.
            return xPath =>
            {
                // Reads the ItemName element index from the base item's path and makes it
                // zero-based, so index 3 gives row 2. This happens on every call of the returned
                // function, not when the function is created.
                var bRow = XPathExtensions.GetElementIndex(baseUIItem.XPath, this.ItemName) - 1;
                if (!this.ValidRowIndex(bRow))
                {
                    return null;
                }

                var isGridColumnXPath = xPath.StartsWith(XPath);
                object bValue = isGridColumnXPath ? GetColumnValue(Items[bRow], xPath) : ViewModel.GetValueByName(xPath);

                if (bValue != null && !(bValue is DBNull) && valueToFilterBy)
                {
                    IDropDownListCore dropDown = null;
                    if (isGridColumnXPath)
                    {
                        dropDown = GetColumn(xPath)?.DropDown;
                    }
                    else
                    {
                        // A path outside the grid needs the delegate stored by PrepareAfterCreate.
                        // Only the first UI item found for the path is used, and only if it is a
                        // drop-down list.
                        dropDown = _getUIItemsByXPathDelegate.Invoke(xPath).FirstOrDefault() as IDropDownListCore;
                    }
                    var itemWithDisplayAndTrueValueItem = dropDown?.GetItemByValue(bValue);

                    if (itemWithDisplayAndTrueValueItem != null)
                    {
                        return itemWithDisplayAndTrueValueItem;
                    }
                }

                return bValue;
            };
        }

        protected void FireItemsRowChanged(int rowId, bool onlyForWpf = false)
        {
            // Invalid rows are ignored. Otherwise the name "Items-{rowId}" is raised, which
            // GetGridChangedParameters turns into the row's XPath and XML. The "OnlyForWPF" marker
            // is sent as the second argument when onlyForWpf is set.
            if (!this.ValidRowIndex(rowId))
            {
                return;
            }

            string itemName = "Items-" + rowId.ToString();
            this.FirePropertyChanged(itemName, onlyForWpf ? "OnlyForWPF" : null);
        }

        public void CellChanged(DataRow row, string columnName, object value, bool valueChanged = true)
        {
            // An entry point for edits made in the view. It does nothing outside edit mode, or for
            // a row that is null or not in the table. The value is written directly, without the
            // comparison SetCellValue makes, and validation and the cell notification run only
            // when valueChanged is true.
            if (!this.IsEditMode)
            {
                return;
            }
            if (row == null)
            {
                return;
            }
            var rIndex = Items.Rows.IndexOf(row);
            if (rIndex < 0)
            {
                return;
            }
            Items.Rows[rIndex][columnName] = value;
            if (valueChanged)
            {
                this.ValidateCell(rIndex, columnName, value);
                this.FireCellChanged(rIndex, columnName);
            }
        }

        public void SelectionChanged()
        {
            // With custom selection handling, the "CustomSelectionChanged" operation replaces the
            // default reporting of the selected row count to the commands manager.
            if (UseCustomSelectionChanged)
            {
                ExecuteOperation("CustomSelectionChanged");
                return;
            }

            var count = SelectedItems?.Count ?? 0;
            ViewModel?.CommandsManager?.SetSelectedRowsCount(Name, count);
        }

        private Column GetColumn(string xPath)
        {
            // GridHelpers derives the column name from the path, and it must match a field name
            // exactly. The result is null when the path names no known column.
            var columnName = GridHelpers.GetColumnNameFromXPath(this, xPath);
            return Columns.FirstOrDefault(x => x.FieldName.Equals(columnName));
        }

        private object GetColumnValue(GridDataRow row, string xPath)
        {
            var column = GetColumn(xPath);
            // An unknown column gives null, while an empty cell in a known column gives DBNull.
            return column != null ? row[column.FieldName] : null;
        }

        protected void FireCellChanged(int rowId, string columnName, bool onlyForWpf = false)
        {
            if (!this.ValidRowIndex(rowId))
            {
                return;
            }

            // CurrentItemLock is held while the name "Items-{rowId}-{column}" is raised, so any
            // SetCurrentItem call made by a listener is ignored and the focused row does not jump.
            // The finally block releases the lock even if a listener throws.
            try
            {
                CurrentItemLock = true;

                string itemName = "Items-" + rowId.ToString() + "-" + columnName;
                this.FirePropertyChanged(itemName, onlyForWpf ? "OnlyForWPF" : null);
            }
            finally
            {
                CurrentItemLock = false;
            }
        }

        public void ChangeRadioColumnSelected(DataRow row, string columnName)
        {
            // Gives a boolean column radio behaviour. The chosen row is set true and the first
            // other row found true is set false, then both rows are announced. For example, with
            // row 1 true, choosing row 3 sets row 3, clears row 1 and fires for 3 and then 1. The
            // scan stops at the first match, so at most one row is cleared.
            var rIndex = Items.Rows.IndexOf(row);
            if (rIndex < 0 || rIndex >= Count)
            {
                return;
            }
            var oldSelectedRow = -1;
            Items[rIndex][columnName] = true;
            for (int i = 0; i < Count; i++)
            {
                if (i != rIndex && (bool)Items[i][columnName])
                {
                    oldSelectedRow = i;
                    Items[i][columnName] = false;
                    break;
                }
            }

            FireCellChanged(rIndex, columnName);
            if (oldSelectedRow != -1)
            {
                FireCellChanged(oldSelectedRow, columnName);
            }
        }

        public bool? IsAnyInColumnChecked(string columnName)
        {
            // Returns one of three answers. It is null when the column is unknown or is neither
            // bool nor bool?, true as soon as any row holds true, and false otherwise, with DBNull
            // and false both counting as unchecked.
            var column = Columns.FirstOrDefault(x => x.FieldName == columnName);
            if (column?.Type != typeof(bool)
                && column?.Type != typeof(bool?))
            {
                return null;
            }

            foreach (var item in Items.Rows)
            {
                if (((DataRow)item)[columnName] is bool isChecked && isChecked)
                {
                    return true;
                }
            }
            return false;
        }

        public override void RefreshCommands(bool withChildren = true)
        {
            // After the base refresh, the command of every column button is asked to raise
            // CanExecuteChanged.
            base.RefreshCommands(withChildren);
            foreach (var column in Columns.Where(x => x.ButtonItems?.Any() == true))
            {
                foreach (var button in column.ButtonItems)
                {
                    button.Command?.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// A nesting counter rather than a plain flag. Each true increments it, each false
        /// decrements it but never below zero, and it reads true while the count is positive. For
        /// example, setting true twice and false once still leaves it locked, and an extra false at
        /// zero is ignored.
        /// </summary>
        public bool CurrentItemLock
        {
            get
            {
                return 0u < currentItemLock_;
            }
            set
            {
                if (value)
                {
                    ++currentItemLock_;
                }
                else
                {
                    if (0u < currentItemLock_)
                    {
                        --currentItemLock_;
                    }
                }
            }
        }

        private uint currentItemLock_;

        /// <summary>
        /// Depth of nested ValueChanged calls. Only the outermost level, 1, moves the editor to the
        /// next column.
        /// </summary>
        private int setCellValueLevel;

        public void SetCurrentItem(int index, bool notification = true)
        {
            // Ignored while CurrentItemLock is held, for example during a cell notification.
            if (CurrentItemLock)
            {
                return;
            }

            try
            {
                SetStickyFocus(true);

                // A negative index counts from the end, so -1 with 5 rows selects row 4. An index
                // that is still invalid changes nothing.
                if (index < 0)
                {
                    index = Items.Count + index;
                }

                if (Items.ValidRowIndex(index))
                {
                    var newCurrentItem = Items.DefaultView[index];
                    // The selection is reset only when the row really changes. With notification
                    // false the property events are skipped, which CreateRows relies on before it
                    // raises its own.
                    if (CurrentItem != newCurrentItem)
                    {
                        CurrentItem = newCurrentItem;
                        SelectedItems.Clear();
                        SelectedItems.Add(newCurrentItem);
                        if (notification)
                        {
                            FirePropertyChanged(nameof(CurrentItem));
                            FirePropertyChanged(nameof(SelectedItems));
                        }
                    }
                }
            }
            finally
            {
                SetStickyFocus(false);
            }
        }

        public bool GetGridChangedParameters(string propertyName, out object newValue, out string xPath, out string xPathUI)
        {
            // Turns a property-change name from this grid into a data XPath, a UI XPath and a new
            // value. "Items" gives the whole grid as XML. "Items-3" gives row 3 as XML, with
            // position 4 in the paths because XPath positions are one-based. "Items-3-Amount"
            // gives the cell value and the cell's paths. Names that do not parse leave xPath
            // empty, and the method returns false.
            newValue = null;
            xPath = string.Empty;
            xPathUI = string.Empty;

            if (String.Equals(propertyName, "Items"))
            {
                xPath = XPath;
                xPathUI = XPathUI;
                newValue = GridToXml();
            }
            else
            {
                int rowId;
                var items = propertyName.Split(GridElementNameSeparator);
                if (items.Length > 1 && int.TryParse(items[1], out rowId))
                {
                    if (items.Length > 2)
                    {
                        xPath = GetPositionXPath(rowId + 1, items[2]);
                        xPathUI = GetPositionUIXPath(rowId + 1, items[2]);
                        newValue = this[rowId, items[2]];
                        // Called for its side effect: it writes the current cell value into the
                        // row's source XML, so XSourceRow stays in step with the cell.
                        RowToXml(rowId, items[2]);
                    }
                    else
                    {
                        xPath = GetPositionXPath(rowId + 1);
                        xPathUI = GetPositionUIXPath(rowId + 1);
                        newValue = RowToXml(rowId); ;
                    }
                }
            }
            return !String.IsNullOrEmpty(xPath);
        }

        public override bool Validate(object value, bool fullValidation = false)
        {
            // Every row is validated even after one fails, so each row's messages are refreshed.
            // The base validation runs only if all rows passed.
            bool retVal = true;
            for (int i = 0; i < Count; ++i)
            {
                if (!ValidateRow(i))
                {
                    retVal = false;
                }
            }
            retVal = retVal && base.Validate(value, fullValidation);
            return retVal;
        }

        public bool ValidateRow(DataRow row)
        {
            return this.ValidateRow(Items.Rows.IndexOf(row));
        }

        protected bool ValidateRow(int rowIdx)
        {
            // An out-of-range index fails. Otherwise the row's earlier messages are cleared and
            // every column is validated, going on after failures so that all messages are
            // collected.
            if (!ValidRowIndex(rowIdx))
            {
                return false;
            }
            var dRow = Items[rowIdx];
            dRow.ClearValidation(true);
            var retVal = true;
            for (int i = 0; i < Columns.Count; i++)
            {
                if (!ValidateCell(rowIdx, dRow, Columns[i], dRow[Columns[i].FieldName]))
                {
                    retVal = false;
                }
            }
            return retVal;

        }

        protected bool ValidateCell(int rowIdx, string columnName, object value)
        {
            if (!ValidRowIndex(rowIdx))
            {
                return false;
            }

            // Only this cell's messages are cleared before it is validated again. An unknown
            // column name leaves the cell cleared and returns false.
            var dRow = Items[rowIdx];
            dRow.ClearCellValidation(columnName, true);
            var column = Columns.FirstOrDefault(x => x.FieldName == columnName);
            return ValidateCell(rowIdx, dRow, column, value);
        }

        protected bool ValidateCell(int rowIdx, GridDataRow row, Column column, object value)
        {
            // A duplicate-value rule cannot judge one value alone, so before validating, it is
            // given the whole row table, the column name and the column's error text. The row's
            // one-based index is then written into each returned message's XPath at the ItemName
            // element. Only an Error severity fails, so warnings still return true.
            if (row == null || column == null)
            {
                return false;
            }

            column.Validation?.ErrorItems.ForEach(x =>
            {
                var item = x as DuplicateValueValidationItem;
                if (item != null)
                {
                    item.Items = Items;
                    item.ColumnName = column.FieldName;
                    item.Error = column.ErrorMessage;
                }
            });

            column.Validation?.WarningItems.ForEach(x =>
            {
                var item = x as DuplicateValueValidationItem;
                if (item != null)
                {
                    item.Items = Items;
                    item.ColumnName = column.FieldName;
                    item.Error = column.ErrorMessage;
                }
            });

            var retVal = column.Validation?.Validate(value);
            if (retVal != null)
            {
                foreach (var message in retVal)
                {
                    message.XPath = message.XPath?.SetElementIndex(ItemName, rowIdx + 1);
                }
            }
            row.AddCellValidationMessages(retVal, column.FieldName);
            return retVal == null || retVal.HighestSeverity != MessageSeverity.Error;
        }

        public override MessageSeverity ValidationStatus
        {
            get
            {
                return ValidationMessages?.HighestSeverity ?? Items.ValidationStatus;
            }
        }

        public override DataFieldMessagesList ValidationMessages
        {
            get
            {
                // Builds a new list on each read, combining the grid's own messages with those
                // collected from all rows.
                var result = new DataFieldMessagesList(validationMessages);
                result.AddRange(Items.ValidationMessages);
                return result;
            }
        }

        public override void AddValidationMessage(DataFieldMessage message, bool firePropertyChanged = true)
        {
            // Routes a message by its XPath. A path that resolves to an existing row goes to that
            // row, at cell level when a column name is found in the path and at row level
            // otherwise. Anything else, including a path with no row index, stays on the grid
            // itself.
            var rId = GetRowIndexFromXPath(message.XPath);
            var columnName = GridHelpers.GetColumnNameFromXPath(this, message.XPath);
            if (rId >= 0 && rId < Count )
            {
                if( String.IsNullOrEmpty(columnName) )
                {
                    Items[rId].AddValidationMessages(new List<DataFieldMessage>() { message }, firePropertyChanged);
                }
                else
                {
                    Items[rId].AddCellValidationMessages(new List<DataFieldMessage>() { message }, columnName, firePropertyChanged);
                }
            }
            else
            {
                base.AddValidationMessage(message, firePropertyChanged);
            }
        }

        public override void ClearValidationMessages(bool firePropertyChanged = true)
        {
            // Clears the grid's own messages and the messages of every row.
            validationMessages.Clear();
            Items.ClearValidationMessages(firePropertyChanged);
        }

        public override bool FireAllValidationMessages(bool forceFire = false)
        {
            // The rows fire first. The base method fires too when the rows reported something,
            // when firing is forced, or when any message exists at grid or row level.
            var retVal = Items.FireAllValidationMessages(forceFire) || forceFire || this.ValidationMessages.Any();
            if (retVal)
            {
                base.FireAllValidationMessages(forceFire);
            }
            return retVal;
        }

        public void LoadGridItems(XElement xGrid, ComplexUIItem gridRowDefinition)
        {
            // Columns are created from gridRowDefinition when the table has none, even if xGrid
            // turns out to be null.
            if (Items == null || Items.Columns.Count == 0)
            {
                CreateColumns(gridRowDefinition);
            }

            if (xGrid == null)
            {
                return;
            }

            lock (lockObj)
            {
                // Rows built from each child element, in document order, are appended to the
                // existing table while Items points to a fresh empty one. The table is put back
                // afterwards, so readers see no new rows until the load finishes. Rows already in
                // the table are kept.
                var dataTable = Items;
                Items = new GridDataTable(Description, this, ViewModel?.EnumValueProvider);
                List<XElement> xRows = xGrid.Elements().ToList();
                try
                {
                    // LongOperation wraps the loop, so refresh blocking and the global
                    // GridOperation signal fire once for the whole load rather than once per row.
                    LongOperation = true;
                    for (var i = 0; i < xRows.Count; i++)
                    {
                        GridDataRow row = dataTable.GetNewRow(ViewModel);
                        SetRowFromXml(row, xRows[i]);
                        row.Description = gridRowDefinition.Description;
                        dataTable.Add(row);
                    }
                }
                finally
                {
                    LongOperation = false;
                }
                Items = dataTable;
                // A single notification, for the last row, announces the whole load.
                FireItemsRowChanged(Items.Rows.Count - 1);
            }
        }

        private static bool EmptyDropValue(object value)
        {
            // A drop-down value counts as empty for null, an int of 0 or an empty string. Any
            // other type, including other numeric types, counts as set.
            if (value == null)
            {
                return true;
            }

            if (value is int)
            {
                return (int)value == 0;
            }

            return value is string text && string.IsNullOrEmpty(text);
        }

        protected void ValueChanged(object sender, PropertyChangedEventArgs args)
        {
            // Attached by CreateColumns to each drop-down child, and only "Value" changes are
            // handled. The child's XPath gives the row, and the value goes into the matching cell.
            // After that, at the outermost level only and outside a LongOperation, the editor
            // stays on the column for an empty choice or moves to NextFieldName for a set one.
            if (args.PropertyName == "Value")
            {
                var uiItem = sender as UIItem;
                int? itemRow = GetRowIndexFromXPath(uiItem.XPath);

                string nextColumnName = null;
                var dropWithDisplayAndSelectionSources = sender as IDropWithDisplayAndSelectionSources;
                if (dropWithDisplayAndSelectionSources != null)
                {
                    nextColumnName = dropWithDisplayAndSelectionSources.NextFieldName;
                }


                try
                {
                    // The depth is raised before writing because SetCellValue raises notifications
                    // that can re-enter this handler. The finally block keeps the depth right even
                    // if the write throws.
                    setCellValueLevel++;
                    object value = uiItem.GetValue();
                    string column = GridHelpers.GetColumnNameFromUIItem(this, uiItem);
                    //value może być null, w takiej sytuacji wartość w komórce ustawiana jest na DBNull
                    this.SetCellValue(itemRow.Value, column, value);

                    if (setCellValueLevel == 1 && !LongOperation && !String.IsNullOrEmpty(nextColumnName))
                    {
                        if (EmptyDropValue(uiItem.GetValue()))
                        {
                            FireTryEditGridCell(column, true);
                        }
                        else
                        {
                            FireTryEditGridCell(nextColumnName, true);
                        }
                    }
                }
                finally
                {
                    setCellValueLevel--;
                }
            }
        }


        public void UpdateMetadatas(Func<string, UIMetadata> GetMetadata)
        {
            // Looks up each column's metadata at the first-row UI path and replaces it only when
            // the lookup returns something whose properties differ. Afterwards Items and a
            // Metadata collection change are announced, even when no column changed.
            foreach (var column in this.Columns)
            {
                var xPathUI = GetPositionUIXPath(1, column.FieldName);
                var metadata = GetMetadata(xPathUI);
                if (metadata == null || PropertyComparer.ArePropertiesEqual(column.DefaultUIMetadata, metadata))
                {
                    continue;
                }
                column.DefaultUIMetadata = metadata;
                column.FirePropertyChanged(nameof(column.DefaultUIMetadata));
            }
            this.FirePropertyChanged("Items");
            FireCollectionChanged(GridChangeType.Metadata);
        }

        public void CreateColumns(ComplexUIItem complexUIItem)
        {
            // Rebuilds the columns and the row table from the children of complexUIItem. Existing
            // rows are dropped with the old table, and the summaries are replaced from the
            // definition's metadata.
            lock (lockObj)
            {
                Columns.Clear();
                Items = new GridDataTable(Description, this, ViewModel?.EnumValueProvider);
                Summaries = complexUIItem.UIMetadata?.ColumnSummaries?.ToList();

                foreach (var child in complexUIItem.AllItems)
                {
                    var columnName = GridHelpers.GetColumnNameFromUIItem(this, child);
                    var dc = new DataColumn();
                    dc.ColumnName = columnName;
                    var metadata = child.Metadata;
                    // A child without metadata, or with complex metadata, gets no data column and
                    // no grid column.
                    if (metadata != null && !metadata.IsComplex)
                    {
                        var type = metadata.Type;
                        // A DataColumn cannot hold Nullable<T>, so the table uses the underlying
                        // type. Column.Type below keeps the nullable form for editors and XML
                        // conversion.
                        if (Nullable.GetUnderlyingType(type) != null)
                        {
                            type = Nullable.GetUnderlyingType(type);
                        }
                        dc.DataType = type;
                        if (child.MaxLength.HasValue && child.MaxLength.Value > 0)
                        {
                            dc.MaxLength = child.MaxLength.Value;
                        }

                        // An InitValue of exactly the column's type is used as is. A non-empty
                        // InitValue of another type on a value-type column other than DateTime
                        // gives that type's default, so an int column with InitValue "5" as a
                        // string gets 0. Anything else gives DBNull.
                        if (metadata.InitValue != null && type == metadata.InitValue.GetType())
                        {
                            dc.DefaultValue = metadata.InitValue;

                        }
                        else if (!String.IsNullOrEmpty(metadata.InitValue?.ToString()) && type.IsValueType && type != typeof(DateTime))
                        {
                            dc.DefaultValue = Activator.CreateInstance(type);
                        }
                        else
                        {
                            dc.DefaultValue = DBNull.Value;
                        }

                        Items.Columns.Add(dc);
                        var dropWithDisplayAndSelectionSources = child as IDropWithDisplayAndSelectionSources;
                        if (dropWithDisplayAndSelectionSources != null)
                        {
                            // A drop-down child only updates its view, and its value changes reach
                            // the grid cell through ValueChanged.
                            child.UpdateOnlyView = true;
                            child.PropertyChanged += ValueChanged;
                        }

                        var uiMetadata = child.UIMetadata;
                        var column = new Column()
                        {
                            Parent = this,
                            FieldName = columnName,
                            Header = child.VisibleName,
                            ToolTip = child.Description,
                            ErrorMessage = child.ErrorMessage,
                            Visible = child.IsVisible,
                            ReadOnly = uiMetadata?.IsReadOnly ?? false,
                            Validation = child.Metadata?.Validation,
                            Modifiable = child.Metadata?.Modifiable,
                            Type = metadata.Type.MakeNullable(metadata.IsNullable),
                            IsMultiline = child is LabelWithMultiLineTextValueItem,
                            CanValueBeNull = child.CanValueBeNull,
                            HasIcon = child.HasIcon,
                            InitValue = dc.DefaultValue,
                            ShowInColumnChooser = uiMetadata?.ShowInColumnChooser ?? true,
                            DefaultUIMetadata = uiMetadata,
                            DropDown = child as IDropWithDisplayAndSelectionSources,
                            CommandContainers = child.CommandContainers,
                            AllowCalculator = child.AllowCalculator
                        };
                        Columns.Add(column);
                    }
                }

                // The first visible column becomes the default target in FoundColumn, or null when
                // no column is visible.
                FoundColumn = Columns.FirstOrDefault(x => x.Visible)?.FieldName;

            }
        }

        private void SetRowFromXml(int rowId, XElement elem, bool onlyForWpf = false, bool fireItemsRowChanged = true)
        {
            // Invalid indexes are ignored. With fireItemsRowChanged, the row is also validated
            // again and announced, with onlyForWpf passed through.
            if (!this.ValidRowIndex(rowId))
            {
                return;
            }
            var item = Items[rowId];

            SetRowFromXml(item, elem);
            if (fireItemsRowChanged)
            {
                ValidateRow(item);
                FireItemsRowChanged(rowId, onlyForWpf);
            }
        }

        private void SetRowFromXml(GridDataRow dataRow, XElement xRow)
        {
            // A null xRow throws. When the row already has source XML that compares equal to xRow,
            // the method returns without touching the row.
            try
            {
                if (xRow == null)
                {
                    throw new ArgumentOutOfRangeException(nameof(xRow));
                }

                if (dataRow.XSourceRow != null)
                {
                    var diffInfo = this.RowsComparer.CompareXml(dataRow.XSourceRow, xRow);
                    if (diffInfo?.Count == 0)
                    {
                        return;
                    }
                }
                dataRow.BeginEdit();
                // A copy of xRow becomes the row's source, so later edits to the caller's XML do
                // not reach it, and GetRowXElement can write cell values back into it.
                dataRow.XSourceRow = new XElement(xRow);
                object[] newValues = null;
                foreach (var column in Columns)
                {
                    var xValue = xRow.GetXRowMultipartElement(column.FieldName);
                    object currValue = null;
                    if (xValue != null)
                    {
                        currValue = XmlConverter.ToType(xValue.Value, column.Type);
                    }
                    // A missing element, or one that converts to null, takes the column's
                    // InitValue, which may be DBNull.
                    if (currValue == null)
                    {
                        currValue = column.InitValue;
                    }

                    // Changed values are collected into a single clone of ItemArray and assigned
                    // at once. When nothing differs the row is not rewritten, and ChangeRowVersion
                    // is called instead.
                    var columnIndex = dataRow.Table.Columns.IndexOf(column.FieldName);
                    if (!currValue.Equals(dataRow[columnIndex]))
                    {
                        if (newValues == null)
                        {
                            newValues = dataRow.ItemArray.Clone() as object[];
                        }
                        newValues[columnIndex] = currValue;
                    }
                }

                if (newValues != null)
                {
                    dataRow.ItemArray = newValues;
                }
                else
                {
                    dataRow.ChangeRowVersion();
                }
            }
            finally
            {
                dataRow.EndEdit();
            }
        }

        public void CreateRows(IEnumerable<int> indexes, XElement xGrid)
        {
            // The public entry point requires xGrid and always raises the creation notifications.
            // The private overload also accepts null XML, which leaves the new rows empty for a
            // later fill.
            if (xGrid == null)
            {
                throw new ArgumentOutOfRangeException(nameof(xGrid));
            }

            CreateRows(indexes, xGrid, true);
        }

        private void CreateRows(IEnumerable<int> indexes, XElement xGrid, bool firePropertyChanged)
        {
            if (indexes == null || !indexes.Any())
            {
                return;
            }

            lock (lockObj)
            {
                // Rows are inserted in the order given, so each index is read against the table as
                // it stands after the earlier insertions.
                foreach (var index in indexes)
                {
                    var dr = Items.GetNewRow(this.ViewModel);
                    Items.Rows.InsertAt(dr, index);
                }

                if (xGrid != null)
                {
                    var xRows = xGrid.Elements().ToList();

                    foreach (var index in indexes)
                    {
                        // Each new row is filled from the element at the same position in xGrid,
                        // so xGrid must hold at least index+1 elements, or ElementAt throws. Rows
                        // are filled without events or validation.
                        this.SetRowFromXml(index, xRows.ElementAt(index), true, false);
                    }
                }

                // With exactly one row, that row's boolean IsSingle columns are set true, as
                // UpdateSingleColumns does after deletions.
                if (Count == 1)
                {
                    foreach (var column in Columns.Where(x => x.IsSingle))
                    {
                        if (column.Type == typeof(bool))
                        {
                            Items[0][column.FieldName] = true;
                        }
                    }
                }

                // The first index given becomes current without notification. FireRowsCreated
                // announces it afterwards.
                SetCurrentItem(indexes.First(), false);
            }
            if (firePropertyChanged)
            {
                FireRowsCreated();
            }
        }

        private void FireRowsCreated()
        {
            FirePropertyChanged(nameof(Items));
            FirePropertyChanged(nameof(CurrentItem));
            // Announces Items and CurrentItem, then an Insert collection change whose context is
            // the new current row.
            FireCollectionChanged(GridChangeType.Insert, CurrentItem);
        }

        /// <summary>
        /// A nesting counter for bulk work. Only the changes from 0 to 1 and from 1 to 0 take
        /// effect: they raise CollectionRefreshBlocked and publish a global GridOperation signal.
        /// For example, UpdateItemsFromXml sets it and DeleteRows sets and clears it for several
        /// rows, giving levels 1, 2, 1, 0, so only the outer start and end are published.
        /// </summary>
        public bool LongOperation
        {
            get
            {
                return 0 < gridOperationLevel;
            }
            private set
            {
                if (value)
                {
                    if (1 != ++gridOperationLevel)
                    {
                        return;
                    }
                }
                else if (0 < gridOperationLevel)
                {
                    if (0 != --gridOperationLevel)
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
                OnCollectionRefreshBlocked(value);
                SignalManager.Publish(new GridOperation(value), EventPubSubScope.Global);
            }
        }
        private int gridOperationLevel;

        public void DeleteRows(IEnumerable<int> indexes, bool firePropertyChanged)
        {
            if (indexes == null || !indexes.Any())
            {
                return;
            }

            lock (lockObj)
            {
                // Focus and selection are cleared first, so no bound view keeps a removed row.
                CurrentItem = null;
                FirePropertyChanged("CurrentItem");
                SelectedItems.Clear();
                if (1 < indexes.Count())
                {
                    try
                    {
                        LongOperation = true;
                        var indexesInList = indexes.ToList();
                        // With several indexes, rows are removed from the highest to the lowest,
                        // so earlier removals do not shift later indexes. For example, [1, 3]
                        // removes row 3 and then row 1.
                        indexesInList.Sort((a, b) => b - a);
                        foreach (var index in indexesInList)
                        {
                            Items.RemoveAt(index);
                        }
                    }
                    finally
                    {
                        LongOperation = false;
                    }
                }
                else
                {
                    Items.RemoveAt(indexes.First());
                }

                // After removal, radio-style columns are repaired and the first row becomes
                // current if any rows remain.
                this.UpdateSingleColumns();

                if (Items.Count > 0)
                {
                    SetCurrentItem(0);
                }
            }

            if (firePropertyChanged)
            {
                FireRowsDeleted();
            }
        }

        // Po usunięciu wierszy sprawdza czy kolumny typu radio maja ustawiona jakaś wartość, a jeżeli nie ustawia pierwszy wiersz.
        private void UpdateSingleColumns()
        {
            // An empty table is left as it is.
            if (Count == 0)
            {
                return;
            }
            foreach (var column in Columns.Where(x => x.IsSingle))
            {
                if (!IsAnyInColumnChecked(column.FieldName).GetValueOrDefault())
                {
                    Items.Rows[0][column.FieldName] = true;
                }
            }
        }

        private void FireRowsDeleted()
        {
            FirePropertyChanged(nameof(Items));
            FirePropertyChanged(nameof(SelectedItems));
            FireCollectionChanged(GridChangeType.Remove);
        }

        private void FireRowsDeleted(int visibleIndex)
        {
            // Passes the visible index the view should move to after the removal. A value of -1
            // falls back to the plain notification.
            if (visibleIndex == -1)
            {
                FireRowsDeleted();
            }
            else
            {
                FirePropertyChanged(nameof(Items));
                FirePropertyChanged(nameof(SelectedItems));
                FireCollectionChanged(GridChangeType.Remove, null, visibleIndex);
            }
        }

        public void UpdateItemsFromXml(XElement xGrid, IEnumerable<int> replacedIndexes = null, string keyFieldName = null)
        {
            // Brings the rows into line with xGrid. Without replacedIndexes every element is
            // applied by position and the table is trimmed or extended to the element count. With
            // them, only those elements are applied and the row count stays the same. Rows are
            // written without their own events inside a LongOperation, and a single Create, Delete
            // or Update notification follows.
            if (xGrid == null)
            {
                return;
            }

            RowsUpdateType rowsUpdate = RowsUpdateType.Update;
            var lastItemRowId = -1;
            try
            {
                LongOperation = true;
                lock (lockObj)
                {
                    var xGridElements = xGrid.Elements();
                    // Sorted by target row so rows are written in ascending order. Add throws if
                    // two elements map to the same row.
                    var updateRows = new SortedDictionary<int, XElement>();
                    var containsReplacedIndexes = replacedIndexes != null ? replacedIndexes.Any() : false;
                    if (!containsReplacedIndexes)
                    {
                        replacedIndexes = Enumerable.Range(0, xGridElements.Count());
                    }
                    // A key field counts only if it is named and exists as a column of the row
                    // table.
                    bool keyIsValid = !string.IsNullOrEmpty(keyFieldName) && Items.Columns.Contains(keyFieldName);
                    foreach (var index in replacedIndexes)
                    {
                        var xRow = xGridElements.ElementAt(index);
                        if (keyIsValid)
                        {
                            var strKey = xRow.GetElement(keyFieldName)?.Value;
                            if (!string.IsNullOrEmpty(strKey) && int.TryParse(strKey, out int key))
                            {
                                // An element's one-based key chooses the target row instead of its
                                // position: a key of 4 targets row 3. A missing or non-numeric key
                                // falls back to the position.
                                updateRows.Add(key - 1, xRow);
                            }
                            else
                            {
                                updateRows.Add(index, xRow);
                            }
                        }
                        else
                        {
                            updateRows.Add(index, xRow);
                        }
                    }

                    if (!containsReplacedIndexes)
                    {
                        // A positive value means the table has more rows than there are elements,
                        // so the extra tail rows are deleted. For example, 7 rows and 5 elements
                        // delete rows 5 and 6.
                        var rowsToRemove = Count - replacedIndexes.Count();
                        if (rowsToRemove > 0)
                        {
                            var rowsToDelete = Enumerable.Range(replacedIndexes.Count(), rowsToRemove);
                            if (rowsToDelete.Any())
                            {
                                // The focused row is remembered so the Delete notification can
                                // point at the nearest row that remains.
                                lastItemRowId = GetFocusedRowIndex();
                            }
                            DeleteRows(rowsToDelete, false);
                            rowsUpdate = RowsUpdateType.Delete;
                        }

                        else if (rowsToRemove < 0)
                        {
                            // A negative value means rows are missing, and by default new rows are
                            // appended at the end. For example, 3 rows and 5 elements create rows
                            // 3 and 4.
                            var rowsToCreate = Enumerable.Range(Count, -rowsToRemove);
                            var indexesForCreation = new List<int>();
                            if (keyIsValid)
                            {
                                bool isStateModified = true;
                                bool wasStateAdded = false;
                                // With a key, target rows are walked from the highest to the
                                // lowest and chosen by their "Id" element. Rows without a numeric
                                // Id are always chosen. Rows with Id 0 are chosen until a non-zero
                                // Id is met, and after that only every other row in a run of Id 0
                                // rows. For example, keys 5, 4, 3 with Id 0, 0, 7 choose rows 4
                                // and 5.
                                foreach (KeyValuePair<int, XElement> row in updateRows.Reverse())
                                {
                                    var stateValue = row.Value.GetElement("Id")?.Value;
                                    if (int.TryParse(stateValue, out int state))
                                    {
                                        if (state == 0)
                                        {
                                            if (!wasStateAdded)
                                            {
                                                indexesForCreation.Insert(0, row.Key);
                                                if (!isStateModified)
                                                {
                                                    wasStateAdded = true;
                                                }
                                            }
                                            else
                                            {
                                                wasStateAdded = false;
                                            }
                                        }
                                        else
                                        {
                                            wasStateAdded = isStateModified = false;
                                        }
                                    }
                                    else
                                    {
                                        indexesForCreation.Insert(0, row.Key);
                                    }
                                }
                            }
                            // The chosen rows replace the appended tail only when their count
                            // equals the number of rows to create. Otherwise new rows are appended
                            // at the end.
                            if (rowsToCreate.Count() == indexesForCreation.Count)
                            {
                                rowsToCreate = indexesForCreation;
                            }

                            // Rows are inserted empty here, without XML, and the loop below fills
                            // them together with the other updated rows.
                            CreateRows(rowsToCreate, null, false);
                            rowsUpdate = RowsUpdateType.Create;
                        }
                    }
                    DataRowView lastCurrentItem = this.CurrentItem;
                    foreach (var row in updateRows)
                    {
                        // Each target row is rewritten without validation or row events. Unchanged
                        // rows are skipped by the comparison in SetRowFromXml, and indexes outside
                        // the table are ignored.
                        SetRowFromXml(row.Key, row.Value, true, false);
                    }
                    CurrentItem = lastCurrentItem; //W przypadki dodawania wierszy current item ustawiany jest na pierwszy wiersz. Jeżeli row index był inny to nie oczekujemy tego zachowania.
                }
            }
            finally
            {
                LongOperation = false;
            }
            // Notifications go out only after LongOperation has ended, so listeners see the
            // finished table.
            switch (rowsUpdate)
            {
                case RowsUpdateType.Create:
                    FireRowsCreated();
                    break;
                case RowsUpdateType.Delete:
                    //Ostatni aktywny row index powinien być zwrócony z nearestRowIndex, w przypadku gdy nie ma go w Rows to
                    //zwracany jest najblliższy możliwy index min = 0 max = Count -1 co skutkuje ustawieniem na wiersz najbliżej usuniętego
                    if (lastItemRowId != -1)
                    {
                        FireRowsDeleted(GetNearestRowIndex(lastItemRowId));
                    }
                    else
                    {
                        FireRowsDeleted();
                    }
                    break;
                default:
                    FirePropertyChanged(nameof(Items));
                    FireCollectionChanged(GridChangeType.Update);
                    break;
            }
        }

        private int GetNearestRowIndex(int actual)
        {
            // Returns actual while it is still a valid row, and otherwise the closest existing
            // index. The scan runs from the last row down and stops once the distance grows, so an
            // index past the end maps to the last row: 7 with 5 rows gives 4. An empty table or a
            // negative input gives -1.
            int result = -1;
            var rowCount = this.Items.Rows.Count;
            if (rowCount == 0 || actual <= -1)
            {
                return result;
            }
            var rowIndexDistance = int.MaxValue;
            if (actual == 0 || actual <= rowCount - 1)
            {
                if (this.ValidRowIndex(actual))
                {
                    return actual;
                }
            }
            for (int i = Items.Rows.Count - 1; i >= 0; i--)
            {
                var row = Items.Rows[i];
                var index = Items.Rows.IndexOf(row);
                var distance = Math.Abs(index - actual);
                if (distance < rowIndexDistance)
                {
                    rowIndexDistance = distance;
                    result = index;
                }
                else if (distance > rowIndexDistance)
                {
                    break;
                }
            }
            return result;
        }

        public void SetCellValue(DataRow row, GridUIItem.Column column, object value, int hint = -1)
        {
            // Finds the row's index, with the hint passed to the table's lookup, then sets the
            // cell through the column object.
            int index = GetRowIndex(row, hint);
            this.SetCellValue(index, column, value);
        }

        protected void SetCellValue(int rowId, string columnName, object value)
        {
            var column = Columns.FirstOrDefault(x => x.FieldName.Equals(columnName));
            SetCellValue(rowId, column, value);
        }
        protected void SetCellValue(int rowId, Column column, object value)
        {
            // Invalid rows and a null column are ignored.
            if (this.ValidRowIndex(rowId) && column != null)
            {
                var columnName = column.FieldName;
                try
                {
                    // The write is skipped when the old and new values print the same, so 5 and
                    // "5" count as equal and no events fire.
                    if (Items[rowId][columnName]?.ToString() == value?.ToString())
                    {
                        return;
                    }
                    // Null is stored as DBNull and the cell is validated again. Any exception from
                    // the write or the validation, such as a value the column type cannot hold,
                    // ends the call quietly, without notifications.
                    Items[rowId][columnName] = XmlValueToGrid(value);
                    this.ValidateCell(rowId, columnName, Items[rowId][columnName]);
                }
                catch (Exception)
                {
                    return;
                }
                // The cell change is raised first, then the row change marked for WPF only.
                this.FireCellChanged(rowId, columnName);
                this.FireItemsRowChanged(rowId, true);
            }
        }


        public void UpdateItemByPath(string xPath, object value)
        {
            // The grid path itself replaces rows from an XElement. One segment after the grid path
            // is a row whose value is parsed as XML text, two segments address a cell by column
            // name, and deeper paths are ignored.
            if (this.XPath == xPath)
            {
                UpdateItemsFromXml(value as XElement);
                return;
            }

            string[] paths;
            int rowId;
            if (ParseXPath(xPath, out paths, out rowId))
            {
                if (paths.Count() == 1)
                {
                    SetRowFromXml(rowId, XElement.Parse(value?.ToString()), false, true);
                }
                else if (paths.Count() == 2)
                {
                    SetCellValue(rowId, paths[1], value);
                }
            }

        }

        public override void RefreshValue(string xPath, bool? updateOnlyView = null)
        {
            //Nie aktualizuj siatki jeżeli ViewModel jest w trakcie dispose
            if (IsDisposing == true)
            {
                return;
            }
            // Only cell paths of known columns are refreshed, by raising the cell notification
            // again. An explicit updateOnlyView wins over the item's UpdateOnlyView setting.
            string[] paths;
            int rowId;
            if (ParseXPath(xPath, out paths, out rowId) && paths.Count() == 2
                && Columns.Any(x => x.FieldName.Equals(paths[1])))
            {
                FireCellChanged(rowId, paths[1], updateOnlyView ?? UpdateOnlyView);
            }
        }

        private bool ParseXPath(string xPath, out string[] paths, out int rowId)
        {
            // Fails for an empty path or one no longer than XPath. The first XPath.Length
            // characters are removed and the rest is split on the separator, with empty parts
            // dropped.
            paths = null;
            rowId = 0;
            if (String.IsNullOrEmpty(xPath) || XPath.Length >= xPath.Length)
            {
                return false;
            }
            xPath = xPath.Remove(0, XPath.Length);
            paths = xPath.Split(new string[] { XPathExtensions.Separator }, StringSplitOptions.RemoveEmptyEntries);
            if (!paths.Any())
            {
                return false;
            }
            // The row is the number just before a closing bracket at the end of the first segment,
            // made zero-based, so a segment ending in "[3]" gives rowId 2. Without such a number,
            // rowId stays 0 and the method still returns true.
            var regex = System.Text.RegularExpressions.Regex.Match(paths[0], @"\d+\]$");
            if (regex.Success && int.TryParse(regex.Value.Replace("]", String.Empty), out rowId))
            {
                rowId--;
            }
            return true;
        }

        public object this[int index, string columnName]
        {
            // A bounds-checked read that gives null for an out-of-range row or a column not in
            // Columns. Otherwise it returns the raw cell value, which can be DBNull.
            get
            {
                if (index < 0 || index >= Count || !this.Columns.Any(x => x.FieldName == columnName))
                {
                    return null;
                }
                return Items[index][columnName];
            }
        }

        public override bool IsFocused
        {
            // The getter reports the UI metadata flag, and the setter passes the value on to the
            // base item.
            get
            {
                return UIMetadata?.IsFocused ?? false;
            }
            set
            {
                base.IsFocused = value;
            }
        }

        private string _foundColumn;
        /// <summary>
        /// Set by FindItemByXPath and CreateColumns. While it is null, the first visible column is
        /// returned.
        /// </summary>
        public string FoundColumn
        {
            get
            {
                return _foundColumn ?? Columns.FirstOrDefault(x => x.Visible)?.FieldName;
            }
            protected set
            {
                _foundColumn = value;
            }
        }

        /// <summary>
        /// Row index found by the last grid-cell lookup in FindItemByXPath.
        /// </summary>
        public int FoundRow
        {
            get;
            protected set;
        }

        /// <summary>
        /// Returns the first visible column, or LastVisibleColumn the last, and when editable is
        /// set, one that is also not read-only. Null when none qualifies.
        /// </summary>
        public string FirstVisibleColumn(bool editable)
        {
            return Columns.FirstOrDefault(x => x.Visible && (!editable || !x.ReadOnly))?.FieldName;
        }

        public string LastVisibleColumn(bool editable)
        {
            return Columns.Reverse().FirstOrDefault(x => x.Visible && (!editable || !x.ReadOnly))?.FieldName;
        }

        /// <summary>
        /// Returns the first column after fieldName, in the order given, that is visible and, when
        /// editable is set, not read-only. An empty or unknown name, or no later match, gives null.
        /// PreviousVisibleColumn runs it over the reversed list.
        /// </summary>
        private static string NextVisibleColumn(IEnumerable<Column> columns, string fieldName, bool editable)
        {
            if (String.IsNullOrEmpty(fieldName))
            {
                return null;
            }

            bool isColumnFound = false;
            foreach (var column in columns)
            {
                if (isColumnFound)
                {
                    if (!column.Visible || (editable && column.ReadOnly))
                    {
                        continue;
                    }
                    return column.FieldName;
                }
                else
                {
                    isColumnFound = (column.FieldName == fieldName);
                }
            }
            return null;
        }

        public string NextVisibleColumn(string fieldName, bool editable)
        {
            return NextVisibleColumn(Columns, fieldName, editable);
        }

        public string PreviousVisibleColumn(string fieldName, bool editable)
        {
            return NextVisibleColumn(Columns.Reverse(), fieldName, editable);
        }

        public override UIItem FindItemByXPath(string xPath)
        {
            // Child items are searched first. Only if none matches is the path read as a grid
            // cell, and then the grid itself is returned.
            if (String.IsNullOrWhiteSpace(xPath))
            {
                return null;
            }
            var item = base.FindItemByXPath(xPath);
            if (item != null)
            {
                return item;
            }
            //tutaj jest analiza, czy item znajduje się w gridzie
            if (!xPath.StartsWith(XPath))
            {
                return null;
            }
            // Strips XPath plus one character, then ItemName plus one character, and reads the
            // rest as "n]" followed by one character and the column. For example, "3]" then a
            // separator then "Amount" sets FoundRow to 2 and FoundColumn to Amount. Without a
            // bracket, FoundRow becomes 1 and the remainder is the column.
            xPath = xPath.Substring(XPath.Length + 1, xPath.Length - XPath.Length - 1);
            if (!xPath.StartsWith(ItemName))
            {
                return null;
            }
            xPath = xPath.Substring(ItemName.Length + 1, xPath.Length - ItemName.Length - 1);
            var index = xPath.IndexOf("]");
            if (index < 0)
            {
                FoundRow = 1;
                FoundColumn = xPath;
            }
            else
            {
                // int.Parse throws when the text before "]" is not a number.
                FoundRow = int.Parse(xPath.Substring(0, index)) - 1;
                if (index + 2 < xPath.Length)
                {
                    FoundColumn = xPath.Substring(index + 2, xPath.Length - index - 2);
                }
                else
                {
                    FoundColumn = String.Empty;
                }
            }
            return this;
        }

        public string GetPositionXPath(int index, string columnName = null)
        {
            // Builds the data path of a row, or of a cell when a column is given, from a one-based
            // index: XPath joined with ItemName, then "[index]", then the column.
            var row = String.Format("{0}[{1}]", XPathExtensions.Join(XPath, ItemName), index);
            if (!String.IsNullOrWhiteSpace(columnName))
            {
                row = XPathExtensions.Join(row, columnName);
            }
            return row;
        }

        public int GetRowIndexFromXPath(string xPath)
        {
            // The reverse of GetPositionXPath. It skips XPath, ItemName and one character after
            // each, then reads the digits up to the first "]" and subtracts one, so the path built
            // for index 5 gives 4. A missing bracket or a non-numeric value gives -1, as does a
            // path too short to hold a row.
            var subXPath = xPath.Remove(0, Math.Min(this.XPath.Length + 1 + ItemName.Length + 1, xPath.Length));
            var index = subXPath.IndexOf(']');
            if (index < 0)
            {
                return -1;
            }
            int rowIndex;
            if (int.TryParse(subXPath.Substring(0, index), out rowIndex))
            {
                return rowIndex - 1;
            }
            return -1;
        }

        public string GetPositionUIXPath(int index, string columnName = null)
        {
            // Builds the UI metadata path of a row or column. A row path joins XPathUI with the
            // UIMetadata node name and "[index]". A column path comes only from ColumnsXPathUI,
            // with an empty string when the column is missing. Without XPathUI the data path is
            // used.
            if (LargeCollectionMode)
            {
                index = 1;
            }
            if (XPathUI == null)
            {
                return GetPositionXPath(index, columnName);
            }
            if (!String.IsNullOrWhiteSpace(columnName))
            {
                if (!ColumnsXPathUI.ContainsKey(columnName))
                {
                    return String.Empty;
                }
                else
                {
                    return ColumnsXPathUI[columnName];
                }
            }
            else
            {
                return String.Format("{0}[{1}]", XPathExtensions.Join(XPathUI, UIMetadataNodes.UIMetadata.ToString()), index);
            }
        }

        public string GetPositionUINameXPath(int index, string columnName = null)
        {
            // Same shape as GetPositionXPath but rooted at XPathNameUI, with LargeCollectionMode
            // forcing position 1. Falls back to the data path when XPathNameUI is null.
            if (LargeCollectionMode)
            {
                index = 1;
            }
            if (XPathNameUI == null)
            {
                return GetPositionXPath(index, columnName);
            }
            var xPath = String.Format("{0}[{1}]", XPathExtensions.Join(XPathNameUI, ItemName), index);
            if (!String.IsNullOrWhiteSpace(columnName))
            {
                xPath = XPathExtensions.Join(xPath, columnName);
            }
            return xPath;
        }

        public void GetValuesForImage(DataRow row, string columnName, out string imageSetName, out string imageFieldName, out string fieldValue)
        {
            var gridRow = row as GridDataRow;
            // All outputs default to empty strings. For a grid row, the image set and the name of
            // the field that holds the image key come from the column's UI metadata, and
            // fieldValue is that field's value in the row as text.
            imageSetName = "";
            imageFieldName = "";
            fieldValue = "";

            if (gridRow != null)
            {
                var col = Columns.FirstOrDefault(x => x.FieldName == columnName);
                var uiMetadata = col?.DefaultUIMetadata;
                imageSetName = uiMetadata?.ImageSetName ?? "";
                imageFieldName = uiMetadata?.ImageFieldName ?? "";
                if (!String.IsNullOrWhiteSpace(imageFieldName))
                {
                    fieldValue = gridRow[imageFieldName].ToString();
                }
            }
        }

        public string RowToXml(int rowId, string fieldName = null)
        {
            // Under the lock, writes the row's cell values, or only fieldName's, into its source
            // XML and returns that XML as text. Null for an invalid row.
            lock (lockObj)
            {
                if (!this.ValidRowIndex(rowId))
                {
                    return null;
                }
                var gridRow = Items[rowId];
                return GetRowXElement(gridRow, fieldName).ToString();
            }
        }

        public string GridToXml()
        {
            // The whole grid's XML text is produced through this item's ToString.
            return ToString();
        }

        /// <summary>
        /// <para>
        /// Zwraca element XML, na którym została oparta metadana
        /// </para>
        /// Nadpisany dla datagridu, ponieważ wymaga dostosowania do wierszy 
        /// </summary>
        /// <returns></returns>
        public override XElement GetXElement()
        {
            // Builds a new element named XElementName and adds each row's source element, in table
            // order, after writing the current cell values into it. Every row must have source
            // XML, or GetRowXElement throws.
            lock (lockObj)
            {
                XElement list = new XElement(this.XElementName);

                foreach (GridDataRow row in Items.Rows)
                {
                    list.Add(this.GetRowXElement(row, null));
                }

                return list;
            }
        }

        private XElement GetRowXElement(GridDataRow row, string fieldName)
        {
            // A row without source XML cannot be turned into XML and throws. With no fieldName
            // every column is written back, while a named field must be a known column or an
            // exception is thrown. The returned element is the row's own XSourceRow, changed in
            // place.
            if (row.XSourceRow == null)
            {
                throw new Exception("Błędna implementacja: brak danych źródłowych");
            }
            if( string.IsNullOrEmpty(fieldName))
            {
                foreach(var column in Columns)
                {
                    SetXRowMultipartElementValue(row, column.FieldName);
                }
            }
            else 
            {
                if (Columns.FirstOrDefault(x => x.FieldName == fieldName) == null)
                {
                    throw new Exception("Błędna implementacja: brak kolumny '" + fieldName +"' w danych źródłowych");
                }

                SetXRowMultipartElementValue(row, fieldName);
            }
            return row.XSourceRow;
        }

        private void SetXRowMultipartElementValue(GridDataRow row, string fieldName)
        {
            var xRow = row.XSourceRow;
            var value = row[fieldName];
            // The write-side partner of GetXRowMultipartElement, which SetRowFromXml uses to read
            // the same field.
            xRow.SetXRowMultipartElementValue(fieldName, value);
        }

        public override Type GetChildItemValueType(string xPath)
        {
            var column = GetColumn(xPath);
            return column?.Type;
        }

        public IEnumerable<int> GetSelectedRowsIndexes()
        {
            // Rows no longer in the table (IndexOf < 0) are skipped, and the order follows
            // SelectedItems.
            var retVal = new List<int>();
            int rowId = -1;
            foreach (var item in SelectedItems)
            {
                rowId = Items.Rows.IndexOf(item.Row);
                if (rowId >= 0)
                {
                    retVal.Add(rowId);
                }
            }
            return retVal;
        }

        public int GetFocusedRowIndex()
        {
            // Gives -1 when nothing is focused or the focused row has left the table.
            if (CurrentItem?.Row != null)
            {
                return Items.Rows.IndexOf(CurrentItem.Row);
            }

            return -1;
        }

        /// <summary>
        /// Snapshot taken when a reload caused by a data change starts, and restored and discarded
        /// when it ends. It keeps indexes, which are looked up again in the default view on
        /// restore.
        /// </summary>
        private GridSelectionContext _selectionContext;

        private void CaptureSelection()
        {
            // Records the focused row's index, or null when nothing is focused, together with all
            // selected indexes.
            _selectionContext = new GridSelectionContext()
            {
                _currentIndex = CurrentItem?.Row == null ? null : Items.Rows.IndexOf(CurrentItem.Row),
                _selectedIndexes = GetSelectedRowsIndexes()
            };
        }

        private void RestoreSelection()
        {
            // Applies the snapshot to the rows present after the reload. Indexes that are no
            // longer valid are dropped, and the current row is restored only if its index still
            // exists. Sticky focus is locked for the duration when that mode is on.
            bool selection = _selectionContext?.HasSelectionIndex ?? false;
            bool current = _selectionContext?.HasCurrentIndex ?? false;
            if (selection || current)
            {
                try
                {
                    this.SetStickyFocus(true);
                    if (selection)
                    {
                        SelectedItems.Clear();
                        foreach (var index in _selectionContext._selectedIndexes)
                        {
                            if (Items.ValidRowIndex(index))
                            {
                                var newCurrentItem = Items.DefaultView[index];
                                SelectedItems.Add(newCurrentItem);
                            }
                        }
                        FirePropertyChanged("SelectedItems");
                    }
                    if (current)
                    {
                        var index = _selectionContext._currentIndex.Value;
                        if (Items.ValidRowIndex(index))
                        {
                            CurrentItem = Items.DefaultView[index];
                            FirePropertyChanged("CurrentItem");
                        }
                    }
                }
                finally
                {
                    this.SetStickyFocus(false);
                }
            }
        }

        protected override void SubscribeSignals()
        {
            // Subscribes to the reload, sticky-focus and frame-revert signals handled below.
            SignalManager.Subscribe<ReloadingData>(OnReloadingData);
            SignalManager.Subscribe<StickyFocusChanged>(OnStickyFocusChanged);
            SignalManager.Subscribe<RevertingFrame>(OnRevertingFrame);
        }

        private void OnReloadingData(ReloadingData e)
        {
            // When a reload caused by a data change starts, rows are kept and the selection is
            // saved. Any other reload empties the table. When it ends, the snapshot is restored
            // (data-change reloads only) and always discarded, and ReloadingData is raised outside
            // the lock.
            if (e.Start)
            {
                lock (lockObj)
                {
                    if (e.ReloadOnDataChange)
                    {
                        CaptureSelection();
                    }
                    else
                    {
                        Items.RemoveAll();
                    }
                }
            }
            else
            {
                lock (lockObj)
                {
                    if (e.ReloadOnDataChange)
                    {
                        RestoreSelection();
                    }
                    _selectionContext = null;
                }
                this.ReloadingData?.Invoke(this, new EventArgs());
            }
        }

        public bool StickyFocusMode { get; set; }
        private void OnStickyFocusChanged(StickyFocusChanged e)
        {
            StickyFocusMode = e.StickyFocus;
        }

        private void SetStickyFocus(bool value)
        {
            // Publishes LockStickyFocus only in sticky-focus mode. SetCurrentItem and
            // RestoreSelection wrap their changes in a true and false pair.
            if (this.StickyFocusMode)
            {
                SignalManager?.Publish(new LockStickyFocus(value));
            }
        }

        private void OnRevertingFrame(RevertingFrame e)
        {
            // Listeners hear of a frame revert only when it ends.
            if (!e.Start)
            {
                this.RevertingFrame?.Invoke(this, new EventArgs());
            }
        }

        private void OnCollectionRefreshBlocked(bool isCollectionRefreshBlocked)
        {
            // Called only when LongOperation starts or ends its outermost level. The sort caches
            // are cleared each time, whether or not custom sorting is on.
            ClearSortData();
            if (IsCustomSortModeEnabled)
            {
                this.CollectionRefreshBlocked?.Invoke(this, new CollectionRefreshBlockedEventArgs(isCollectionRefreshBlocked));
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The base disposal runs first. With disposing, DisposeData is raised before the rows,
            // summaries, columns and references are released, so listeners still see the data.
            // disposedValue makes later calls do nothing.
            if (!disposedValue)
            {
                base.Dispose(disposing);
                if (disposing)
                {
                    DisposeData?.Invoke(this, new EventArgs());
                    SelectedItems?.Dispose();
                    Items?.Clear();
                    Summaries?.Clear();
                    Columns?.Dispose();
                    CurrentItem = null;
                    DefaultRowUIMetadata = null;
                    ViewModel = null;
                }
            }
            disposedValue = true;
        }

        /// <summary>
        /// One grid column built by CreateColumns. It holds the field name, header, type,
        /// validation and permission metadata, its drop-down editor and buttons, and size values
        /// that prefer explicitly set widths over UI metadata.
        /// </summary>
        public class Column : INotifyPropertyChanged, IDisposable
        {
            public GridUIItem Parent { get; set; }

            /// <summary>
            /// Nazwa kolumny (używana m.in. przy dostępie poprzez klasę/metodę Selected)
            /// </summary>
            public string FieldName { get; set; }

            /// <summary>
            /// Nagłówek kolumny
            /// </summary>
            public string Header { get; set; }

            public string ErrorMessage { get; set; }

            /// <summary>
            /// Podpowiedzi elementu/nagłówka kolumny
            /// </summary>
            public string ToolTip { get; set; }

            public bool HasIcon { get; set; }

            public bool Visible { get; set; }

            public bool ReadOnly { get; set; }

            /// <summary>
            /// A column counts as single-choice when its error validation contains a
            /// SingleValidationItem. CreateRows and UpdateSingleColumns then keep one row of it set
            /// true.
            /// </summary>
            public bool IsSingle
            {
                get
                {
                    return Validation?.ErrorItems?.Any(x => x is SingleValidationItem) == true;
                }
            }

            private string minWidth_;

            public string MinWidth
            {
                get
                {
                    // An explicitly set value comes first, then the UI metadata, then a default:
                    // MinWidth "50", MaxWidth int.MaxValue as text, and Width "*".
                    return !String.IsNullOrEmpty(minWidth_) ? minWidth_ : (DefaultUIMetadata?.MinWidth ?? "50");
                }
                set
                {
                    minWidth_ = value;
                }
            }

            private string maxWidth_;

            public string MaxWidth
            {
                get
                {
                    return !String.IsNullOrEmpty(maxWidth_) ? maxWidth_ : (DefaultUIMetadata?.MaxWidth ?? Int32.MaxValue.ToString());
                }
                set
                {
                    maxWidth_ = value;
                }
            }

            private string width_;

            public string Width
            {
                get
                {
                    return !String.IsNullOrEmpty(width_) ? width_ : (DefaultUIMetadata?.Width ?? "*");
                }
                set
                {
                    width_ = value;
                }
            }

            public bool IsCustomField { get; set; }

            public bool IsVisibleCustomField { get; set; }

            private bool showInColumnChooser = true;

            /// <summary>
            /// For a custom field, the chooser shows the column only when IsVisibleCustomField is
            /// set, which PrepareAfterCreate computes as visible and not read-only. Other columns
            /// use the stored flag, which defaults to true.
            /// </summary>
            public bool ShowInColumnChooser
            {
                get
                {
                    return IsCustomField ? IsVisibleCustomField : showInColumnChooser;
                }
                set
                {
                    showInColumnChooser = value;
                }
            }

            /// <summary>
            /// Gives -1 when the column has no UI metadata.
            /// </summary>
            public int GroupIndex
            {
                get
                {
                    return DefaultUIMetadata?.GroupIndex ?? -1;
                }
            }

            public string SortFieldName
            {
                get
                {
                    return DefaultUIMetadata?.SortFieldName;
                }
            }

            /// <summary>
            /// Zwraca typ pola/kolumny
            /// </summary>
            public Type Type { get; set; }

            /// <summary>
            /// Informuje, że pole jest wielowierszowe
            /// </summary>
            public bool IsMultiline { get; set; }

            /// <summary>
            /// Informuje, czy wartość może mieć NULL-a (parametr używany m.in. w silniku MUI)
            /// </summary>
            public bool CanValueBeNull { get; set; }

            public ValidationMetadata Validation { get; set; }

            public ModifiableMetadata Modifiable { get; set; }

            public object InitValue { get; set; }

            /// <summary>
            /// Replaced by UpdateMetadatas and cleared by Dispose. The size, mask, alignment and
            /// grouping getters read it on every access, so a replacement shows on their next read.
            /// </summary>
            public UIMetadata DefaultUIMetadata { get; set; }

            public string ContentAlignment
            {
                get
                {
                    return DefaultUIMetadata?.ContentAlignment;
                }
            }

            public HyperlinkType HyperlinkType
            {
                get
                {
                    return DefaultUIMetadata?.HyperlinkType ?? HyperlinkType.None;
                }
            }

            /// <summary>
            /// Taken from an error validation item whose type is exactly MaxLengthValidationItem,
            /// so subclasses do not match. Without one the result is int.MaxValue.
            /// </summary>
            public int MaxLength
            {
                get
                {
                    return (Validation?.ErrorItems.FirstOrDefault(x => x.GetType() == typeof(MaxLengthValidationItem)) as MaxLengthValidationItem)?.MaxLength ?? int.MaxValue;
                }
            }

            /// <summary>
            /// Set for drop-down children in CreateColumns. RowTemplateItems, GetRowValueProvider
            /// and the data-notification registration read it.
            /// </summary>
            public IDropWithDisplayAndSelectionSources DropDown
            {
                get;
                set;
            }

            public string Mask
            {
                get
                {
                    return MaskHelper.GetDefaultOrSetMask(DefaultUIMetadata?.Mask ?? "", Type);
                }
            }

            public DevExpress.Xpf.Editors.MaskType MaskType
            {
                get
                {
                    return MaskHelper.GetDefaultOrSetMaskType(DefaultUIMetadata?.MaskType, Type);
                }
            }

            public bool MaskUseAsDisplayFormat
            {
                get
                {
                    return DefaultUIMetadata?.MaskUseAsDisplayFormat ?? true;
                }
            }

            public DateEditStyleSettings DateEditStyleSettings
            {
                get
                {
                    return DefaultUIMetadata?.DateEditStyleSettings ?? DateEditStyleSettings.None;
                }
            }

            /// <summary>
            /// Czy grupowanie danych dla tej kolumny jest udostępniane
            /// </summary>
            public bool AllowGrouping
            {
                get
                {
                    // Grouping is allowed if either the column's metadata or the parent grid
                    // allows it.
                    return (DefaultUIMetadata?.AllowGrouping ?? false) || Parent.AllowGrouping;
                }
            }

            public bool AllowCalculator { get; set; }

            #region INotifyPropertyChanged members

            public event PropertyChangedEventHandler PropertyChanged;

            public void FirePropertyChanged(string propertyName)
            {
                if (this.PropertyChanged != null)
                {
                    var e = new PropertyChangedEventArgs(propertyName);
                    this.PropertyChanged(this, e);
                }
            }

            #endregion INotifyPropertyChanged members

            private SmartObservableCollection<ButtonItem> buttonItems = new SmartObservableCollection<ButtonItem>();

            /// <summary>
            /// Assigning a new collection raises a notification. Changes inside the collection are
            /// announced through FireButtonsAvailability.
            /// </summary>
            public SmartObservableCollection<ButtonItem> ButtonItems
            {
                get
                {
                    return buttonItems;
                }
                set
                {
                    buttonItems = value;
                    this.FirePropertyChanged(nameof(ButtonItems));
                }
            }

            private SmartObservableCollection<CommandContainerBase> commandContainers = new SmartObservableCollection<CommandContainerBase>();
            public SmartObservableCollection<CommandContainerBase> CommandContainers
            {
                get
                {
                    return commandContainers;
                }
                set
                {
                    commandContainers = value;
                    this.FirePropertyChanged(nameof(CommandContainers));
                }
            }

            #region IDisposable Support
            private bool disposedValue = false;

            protected virtual void Dispose(bool disposing)
            {
                // Disposes the drop-down when it is disposable and both owned collections, then
                // clears every reference. Later calls do nothing.
                if (!disposedValue)
                {
                    if (disposing)
                    {
                        Parent = null;
                        Type = null;
                        Validation = null;
                        Modifiable = null;
                        InitValue = null;
                        DefaultUIMetadata = null;
                        if (DropDown is IDisposable dropDown)
                        {
                            dropDown.Dispose();
                        }
                        DropDown = null;
                        buttonItems?.Dispose();
                        buttonItems = null;
                        commandContainers?.Dispose();
                        commandContainers = null;
                    }

                    disposedValue = true;
                }
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
            #endregion
        }

        /// <summary>
        /// Wywoływane po wczytaniu danych z serwera. SMA dla kolumn.
        /// </summary>
        /// <param name="dataProvider"></param>
        /// <param name="xPath"></param>
        public override void PrepareAfterDataLoad(IFormDataProvider dataProvider, string xPath)
        {
            base.PrepareAfterDataLoad(dataProvider, xPath);
            // A path that resolves to a known column prepares only that column. An empty or
            // unresolved path prepares them all.
            var column = String.IsNullOrEmpty(xPath) ? null : GetColumn(xPath);
            if (column == null)
            {
                foreach (var col in Columns)
                {
                    this.PrepareAfterDataLoad(dataProvider, col);
                }
            }
            else
            {
                this.PrepareAfterDataLoad(dataProvider, column);
            }

            FireCollectionReloaded(column?.FieldName);
        }

        private void PrepareAfterDataLoad(IFormDataProvider dataProvider, Column column)
        {
            // Metadata visibility and read-only state are applied first. Permission rules then
            // apply when the column has Modifiable metadata and those rules either also cover new
            // data or the data is not new.
            this.SetColumnProperties(column);
            if (column.Modifiable != null)
            {
                if (column.Modifiable.AlsoNewData || !dataProvider.IsNewData)
                {
                    SetColumnPropertiesWithPermissions(column, dataProvider);
                }
            }
        }

        private void SetColumnPropertiesWithPermissions(Column column, IFormDataProvider dataProvider)
        {
            // With a permission id, access that is false makes the column read-only and adds a
            // tooltip naming the permission, while a missing permission counts as granted. Without
            // an id, the plain Modifiable.Value applies only when there are no rules or every
            // rule's expression is empty. Then a Value of false means read-only.
            string permissionId = column.Modifiable?.PermissionId;
            bool isSetSimpleReadOnly = false;
            if (!String.IsNullOrEmpty(permissionId))
            {
                var permission = dataProvider.GetPermission(permissionId);
                var isReadOnly = permission?.Access == false;
                SetReadOnlyWithPermissions(column, isReadOnly, isReadOnly ? $"Brak prawa: '{permission?.Name}'" : null);
            }
            else
            {
                if (column.Modifiable?.Rule != null)
                {
                    isSetSimpleReadOnly = String.IsNullOrEmpty(column.Modifiable.Rule.Expression);
                }
                else if (column.Modifiable?.Rules != null)
                {
                    isSetSimpleReadOnly = column.Modifiable.Rules.All(r => String.IsNullOrEmpty(r.Expression));
                }
                else
                {
                    isSetSimpleReadOnly = true;
                }
            }
            if (isSetSimpleReadOnly)
            {
                var isReadOnly = column.Modifiable?.Value == false ? true : false;
                SetReadOnlyWithPermissions(column, isReadOnly);
            }
        }

        private void SetColumnProperties(Column column)
        {
            if (column.DefaultUIMetadata == null)
            {
                return;
            }
            SetVisible(column);
            SetReadOnly(column);
        }

        private static void SetVisible(Column column)
        {
            // The property is changed, and its change announced, only when the metadata value
            // differs from the current one; SetReadOnly below works the same way.
            var isVisible = column.DefaultUIMetadata.IsVisible;
            if (column.Visible != isVisible)
            {
                column.Visible = isVisible;
                column.FirePropertyChanged(nameof(column.Visible));
            }
        }
        private static void SetReadOnlyWithPermissions(Column column, bool isReadOnly, string tooltip = null)
        {
            // Read-only is forced on when access is denied. Otherwise it is reset from the
            // metadata.
            if (isReadOnly)
            {
                column.ReadOnly = true;
                column.FirePropertyChanged(nameof(column.ReadOnly));
            }
            else
            {
                SetReadOnly(column);
            }
            // The tooltip text is appended on its own line, only once, and only when the column
            // already has a non-null tooltip.
            if (!String.IsNullOrEmpty(tooltip))
            {
                if (column.ToolTip?.Contains(tooltip) == false)
                {
                    if (!String.IsNullOrEmpty(column.ToolTip))
                    {
                        column.ToolTip = column.ToolTip + Environment.NewLine;
                    }
                    column.ToolTip = column.ToolTip + tooltip;
                }
            }
            // A denied column with HideIfNotGranted is also hidden.
            if (isReadOnly && column.Modifiable.HideIfNotGranted)
            {
                column.Visible = false;
            }
        }

        private static void SetReadOnly(Column column)
        {
            var isReadOnly = column.DefaultUIMetadata.IsReadOnly;
            if (column.ReadOnly != isReadOnly)
            {
                column.ReadOnly = isReadOnly;
                column.FirePropertyChanged(nameof(column.ReadOnly));
            }
        }

        public void UnregisterNotifications(IDataNotificationsService dataNotificationsService)
        {
            // Undoes the data-notification registrations that PrepareAfterCreate made for
            // drop-downs with data names.
            foreach (var column in Columns)
            {
                if (column.DropDown is ILabelWithValueAndDropDownList dropDown && dropDown.DataNames.Any())
                {
                    dataNotificationsService.UnregisterFromDataNotifications(dropDown.DataNames, dropDown.OnDataChanged);
                }
            }
        }

        /// <summary>
        /// Wywoływane po utworzeniu obiektu. SMA dla zależnych danych.
        /// </summary>
        /// <param name="dataNotificationsService"></param>
        /// <param name="dataMetadataService"></param>
        /// <param name="customFieldsService"></param>
        /// <param name="getUIItemsByXPathDelegate"></param>
        public void PrepareAfterCreate(IDataNotificationsService dataNotificationsService,
            IDataMetadataService dataMetadataService,
            ICustomFieldsService customFieldsService,
            GetUIItemsByXPathDelegate getUIItemsByXPathDelegate)
        {
            // Stores the delegate that GetRowValueProvider uses for paths outside the grid.
            // Drop-downs that list data names are registered for data notifications. A column
            // whose field name exactly matches a custom field's XmlSymbol is marked as a custom
            // field, and SingleOrDefault throws if two definitions share that symbol.
            this._getUIItemsByXPathDelegate = getUIItemsByXPathDelegate;
            var customFieldsDefinitions = GetCustomFieldsDefinitions(dataMetadataService, customFieldsService);
            foreach (var column in Columns)
            {
                if (column.DropDown is ILabelWithValueAndDropDownList dropDown && dropDown.DataNames.Any())
                {
                    dataNotificationsService.RegisterForDataNotifications(dropDown.DataNames, dropDown.OnDataChanged);
                }

                if (customFieldsDefinitions != null)
                {
                    var cfd = customFieldsDefinitions.SingleOrDefault(f => String.Equals(f.XmlSymbol, column.FieldName, StringComparison.Ordinal));
                    if (cfd != null)
                    {
                        column.IsCustomField = true;
                        column.IsVisibleCustomField = cfd.IsVisible && !cfd.IsReadOnly;
                    }
                }
            }
        }

        private IEnumerable<CustomFieldDefinition> GetCustomFieldsDefinitions(IDataMetadataService dataMetadataService, ICustomFieldsService customFieldsService)
        {
            // Custom fields are looked up only when the row metadata names something in
            // CustomFieldsFor. The definitions come from the grid metadata's
            // CustomFieldsDefinitionId.
            if (String.IsNullOrEmpty(DefaultRowUIMetadata.CustomFieldsFor))
            {
                return null;
            }

            return customFieldsService.GetCustomFieldsDefinitions(this.Metadata.CustomFieldsDefinitionId);
        }

        #region ILayoutSubscriber implementation

        private ILayoutProvider LayoutProvider { get; set; }
        private ILayoutManager LayoutManager { get; set; }

        public bool IsLayoutSubscriberActive
        {
            get
            {
                return true;
            }
        }

        public void Register(ILayoutProvider layoutProvider)
        {
            // Stores the provider and registers it with a manager if one is already present. Then
            // any restored layout is applied, which happens only without a manager, and the layout
            // name for this grid's UI path is reset.
            LayoutProvider = layoutProvider;
            this.LayoutManager?.Register(LayoutProvider, XPathUI);
            ApplyLayout();
            this.ViewModel?.AttributeModificationManager?.SetLayoutName(null, XPathUI);
        }

        public void Register(ILayoutManager layoutManager)
        {
            // Either registration order works: whichever of the two Register calls comes second
            // connects the provider and the manager.
            this.LayoutManager = layoutManager;
            if (this.LayoutProvider != null)
            {
                this.LayoutManager?.Register(LayoutProvider, XPathUI);
            }
        }

        private bool CanApplyLayout
        {
            get
            {
                // The grid restores and saves its own layout only while no manager handles
                // layouts.
                return LayoutManager == null && LayoutProvider != null;
            }
        }

        private void ApplyLayout()
        {
            if (CanApplyLayout)
            {
                if (!String.IsNullOrEmpty(RestoredLayout))
                {
                    LayoutProvider.RestoreLayout(RestoredLayout);
                }
            }
        }
        #endregion

        #region IUserSettingsSubscriber implementation

        public override Dictionary<string, object> GetUserSettings()
        {
            // The auto filter row flag is always saved. The layout text is added only when the
            // grid manages its own layout.
            var result = new Dictionary<string, object>() { { "ShowAutoFilterRow", ShowAutoFilterRow } };

            if (CanApplyLayout)
            {
                var currentLayout = LayoutProvider.GetCurrentLayout();
                result.Add("RestoredLayout", currentLayout);
            }

            return result;
        }

        public override void SetUserSettings(Dictionary<string, object> settings)
        {
            // The auto filter flag is applied through ModifyAttribute with empty parameters. The
            // layout text is only stored, and takes effect when Register with a provider later
            // calls ApplyLayout.
            if (settings.ContainsKey("ShowAutoFilterRow"))
            {
                var show = settings["ShowAutoFilterRow"];
                if (show is bool)
                {
                    var visible = (bool)show;
                    ModifyAttribute("ShowAutoFilterRow", visible, new Dictionary<string, object>());
                }
            }

            if (settings.ContainsKey("RestoredLayout"))
            {
                var restoredLayout = settings["RestoredLayout"] as string;
                if (restoredLayout != null)
                {
                    RestoredLayout = restoredLayout;
                }
            }
        }

        #endregion

        public override bool CanModifyAttribute(Dictionary<string, object> parameters)
        {
            object ln;
            // A non-empty LayoutName must equal the manager's current layout. With no manager that
            // comparison fails for any non-empty name. Without a layout name the change is
            // allowed.
            if (parameters.TryGetValue("LayoutName", out ln))
            {
                var layoutName = ln as string;
                if (layoutName != null && !String.IsNullOrEmpty(layoutName))
                {
                    if (!String.Equals(layoutName, LayoutManager?.CurrentLayout))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public override bool ModifyAttribute(string attribute, object value, Dictionary<string, object> parameters)
        {
            bool result = false;
            object source;
            // A change from another UI item, given as Source, goes to the layout provider. Only if
            // the provider applied it is it passed on to the view model, with just the Source
            // parameter. Other changes go to the base implementation when CanModifyAttribute
            // allows.
            if (parameters.TryGetValue("Source", out source))
            {
                var uiItemSource = source as UIItem;
                if (uiItemSource != null)
                {
                    if (LayoutProvider?.CanModifyAttribute(parameters) == true)
                    {
                        result = LayoutProvider.ModifyAttribute(attribute, value, parameters);
                    }
                    if (result)
                    {
                        ViewModel?.ModifyAttribute(attribute, value, new Dictionary<string, object> { { "Source", uiItemSource } });
                    }
                    return result;
                }
            }
            if (CanModifyAttribute(parameters))
            {
                result = base.ModifyAttribute(attribute, value, parameters);
            }
            return result;
        }

        #region ICommandExecutor implementation
        public bool ExecuteOperation(string operationName, object tags = null)
        {
            // Runs a named operation through the view model, with this grid as the source. Without
            // a view model it returns false.
            return ViewModel?.ExecuteOperation(this, operationName, tags) ?? false;
        }
        #endregion

        internal bool IsCustomSortModeEnabled
        {
            get
            {
                // Custom sorting needs both sorting allowed and the custom sort flag set.
                return AllowSorting && CustomSortMode;
            }
        }

        /// <summary>
        /// Column names that support custom sorting. They are fetched once from the
        /// "GetCustomSortableColumns" operation and kept for the item's lifetime, with a missing
        /// result cached as an empty list.
        /// </summary>
        IEnumerable<string> _CustomSortableColumns;

        private object _CustomSortData;

        /// <summary>
        /// Caches for one sort pass: the sort data from CustomStartSorting in _CustomSortData and
        /// each column's display values here. ClearSortData resets both, and a null here means no
        /// sort has started.
        /// </summary>
        private Dictionary<string, IList<object>> _ColumnValues;

        private void ClearSortData()
        {
            lock (lockObj)
            {
                _CustomSortData = null;
                _ColumnValues = null;
            }
        }

        internal bool IsSortColumn(string columnName)
        {
            if (this._CustomSortableColumns == null)
            {
                var eoa = new ExecuteOperationArgs(this.XPath, "GetCustomSortableColumns", this.ViewModel.LoadedData);
                var result = this.ViewModel?.ExecuteOperation(eoa, true);
                _CustomSortableColumns = result?.ResultData as IEnumerable<string> ?? new List<string>();
            }
            return _CustomSortableColumns.Contains(columnName);
        }

        internal void CustomStartSorting()
        {
            lock (lockObj)
            {
                // Asks the operation for sort data and starts an empty cache of column values.
                var eoa = new ExecuteOperationArgs(this.XPath, "CustomStartSorting", this.ViewModel.LoadedData);
                var result = this.ViewModel?.ExecuteOperation(eoa, true);
                _CustomSortData = result?.ResultData;
                _ColumnValues = new Dictionary<string, IList<object>>();
            }
        }

        internal void CustomEndSorting()
        {
            // Announces the end of sorting, then drops the caches.
            var eoa = new ExecuteOperationArgs(this.XPath, "CustomEndSorting", this.ViewModel.LoadedData);
            this.ViewModel?.ExecuteOperation(eoa, true);
            ClearSortData();
        }

        private int? CustomColumnSort(DataRowView drv1, DataRowView drv2, Column column, bool ascendingOrder)
        {
            // Compares two rows through the "CustomColumnSort" operation. The sort starts on first
            // use, and each column's display values are fetched once per sort. Those values, the
            // two row indexes, the direction and the sort data are sent along. A result that is
            // not an int becomes 0.
            string columnName = column.FieldName;
            if (_ColumnValues == null)
            {
                CustomStartSorting();
            }
            if (!_ColumnValues.ContainsKey(columnName))
            {
                _ColumnValues[columnName] = column.GetDisplayValues(Items);
            }
            int rowIndex1 = Items.Rows.IndexOf(drv1.Row);
            int rowIndex2 = Items.Rows.IndexOf(drv2.Row);
            var eoa = new ExecuteOperationArgs(this.XPath, "CustomColumnSort", this.ViewModel.LoadedData)
                .AddParam("CustomSortRowIndex1", rowIndex1)
                .AddParam("CustomSortRowIndex2", rowIndex2)
                .AddParam("CustomSortAscendingOrder", ascendingOrder)
                .AddParam("CustomSortColumnName", columnName)
                .AddParam("CustomSortValues", _ColumnValues[columnName])
                .AddParam("CustomSortData", _CustomSortData);

            var result = this.ViewModel?.ExecuteOperation(eoa, false);
            return result?.ResultData as int? ?? default(int);
        }

        internal int? CustomColumnSort(object row1, object row2, string columnName, bool ascendingOrder)
        {
            // The entry point for the grid's comparer. Anything other than two DataRowViews, or an
            // unknown column, gives null. The comparison runs under the lock, so the caches cannot
            // be cleared while it uses them.
            DataRowView drv1 = row1 as DataRowView;
            if (drv1 != null)
            {
                DataRowView drv2 = row2 as DataRowView;
                if (drv2 != null)
                {
                    var column = Columns.FirstOrDefault(x => x.FieldName == columnName);
                    if (column != null)
                    {
                        lock (lockObj)
                        {
                            var startSorting = _ColumnValues == null; //ValueLists == null oznacza, że nie było jeszcze sortowania, należy najpierw wywołać CustomStartSorting.
                            int? result = CustomColumnSort(drv1, drv2, column, ascendingOrder);
                            if (result != null)
                            {
                                return result;
                            }
                            else
                            {
                                if (!startSorting) //Nie wywołano CustomStartSorting. Nie wywołujemy wtedy CustomEndSorting.
                                {
                                    ClearSortData();
                                    return CustomColumnSort(drv1, drv2, column, ascendingOrder);
                                }
                            }
                        }
                    }
                }
            }
            return default(int?);
        }

        /// <summary>
        /// Which single notification UpdateItemsFromXml raises at the end: Update by default,
        /// Create after appending rows, Delete after trimming them.
        /// </summary>
        private enum RowsUpdateType
        {
            Update = 0,
            Create = 1,
            Delete = 2
        }
    }
}
