// Stand-in for DevExpress: the event arguments and enumerations of DevExpress.XtraGrid.Views.Base and
// DevExpress.XtraGrid that the project's grid handlers take.
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid
{
	public enum ColumnSortMode { Default, Value, DisplayText, Custom }

	public enum FormatConditionEnum { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }


	/// <summary>A conditional appearance: rows/cells whose value meets the condition take the appearance.</summary>
	public class StyleFormatCondition
	{
		public StyleFormatCondition() { }

		public StyleFormatCondition(FormatConditionEnum condition, GridColumn column, object tag, object val1)
		{
			Condition = condition;
			Column = column;
			Tag = tag;
			Value1 = val1;
		}

		public StyleFormatCondition(FormatConditionEnum condition, GridColumn column, object tag, object val1, object val2, bool applyToRow) : this(condition, column, tag, val1)
		{
			Value2 = val2;
			ApplyToRow = applyToRow;
		}

		public FormatConditionEnum Condition { get; set; }
		public GridColumn Column { get; set; }
		public object Tag { get; set; }
		public object Value1 { get; set; }
		public object Value2 { get; set; }
		public bool ApplyToRow { get; set; }
		public bool Enabled { get; set; } = true;
		public string Expression { get; set; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();

		internal bool Matches(object value)
		{
			int c1 = Compare(value, Value1), c2 = Compare(value, Value2);
			switch (Condition)
			{
				case FormatConditionEnum.Equal: return Equals(Normalize(value), Normalize(Value1));
				case FormatConditionEnum.NotEqual: return !Equals(Normalize(value), Normalize(Value1));
				case FormatConditionEnum.Less: return c1 < 0;
				case FormatConditionEnum.LessOrEqual: return c1 <= 0;
				case FormatConditionEnum.Greater: return c1 > 0 && c1 != int.MaxValue;
				case FormatConditionEnum.GreaterOrEqual: return c1 >= 0 && c1 != int.MaxValue;
				case FormatConditionEnum.Between: return c1 > 0 && c1 != int.MaxValue && c2 < 0;
				case FormatConditionEnum.NotBetween: return c1 <= 0 || c2 >= 0;
				// Expression falls through to here, so the Expression text is never evaluated and
				// such a condition never matches in this stub. DevExpress evaluates the expression
				// against the row.
				default: return false;
			}
		}

		private static object Normalize(object v)
		{
			if (v == null || v is DBNull)
				return null;
			if (v is IConvertible && !(v is string) && !(v is bool) && !(v is DateTime))
			{
				try { return Convert.ToDecimal(v); } catch (Exception) { }
			}
			return v;
		}

		private static int Compare(object a, object b)
		{
			a = Normalize(a);
			b = Normalize(b);
			if (a == null || b == null)
				return int.MaxValue;
			try
			{
				return System.Collections.Comparer.Default.Compare(a, b);
			}
			catch (ArgumentException)
			{
				return int.MaxValue;
			}
		}
	}

	public class FormatConditionCollection : System.Collections.Generic.List<StyleFormatCondition>
	{
		public void AddRange(StyleFormatCondition[] conditions) { base.AddRange(conditions); }
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public enum ShowFilterPanelMode { Default, ShowAlways, Never }

	public enum ScrollVisibility { Never, Horizontal, Vertical, Both, Auto }

	public enum RowVisibleState { Visible, Partially, Hidden }

	public enum NewItemRowPosition { None, Top, Bottom }

	/// <summary>Names the cell a tooltip is shown for (the tooltip's object).</summary>
	public class CellToolTipInfo
	{
		public CellToolTipInfo(int rowHandle, DevExpress.XtraGrid.Columns.GridColumn column, string cellName)
		{
			RowHandle = rowHandle;
			Column = column;
			CellName = cellName;
		}

		public int RowHandle { get; }
		public DevExpress.XtraGrid.Columns.GridColumn Column { get; }
		public string CellName { get; }
	}

	public class RowEventArgs : EventArgs
	{
		public RowEventArgs(int rowHandle) { RowHandle = rowHandle; }
		public int RowHandle { get; }
	}

	public delegate void RowEventHandler(object sender, RowEventArgs e);

	public class RowAllowEventArgs : RowEventArgs
	{
		public RowAllowEventArgs(int rowHandle, bool allow) : base(rowHandle) { Allow = allow; }
		public bool Allow { get; set; }
	}

	public delegate void RowAllowEventHandler(object sender, RowAllowEventArgs e);

	public class RowObjectEventArgs : RowEventArgs
	{
		public RowObjectEventArgs(int rowHandle, object row) : base(rowHandle) { Row = row; }
		public object Row { get; }
	}

	public class FocusedRowChangedEventArgs : EventArgs
	{
		public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
		{
			PrevFocusedRowHandle = prevFocusedRowHandle;
			FocusedRowHandle = focusedRowHandle;
		}

		public int PrevFocusedRowHandle { get; }
		public int FocusedRowHandle { get; }
	}

	public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

	public class FocusedColumnChangedEventArgs : EventArgs
	{
		public FocusedColumnChangedEventArgs(GridColumn prevFocusedColumn, GridColumn focusedColumn)
		{
			PrevFocusedColumn = prevFocusedColumn;
			FocusedColumn = focusedColumn;
		}

		public GridColumn PrevFocusedColumn { get; }
		public GridColumn FocusedColumn { get; }
	}

	public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);

	public class CellValueChangedEventArgs : EventArgs
	{
		public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
		{
			RowHandle = rowHandle;
			Column = column;
			Value = value;
		}

		public int RowHandle { get; }
		public GridColumn Column { get; }
		public object Value { get; }
	}

	public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

	public class ColumnEventArgs : EventArgs
	{
		public ColumnEventArgs(GridColumn column) { Column = column; }
		public GridColumn Column { get; }
	}

	public delegate void ColumnEventHandler(object sender, ColumnEventArgs e);

	public class CustomColumnDisplayTextEventArgs : EventArgs
	{
		public CustomColumnDisplayTextEventArgs(int listSourceRowIndex, GridColumn column, object value, string displayText, int rowHandle)
		{
			ListSourceRowIndex = listSourceRowIndex;
			Column = column;
			Value = value;
			DisplayText = displayText;
			RowHandle = rowHandle;
		}

		public int ListSourceRowIndex { get; }
		public int GroupRowHandle { get { return RowHandle; } }
		public int RowHandle { get; }
		public GridColumn Column { get; }
		public object Value { get; }
		public string DisplayText { get; set; }
		/// <summary>
		/// In this stub this is always false, and GroupRowHandle above simply mirrors RowHandle.
		/// DevExpress gives true when the text is asked for a group row.
		/// </summary>
		public bool IsForGroupRow { get { return false; } }
	}

	public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

	public class CustomColumnSortEventArgs : EventArgs
	{
		public CustomColumnSortEventArgs(GridColumn column, object value1, object value2, ColumnSortOrder sortOrder, int listSourceRowIndex1, int listSourceRowIndex2)
		{
			Column = column;
			Value1 = value1;
			Value2 = value2;
			SortOrder = sortOrder;
			ListSourceRowIndex1 = listSourceRowIndex1;
			ListSourceRowIndex2 = listSourceRowIndex2;
		}

		public GridColumn Column { get; }
		public object Value1 { get; }
		public object Value2 { get; }
		public ColumnSortOrder SortOrder { get; }
		public int ListSourceRowIndex1 { get; }
		public int ListSourceRowIndex2 { get; }
		public int Result { get; set; }
		public bool Handled { get; set; }
		public object RowObject1 { get; internal set; }
		public object RowObject2 { get; internal set; }
	}

	public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

	public class CustomColumnDataEventArgs : EventArgs
	{
		public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object value, bool isGetAction)
		{
			Column = column;
			ListSourceRowIndex = listSourceRowIndex;
			Value = value;
			IsGetData = isGetAction;
		}

		public GridColumn Column { get; }
		public int ListSourceRowIndex { get; }
		public object Value { get; set; }
		public bool IsGetData { get; }
		public bool IsSetData { get { return !IsGetData; } }
		public object Row { get; internal set; }
	}

	public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

	public class RowCellCustomDrawEventArgs : EventArgs
	{
		public RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, object cellValue, string displayText, AppearanceObject appearance, Graphics graphics, Rectangle bounds)
		{
			RowHandle = rowHandle;
			Column = column;
			CellValue = cellValue;
			DisplayText = displayText;
			Appearance = appearance;
			Graphics = graphics;
			Bounds = bounds;
		}

		public int RowHandle { get; }
		public GridColumn Column { get; }
		public object CellValue { get; }
		public string DisplayText { get; set; }
		public AppearanceObject Appearance { get; }
		public Graphics Graphics { get; }
		public Rectangle Bounds { get; }
		public bool Handled { get; set; }
	}

	public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

	public class ValidateRowEventArgs : RowObjectEventArgs
	{
		public ValidateRowEventArgs(int rowHandle, object row) : base(rowHandle, row) { }
		public bool Valid { get; set; } = true;
		public string ErrorText { get; set; }
	}

	public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);

	public class InitNewRowEventArgs : RowEventArgs
	{
		public InitNewRowEventArgs(int rowHandle) : base(rowHandle) { }
	}

	public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);

	public class BaseContainerValidateEditorEventArgs : EventArgs
	{
		public BaseContainerValidateEditorEventArgs(object value) { Value = value; }
		public object Value { get; set; }
		public bool Valid { get; set; } = true;
		public string ErrorText { get; set; }
	}

	public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);

	/// <summary>Where a dragged column header would go: its new visible index; Valid = false refuses it.</summary>
	public class PositionInfo
	{
		public int Index { get; set; }
		public bool Valid { get; set; } = true;
	}

	public class DragObjectOverEventArgs : EventArgs
	{
		public DragObjectOverEventArgs(object dragObject, PositionInfo dropInfo) { DragObject = dragObject; DropInfo = dropInfo; }
		public object DragObject { get; }
		public PositionInfo DropInfo { get; }
	}

	public delegate void DragObjectOverEventHandler(object sender, DragObjectOverEventArgs e);

	public class DragObjectDropEventArgs : EventArgs
	{
		public DragObjectDropEventArgs(object dragObject, PositionInfo dropInfo) { DragObject = dragObject; DropInfo = dropInfo; }
		public object DragObject { get; }
		public PositionInfo DropInfo { get; }
	}

	public delegate void DragObjectDropEventHandler(object sender, DragObjectDropEventArgs e);
}
