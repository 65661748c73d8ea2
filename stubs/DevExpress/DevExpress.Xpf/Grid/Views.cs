// Stand-in for the DevExpress WPF grid views (DevExpress.Xpf.Grid: DataViewBase, GridViewBase, TableView): replaces
// the object that presents a grid's rows with a WPF Control tied to its grid: the focused row (a row handle is the
// row's index in the grid's ItemsSource), moving between rows, the cell editor's state (ShowEditor, HideEditor,
// CommitEditing, with ShownEditor/HiddenEditor) and the visible columns.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Xpf.Bars;

namespace DevExpress.Xpf.Grid
{
    public enum GridViewNavigationStyle { Row, Cell, None }

    public enum ShowSearchPanelMode { Default, Always, Never }

    public partial class DataViewBase : Control
    {
        public static readonly DependencyProperty NavigationStyleProperty = DependencyProperty.Register("NavigationStyle", typeof(GridViewNavigationStyle), typeof(DataViewBase),
            new PropertyMetadata(GridViewNavigationStyle.Cell));

        public static readonly DependencyProperty ShowSearchPanelModeProperty = DependencyProperty.Register("ShowSearchPanelMode", typeof(ShowSearchPanelMode), typeof(DataViewBase),
            new PropertyMetadata(ShowSearchPanelMode.Default));

        public static readonly DependencyProperty FocusedRowHandleProperty = DependencyProperty.Register("FocusedRowHandle", typeof(int), typeof(DataViewBase),
            new FrameworkPropertyMetadata(GridControl.InvalidRowHandle, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((DataViewBase)d).OnFocusedRowHandleChanged((int)e.NewValue)));

        public static readonly RoutedEvent ShownEditorEvent = EventManager.RegisterRoutedEvent("ShownEditor", RoutingStrategy.Direct, typeof(EditorEventHandler), typeof(DataViewBase));
        public static readonly RoutedEvent HiddenEditorEvent = EventManager.RegisterRoutedEvent("HiddenEditor", RoutingStrategy.Direct, typeof(EditorEventHandler), typeof(DataViewBase));

        private DataControlBase dataControl;

        /// <summary>The grid that shows this view.</summary>
        public DataControlBase DataControl
        {
            get { return dataControl; }
            internal set
            {
                if (dataControl != null) dataControl.CurrentItemChanged -= DataControl_CurrentItemChanged;
                dataControl = value;
                if (dataControl != null) dataControl.CurrentItemChanged += DataControl_CurrentItemChanged;
            }
        }

        public GridViewNavigationStyle NavigationStyle
        {
            get { return (GridViewNavigationStyle)GetValue(NavigationStyleProperty); }
            set { SetValue(NavigationStyleProperty, value); }
        }

        public ShowSearchPanelMode ShowSearchPanelMode
        {
            get { return (ShowSearchPanelMode)GetValue(ShowSearchPanelModeProperty); }
            set { SetValue(ShowSearchPanelModeProperty, value); }
        }

        /// <summary>The search box of the view's search panel (made on first use).</summary>
        public GridSearchControl SearchControl
        {
            get { return searchControl ?? (searchControl = new GridSearchControl()); }
        }

        private GridSearchControl searchControl;

        /// <summary>Changes to make to the context menu of the row cells.</summary>
        public ObservableCollection<IBarManagerControllerAction> RowCellMenuCustomizations { get; } = new ObservableCollection<IBarManagerControllerAction>();

        public int FocusedRowHandle
        {
            get { return (int)GetValue(FocusedRowHandleProperty); }
            set { SetValue(FocusedRowHandleProperty, value); }
        }

        /// <summary>The editor of the cell being edited; null when no cell is edited.</summary>
        public FrameworkElement ActiveEditor { get; private set; }

        public bool IsEditing
        {
            get { return ActiveEditor != null; }
        }

        public bool IsFocusedView
        {
            get { return IsKeyboardFocusWithin || (DataControl != null && DataControl.IsKeyboardFocusWithin); }
        }

        public event EditorEventHandler ShownEditor
        {
            add { AddHandler(ShownEditorEvent, value); }
            remove { RemoveHandler(ShownEditorEvent, value); }
        }

        public event EditorEventHandler HiddenEditor
        {
            add { AddHandler(HiddenEditorEvent, value); }
            remove { RemoveHandler(HiddenEditorEvent, value); }
        }

        private bool syncing;

        private void OnFocusedRowHandleChanged(int rowHandle)
        {
            if (syncing || DataControl == null) return;
            IList<object> rows = DataControl.GetRows();
            syncing = true;
            try { DataControl.CurrentItem = rowHandle >= 0 && rowHandle < rows.Count ? rows[rowHandle] : null; }
            finally { syncing = false; }
        }

        private void DataControl_CurrentItemChanged(object sender, CurrentItemChangedEventArgs e)
        {
            if (syncing) return;
            syncing = true;
            try { FocusedRowHandle = GetRowHandle(e.NewItem); }
            finally { syncing = false; }
        }

        internal int GetRowHandle(object row)
        {
            if (DataControl == null || row == null) return GridControl.InvalidRowHandle;
            int index = DataControl.GetRows().IndexOf(row);
            return index < 0 ? GridControl.InvalidRowHandle : index;
        }

        private int RowCount
        {
            get { return DataControl == null ? 0 : DataControl.GetRows().Count; }
        }

        public void MoveFirstRow()
        {
            if (RowCount > 0) FocusedRowHandle = 0;
        }

        public void MoveLastRow()
        {
            if (RowCount > 0) FocusedRowHandle = RowCount - 1;
        }

        public void MoveNextRow()
        {
            if (FocusedRowHandle < 0) MoveFirstRow();
            else if (FocusedRowHandle < RowCount - 1) FocusedRowHandle++;
        }

        public void MovePrevRow()
        {
            if (FocusedRowHandle > 0) FocusedRowHandle--;
        }

        public void MoveFocusedRow(int visibleIndex)
        {
            if (visibleIndex >= 0 && visibleIndex < RowCount) FocusedRowHandle = visibleIndex;
        }

        /// <summary>The row under the mouse: the row object that is the DataContext of the element clicked.</summary>
        public int GetRowHandleByMouseEventArgs(MouseEventArgs e)
        {
            var element = e.OriginalSource as FrameworkElement;
            return element == null ? GridControl.InvalidRowHandle : GetRowHandle(element.DataContext);
        }

        /// <summary>The column of the cell under the mouse: the grid's current column when the mouse is over the grid (this stand-in draws no cells of its own).</summary>
        public GridColumn GetColumnByMouseEventArgs(MouseEventArgs e)
        {
            var element = e.OriginalSource as DependencyObject;
            if (element == null || DataControl == null) return null;
            return DataControl.IsAncestorOf(element) || ReferenceEquals(element, DataControl) ? DataControl.CurrentColumn : null;
        }

        /// <summary>The grid's hidden columns, which the column chooser offers.</summary>
        public ReadOnlyCollection<GridColumn> ColumnChooserColumns
        {
            get
            {
                var grid = DataControl as GridControl;
                return new ReadOnlyCollection<GridColumn>(grid == null ? new List<GridColumn>() : grid.Columns.Where(c => !c.Visible).ToList());
            }
        }

        public static readonly DependencyProperty AllowEditingProperty = DependencyProperty.Register("AllowEditing", typeof(bool), typeof(DataViewBase), new PropertyMetadata(true));
        public static readonly DependencyProperty SearchStringProperty = DependencyProperty.Register("SearchString", typeof(string), typeof(DataViewBase),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public bool AllowEditing
        {
            get { return (bool)GetValue(AllowEditingProperty); }
            set { SetValue(AllowEditingProperty, value); }
        }

        /// <summary>The text of the search panel.</summary>
        public string SearchString
        {
            get { return (string)GetValue(SearchStringProperty); }
            set { SetValue(SearchStringProperty, value); }
        }

        /// <summary>Opens the editor of the current cell; selectAll selects the editor's text.</summary>
        public void ShowEditor(bool selectAll)
        {
            ShowEditor();
            if (selectAll) (ActiveEditor as Editors.TextEditBase)?.SelectAll();
        }

        /// <summary>Commits the editor (forceCommit is ignored: the stand-in always commits); keepEditorOpen reopens it.</summary>
        public bool CommitEditing(bool forceCommit, bool keepEditorOpen)
        {
            bool result = CommitEditing();
            if (keepEditorOpen) ShowEditor();
            return result;
        }

        /// <summary>Opens the editor of the current cell (a TextEdit whose DataContext is the cell's EditGridCellData).</summary>
        public void ShowEditor()
        {
            if (ActiveEditor != null || DataControl == null || DataControl.CurrentItem == null || DataControl.CurrentColumn == null) return;
            if (DataControl.CurrentColumn.ReadOnly || !AllowEditing) return;
            var cell = new EditGridCellData(new RowData { Row = DataControl.CurrentItem, RowHandle = new RowHandle(FocusedRowHandle) }, DataControl.CurrentColumn);
            ActiveEditor = new Editors.TextEdit { DataContext = cell, EditValue = cell.Value };
            RaiseEvent(new EditorEventArgs(ShownEditorEvent, this, ActiveEditor, cell.Column, FocusedRowHandle));
        }

        /// <summary>Closes the editor of the current cell, dropping what it holds.</summary>
        public void HideEditor()
        {
            if (ActiveEditor == null) return;
            FrameworkElement editor = ActiveEditor;
            ActiveEditor = null;
            RaiseEvent(new EditorEventArgs(HiddenEditorEvent, this, editor, (editor.DataContext as GridCellData)?.Column, FocusedRowHandle));
        }

        /// <summary>Writes the editor's value into the cell (raising CellValueChanged when it differs) and closes the editor.</summary>
        public bool CommitEditing()
        {
            var editor = ActiveEditor as Editors.BaseEdit;
            var cell = editor?.DataContext as GridCellData;
            if (cell != null)
            {
                object oldValue = cell.Value;
                object newValue = editor.EditValue;
                if (!Equals(oldValue, newValue))
                {
                    cell.Value = newValue;
                    RaiseEvent(new CellValueChangedEventArgs(CellValueChangedEvent, this, cell.Row, cell.Column, cell.Value, oldValue));
                }
            }
            HideEditor();
            return true;
        }

        public static readonly RoutedEvent CellValueChangedEvent = EventManager.RegisterRoutedEvent("CellValueChanged", RoutingStrategy.Direct, typeof(CellValueChangedEventHandler), typeof(DataViewBase));

        public event CellValueChangedEventHandler CellValueChanged
        {
            add { AddHandler(CellValueChangedEvent, value); }
            remove { RemoveHandler(CellValueChangedEvent, value); }
        }
    }

    public class GridViewBase : DataViewBase
    {
        /// <summary>The grid's visible columns, in their visible order.</summary>
        public ReadOnlyCollection<GridColumn> VisibleColumns
        {
            get
            {
                var grid = DataControl as GridControl;
                if (grid == null) return new ReadOnlyCollection<GridColumn>(new List<GridColumn>());
                return new ReadOnlyCollection<GridColumn>(grid.Columns.Where(c => c.Visible)
                    .OrderBy(c => c.VisibleIndex < 0 ? int.MaxValue : c.VisibleIndex).ThenBy(c => grid.Columns.IndexOf(c)).ToList());
            }
        }

    }

    public partial class TableView : GridViewBase
    {
        public static readonly DependencyProperty AlternateRowBackgroundProperty = DependencyProperty.Register("AlternateRowBackground", typeof(Brush), typeof(TableView), new PropertyMetadata(null));

        /// <summary>The width of the vertical scroll bar shown; this stand-in's view draws none, so it is 0.</summary>
        public double VerticalScrollBarWidth
        {
            get { return 0d; }
        }

        public Brush AlternateRowBackground
        {
            get { return (Brush)GetValue(AlternateRowBackgroundProperty); }
            set { SetValue(AlternateRowBackgroundProperty, value); }
        }
    }

    public delegate void EditorEventHandler(object sender, EditorEventArgs e);

    public class EditorEventArgs : RoutedEventArgs
    {
        public EditorEventArgs(RoutedEvent routedEvent, DataViewBase view, FrameworkElement editor, ColumnBase column, int rowHandle)
            : base(routedEvent, view)
        {
            Editor = editor;
            Column = column;
            RowHandle = rowHandle;
        }

        public FrameworkElement Editor { get; private set; }
        public ColumnBase Column { get; private set; }
        public int RowHandle { get; private set; }
    }
}

namespace DevExpress.Xpf.Grid
{
    /// <summary>The search box of a grid view: a TextEdit whose text is the search string.</summary>
    public class GridSearchControl : Editors.TextEdit
    {
    }
}
