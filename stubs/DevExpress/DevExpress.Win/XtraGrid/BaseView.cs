// Stand-in for DevExpress: DevExpress.XtraGrid.Views.Base.BaseView and ColumnView. A column view keeps the rows
// of the grid's data source (sorted as its columns say) and shows them in the grid's DataGridView in virtual
// mode: row handle = row index there. Cell values are read and written through the rows' property
// descriptors, so edits reach the data source; focus, selection and value changes raise the view's events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
	public class OptionsLayoutBase
	{
		public bool StoreAllOptions { get; set; }
		public bool StoreAppearance { get; set; }
		public bool StoreDataSettings { get; set; } = true;
		public bool StoreVisualOptions { get; set; } = true;
	}

	public abstract class BaseView : Component, ISupportInitialize
	{
		private GridControl gridControl;
		private int updateCount;

		internal bool IsDefaultView { get; set; }

		public string Name { get; set; } = string.Empty;
		public object Tag { get; set; }
		public string ViewCaption { get; set; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();

		public event KeyEventHandler KeyDown;
		public event KeyEventHandler KeyUp;
		public event KeyPressEventHandler KeyPress;
		public event EventHandler Click;
		public event EventHandler DoubleClick;
		public event MouseEventHandler MouseDown;
		public event MouseEventHandler MouseUp;
		public event MouseEventHandler MouseMove;
		public event EventHandler GotFocus;
		public event EventHandler LostFocus;
		public event EventHandler DataSourceChanged;

		/// <summary>Raised when the number of rows shown changes.</summary>
		public event EventHandler RowCountChanged;

		public event MouseEventHandler MouseWheel;

		protected void RaiseRowCountChanged() { RowCountChanged?.Invoke(this, EventArgs.Empty); }

		protected void RaiseMouseWheel(MouseEventArgs e) { MouseWheel?.Invoke(this, e); }

		public GridControl GridControl
		{
			get { return gridControl; }
			set
			{
				if (gridControl == value)
					return;
				gridControl = value;
				gridControl?.ViewCollection.Add(this);
			}
		}

		public bool IsLoading { get { return updateCount > 0; } }

		/// <summary>The DataGridView this view is shown in (null unless it is the grid's main view).</summary>
		protected internal DataGridView Grid { get; private set; }

		internal void Attach(DataGridView grid)
		{
			Grid = grid;
			grid.KeyDown += Grid_KeyDown;
			grid.KeyUp += Grid_KeyUp;
			grid.KeyPress += Grid_KeyPress;
			grid.Click += Grid_Click;
			grid.DoubleClick += Grid_DoubleClick;
			grid.MouseDown += Grid_MouseDown;
			grid.MouseUp += Grid_MouseUp;
			grid.MouseMove += Grid_MouseMove;
			grid.GotFocus += Grid_GotFocus;
			grid.LostFocus += Grid_LostFocus;
			OnAttached();
		}

		internal void Detach()
		{
			if (Grid == null)
				return;
			OnDetaching();
			DataGridView grid = Grid;
			grid.KeyDown -= Grid_KeyDown;
			grid.KeyUp -= Grid_KeyUp;
			grid.KeyPress -= Grid_KeyPress;
			grid.Click -= Grid_Click;
			grid.DoubleClick -= Grid_DoubleClick;
			grid.MouseDown -= Grid_MouseDown;
			grid.MouseUp -= Grid_MouseUp;
			grid.MouseMove -= Grid_MouseMove;
			grid.GotFocus -= Grid_GotFocus;
			grid.LostFocus -= Grid_LostFocus;
			Grid = null;
		}

		protected virtual void OnAttached() { }
		protected virtual void OnDetaching() { }

		private void Grid_KeyDown(object sender, KeyEventArgs e) { KeyDown?.Invoke(this, e); }
		private void Grid_KeyUp(object sender, KeyEventArgs e) { KeyUp?.Invoke(this, e); }
		private void Grid_KeyPress(object sender, KeyPressEventArgs e) { KeyPress?.Invoke(this, e); }
		private void Grid_Click(object sender, EventArgs e) { Click?.Invoke(this, e); }
		private void Grid_DoubleClick(object sender, EventArgs e) { DoubleClick?.Invoke(this, e); }
		private void Grid_MouseDown(object sender, MouseEventArgs e) { MouseDown?.Invoke(this, e); }
		private void Grid_MouseUp(object sender, MouseEventArgs e) { MouseUp?.Invoke(this, e); }
		private void Grid_MouseMove(object sender, MouseEventArgs e) { MouseMove?.Invoke(this, e); }
		private void Grid_GotFocus(object sender, EventArgs e) { GotFocus?.Invoke(this, e); }
		private void Grid_LostFocus(object sender, EventArgs e) { LostFocus?.Invoke(this, e); }

		protected internal virtual void OnDataSourceChanged()
		{
			DataSourceChanged?.Invoke(this, EventArgs.Empty);
		}

		public virtual void RefreshData() { }
		/// <summary>
		/// The body is empty in this stub and neither view type overrides it, unlike DevExpress,
		/// where LayoutChanged makes the view recalculate and redraw its layout.
		/// </summary>
		public virtual void LayoutChanged() { }

		public bool IsFocusedView { get { return Grid != null && Grid.ContainsFocus; } }

		public virtual void BeginUpdate() { updateCount++; }

		public virtual void EndUpdate()
		{
			if (updateCount > 0 && --updateCount == 0)
				OnEndUpdate();
		}

		protected virtual void OnEndUpdate() { }

		public void BeginInit() { BeginUpdate(); }
		public void EndInit() { EndUpdate(); }
		public void BeginDataUpdate() { BeginUpdate(); }
		public void EndDataUpdate() { EndUpdate(); }

		/// <summary>The editor open in a cell; the DataGridView's own editing control stands for it, so none is given.</summary>
		public BaseEdit ActiveEditor { get { return null; } }

		public bool IsEditing { get { return Grid != null && Grid.IsCurrentCellInEditMode; } }

		public virtual bool PostEditor()
		{
			if (Grid != null && Grid.IsCurrentCellInEditMode)
				return Grid.EndEdit();
			return true;
		}

		public virtual void CloseEditor()
		{
			PostEditor();
		}

		public virtual void HideEditor()
		{
			if (Grid != null && Grid.IsCurrentCellInEditMode)
				Grid.CancelEdit();
			Grid?.EndEdit();
		}

		public virtual void ShowEditor()
		{
			Grid?.BeginEdit(true);
		}

		public void Focus()
		{
			Grid?.Focus();
		}

		public void Invalidate()
		{
			Grid?.Invalidate();
		}

		public abstract void SaveLayoutToStream(Stream stream, OptionsLayoutBase options);

		public void SaveLayoutToStream(Stream stream)
		{
			SaveLayoutToStream(stream, new OptionsLayoutBase());
		}

		public abstract void RestoreLayoutFromStream(Stream stream);

		/// <summary>
		/// The options argument is ignored here and the whole stored layout is applied, unlike
		/// DevExpress, where the options passed in limit which parts of the layout are restored.
		/// </summary>
		public void RestoreLayoutFromStream(Stream stream, OptionsLayoutBase options)
		{
			RestoreLayoutFromStream(stream);
		}

		public void SaveLayoutToXml(string path)
		{
			using (FileStream fs = File.Create(path))
				SaveLayoutToStream(fs);
		}

		public void RestoreLayoutFromXml(string path)
		{
			using (FileStream fs = File.OpenRead(path))
				RestoreLayoutFromStream(fs);
		}

		/// <summary>
		/// As with the stream overload, the options are dropped and the full stored layout is
		/// applied, whereas DevExpress uses them to choose which settings to restore.
		/// </summary>
		public void RestoreLayoutFromXml(string path, OptionsLayoutBase options)
		{
			RestoreLayoutFromXml(path);
		}

		public void SaveLayoutToXml(string path, OptionsLayoutBase options)
		{
			using (FileStream fs = File.Create(path))
				SaveLayoutToStream(fs, options);
		}
	}

	public class ColumnViewOptionsBehavior
	{
		private readonly ColumnView view;
		private bool editable = true, readOnly;

		internal ColumnViewOptionsBehavior(ColumnView view) { this.view = view; }

		public bool Editable { get { return editable; } set { editable = value; view.OnOptionsChanged(); } }
		public bool ReadOnly { get { return readOnly; } set { readOnly = value; view.OnOptionsChanged(); } }
		public bool AutoPopulateColumns { get; set; } = true;
		public bool UseTabKey { get; set; } = true;
		public bool AutoHorzWidth { get; set; }
		public bool AllowExpandCollapse { get; set; } = true;
		public bool FieldAutoHeight { get; set; }
		public bool AllowIncrementalSearch { get; set; }
		public bool AutoSelectAllInEditor { get; set; } = true;
		public bool CacheValuesOnRowUpdating { get; set; }
		public bool FocusLeaveOnTab { get; set; }
		public DevExpress.Utils.EditorShowMode EditorShowMode { get; set; }
	}

	public class ColumnViewOptionsSelection
	{
		private readonly ColumnView view;
		private bool multiSelect;

		internal ColumnViewOptionsSelection(ColumnView view) { this.view = view; }

		public bool MultiSelect { get { return multiSelect; } set { multiSelect = value; view.OnOptionsChanged(); } }
		public bool EnableAppearanceFocusedCell { get; set; } = true;
		public bool EnableAppearanceFocusedRow { get; set; } = true;
		public bool EnableAppearanceHideSelection { get; set; } = true;
		public bool UseIndicatorForSelection { get; set; } = true;
		public bool InvertSelection { get; set; }
	}

	public class ColumnViewOptionsFilter
	{
		public bool AllowFilterEditor { get; set; } = true;
		public bool AllowMRUFilterList { get; set; } = true;
		public bool AllowColumnMRUFilterList { get; set; } = true;
		public bool AllowFilterIncrementalSearch { get; set; } = true;
		public bool AllowMultiSelectInCheckedFilterPopup { get; set; } = true;
	}

	public class ColumnViewOptionsFind
	{
		public bool AllowFindPanel { get; set; } = true;
		public bool AlwaysVisible { get; set; }
		public bool ShowFindButton { get; set; } = true;
		public bool ShowClearButton { get; set; } = true;
		public bool ShowCloseButton { get; set; } = true;
	}

	public abstract class ColumnView : BaseView
	{
		private readonly List<object> rows = new List<object>();
		private IList source;
		private IBindingList watched;
		private PropertyDescriptorCollection props = PropertyDescriptorCollection.Empty;
		private readonly Dictionary<object, Dictionary<GridColumn, object>> unboundValues = new Dictionary<object, Dictionary<GridColumn, object>>();
		private readonly Dictionary<object, Dictionary<GridColumn, string>> columnErrors = new Dictionary<object, Dictionary<GridColumn, string>>();
		private int focusedRowHandle = GridControl.InvalidRowHandle;
		private GridColumn focusedColumn;
		private bool building, columnsDirty = true, dataDirty = true;
		private int sortLock;
		private List<GridColumn> shownColumns = new List<GridColumn>();

		protected ColumnView()
		{
			Columns = new GridColumnCollection(this);
			SortInfo = new GridColumnSortInfoCollection(this);
			OptionsBehavior = CreateOptionsBehavior();
			OptionsSelection = CreateOptionsSelection();
		}

		public event FocusedRowChangedEventHandler FocusedRowChanged;
		public event FocusedColumnChangedEventHandler FocusedColumnChanged;
		public event SelectionChangedEventHandler SelectionChanged;
		public event CellValueChangedEventHandler CellValueChanged;
		public event CellValueChangedEventHandler CellValueChanging;
		public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
		public event CustomColumnSortEventHandler CustomColumnSort;
		public event CustomColumnDataEventHandler CustomUnboundColumnData;
		public event CancelEventHandler ShowingEditor;
		public event EventHandler ShownEditor;
		public event EventHandler HiddenEditor;
		public event ValidateRowEventHandler ValidateRow;
		public event InitNewRowEventHandler InitNewRow;
		public event RowObjectEventHandler RowUpdated;
		public event EventHandler ColumnFilterChanged;
		public event ColumnEventHandler ColumnWidthChanged;
		public event EventHandler StartSorting;
		public event EventHandler EndSorting;
		public event EventHandler TopRowChanged;
		public event BaseContainerValidateEditorEventHandler ValidatingEditor;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GridColumnCollection Columns { get; }
		public GridColumnSortInfoCollection SortInfo { get; }
		public FormatConditionCollection FormatConditions { get; } = new FormatConditionCollection();
		public ColumnViewOptionsBehavior OptionsBehavior { get; }
		public ColumnViewOptionsSelection OptionsSelection { get; }
		public ColumnViewOptionsFilter OptionsFilter { get; } = new ColumnViewOptionsFilter();
		public ColumnViewOptionsFind OptionsFind { get; } = new ColumnViewOptionsFind();
		public string ActiveFilterString { get; set; } = string.Empty;

		/// <summary>The row filter as a DataView expression (empty: the stand-in shows all rows).</summary>
		public string RowFilter { get { return ActiveFilterString ?? string.Empty; } }

		public ScrollVisibility VertScrollVisibility
		{
			get { return vertScroll; }
			set { vertScroll = value; ApplyScrollBars(); }
		}

		public ScrollVisibility HorzScrollVisibility
		{
			get { return horzScroll; }
			set { horzScroll = value; ApplyScrollBars(); }
		}

		private ScrollVisibility vertScroll = ScrollVisibility.Auto, horzScroll = ScrollVisibility.Auto;

		private void ApplyScrollBars()
		{
			if (Grid == null)
				return;
			bool v = vertScroll != ScrollVisibility.Never && vertScroll != ScrollVisibility.Horizontal;
			bool h = horzScroll != ScrollVisibility.Never && horzScroll != ScrollVisibility.Vertical;
			Grid.ScrollBars = v && h ? ScrollBars.Both : v ? ScrollBars.Vertical : h ? ScrollBars.Horizontal : ScrollBars.None;
		}

		public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle
		{
			get { return borderStyle; }
			set
			{
				borderStyle = value;
				if (Grid != null)
					Grid.BorderStyle = value == DevExpress.XtraEditors.Controls.BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
			}
		}

		private DevExpress.XtraEditors.Controls.BorderStyles borderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;

		/// <summary>Raised before the focus leaves a row; Allow = false keeps it there.</summary>
		public event RowAllowEventHandler BeforeLeaveRow;

		/// <summary>Raised when a column's settings change.</summary>
		public event EventHandler ColumnChanged;


		public event DragObjectOverEventHandler DragObjectOver;
		public event DragObjectDropEventHandler DragObjectDrop;
		public event EventHandler Layout;
		public event EventHandler StartGrouping;
		public event EventHandler EndGrouping;
		public bool ActiveFilterEnabled { get; set; } = true;

		protected virtual ColumnViewOptionsBehavior CreateOptionsBehavior() { return new ColumnViewOptionsBehavior(this); }
		protected virtual ColumnViewOptionsSelection CreateOptionsSelection() { return new ColumnViewOptionsSelection(this); }

		protected internal virtual GridColumn CreateColumn() { return new GridColumn(); }

		public object DataSource { get { return GridControl?.DataSource; } }

		public virtual bool Editable { get { return OptionsBehavior.Editable && !OptionsBehavior.ReadOnly; } }

		// ---- data ----

		internal PropertyDescriptor GetProperty(string fieldName)
		{
			EnsureData();
			return string.IsNullOrEmpty(fieldName) ? null : props.Find(fieldName, false) ?? props.Find(fieldName, true);
		}

		private void EnsureData()
		{
			if (dataDirty && !building)
				BuildRows();
		}

		protected internal override void OnDataSourceChanged()
		{
			dataDirty = true;
			columnsDirty = true;
			if (!IsLoading)
				RefreshData();
			base.OnDataSourceChanged();
		}

		protected override void OnEndUpdate()
		{
			RefreshData();
		}

		public override void RefreshData()
		{
			dataDirty = true;
			if (IsLoading)
				return;
			object focusedRow = GetRow(focusedRowHandle);
			BuildRows();
			int handle = focusedRow != null ? rows.IndexOf(focusedRow) : -1;
			if (handle < 0 && rows.Count > 0)
				handle = Math.Min(Math.Max(focusedRowHandle, 0), rows.Count - 1);
			ShowRows(handle);
		}

		/// <summary>Reads the rows of the data source and sorts them.</summary>
		private void BuildRows()
		{
			building = true;
			try
			{
				IList list = GridControl?.GetDataList();
				if (list != source)
				{
					if (watched != null)
						watched.ListChanged -= Watched_ListChanged;
					source = list;
					watched = list as IBindingList;
					if (watched != null)
						watched.ListChanged += Watched_ListChanged;
				}
				props = GridControl != null ? GridControl.GetItemProperties() : PropertyDescriptorCollection.Empty;
				rows.Clear();
				if (source != null)
					foreach (object o in source)
						rows.Add(o);
				if (Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns && props.Count > 0)
					PopulateColumns();
				SortRows();
				dataDirty = false;
			}
			finally
			{
				building = false;
			}
		}

		private void Watched_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (building || IsLoading)
				return;
			if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0 && e.NewIndex < source.Count)
			{
				int handle = rows.IndexOf(source[e.NewIndex]);
				if (handle >= 0 && Grid != null && handle < Grid.RowCount)
				{
					Grid.InvalidateRow(handle);
					return;
				}
			}
			if (Grid != null && Grid.InvokeRequired)
				Grid.BeginInvoke(new MethodInvoker(RefreshData));
			else
				RefreshData();
		}

		private void SortRows()
		{
			List<GridColumn> sorted = SortedColumns;
			if (sorted.Count == 0 || rows.Count < 2)
				return;
			Dictionary<object, int> listIndex = new Dictionary<object, int>();
			for (int i = 0; i < rows.Count; i++)
				if (rows[i] != null && !listIndex.ContainsKey(rows[i]))
					listIndex[rows[i]] = i;
			Comparison<object> comparison = (a, b) =>
			{
				foreach (GridColumn c in sorted)
				{
					object va = GetListValue(a, c), vb = GetListValue(b, c);
					int r;
					if (c.SortMode == ColumnSortMode.Custom && CustomColumnSort != null)
					{
						int ia, ib;
						listIndex.TryGetValue(a, out ia);
						listIndex.TryGetValue(b, out ib);
						CustomColumnSortEventArgs e = new CustomColumnSortEventArgs(c, va, vb, c.SortOrder, ia, ib) { RowObject1 = a, RowObject2 = b };
						CustomColumnSort(this, e);
						r = e.Handled ? e.Result : CompareValues(va, vb);
						if (e.Handled)
						{
							if (r != 0)
								return c.SortOrder == ColumnSortOrder.Descending ? -r : r;
							continue;
						}
					}
					else if (c.SortMode == ColumnSortMode.DisplayText)
						r = string.Compare(GetDisplayText(c, va, -1, -1), GetDisplayText(c, vb, -1, -1), StringComparison.CurrentCulture);
					else
						r = CompareValues(va, vb);
					if (r != 0)
						return c.SortOrder == ColumnSortOrder.Descending ? -r : r;
				}
				int x, y;
				listIndex.TryGetValue(a, out x);
				listIndex.TryGetValue(b, out y);
				return x.CompareTo(y);
			};
			rows.Sort(comparison);
		}

		private static int CompareValues(object a, object b)
		{
			bool na = a == null || a is DBNull, nb = b == null || b is DBNull;
			if (na || nb)
				return na == nb ? 0 : na ? -1 : 1;
			if (a is string && b is string)
				return string.Compare((string)a, (string)b, StringComparison.CurrentCulture);
			try
			{
				return Comparer.Default.Compare(a, b);
			}
			catch (ArgumentException)
			{
				return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
			}
		}

		public List<GridColumn> SortedColumns
		{
			get { return Columns.Cast<GridColumn>().Where(c => c.SortOrder != ColumnSortOrder.None).OrderBy(c => c.SortIndex).ToList(); }
		}

		public int SortedColumnsCount { get { return SortedColumns.Count; } }

		public void BeginSort() { sortLock++; }

		public void EndSort()
		{
			if (sortLock > 0 && --sortLock == 0)
				ApplySort();
		}

		public void ClearSorting()
		{
			BeginSort();
			foreach (GridColumn c in Columns)
				c.SortOrder = ColumnSortOrder.None;
			EndSort();
		}

		internal void OnColumnSortChanged(GridColumn column)
		{
			if (sortLock == 0)
				ApplySort();
		}

		private void ApplySort()
		{
			if (IsLoading || building || dataDirty)
				return;
			StartSorting?.Invoke(this, EventArgs.Empty);
			object focused = GetRow(focusedRowHandle);
			rows.Clear();
			if (source != null)
				foreach (object o in source)
					rows.Add(o);
			SortRows();
			ShowRows(focused == null ? focusedRowHandle : rows.IndexOf(focused));
			EndSorting?.Invoke(this, EventArgs.Empty);
		}

		public virtual void PopulateColumns()
		{
			bool wasBuilding = building;
			building = true;
			try
			{
				if (!wasBuilding)
					props = GridControl != null ? GridControl.GetItemProperties() : PropertyDescriptorCollection.Empty;
				Columns.Clear();
				int i = 0;
				foreach (PropertyDescriptor pd in props)
				{
					if (!pd.IsBrowsable)
						continue;
					GridColumn c = CreateColumn();
					c.FieldName = pd.Name;
					c.Caption = pd.DisplayName;
					c.Name = "col" + pd.Name;
					Columns.Add(c);
					c.VisibleIndex = i++;
				}
			}
			finally
			{
				building = wasBuilding;
				columnsDirty = true;
			}
			if (!building && Grid != null && !IsLoading)
				ShowRows(focusedRowHandle);
		}

		public int RowCount { get { EnsureData(); return rows.Count; } }
		public int DataRowCount { get { return RowCount; } }

		public bool IsValidRowHandle(int rowHandle) { return rowHandle >= 0 && rowHandle < RowCount; }
		public bool IsDataRow(int rowHandle) { return IsValidRowHandle(rowHandle); }
		public bool IsNewItemRow(int rowHandle) { return rowHandle == GridControl.NewItemRowHandle; }
		/// <summary>
		/// Always false in this stub because rows are never grouped, unlike DevExpress, where group
		/// rows have their own negative handles and this returns true for them.
		/// </summary>
		public bool IsGroupRow(int rowHandle) { return false; }

		public object GetRow(int rowHandle)
		{
			return IsValidRowHandle(rowHandle) ? rows[rowHandle] : null;
		}

		public System.Data.DataRow GetDataRow(int rowHandle)
		{
			object row = GetRow(rowHandle);
			return row is System.Data.DataRowView ? ((System.Data.DataRowView)row).Row : row as System.Data.DataRow;
		}

		public object GetFocusedRow() { return GetRow(FocusedRowHandle); }
		public System.Data.DataRow GetFocusedDataRow() { return GetDataRow(FocusedRowHandle); }

		/// <summary>Index of the row in the data source list.</summary>
		public int GetDataSourceRowIndex(int rowHandle)
		{
			object row = GetRow(rowHandle);
			return row == null || source == null ? -1 : source.IndexOf(row);
		}

		public int GetRowHandle(int dataSourceIndex)
		{
			EnsureData();
			if (source == null || dataSourceIndex < 0 || dataSourceIndex >= source.Count)
				return GridControl.InvalidRowHandle;
			int h = rows.IndexOf(source[dataSourceIndex]);
			return h < 0 ? GridControl.InvalidRowHandle : h;
		}

		/// <summary>
		/// With no grouping in this stub, a visible index and a row handle are the same number, so
		/// both methods only check the range; in DevExpress they differ once group rows are shown.
		/// </summary>
		public int GetVisibleRowHandle(int visibleIndex) { return IsValidRowHandle(visibleIndex) ? visibleIndex : GridControl.InvalidRowHandle; }
		public int GetVisibleIndex(int rowHandle) { return IsValidRowHandle(rowHandle) ? rowHandle : -1; }
		public int GetNextVisibleRow(int visibleIndex) { return visibleIndex + 1 < RowCount ? visibleIndex + 1 : GridControl.InvalidRowHandle; }
		public int GetPrevVisibleRow(int visibleIndex) { return visibleIndex - 1 >= 0 ? visibleIndex - 1 : GridControl.InvalidRowHandle; }

		public object GetListValue(object row, GridColumn column)
		{
			if (row == null || column == null)
				return null;
			if (column.IsUnbound)
			{
				Dictionary<GridColumn, object> values;
				object stored = null;
				if (unboundValues.TryGetValue(row, out values))
					values.TryGetValue(column, out stored);
				if (CustomUnboundColumnData != null)
				{
					CustomColumnDataEventArgs e = new CustomColumnDataEventArgs(column, source == null ? -1 : source.IndexOf(row), stored, true) { Row = row };
					CustomUnboundColumnData(this, e);
					return e.Value;
				}
				return stored;
			}
			PropertyDescriptor pd = GetProperty(column.FieldName);
			if (pd == null)
				return null;
			try
			{
				return pd.GetValue(row);
			}
			catch (Exception)
			{
				return null;
			}
		}

		public object GetRowCellValue(int rowHandle, GridColumn column)
		{
			return GetListValue(GetRow(rowHandle), column);
		}

		public object GetRowCellValue(int rowHandle, string fieldName)
		{
			GridColumn c = Columns.ColumnByFieldName(fieldName);
			if (c != null)
				return GetRowCellValue(rowHandle, c);
			object row = GetRow(rowHandle);
			PropertyDescriptor pd = GetProperty(fieldName);
			return row == null || pd == null ? null : pd.GetValue(row);
		}

		public object GetFocusedRowCellValue(GridColumn column) { return GetRowCellValue(FocusedRowHandle, column); }
		public object GetFocusedRowCellValue(string fieldName) { return GetRowCellValue(FocusedRowHandle, fieldName); }

		public string GetRowCellDisplayText(int rowHandle, GridColumn column)
		{
			object row = GetRow(rowHandle);
			return GetDisplayText(column, GetListValue(row, column), rowHandle, source == null || row == null ? -1 : source.IndexOf(row));
		}

		public string GetRowCellDisplayText(int rowHandle, string fieldName)
		{
			GridColumn c = Columns.ColumnByFieldName(fieldName);
			return c == null ? Convert.ToString(GetRowCellValue(rowHandle, fieldName)) : GetRowCellDisplayText(rowHandle, c);
		}

		public string GetFocusedRowCellDisplayText(GridColumn column) { return GetRowCellDisplayText(FocusedRowHandle, column); }
		public string GetFocusedRowCellDisplayText(string fieldName) { return GetRowCellDisplayText(FocusedRowHandle, fieldName); }

		/// <summary>The text a cell shows: the column's editor or format, then CustomColumnDisplayText.</summary>
		internal string GetDisplayText(GridColumn column, object value, int rowHandle, int listIndex)
		{
			string text;
			if (column.ColumnEdit != null && !(column.ColumnEdit is RepositoryItemTextEdit && !(column.ColumnEdit is RepositoryItemLookUpEditBase)
				&& column.ColumnEdit.DisplayFormat.IsEmpty && !column.DisplayFormat.IsEmpty))
				text = column.ColumnEdit.GetDisplayText(value);
			else
				text = value == null || value is DBNull ? string.Empty : column.DisplayFormat.GetDisplayText(value);
			if (CustomColumnDisplayText != null)
			{
				CustomColumnDisplayTextEventArgs e = new CustomColumnDisplayTextEventArgs(listIndex, column, value, text, rowHandle);
				CustomColumnDisplayText(this, e);
				text = e.DisplayText;
			}
			return text;
		}

		public void SetRowCellValue(int rowHandle, GridColumn column, object value)
		{
			object row = GetRow(rowHandle);
			if (row == null || column == null)
				return;
			CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
			if (column.IsUnbound)
			{
				Dictionary<GridColumn, object> values;
				if (!unboundValues.TryGetValue(row, out values))
					unboundValues[row] = values = new Dictionary<GridColumn, object>();
				values[column] = value;
				CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, source == null ? -1 : source.IndexOf(row), value, false) { Row = row });
			}
			else
			{
				PropertyDescriptor pd = GetProperty(column.FieldName);
				if (pd == null || pd.IsReadOnly)
					return;
				object v = value;
				if (v == null && pd.PropertyType.IsValueType && Nullable.GetUnderlyingType(pd.PropertyType) == null)
					v = row is System.Data.DataRowView ? (object)DBNull.Value : null;
				if (v != null && !(v is DBNull) && !pd.PropertyType.IsInstanceOfType(v))
				{
					Type target = Nullable.GetUnderlyingType(pd.PropertyType) ?? pd.PropertyType;
					try
					{
						v = target.IsEnum ? Enum.ToObject(target, v) : Convert.ChangeType(v, target);
					}
					catch (Exception)
					{
					}
				}
				bool wasBuilding = building;
				building = true;
				try
				{
					pd.SetValue(row, v);
					if (row is System.Data.DataRowView)
						((System.Data.DataRowView)row).EndEdit();
				}
				finally
				{
					building = wasBuilding;
				}
			}
			if (Grid != null && rowHandle < Grid.RowCount)
				Grid.InvalidateRow(rowHandle);
			CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
		}

		public void SetRowCellValue(int rowHandle, string fieldName, object value)
		{
			GridColumn c = Columns.ColumnByFieldName(fieldName);
			if (c != null)
				SetRowCellValue(rowHandle, c, value);
		}

		public void SetFocusedRowCellValue(GridColumn column, object value) { SetRowCellValue(FocusedRowHandle, column, value); }
		public void SetFocusedRowCellValue(string fieldName, object value) { SetRowCellValue(FocusedRowHandle, fieldName, value); }

		public object EditingValue
		{
			get { return Grid != null && Grid.IsCurrentCellInEditMode ? Grid.CurrentCell.EditedFormattedValue : null; }
			set
			{
				if (Grid != null && Grid.IsCurrentCellInEditMode && Grid.EditingControl != null)
					Grid.EditingControl.Text = Convert.ToString(value);
			}
		}

		public void DeleteRow(int rowHandle)
		{
			object row = GetRow(rowHandle);
			if (row == null)
				return;
			if (row is System.Data.DataRowView)
				((System.Data.DataRowView)row).Delete();
			else if (source != null && !source.IsReadOnly && !source.IsFixedSize)
				source.Remove(row);
			if (watched == null)
				RefreshData();
		}

		public void DeleteSelectedRows()
		{
			foreach (object row in GetSelectedRows().Select(GetRow).ToList())
				DeleteRow(rows.IndexOf(row));
		}

		public void AddNewRow()
		{
			IBindingList bl = source as IBindingList;
			object row = null;
			if (bl != null && bl.AllowNew)
				row = bl.AddNew();
			if (row is IEditableObject)
				((IEditableObject)row).EndEdit();
			RefreshData();
			int handle = row == null ? -1 : rows.IndexOf(row);
			if (handle >= 0)
			{
				FocusedRowHandle = handle;
				InitNewRow?.Invoke(this, new InitNewRowEventArgs(handle));
			}
		}

		public bool UpdateCurrentRow()
		{
			PostEditor();
			object row = GetFocusedRow();
			if (row == null)
				return true;
			ValidateRowEventArgs e = new ValidateRowEventArgs(FocusedRowHandle, row);
			ValidateRow?.Invoke(this, e);
			if (!e.Valid)
				return false;
			if (row is IEditableObject)
				((IEditableObject)row).EndEdit();
			RowUpdated?.Invoke(this, new RowObjectEventArgs(FocusedRowHandle, row));
			return true;
		}

		public void CancelUpdateCurrentRow()
		{
			HideEditor();
			object row = GetFocusedRow();
			if (row is IEditableObject)
				((IEditableObject)row).CancelEdit();
			Grid?.Invalidate();
		}

		public void SetColumnError(GridColumn column, string errorText)
		{
			object row = GetFocusedRow();
			if (row == null)
				return;
			Dictionary<GridColumn, string> errs;
			if (!columnErrors.TryGetValue(row, out errs))
				columnErrors[row] = errs = new Dictionary<GridColumn, string>();
			errs[column ?? GridColumnRowKey] = errorText;
			Grid?.Invalidate();
		}

		private static readonly GridColumn GridColumnRowKey = new GridColumn();

		public string GetColumnError(GridColumn column)
		{
			object row = GetFocusedRow();
			Dictionary<GridColumn, string> errs;
			string text;
			return row != null && columnErrors.TryGetValue(row, out errs) && errs.TryGetValue(column ?? GridColumnRowKey, out text) ? text : null;
		}

		public bool HasColumnErrors
		{
			get { object row = GetFocusedRow(); return row != null && columnErrors.ContainsKey(row); }
		}

		public void ClearColumnErrors()
		{
			object row = GetFocusedRow();
			if (row != null)
				columnErrors.Remove(row);
			Grid?.Invalidate();
		}

		// ---- focus and selection ----

		public virtual int FocusedRowHandle
		{
			get { return focusedRowHandle; }
			set
			{
				EnsureData();
				if (!IsValidRowHandle(value))
					value = rows.Count == 0 ? GridControl.InvalidRowHandle : value < 0 ? (value == GridControl.InvalidRowHandle ? GridControl.InvalidRowHandle : 0) : rows.Count - 1;
				SetFocusedRow(value, true);
			}
		}

		private bool movingFocus;

		private void SetFocusedRow(int handle, bool moveGridCell)
		{
			int prev = focusedRowHandle;
			if (moveGridCell && Grid != null && !movingFocus)
			{
				movingFocus = true;
				try
				{
					if (handle >= 0 && handle < Grid.RowCount && Grid.ColumnCount > 0)
					{
						int col = Grid.CurrentCell != null ? Grid.CurrentCell.ColumnIndex : FirstVisibleGridColumn();
						if (col >= 0 && Grid.Columns[col].Visible)
						{
							if (!OptionsSelection.MultiSelect)
								Grid.ClearSelection();
							Grid.CurrentCell = Grid.Rows[handle].Cells[col];
							Grid.Rows[handle].Selected = true;
						}
					}
					else if (handle < 0 && Grid.CurrentCell != null)
						Grid.CurrentCell = null;
				}
				catch (InvalidOperationException)
				{
				}
				finally
				{
					movingFocus = false;
				}
			}
			if (prev == handle)
				return;
			focusedRowHandle = handle;
			FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, handle));
		}

		private int FirstVisibleGridColumn()
		{
			foreach (DataGridViewColumn c in Grid.Columns)
				if (c.Visible)
					return c.Index;
			return -1;
		}

		public virtual GridColumn FocusedColumn
		{
			get { return focusedColumn; }
			set
			{
				GridColumn prev = focusedColumn;
				focusedColumn = value;
				if (Grid != null && value != null && focusedRowHandle >= 0 && focusedRowHandle < Grid.RowCount)
				{
					int i = shownColumns.IndexOf(value);
					if (i >= 0)
					{
						movingFocus = true;
						try { Grid.CurrentCell = Grid.Rows[focusedRowHandle].Cells[i]; }
						catch (InvalidOperationException) { }
						finally { movingFocus = false; }
					}
				}
				if (prev != value)
					FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(prev, value));
			}
		}

		public int[] GetSelectedRows()
		{
			if (Grid == null)
				return focusedRowHandle >= 0 ? new[] { focusedRowHandle } : new int[0];
			List<int> selected = new List<int>();
			foreach (DataGridViewRow r in Grid.SelectedRows)
				selected.Add(r.Index);
			if (selected.Count == 0)
				foreach (DataGridViewCell c in Grid.SelectedCells)
					if (!selected.Contains(c.RowIndex))
						selected.Add(c.RowIndex);
			selected.Sort();
			return selected.ToArray();
		}

		public int SelectedRowsCount { get { return GetSelectedRows().Length; } }

		public bool IsRowSelected(int rowHandle)
		{
			return Grid != null && rowHandle >= 0 && rowHandle < Grid.RowCount ? Grid.Rows[rowHandle].Selected : rowHandle == focusedRowHandle;
		}

		public void SelectRow(int rowHandle)
		{
			if (Grid != null && rowHandle >= 0 && rowHandle < Grid.RowCount)
				Grid.Rows[rowHandle].Selected = true;
		}

		public void UnselectRow(int rowHandle)
		{
			if (Grid != null && rowHandle >= 0 && rowHandle < Grid.RowCount)
				Grid.Rows[rowHandle].Selected = false;
		}

		public void SelectRange(int startRowHandle, int endRowHandle)
		{
			for (int i = Math.Min(startRowHandle, endRowHandle); i <= Math.Max(startRowHandle, endRowHandle); i++)
				SelectRow(i);
		}

		public void SelectAll() { Grid?.SelectAll(); }
		public void ClearSelection() { Grid?.ClearSelection(); }

		public void MoveFirst() { FocusedRowHandle = 0; }
		public void MoveLast() { FocusedRowHandle = RowCount - 1; }
		public void MoveNext() { FocusedRowHandle = focusedRowHandle + 1; }
		public void MovePrev() { FocusedRowHandle = focusedRowHandle - 1; }
		public void MoveBy(int delta) { FocusedRowHandle = focusedRowHandle + delta; }

		public int TopRowIndex
		{
			get { return Grid == null ? 0 : Math.Max(0, Grid.FirstDisplayedScrollingRowIndex); }
			set
			{
				if (Grid != null && value >= 0 && value < Grid.RowCount)
				{
					try { Grid.FirstDisplayedScrollingRowIndex = value; }
					catch (InvalidOperationException) { }
				}
			}
		}

		public void MakeRowVisible(int rowHandle)
		{
			if (Grid != null && rowHandle >= 0 && rowHandle < Grid.RowCount && !Grid.Rows[rowHandle].Displayed)
				TopRowIndex = rowHandle;
		}

		public RowVisibleState IsRowVisible(int rowHandle)
		{
			if (Grid == null || rowHandle < 0 || rowHandle >= Grid.RowCount)
				return RowVisibleState.Hidden;
			// Only Visible or Hidden comes back in this stub, going by the DataGridView row's
			// Displayed flag, unlike DevExpress, which also reports Partially for a row that is
			// cut off at the edge of the view.
			return Grid.Rows[rowHandle].Displayed ? RowVisibleState.Visible : RowVisibleState.Hidden;
		}

		public GridColumnReadOnlyCollection VisibleColumns
		{
			get { return new GridColumnReadOnlyCollection(Columns.Cast<GridColumn>().Where(c => c.Visible).OrderBy(c => c.VisibleIndex)); }
		}

		/// <summary>
		/// Both bodies are empty in this stub, unlike DevExpress, which expands or collapses every
		/// group row of a grouped view.
		/// </summary>
		public virtual void ExpandAllGroups() { }
		public virtual void CollapseAllGroups() { }
		/// <summary>The number of sort columns the rows are grouped by (as designer code sets it; the rows are shown ungrouped, in that sort).</summary>
		public int GroupCount { get; set; }
		/// <summary>
		/// These fixed answers (no children, no parent, always expanded) stand for grouped views in
		/// this stub; in DevExpress they report the real group structure around a row handle.
		/// </summary>
		public int GetChildRowCount(int rowHandle) { return 0; }
		public int GetChildRowHandle(int rowHandle, int childIndex) { return GridControl.InvalidRowHandle; }
		public int GetParentRowHandle(int rowHandle) { return GridControl.InvalidRowHandle; }
		public bool GetRowExpanded(int rowHandle) { return true; }

		public void RefreshRow(int rowHandle)
		{
			if (Grid != null && rowHandle >= 0 && rowHandle < Grid.RowCount)
				Grid.InvalidateRow(rowHandle);
		}

		public void InvalidateRow(int rowHandle) { RefreshRow(rowHandle); }
		public void InvalidateRows() { Grid?.Invalidate(); }

		public void BestFitColumns()
		{
			Grid?.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
		}

		internal void BestFitColumn(GridColumn column)
		{
			int i = shownColumns.IndexOf(column);
			if (Grid != null && i >= 0)
				Grid.AutoResizeColumn(i, DataGridViewAutoSizeColumnMode.DisplayedCells);
		}

		public void CopyToClipboard()
		{
			if (Grid == null)
				return;
			DataObject data = Grid.GetClipboardContent();
			if (data != null)
				Clipboard.SetDataObject(data);
		}

		// ---- showing in the DataGridView ----

		internal void OnColumnsChanged()
		{
			if (showing)
				return;
			columnsDirty = true;
			if (!IsLoading && !building && Grid != null)
				ShowRows(focusedRowHandle);
		}

		internal void OnColumnChanged(GridColumn column)
		{
			OnColumnsChanged();
			ColumnChanged?.Invoke(column, EventArgs.Empty);
		}

		internal void OnOptionsChanged()
		{
			if (!IsLoading && Grid != null)
				ApplyOptions();
		}

		protected override void OnAttached()
		{
			Grid.CellValueNeeded += Grid_CellValueNeeded;
			Grid.CellValuePushed += Grid_CellValuePushed;
			Grid.CellFormatting += Grid_CellFormatting;
			Grid.CurrentCellChanged += Grid_CurrentCellChanged;
			Grid.SelectionChanged += Grid_SelectionChanged;
			Grid.CellBeginEdit += Grid_CellBeginEdit;
			Grid.CellEndEdit += Grid_CellEndEdit;
			Grid.CurrentCellDirtyStateChanged += Grid_CurrentCellDirtyStateChanged;
			Grid.ColumnHeaderMouseClick += Grid_ColumnHeaderMouseClick;
			Grid.ColumnWidthChanged += Grid_ColumnWidthChanged;
			Grid.Scroll += Grid_Scroll;
			Grid.DataError += Grid_DataError;
			Grid.RowValidating += Grid_RowValidating;
			Grid.MouseWheel += Grid_MouseWheel;
			Grid.EditingControlShowing += Grid_EditingControlShowing;
			Grid.CellParsing += Grid_CellParsing;
			Grid.ColumnDisplayIndexChanged += Grid_ColumnDisplayIndexChanged;
			ApplyScrollBars();
			BorderStyle = borderStyle;
			columnsDirty = true;
			if (!IsLoading)
				RefreshData();
		}

		protected override void OnDetaching()
		{
			Grid.CellValueNeeded -= Grid_CellValueNeeded;
			Grid.CellValuePushed -= Grid_CellValuePushed;
			Grid.CellFormatting -= Grid_CellFormatting;
			Grid.CurrentCellChanged -= Grid_CurrentCellChanged;
			Grid.SelectionChanged -= Grid_SelectionChanged;
			Grid.CellBeginEdit -= Grid_CellBeginEdit;
			Grid.CellEndEdit -= Grid_CellEndEdit;
			Grid.CurrentCellDirtyStateChanged -= Grid_CurrentCellDirtyStateChanged;
			Grid.ColumnHeaderMouseClick -= Grid_ColumnHeaderMouseClick;
			Grid.ColumnWidthChanged -= Grid_ColumnWidthChanged;
			Grid.Scroll -= Grid_Scroll;
			Grid.DataError -= Grid_DataError;
			Grid.RowValidating -= Grid_RowValidating;
			Grid.MouseWheel -= Grid_MouseWheel;
			Grid.EditingControlShowing -= Grid_EditingControlShowing;
			Grid.CellParsing -= Grid_CellParsing;
			Grid.ColumnDisplayIndexChanged -= Grid_ColumnDisplayIndexChanged;
		}

		private bool reordering;

		/// <summary>A column header dragged to a new place: DragObjectOver may refuse it, else the columns' visible indexes follow and DragObjectDrop is raised.</summary>
		private void Grid_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
		{
			if (showing || reordering)
				return;
			GridColumn column = e.Column.Tag as GridColumn;
			if (column == null)
				return;
			PositionInfo info = new PositionInfo { Index = e.Column.DisplayIndex };
			DragObjectOver?.Invoke(this, new DragObjectOverEventArgs(column, info));
			reordering = true;
			try
			{
				if (!info.Valid)
				{
					Grid.BeginInvoke(new MethodInvoker(() => { columnsDirty = true; ShowRows(focusedRowHandle); }));
					return;
				}
				showing = true;
				try
				{
					foreach (DataGridViewColumn gc in Grid.Columns)
					{
						GridColumn c = gc.Tag as GridColumn;
						if (c != null)
							c.VisibleIndex = gc.DisplayIndex;
					}
				}
				finally
				{
					showing = false;
				}
			}
			finally
			{
				reordering = false;
			}
			DragObjectDrop?.Invoke(this, new DragObjectDropEventArgs(column, info));
			Layout?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>Reads typed numbers and dates as the current culture writes them (thousands separators, currency).</summary>
		private void Grid_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
		{
			string text = e.Value as string;
			Type t = Nullable.GetUnderlyingType(e.DesiredType) ?? e.DesiredType;
			if (text == null || t == null)
				return;
			System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
			if (text.Trim().Length == 0 && (t.IsValueType && t != e.DesiredType || !t.IsValueType))
			{
				e.Value = null;
				e.ParsingApplied = true;
				return;
			}
			decimal d;
			DateTime dt;
			if ((t == typeof(decimal) || t == typeof(double) || t == typeof(float) || t == typeof(int) || t == typeof(long) || t == typeof(short))
				&& decimal.TryParse(text, System.Globalization.NumberStyles.Any, culture, out d))
			{
				try
				{
					e.Value = Convert.ChangeType(d, t, culture);
					e.ParsingApplied = true;
				}
				catch (OverflowException)
				{
				}
			}
			else if (t == typeof(DateTime) && DateTime.TryParse(text, culture, System.Globalization.DateTimeStyles.None, out dt))
			{
				e.Value = dt;
				e.ParsingApplied = true;
			}
		}

		private void Grid_MouseWheel(object sender, MouseEventArgs e)
		{
			RaiseMouseWheel(e);
		}


		private bool showing;

		/// <summary>Rebuilds the DataGridView's columns (when they changed) and row count, then focuses a row.</summary>
		private void ShowRows(int focusHandle)
		{
			if (Grid == null)
			{
				if (focusHandle != focusedRowHandle)
					SetFocusedRow(IsValidRowHandle(focusHandle) ? focusHandle : GridControl.InvalidRowHandle, false);
				return;
			}
			EnsureData();
			showing = true;
			try
			{
				if (columnsDirty)
					BuildGridColumns();
				int before = Grid.RowCount;
				Grid.RowCount = 0;
				if (Grid.ColumnCount > 0)
					Grid.RowCount = rows.Count;
				if (before != Grid.RowCount)
					RaiseRowCountChanged();
				ApplyOptions();
				Grid.Invalidate();
			}
			finally
			{
				showing = false;
			}
			int handle = IsValidRowHandle(focusHandle) ? focusHandle : (rows.Count > 0 ? 0 : GridControl.InvalidRowHandle);
			SetFocusedRow(handle, true);
		}

		private void BuildGridColumns()
		{
			Layout?.Invoke(this, EventArgs.Empty);
			columnsDirty = false;
			Grid.Columns.Clear();
			shownColumns = VisibleColumns.ToList();
			foreach (GridColumn c in shownColumns)
			{
				DataGridViewColumn gc = CreateGridColumn(c);
				gc.HeaderText = c.GetCaption();
				gc.Name = string.IsNullOrEmpty(c.Name) ? c.FieldName : c.Name;
				gc.Width = Math.Max(c.Width, 5);
				gc.MinimumWidth = Math.Max(2, Math.Min(c.MinWidth, gc.Width));
				gc.Resizable = c.OptionsColumn.AllowSize && !c.OptionsColumn.FixedWidth ? DataGridViewTriState.True : DataGridViewTriState.False;
				gc.SortMode = DataGridViewColumnSortMode.Programmatic;
				gc.Frozen = c.Fixed == FixedStyle.Left;
				gc.ToolTipText = c.ToolTip;
				gc.Tag = c;
				Type t = c.ColumnType;
				if (!(gc is DataGridViewCheckBoxColumn) && !(gc is DataGridViewComboBoxColumn) && !(gc is DataGridViewImageColumn) && t != typeof(object))
					gc.ValueType = t;
				if (c.AppearanceCell.Options.UseTextOptions || c.AppearanceCell.TextOptions.HAlignment != HorzAlignment.Default)
				{
					HorzAlignment h = c.AppearanceCell.TextOptions.HAlignment;
					gc.DefaultCellStyle.Alignment = h == HorzAlignment.Far ? DataGridViewContentAlignment.MiddleRight
						: h == HorzAlignment.Center ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
				}
				else if (IsNumeric(t))
					gc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				if (c.AppearanceCell.TextOptions.WordWrap == WordWrap.Wrap)
					gc.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
				if (c.SortOrder != ColumnSortOrder.None)
					gc.HeaderCell.SortGlyphDirection = c.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : SortOrder.Descending;
				Grid.Columns.Add(gc);
			}
		}

		private static bool IsNumeric(Type t)
		{
			t = Nullable.GetUnderlyingType(t) ?? t;
			return t == typeof(int) || t == typeof(long) || t == typeof(decimal) || t == typeof(double) || t == typeof(float) || t == typeof(short);
		}

		private DataGridViewColumn CreateGridColumn(GridColumn c)
		{
			RepositoryItem edit = c.ColumnEdit;
			Type t = Nullable.GetUnderlyingType(c.ColumnType) ?? c.ColumnType;
			if (edit is RepositoryItemCheckEdit || (edit == null && t == typeof(bool)))
				return new DataGridViewCheckBoxColumn { ThreeState = edit is RepositoryItemCheckEdit && ((RepositoryItemCheckEdit)edit).AllowGrayed };
			if (edit is RepositoryItemPictureEdit)
				return new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Zoom };
			RepositoryItemComboBox combo = edit as RepositoryItemComboBox;
			if (combo != null)
			{
				DataGridViewComboBoxColumn cc = new DataGridViewComboBoxColumn { DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox, FlatStyle = FlatStyle.Flat };
				foreach (object item in combo.Items)
					cc.Items.Add(item);
				return cc;
			}
			RepositoryItemLookUpEditBase lookUp = edit as RepositoryItemLookUpEditBase;
			if (lookUp != null && lookUp.DataSource != null)
			{
				DataGridViewComboBoxColumn cc = new DataGridViewComboBoxColumn { DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox, FlatStyle = FlatStyle.Flat };
				cc.DataSource = lookUp.GetRows();
				if (!string.IsNullOrEmpty(lookUp.ValueMember))
					cc.ValueMember = lookUp.ValueMember;
				if (!string.IsNullOrEmpty(lookUp.DisplayMember))
					cc.DisplayMember = lookUp.DisplayMember;
				return cc;
			}
			return new DataGridViewTextBoxColumn();
		}

		/// <summary>Puts the view's options (editing, selection, indicator, headers) on the DataGridView.</summary>
		protected virtual void ApplyOptions()
		{
			if (Grid == null)
				return;
			Grid.ReadOnly = !Editable;
			Grid.MultiSelect = OptionsSelection.MultiSelect;
			for (int i = 0; i < Grid.Columns.Count && i < shownColumns.Count; i++)
			{
				GridColumn c = shownColumns[i];
				PropertyDescriptor pd = c.IsUnbound ? null : GetProperty(c.FieldName);
				Grid.Columns[i].ReadOnly = !Editable || !c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly || (!c.IsUnbound && (pd == null || pd.IsReadOnly));
			}
		}

		private void Grid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			if (e.RowIndex < 0 || e.RowIndex >= rows.Count || e.ColumnIndex >= shownColumns.Count)
				return;
			GridColumn c = shownColumns[e.ColumnIndex];
			object v = GetListValue(rows[e.RowIndex], c);
			if (Grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
			{
				RepositoryItemCheckEdit ce = c.ColumnEdit as RepositoryItemCheckEdit;
				if (ce != null && !(v is bool))
					v = Equals(v, ce.ValueChecked) ? true : Equals(v, ce.ValueGrayed) && ce.AllowGrayed ? null : false;
				e.Value = v == null || v is DBNull ? false : v;
				return;
			}
			if (Grid.Columns[e.ColumnIndex] is DataGridViewImageColumn)
			{
				byte[] bytes = v as byte[];
				if (bytes != null)
				{
					try { v = Image.FromStream(new MemoryStream(bytes)); }
					catch (ArgumentException) { v = null; }
				}
				e.Value = v as Image;
				return;
			}
			e.Value = v;
		}

		private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (e.RowIndex < 0 || e.RowIndex >= rows.Count || e.ColumnIndex < 0 || e.ColumnIndex >= shownColumns.Count)
				return;
			GridColumn c = shownColumns[e.ColumnIndex];
			object row = rows[e.RowIndex];
			DataGridViewColumn gc = Grid.Columns[e.ColumnIndex];
			if (!(gc is DataGridViewCheckBoxColumn) && !(gc is DataGridViewImageColumn))
			{
				object value = GetListValue(row, c);
				e.Value = GetDisplayText(c, value, e.RowIndex, source == null ? -1 : source.IndexOf(row));
				e.FormattingApplied = true;
			}
			c.AppearanceCell.ApplyTo(e.CellStyle);
			foreach (StyleFormatCondition cond in FormatConditions)
			{
				if (!cond.Enabled || cond.Column == null)
					continue;
				if (!cond.ApplyToRow && cond.Column != c)
					continue;
				if (cond.Matches(GetListValue(row, cond.Column)))
					cond.Appearance.ApplyTo(e.CellStyle);
			}
			OnCellStyle(e.RowIndex, c, e.CellStyle);
			Dictionary<GridColumn, string> errs;
			string err;
			if (columnErrors.TryGetValue(row, out errs) && errs.TryGetValue(c, out err))
				Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = err;
		}

		/// <summary>Lets a view (GridView's RowCellStyle/RowStyle) change a cell's style.</summary>
		protected virtual void OnCellStyle(int rowHandle, GridColumn column, DataGridViewCellStyle style) { }

		private void Grid_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
		{
			if (e.RowIndex < 0 || e.RowIndex >= rows.Count || e.ColumnIndex >= shownColumns.Count)
				return;
			GridColumn c = shownColumns[e.ColumnIndex];
			object value = e.Value;
			RepositoryItemCheckEdit ce = c.ColumnEdit as RepositoryItemCheckEdit;
			if (ce != null && value is bool)
				value = (bool)value ? ce.ValueChecked : ce.ValueUnchecked;
			BaseContainerValidateEditorEventArgs ve = new BaseContainerValidateEditorEventArgs(value);
			ValidatingEditor?.Invoke(this, ve);
			if (!ve.Valid)
				return;
			SetRowCellValue(e.RowIndex, c, ve.Value);
		}

		private void Grid_CurrentCellChanged(object sender, EventArgs e)
		{
			if (showing || movingFocus || Grid.CurrentCell == null)
				return;
			int col = Grid.CurrentCell.ColumnIndex;
			if (col >= 0 && col < shownColumns.Count && focusedColumn != shownColumns[col])
			{
				GridColumn prev = focusedColumn;
				focusedColumn = shownColumns[col];
				FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(prev, focusedColumn));
			}
			SetFocusedRow(Grid.CurrentCell.RowIndex, false);
		}

		private void Grid_SelectionChanged(object sender, EventArgs e)
		{
			if (showing)
				return;
			// Every change is reported here as a Refresh with an invalid row handle, unlike
			// DevExpress, which can pass the specific action (Add or Remove) and the handle of the
			// row whose selection changed.
			SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle));
		}

		private void Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			CancelEventArgs ce = new CancelEventArgs();
			ShowingEditor?.Invoke(this, ce);
			if (ce.Cancel)
			{
				e.Cancel = true;
				return;
			}
			ShownEditor?.Invoke(this, EventArgs.Empty);
		}

		private void Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			ReleaseEditingCombo();
			HiddenEditor?.Invoke(this, EventArgs.Empty);
		}

		private void Grid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			if (Grid.IsCurrentCellDirty && (Grid.CurrentCell is DataGridViewCheckBoxCell || Grid.CurrentCell is DataGridViewComboBoxCell))
				Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
		}

		private ComboBox editingCombo;
		private RepositoryItem editingItem;

		/// <summary>A drop-down cell editor tells its column's repository item of each choice, as the in-place editor does.</summary>
		private void Grid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			ReleaseEditingCombo();
			int col = Grid.CurrentCell == null ? -1 : Grid.CurrentCell.ColumnIndex;
			RepositoryItem item = col >= 0 && col < shownColumns.Count ? shownColumns[col].ColumnEdit : null;
			ComboBox box = e.Control as ComboBox;
			if (box == null || item == null)
				return;
			editingCombo = box;
			editingItem = item;
			box.SelectionChangeCommitted += EditingCombo_SelectionChangeCommitted;
		}

		private void EditingCombo_SelectionChangeCommitted(object sender, EventArgs e)
		{
			RepositoryItem item = editingItem;
			ComboBox box = editingCombo;
			if (item == null || box == null)
				return;
			item.RaiseEditValueChanged(box, EventArgs.Empty);
			RepositoryItemComboBox combo = item as RepositoryItemComboBox;
			if (combo != null)
			{
				combo.RaiseSelectedIndexChanged(box);
				combo.RaiseSelectedValueChanged(box);
			}
		}

		private void ReleaseEditingCombo()
		{
			if (editingCombo != null)
				editingCombo.SelectionChangeCommitted -= EditingCombo_SelectionChangeCommitted;
			editingCombo = null;
			editingItem = null;
		}

		private void Grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left || e.ColumnIndex < 0 || e.ColumnIndex >= shownColumns.Count)
				return;
			GridColumn c = shownColumns[e.ColumnIndex];
			if (c.OptionsColumn.AllowSort == DefaultBoolean.False || !AllowSortByHeader)
				return;
			ColumnSortOrder order = c.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
			BeginSort();
			if ((Control.ModifierKeys & Keys.Shift) == 0)
				foreach (GridColumn other in Columns)
					if (other != c)
						other.SortOrder = ColumnSortOrder.None;
			c.SortOrder = order;
			columnsDirty = true;
			EndSort();
		}

		/// <summary>Whether clicking a header sorts (GridView's OptionsCustomization.AllowSort).</summary>
		protected virtual bool AllowSortByHeader { get { return true; } }

		private void Grid_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{
			if (showing || e.Column.Index >= shownColumns.Count)
				return;
			GridColumn c = shownColumns[e.Column.Index];
			if (c.Width == e.Column.Width)
				return;
			bool wasShowing = showing;
			showing = true;
			try
			{
				c.Width = e.Column.Width;
			}
			finally
			{
				showing = wasShowing;
				columnsDirty = false;
			}
			ColumnWidthChanged?.Invoke(this, new ColumnEventArgs(c));
		}

		private int lastTopRow = -1;

		private void Grid_Scroll(object sender, ScrollEventArgs e)
		{
			int top = TopRowIndex;
			if (top != lastTopRow)
			{
				lastTopRow = top;
				TopRowChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		private void Grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			e.ThrowException = false;
			e.Cancel = true;
		}

		private void Grid_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
		{
			if (showing || movingFocus || e.RowIndex < 0 || e.RowIndex >= rows.Count)
				return;
			if (BeforeLeaveRow != null)
			{
				RowAllowEventArgs a = new RowAllowEventArgs(e.RowIndex, true);
				BeforeLeaveRow(this, a);
				if (!a.Allow)
				{
					e.Cancel = true;
					return;
				}
			}
			if (ValidateRow == null)
				return;
			ValidateRowEventArgs ve = new ValidateRowEventArgs(e.RowIndex, rows[e.RowIndex]);
			ValidateRow(this, ve);
			if (!ve.Valid)
			{
				e.Cancel = true;
				if (!string.IsNullOrEmpty(ve.ErrorText))
					MessageBox.Show(ve.ErrorText);
			}
		}

		// ---- layout ----

		public override void SaveLayoutToStream(Stream stream, OptionsLayoutBase options)
		{
			// The options are ignored, and only the view name and each column's name, field,
			// visible index, width and sort settings are written, in this stub's own small XML
			// shape. DevExpress writes a much fuller layout in its own format and follows the
			// options, so layout files from the two cannot be swapped.
			XmlWriterSettings settings = new XmlWriterSettings { Indent = true, CloseOutput = false };
			using (XmlWriter w = XmlWriter.Create(stream, settings))
			{
				w.WriteStartElement("View");
				w.WriteAttributeString("Name", Name ?? string.Empty);
				foreach (GridColumn c in Columns)
				{
					w.WriteStartElement("Column");
					w.WriteAttributeString("Name", c.Name ?? string.Empty);
					w.WriteAttributeString("FieldName", c.FieldName);
					w.WriteAttributeString("VisibleIndex", c.VisibleIndex.ToString());
					w.WriteAttributeString("Width", c.Width.ToString());
					w.WriteAttributeString("SortOrder", c.SortOrder.ToString());
					w.WriteAttributeString("SortIndex", c.SortIndex.ToString());
					w.WriteEndElement();
				}
				w.WriteEndElement();
			}
		}

		/// <summary>
		/// This stub reads only the Column elements written by the method above, finding each
		/// column by Name first and then by FieldName, and skips any entry it cannot match. A
		/// layout saved by DevExpress does not use this shape, so in general it would not restore
		/// here.
		/// </summary>
		public override void RestoreLayoutFromStream(Stream stream)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(stream);
			BeginUpdate();
			BeginSort();
			try
			{
				foreach (XmlElement e in doc.SelectNodes("/View/Column"))
				{
					string name = e.GetAttribute("Name");
					GridColumn c = (name.Length > 0 ? Columns.ColumnByName(name) : null) ?? Columns.ColumnByFieldName(e.GetAttribute("FieldName"));
					if (c == null)
						continue;
					int vi, w, si;
					ColumnSortOrder so;
					if (int.TryParse(e.GetAttribute("VisibleIndex"), out vi))
						c.VisibleIndex = vi;
					if (int.TryParse(e.GetAttribute("Width"), out w))
						c.Width = w;
					if (Enum.TryParse(e.GetAttribute("SortOrder"), out so))
						c.SortOrder = so;
					if (int.TryParse(e.GetAttribute("SortIndex"), out si) && si >= 0)
						c.SortIndex = si;
				}
			}
			finally
			{
				columnsDirty = true;
				EndSort();
				EndUpdate();
			}
		}
	}

	public delegate void RowObjectEventHandler(object sender, RowObjectEventArgs e);
}
