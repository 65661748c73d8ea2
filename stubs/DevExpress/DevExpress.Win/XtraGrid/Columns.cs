// Stand-in for DevExpress: DevExpress.XtraGrid.Columns (GridColumn, its options and collection, sort infos,
// LayoutViewColumn). A column holds what the forms set; its view shows it as a DataGridView column.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout;

namespace DevExpress.XtraGrid.Columns
{
	/// <summary>
	/// Column, option, sort-info and summary classes of the grid. Setting a column's field,
	/// caption, width, visibility, editor, format, appearance or edit options calls Changed, which
	/// reaches the view through the column's collection. Visible and VisibleIndex keep each other
	/// in step, and so do SortOrder and SortIndex. A column that is newly shown or sorted gets the
	/// next free index in its collection, and the sort info collection sets or clears the sort of
	/// its columns as entries come and go.
	/// </summary>
	public enum FixedStyle { None, Left, Right }

	public class OptionsColumn
	{
		private readonly GridColumn owner;
		private bool allowEdit = true, readOnly, allowFocus = true, allowSize = true, fixedWidth;
		private DefaultBoolean allowSort = DefaultBoolean.Default;

		internal OptionsColumn(GridColumn owner) { this.owner = owner; }

		public bool AllowEdit { get { return allowEdit; } set { allowEdit = value; owner.Changed(); } }
		public bool ReadOnly { get { return readOnly; } set { readOnly = value; owner.Changed(); } }
		public bool AllowFocus { get { return allowFocus; } set { allowFocus = value; owner.Changed(); } }
		public DefaultBoolean AllowSort { get { return allowSort; } set { allowSort = value; owner.Changed(); } }
		public bool AllowSize { get { return allowSize; } set { allowSize = value; owner.Changed(); } }
		public bool FixedWidth { get { return fixedWidth; } set { fixedWidth = value; owner.Changed(); } }
		public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;
		public bool AllowMove { get; set; } = true;
		public bool AllowShowHide { get; set; } = true;
		public bool ShowCaption { get; set; } = true;
		public bool ShowInCustomizationForm { get; set; } = true;
		public bool ShowInExpressionEditor { get; set; } = true;
		public bool AllowIncrementalSearch { get; set; } = true;
		public bool AllowMerge { get; set; } = true;
		public bool TabStop { get; set; } = true;
		public bool Printable { get; set; } = true;
	}

	public class OptionsColumnFilter
	{
		public bool AllowFilter { get; set; } = true;
		public bool AllowAutoFilter { get; set; } = true;
		public bool ImmediateUpdateAutoFilter { get; set; } = true;
	}

	public class GridColumn : Component
	{
		private string fieldName = string.Empty, caption = string.Empty;
		private bool visible;
		private int visibleIndex = -1, width = 75, sortIndex = -1, groupIndex = -1;
		private ColumnSortOrder sortOrder = ColumnSortOrder.None;
		private RepositoryItem columnEdit;

		public GridColumn()
		{
			OptionsColumn = new OptionsColumn(this);
			DisplayFormat.Changed += (s, e) => Changed();
			AppearanceCell.Changed += (s, e) => Changed();
			AppearanceHeader.Changed += (s, e) => Changed();
		}

		internal GridColumnCollection Collection { get; set; }

		public ColumnView View { get { return Collection == null ? null : Collection.View; } }

		public string Name { get; set; } = string.Empty;

		public string FieldName
		{
			get { return fieldName; }
			set { fieldName = value ?? string.Empty; Changed(); }
		}

		public string Caption
		{
			get { return caption; }
			set { caption = value ?? string.Empty; Changed(); }
		}

		/// <summary>The caption shown in the header (the field name when no caption is set).</summary>
		public string GetCaption()
		{
			return caption.Length > 0 ? caption : fieldName;
		}

		public string CustomizationCaption { get; set; }

		public bool Visible
		{
			get { return visible; }
			set
			{
				if (visible == value)
					return;
				visible = value;
				if (value && visibleIndex < 0)
					visibleIndex = Collection == null ? 0 : Collection.NextVisibleIndex(this);
				if (!value)
					visibleIndex = -1;
				Changed();
			}
		}

		public int VisibleIndex
		{
			get { return visibleIndex; }
			set
			{
				visibleIndex = value;
				visible = value >= 0;
				Changed();
			}
		}

		public int AbsoluteIndex { get { return Collection == null ? -1 : Collection.IndexOf(this); } }

		public int Width { get { return width; } set { width = value; Changed(); } }
		public int MinWidth { get; set; } = 20;
		public int MaxWidth { get; set; }
		public FixedStyle Fixed { get; set; }
		public object Tag { get; set; }
		public string ToolTip { get; set; }

		public ColumnSortOrder SortOrder
		{
			get { return sortOrder; }
			set
			{
				sortOrder = value;
				if (value == ColumnSortOrder.None)
					sortIndex = -1;
				else if (sortIndex < 0)
					sortIndex = Collection == null ? 0 : Collection.NextSortIndex(this);
				SortChanged();
			}
		}

		public int SortIndex
		{
			get { return sortIndex; }
			set
			{
				sortIndex = value;
				if (value < 0)
					sortOrder = ColumnSortOrder.None;
				else if (sortOrder == ColumnSortOrder.None)
					sortOrder = ColumnSortOrder.Ascending;
				SortChanged();
			}
		}

		public ColumnSortMode SortMode { get; set; } = ColumnSortMode.Default;

		/// <summary>Kept; the stand-in shows rows ungrouped.</summary>
		public int GroupIndex { get { return groupIndex; } set { groupIndex = value; } }

		public UnboundColumnType UnboundType { get; set; } = UnboundColumnType.Bound;
		public string UnboundExpression { get; set; }

		public RepositoryItem ColumnEdit
		{
			get { return columnEdit; }
			set { columnEdit = value; Changed(); }
		}

		/// <summary>
		/// Gives only what ColumnEdit holds, so it is null when no editor is set, unlike
		/// DevExpress, where the default editor for the column's type is returned.
		/// </summary>
		public RepositoryItem RealColumnEdit { get { return columnEdit; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public FormatInfo DisplayFormat { get; } = new FormatInfo();
		public FormatInfo GroupFormat { get; } = new FormatInfo();
		public OptionsColumn OptionsColumn { get; }
		public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
		public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
		public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
		public GridColumnSummaryItemCollection Summary { get; } = new GridColumnSummaryItemCollection();
		public GridSummaryItem SummaryItem { get; } = new GridSummaryItem();

		/// <summary>The type of the column's values: the bound property's type, or the unbound type.</summary>
		public Type ColumnType
		{
			get
			{
				switch (UnboundType)
				{
					case UnboundColumnType.Boolean: return typeof(bool);
					case UnboundColumnType.DateTime: return typeof(DateTime);
					case UnboundColumnType.Decimal: return typeof(decimal);
					case UnboundColumnType.Integer: return typeof(int);
					case UnboundColumnType.String: return typeof(string);
					case UnboundColumnType.Object: return typeof(object);
				}
				PropertyDescriptor pd = View == null ? null : View.GetProperty(fieldName);
				return pd == null ? typeof(object) : pd.PropertyType;
			}
		}

		public bool IsUnbound { get { return UnboundType != UnboundColumnType.Bound; } }

		public void BestFit()
		{
			View?.BestFitColumn(this);
		}

		internal void Changed()
		{
			View?.OnColumnChanged(this);
		}

		private void SortChanged()
		{
			View?.OnColumnSortChanged(this);
		}

		public override string ToString()
		{
			return GetCaption();
		}
	}

	public class GridColumnCollection : CollectionBase, IEnumerable<GridColumn>
	{
		public GridColumnCollection(ColumnView view)
		{
			View = view;
		}

		public ColumnView View { get; }

		public event CollectionChangeEventHandler CollectionChanged;

		public GridColumn this[int index] { get { return (GridColumn)List[index]; } }

		public GridColumn this[string fieldName] { get { return ColumnByFieldName(fieldName); } }

		public GridColumn Add()
		{
			GridColumn c = View != null ? View.CreateColumn() : new GridColumn();
			Add(c);
			return c;
		}

		public void Add(GridColumn column)
		{
			if (!List.Contains(column))
				List.Add(column);
		}

		public GridColumn AddField(string fieldName)
		{
			GridColumn c = Add();
			c.FieldName = fieldName;
			return c;
		}

		public GridColumn AddVisible(string fieldName)
		{
			GridColumn c = AddField(fieldName);
			c.Visible = true;
			return c;
		}

		public GridColumn AddVisible(string fieldName, string caption)
		{
			GridColumn c = AddVisible(fieldName);
			c.Caption = caption;
			return c;
		}

		public void AddRange(GridColumn[] columns)
		{
			foreach (GridColumn c in columns)
				Add(c);
		}

		public void Insert(int index, GridColumn column) { List.Insert(index, column); }
		public void Remove(GridColumn column) { List.Remove(column); }
		public int IndexOf(GridColumn column) { return List.IndexOf(column); }
		public bool Contains(GridColumn column) { return List.Contains(column); }

		public GridColumn ColumnByFieldName(string fieldName)
		{
			foreach (GridColumn c in List)
				if (c.FieldName == fieldName)
					return c;
			return null;
		}

		public GridColumn ColumnByName(string name)
		{
			foreach (GridColumn c in List)
				if (c.Name == name)
					return c;
			return null;
		}

		internal int NextVisibleIndex(GridColumn except)
		{
			int max = -1;
			foreach (GridColumn c in List)
				if (c != except && c.VisibleIndex > max)
					max = c.VisibleIndex;
			return max + 1;
		}

		internal int NextSortIndex(GridColumn except)
		{
			int max = -1;
			foreach (GridColumn c in List)
				if (c != except && c.SortIndex > max)
					max = c.SortIndex;
			return max + 1;
		}

		protected override void OnInsertComplete(int index, object value)
		{
			GridColumn c = (GridColumn)value;
			c.Collection = this;
			Raise(CollectionChangeAction.Add, c);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((GridColumn)value).Collection = null;
			Raise(CollectionChangeAction.Remove, value);
		}

		protected override void OnClear()
		{
			foreach (GridColumn c in List)
				c.Collection = null;
		}

		protected override void OnClearComplete()
		{
			Raise(CollectionChangeAction.Refresh, null);
		}

		private void Raise(CollectionChangeAction action, object element)
		{
			CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(action, element));
			View?.OnColumnsChanged();
		}

		IEnumerator<GridColumn> IEnumerable<GridColumn>.GetEnumerator()
		{
			foreach (GridColumn c in List)
				yield return c;
		}
	}

	/// <summary>
	/// A plain List in this stub, so callers can change it, unlike the read-only collection of
	/// DevExpress.
	/// </summary>
	public class GridColumnReadOnlyCollection : List<GridColumn>
	{
		public GridColumnReadOnlyCollection(IEnumerable<GridColumn> columns) : base(columns) { }
	}

	public class GridColumnSortInfo
	{
		public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
		{
			Column = column;
			SortOrder = sortOrder;
		}

		public GridColumn Column { get; }
		public ColumnSortOrder SortOrder { get; }
	}

	public class GridColumnSortInfoCollection : CollectionBase
	{
		private readonly ColumnView view;

		public GridColumnSortInfoCollection(ColumnView view)
		{
			this.view = view;
		}

		public GridColumnSortInfo this[int index] { get { return (GridColumnSortInfo)List[index]; } }

		public void Add(GridColumnSortInfo info) { List.Add(info); }

		public GridColumnSortInfo Add(GridColumn column, ColumnSortOrder order)
		{
			GridColumnSortInfo info = new GridColumnSortInfo(column, order);
			List.Add(info);
			return info;
		}

		public void AddRange(GridColumnSortInfo[] infos)
		{
			view?.BeginSort();
			try
			{
				foreach (GridColumnSortInfo i in infos)
					List.Add(i);
			}
			finally
			{
				view?.EndSort();
			}
		}

		/// <summary>Replaces the sorting and grouping with the given columns; the first groupCount ones group.</summary>
		public void ClearAndAddRange(GridColumnSortInfo[] infos, int groupCount = 0)
		{
			// groupCount is ignored in this stub and no entry sets GroupIndex, so nothing is
			// grouped, unlike DevExpress, which groups by the first groupCount columns.
			view?.BeginSort();
			try
			{
				List.Clear();
				foreach (GridColumnSortInfo i in infos)
					List.Add(i);
			}
			finally
			{
				view?.EndSort();
			}
		}

		/// <summary>Removes all sorting of the view.</summary>
		public void ClearSorting()
		{
			view?.BeginSort();
			try
			{
				List.Clear();
				if (view != null)
					foreach (GridColumn c in view.Columns)
						c.SortOrder = ColumnSortOrder.None;
			}
			finally
			{
				view?.EndSort();
			}
		}

		protected override void OnInsertComplete(int index, object value)
		{
			GridColumnSortInfo info = (GridColumnSortInfo)value;
			if (info.Column != null)
			{
				info.Column.SortOrder = info.SortOrder;
				info.Column.SortIndex = index;
			}
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			GridColumnSortInfo info = (GridColumnSortInfo)value;
			if (info.Column != null)
				info.Column.SortOrder = ColumnSortOrder.None;
		}

		protected override void OnClear()
		{
			foreach (GridColumnSortInfo info in List)
				if (info.Column != null)
					info.Column.SortOrder = ColumnSortOrder.None;
		}
	}

	public class GridSummaryItem
	{
		public SummaryItemType SummaryType { get; set; }
		public string FieldName { get; set; }
		public string DisplayFormat { get; set; }
		public object Tag { get; set; }
	}

	public class GridColumnSummaryItem : GridSummaryItem
	{
		public GridColumnSummaryItem() { }

		public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
		{
			SummaryType = summaryType;
			FieldName = fieldName;
			DisplayFormat = displayFormat;
		}
	}

	public class GridColumnSummaryItemCollection : List<GridColumnSummaryItem>
	{
		public void AddRange(GridColumnSummaryItem[] items) { base.AddRange(items); }
	}

	public class LayoutViewColumn : GridColumn
	{
		public LayoutViewField LayoutViewField { get; set; }
		public OptionsLayoutField OptionsField { get; } = new OptionsLayoutField();
	}

	public class OptionsLayoutField
	{
		public bool SortFilterButtonShowMode { get; set; }
		public DevExpress.XtraGrid.Views.Layout.FilterButtonShowMode FilterButtonShowMode { get; set; }
		public DefaultBoolean AllowHotTrack { get; set; }
	}
}
