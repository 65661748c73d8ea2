// Stand-in for the DevExpress WPF grid's row API (DevExpress.Xpf.Grid): row handles, row selection, the visible
// rows, filter/sort notifications and group rows. A row handle is the row's index in the rows of ItemsSource (the
// stand-in neither filters nor sorts them itself, so list index, row handle and visible index are the same); group
// rows are remembered by handle with their expanded state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace DevExpress.Xpf.Grid
{
    /// <summary>
    /// Keeps row selection and group-row state on the grid and announces changes through routed
    /// events. Row handles are checked against GetRows(), and an out-of-range handle gives null, -1
    /// or GridControl.InvalidRowHandle. Selection lives in SelectedItems, and each change goes
    /// through OnSelectionChanged. That method sets SelectedItem to the last entry of SelectedItems
    /// and raises SelectionChanged. It raises SelectedItemChanged only when SelectedItem actually
    /// changed. Group rows count as expanded until collapsed, and the expand or collapse event
    /// fires only when the stored state flips.
    /// </summary>
    public enum ColumnFilterMode { Value, DisplayText }

    public enum MultiSelectMode { None, Row, MultipleRow, Cell }

    /// <summary>The grid's localizable strings (the project's localizer overrides them).</summary>
    public enum GridControlStringId
    {
    }

    public delegate void GridSelectionChangedEventHandler(object sender, GridSelectionChangedEventArgs e);

    /// <summary>A row (ControllerRow) was added to or removed from the selection, or the selection was refreshed.</summary>
    public class GridSelectionChangedEventArgs : RoutedEventArgs
    {
        public GridSelectionChangedEventArgs(RoutedEvent routedEvent, object source, CollectionChangeAction action, int controllerRow)
            : base(routedEvent, source)
        {
            Action = action;
            ControllerRow = controllerRow;
        }

        public CollectionChangeAction Action { get; private set; }
        public int ControllerRow { get; private set; }
    }

    public delegate void SelectedItemChangedEventHandler(object sender, SelectedItemChangedEventArgs e);

    public class SelectedItemChangedEventArgs : RoutedEventArgs
    {
        public SelectedItemChangedEventArgs(RoutedEvent routedEvent, object source, object oldItem, object newItem)
            : base(routedEvent, source)
        {
            OldItem = oldItem;
            NewItem = newItem;
        }

        public object OldItem { get; private set; }
        public object NewItem { get; private set; }
    }

    public delegate void RowEventHandler(object sender, RowEventArgs e);

    public class RowEventArgs : RoutedEventArgs
    {
        public RowEventArgs(RoutedEvent routedEvent, object source, int rowHandle, object row)
            : base(routedEvent, source)
        {
            RowHandle = rowHandle;
            Row = row;
        }

        public int RowHandle { get; private set; }
        public object Row { get; private set; }
    }

    public partial class DataControlBase
    {
        public static readonly RoutedEvent SelectionChangedEvent = EventManager.RegisterRoutedEvent("SelectionChanged", RoutingStrategy.Direct, typeof(GridSelectionChangedEventHandler), typeof(DataControlBase));
        public static readonly RoutedEvent SelectedItemChangedEvent = EventManager.RegisterRoutedEvent("SelectedItemChanged", RoutingStrategy.Direct, typeof(SelectedItemChangedEventHandler), typeof(DataControlBase));
        public static readonly RoutedEvent FilterChangedEvent = EventManager.RegisterRoutedEvent("FilterChanged", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(DataControlBase));

        public static readonly DependencyProperty ColumnsSourceProperty = DependencyProperty.Register("ColumnsSource", typeof(IEnumerable), typeof(DataControlBase), new PropertyMetadata(null));

        public static readonly DependencyProperty SelectionModeProperty = DependencyProperty.Register("SelectionMode", typeof(MultiSelectMode), typeof(DataControlBase), new PropertyMetadata(MultiSelectMode.None));

        /// <summary>Whether more than one row can be selected.</summary>
        public MultiSelectMode SelectionMode
        {
            get { return (MultiSelectMode)GetValue(SelectionModeProperty); }
            set { SetValue(SelectionModeProperty, value); }
        }

        public IEnumerable ColumnsSource
        {
            get { return (IEnumerable)GetValue(ColumnsSourceProperty); }
            set { SetValue(ColumnsSourceProperty, value); }
        }

        public event GridSelectionChangedEventHandler SelectionChanged
        {
            add { AddHandler(SelectionChangedEvent, value); }
            remove { RemoveHandler(SelectionChangedEvent, value); }
        }

        public event SelectedItemChangedEventHandler SelectedItemChanged
        {
            add { AddHandler(SelectedItemChangedEvent, value); }
            remove { RemoveHandler(SelectedItemChangedEvent, value); }
        }

        public event RoutedEventHandler FilterChanged
        {
            add { AddHandler(FilterChangedEvent, value); }
            remove { RemoveHandler(FilterChangedEvent, value); }
        }

        public static readonly DependencyProperty IsFilterEnabledProperty = DependencyProperty.Register("IsFilterEnabled", typeof(bool), typeof(DataControlBase), new PropertyMetadata(true));

        /// <summary>Whether the filter (FilterString) applies; false switches it off without clearing it.</summary>
        public bool IsFilterEnabled
        {
            get { return (bool)GetValue(IsFilterEnabledProperty); }
            set { SetValue(IsFilterEnabledProperty, value); }
        }

        public bool IsValidRowHandle(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < GetRows().Count;
        }

        /// <summary>The row object of the handle; null for an invalid handle.</summary>
        public object GetRow(int rowHandle)
        {
            IList<object> rows = GetRows();
            return rowHandle >= 0 && rowHandle < rows.Count ? rows[rowHandle] : null;
        }

        /// <summary>The value of the field named in the row of the handle.</summary>
        public object GetCellValue(int rowHandle, string fieldName)
        {
            object row = GetRow(rowHandle);
            if (row == null) return null;
            PropertyDescriptor field = TypeDescriptor.GetProperties(row).Find(fieldName, false);
            return field?.GetValue(row);
        }

        /// <summary>The value of the current column in the current row.</summary>
        public object CurrentCellValue
        {
            get
            {
                var cell = new GridCellData(new RowData { Row = CurrentItem }, CurrentColumn);
                return cell.Value;
            }
            set
            {
                var cell = new GridCellData(new RowData { Row = CurrentItem }, CurrentColumn);
                cell.Value = value;
            }
        }

        /// <summary>The rows shown, in their order.</summary>
        public IList VisibleItems
        {
            get { return GetRows().ToList(); }
        }

        public int VisibleItemsCount
        {
            get { return GetRows().Count; }
        }

        /// <summary>
        /// Any valid handle counts as visible in this stub; in the library, a row inside a
        /// collapsed group is not visible.
        /// </summary>
        public bool IsRowVisible(int rowHandle)
        {
            return IsValidRowHandle(rowHandle);
        }

        public int GetRowVisibleIndexByHandle(int rowHandle)
        {
            return IsValidRowHandle(rowHandle) ? rowHandle : -1;
        }

        public int GetRowHandleByListIndex(int listIndex)
        {
            return IsValidRowHandle(listIndex) ? listIndex : GridControl.InvalidRowHandle;
        }

        public int GetListIndexByRowHandle(int rowHandle)
        {
            return IsValidRowHandle(rowHandle) ? rowHandle : -1;
        }

        /// <summary>Re-reads the rows of ItemsSource.</summary>
        public void RefreshData()
        {
            // This stub only asks WPF to redraw, unlike the library, which reloads the rows from
            // the data source.
            InvalidateVisual();
        }

        public void SelectItem(int rowHandle)
        {
            object row = GetRow(rowHandle);
            if (row == null || SelectedItems.Contains(row)) return;
            if (SelectionMode == MultiSelectMode.None) SelectedItems.Clear();
            SelectedItems.Add(row);
            OnSelectionChanged(CollectionChangeAction.Add, rowHandle);
        }

        public void UnselectItem(int rowHandle)
        {
            object row = GetRow(rowHandle);
            if (row == null || !SelectedItems.Contains(row)) return;
            SelectedItems.Remove(row);
            OnSelectionChanged(CollectionChangeAction.Remove, rowHandle);
        }

        public void UnselectAll()
        {
            if (SelectedItems.Count == 0) return;
            SelectedItems.Clear();
            OnSelectionChanged(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle);
        }

        /// <summary>Selects the rows from one handle to the other (either order).</summary>
        public void SelectRange(int startRowHandle, int endRowHandle)
        {
            int from = Math.Min(startRowHandle, endRowHandle), to = Math.Max(startRowHandle, endRowHandle);
            for (int handle = from; handle <= to; handle++) SelectItem(handle);
        }

        public int[] GetSelectedRowHandles()
        {
            IList<object> rows = GetRows();
            return SelectedItems.Cast<object>().Select(r => rows.IndexOf(r)).Where(i => i >= 0).OrderBy(i => i).ToArray();
        }

        private void OnSelectionChanged(CollectionChangeAction action, int rowHandle)
        {
            object oldItem = SelectedItem;
            SelectedItem = SelectedItems.Count > 0 ? SelectedItems[SelectedItems.Count - 1] : null;
            RaiseEvent(new GridSelectionChangedEventArgs(SelectionChangedEvent, this, action, rowHandle));
            if (!Equals(oldItem, SelectedItem))
                RaiseEvent(new SelectedItemChangedEventArgs(SelectedItemChangedEvent, this, oldItem, SelectedItem));
        }
    }

    public partial class GridControl
    {
        public static readonly RoutedEvent GroupRowExpandedEvent = EventManager.RegisterRoutedEvent("GroupRowExpanded", RoutingStrategy.Direct, typeof(RowEventHandler), typeof(GridControl));
        public static readonly RoutedEvent GroupRowCollapsedEvent = EventManager.RegisterRoutedEvent("GroupRowCollapsed", RoutingStrategy.Direct, typeof(RowEventHandler), typeof(GridControl));
        public static readonly RoutedEvent EndSortingEvent = EventManager.RegisterRoutedEvent("EndSorting", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(GridControl));

        private readonly Dictionary<int, bool> groupRowsExpanded = new Dictionary<int, bool>();

        public event RowEventHandler GroupRowExpanded
        {
            add { AddHandler(GroupRowExpandedEvent, value); }
            remove { RemoveHandler(GroupRowExpandedEvent, value); }
        }

        public event RowEventHandler GroupRowCollapsed
        {
            add { AddHandler(GroupRowCollapsedEvent, value); }
            remove { RemoveHandler(GroupRowCollapsedEvent, value); }
        }

        public event RoutedEventHandler EndSorting
        {
            add { AddHandler(EndSortingEvent, value); }
            remove { RemoveHandler(EndSortingEvent, value); }
        }

        /// <summary>Group rows start expanded.</summary>
        public bool IsGroupRowExpanded(int rowHandle)
        {
            bool expanded;
            return !groupRowsExpanded.TryGetValue(rowHandle, out expanded) || expanded;
        }

        public void ExpandGroupRow(int rowHandle)
        {
            if (IsGroupRowExpanded(rowHandle)) return;
            groupRowsExpanded[rowHandle] = true;
            RaiseEvent(new RowEventArgs(GroupRowExpandedEvent, this, rowHandle, null));
        }

        public void CollapseGroupRow(int rowHandle)
        {
            if (!IsGroupRowExpanded(rowHandle)) return;
            groupRowsExpanded[rowHandle] = false;
            RaiseEvent(new RowEventArgs(GroupRowCollapsedEvent, this, rowHandle, null));
        }
    }

    public partial class GridColumnCollection
    {
        public void ForEach(Action<GridColumn> action)
        {
            foreach (GridColumn column in this.ToList()) action(column);
        }
    }

    public partial class RowData
    {
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register("IsSelected", typeof(bool), typeof(RowData), new PropertyMetadata(false));

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        /// <summary>The handle of the row in its grid; null when the row is not in a grid.</summary>
        public RowHandle RowHandle { get; set; }
    }
}

namespace DevExpress.Xpf.Grid
{
    /// <summary>A row's handle (Value) as a row data object gives it.</summary>
    public class RowHandle
    {
        public RowHandle(int value)
        {
            Value = value;
        }

        public int Value { get; private set; }
    }

    /// <summary>What lies under a point of a table view: the column and the row.</summary>
    public class TableViewHitInfo
    {
        internal TableViewHitInfo(ColumnBase column, int rowHandle)
        {
            Column = column;
            RowHandle = rowHandle;
        }

        public ColumnBase Column { get; private set; }
        public int RowHandle { get; private set; }
    }

    public partial class TableView
    {
        /// <summary>The column and row of the element given (by its DataContext); the column is the current one.</summary>
        public TableViewHitInfo CalcHitInfo(DependencyObject element)
        {
            object row = (element as FrameworkElement)?.DataContext ?? (element as FrameworkContentElement)?.DataContext;
            if (row is GridCellData cell) return new TableViewHitInfo(cell.Column, GetRowHandle(cell.Row));
            return new TableViewHitInfo(DataControl?.CurrentColumn, GetRowHandle(row));
        }
    }
}
