// Stand-in for DevExpress: DevExpress.XtraGrid.Views.Grid (GridView, its options, hit info and events) and
// DevExpress.XtraGrid.Views.Grid.ViewInfo. A GridView is the table view of a GridControl: the DataGridView shows
// its columns and rows; row styles, row clicks, hit tests and the column header menu come from it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
	/// <summary>
	/// Table view on the DataGridView. ApplyOptions copies the view options and appearances onto
	/// the grid, and OnCellStyle runs the RowStyle and RowCellStyle handlers for each cell that is
	/// styled. Handlers on the grid's cell click, cell painting and right mouse up raise RowClick,
	/// RowCellClick, CustomDrawCell and PopupMenuShowing. Hit tests map the DataGridView hit types
	/// onto GridHitTest, and the column header menu sorts, hides or best-fits its column.
	/// </summary>
	public enum GridMenuType { User, Summary, Column, Group, Row }

	public enum NewItemRowPosition { None, Top, Bottom }

	public enum GridEditingMode { Default, Inplace, EditForm, EditFormInplace }

	public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

	public class GridOptionsView
	{
		private readonly GridView view;
		private bool showIndicator = true, showColumnHeaders = true, showHorzLines = true, showVertLines = true, columnAutoWidth = true;

		internal GridOptionsView(GridView view) { this.view = view; }

		public bool ShowGroupPanel { get; set; } = true;
		public bool ShowIndicator { get { return showIndicator; } set { showIndicator = value; view.OnOptionsChanged(); } }
		public bool ShowColumnHeaders { get { return showColumnHeaders; } set { showColumnHeaders = value; view.OnOptionsChanged(); } }
		public bool ShowHorizontalLines { get { return showHorzLines; } set { showHorzLines = value; view.OnOptionsChanged(); } }
		public bool ShowHorzLines { get { return showHorzLines; } set { ShowHorizontalLines = value; } }
		public bool ShowVerticalLines { get { return showVertLines; } set { showVertLines = value; view.OnOptionsChanged(); } }
		public bool ShowVertLines { get { return showVertLines; } set { ShowVerticalLines = value; } }
		public bool ColumnAutoWidth { get { return columnAutoWidth; } set { columnAutoWidth = value; view.OnOptionsChanged(); } }
		public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
		public bool EnableAppearanceEvenRow { get; set; }
		public bool EnableAppearanceOddRow { get; set; }
		public bool ShowAutoFilterRow { get; set; }
		public bool ShowFooter { get; set; }
		public bool ShowDetailButtons { get; set; } = true;
		public bool ShowGroupExpandCollapseButtons { get; set; } = true;
		public bool RowAutoHeight { get; set; }
		public bool ColumnHeaderAutoHeight { get; set; }
		public NewItemRowPosition NewItemRowPosition { get; set; }
		public bool ShowHorzScrollBar { get; set; } = true;
	}

	public class GridOptionsBehavior : ColumnViewOptionsBehavior
	{
		internal GridOptionsBehavior(GridView view) : base(view) { }

		public bool AllowExpandCollapse { get; set; } = true;
		public bool AutoExpandAllGroups { get; set; }
		public bool KeepGroupExpandedOnSorting { get; set; } = true;
		public bool UseTabKey { get; set; } = true;
		public DefaultBoolean AllowFixedGroups { get; set; }
		public DefaultBoolean AllowAddRows { get; set; }
		public DefaultBoolean AllowDeleteRows { get; set; }
		public bool ImmediateUpdateRowPosition { get; set; } = true;
		public bool EditorShowModeMouseDown { get; set; }
		public bool SmartVertScrollBar { get; set; } = true;
		public bool AllowPartialRedrawOnScrolling { get; set; }
		public bool CopyToClipboardWithColumnHeaders { get; set; } = true;
	}

	public class GridOptionsSelection : ColumnViewOptionsSelection
	{
		internal GridOptionsSelection(GridView view) : base(view) { }

		public GridMultiSelectMode MultiSelectMode { get; set; }
		public bool ShowCheckBoxSelectorInColumnHeader { get; set; }
	}

	public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }

	public class GridOptionsCustomization
	{
		public bool AllowGroup { get; set; } = true;
		public bool AllowFilter { get; set; } = true;
		public bool AllowSort { get; set; } = true;
		public bool AllowColumnMoving { get; set; } = true;
		public bool AllowColumnResizing { get; set; } = true;
		public bool AllowQuickHideColumns { get; set; } = true;
		public bool AllowRowSizing { get; set; }
	}

	public class GridOptionsMenu
	{
		public bool EnableColumnMenu { get; set; } = true;
		public bool EnableFooterMenu { get; set; } = true;
		public bool EnableGroupPanelMenu { get; set; } = true;
		public bool ShowAutoFilterRowItem { get; set; } = true;
		public bool ShowGroupSortSummaryItems { get; set; } = true;
	}

	public class GridOptionsNavigation
	{
		public bool AutoFocusNewRow { get; set; }
		public bool AutoMoveRowFocus { get; set; } = true;
		public bool EnterMoveNextColumn { get; set; }
		public bool UseTabKey { get; set; } = true;
	}

	public class GridOptionsDetail
	{
		public bool EnableMasterViewMode { get; set; } = true;
		public bool ShowDetailTabs { get; set; } = true;
		public bool AllowZoomDetail { get; set; } = true;
	}

	public class GridViewAppearances
	{
		public AppearanceObject Row { get; } = new AppearanceObject();
		public AppearanceObject EvenRow { get; } = new AppearanceObject();
		public AppearanceObject OddRow { get; } = new AppearanceObject();
		public AppearanceObject FocusedRow { get; } = new AppearanceObject();
		public AppearanceObject FocusedCell { get; } = new AppearanceObject();
		public AppearanceObject SelectedRow { get; } = new AppearanceObject();
		public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
		public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
		public AppearanceObject GroupRow { get; } = new AppearanceObject();
		public AppearanceObject Empty { get; } = new AppearanceObject();
		public AppearanceObject FooterPanel { get; } = new AppearanceObject();
	}

	public class RowStyleEventArgs : RowEventArgs
	{
		public RowStyleEventArgs(int rowHandle, AppearanceObject appearance, bool selected) : base(rowHandle)
		{
			Appearance = appearance;
			State = selected ? GridRowCellState.Selected : GridRowCellState.Default;
		}

		public AppearanceObject Appearance { get; }
		public GridRowCellState State { get; }
		public bool HighPriority { get; set; }
	}

	public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

	public class RowCellStyleEventArgs : RowEventArgs
	{
		public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance, object cellValue) : base(rowHandle)
		{
			Column = column;
			Appearance = appearance;
			CellValue = cellValue;
		}

		public GridColumn Column { get; }
		public AppearanceObject Appearance { get; }
		public object CellValue { get; }
	}

	public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

	[Flags]
	public enum GridRowCellState { Default = 0, Focused = 1, Selected = 2, FocusedCell = 4, GridFocused = 8 }

	public class RowCellClickEventArgs : MouseEventArgs
	{
		public RowCellClickEventArgs(MouseEventArgs e, int rowHandle, GridColumn column, object cellValue)
			: base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
		{
			RowHandle = rowHandle;
			Column = column;
			CellValue = cellValue;
		}

		public int RowHandle { get; }
		public GridColumn Column { get; }
		public object CellValue { get; }
		public bool Handled { get; set; }
	}

	public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

	public class RowClickEventArgs : MouseEventArgs
	{
		public RowClickEventArgs(MouseEventArgs e, int rowHandle) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; }
		public int RowHandle { get; }
		public bool Handled { get; set; }
	}

	public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

	public class GridViewMenu : DXPopupMenu
	{
		public GridViewMenu(GridView view) { View = view; }
		public GridView View { get; }
	}

	public class GridViewColumnMenu : GridViewMenu
	{
		public GridViewColumnMenu(GridView view, GridColumn column) : base(view) { Column = column; }
		public GridColumn Column { get; }
	}

	public class PopupMenuShowingEventArgs : EventArgs
	{
		public PopupMenuShowingEventArgs(GridMenuType menuType, GridViewMenu menu, GridHitInfo hitInfo, bool allow)
		{
			MenuType = menuType;
			Menu = menu;
			HitInfo = hitInfo;
			Allow = allow;
		}

		public GridMenuType MenuType { get; }
		public GridViewMenu Menu { get; set; }
		public GridHitInfo HitInfo { get; }
		public bool Allow { get; set; }
		public Point Point { get { return HitInfo == null ? Point.Empty : HitInfo.HitPoint; } }
	}

	public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

	public class GridView : ColumnView
	{
		public GridView()
		{
			OptionsView = new GridOptionsView(this);
		}

		public GridView(GridControl grid) : this()
		{
			GridControl = grid;
		}

		public event RowStyleEventHandler RowStyle;
		public event RowCellStyleEventHandler RowCellStyle;
		public event RowCellClickEventHandler RowCellClick;
		public event RowClickEventHandler RowClick;
		public event PopupMenuShowingEventHandler PopupMenuShowing;
		public event RowEventHandler GroupRowCollapsed;
		public event RowEventHandler GroupRowExpanded;
		public event RowCellCustomDrawEventHandler CustomDrawCell;

		public GridOptionsView OptionsView { get; }
		public new GridOptionsBehavior OptionsBehavior { get { return (GridOptionsBehavior)base.OptionsBehavior; } }
		public new GridOptionsSelection OptionsSelection { get { return (GridOptionsSelection)base.OptionsSelection; } }
		public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
		public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
		public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
		public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
		public new GridViewAppearances Appearance { get; } = new GridViewAppearances();
		public GridEditingMode OptionsEditForm { get; set; }
		public int RowHeight { get; set; } = -1;
		public int IndicatorWidth { get; set; } = -1;
		public string GroupPanelText { get; set; }
		public bool ShowFindPanel { get; set; }
		public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;
		public int FixedLineWidth { get; set; } = 2;

		public event EventHandler ShowCustomizationForm;
		public event EventHandler HideCustomizationForm;

		private Form customizationForm;

		/// <summary>The window listing the hidden columns (null until shown); a double-click on a column shows it again.</summary>
		public Form CustomizationForm { get { return customizationForm; } }

		/// <summary>Writes the rows as shown (visible columns, display texts) to an .xlsx file.</summary>
		public void ExportToXlsx(string filePath)
		{
			DevExpress.Spreadsheet.Workbook book = new DevExpress.Spreadsheet.Workbook();
			DevExpress.Spreadsheet.Worksheet sheet = book.Worksheets[0];
			GridColumnReadOnlyCollection columns = VisibleColumns;
			for (int c = 0; c < columns.Count; c++)
			{
				sheet.Cells[0, c].Value = columns[c].GetCaption();
				sheet.Cells[0, c].Font.Bold = true;
			}
			for (int r = 0; r < RowCount; r++)
				for (int c = 0; c < columns.Count; c++)
				{
					object v = GetRowCellValue(r, columns[c]);
					if (v is DateTime || v is decimal || v is double || v is int || v is long || v is float || v is bool)
						sheet.Cells[r + 1, c].Value = DevExpress.Spreadsheet.CellValue.FromObject(v);
					else
						sheet.Cells[r + 1, c].Value = GetRowCellDisplayText(r, columns[c]);
				}
			book.SaveDocument(filePath, DevExpress.Spreadsheet.DocumentFormat.Xlsx);
		}

		protected override ColumnViewOptionsBehavior CreateOptionsBehavior() { return new GridOptionsBehavior(this); }
		protected override ColumnViewOptionsSelection CreateOptionsSelection() { return new GridOptionsSelection(this); }

		protected override bool AllowSortByHeader { get { return OptionsCustomization.AllowSort; } }

		/// <summary>
		/// Empty in this stub, as rows are never grouped, whereas DevExpress expands or collapses
		/// all group rows.
		/// </summary>
		public override void ExpandAllGroups() { }
		public override void CollapseAllGroups() { }

		public void ShowCustomization()
		{
			if (customizationForm != null && !customizationForm.IsDisposed)
			{
				customizationForm.Activate();
				return;
			}
			ListBox list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
			foreach (GridColumn c in Columns)
				if (!c.Visible && c.OptionsColumn.ShowInCustomizationForm)
					list.Items.Add(c);
			list.DoubleClick += (s, e) =>
			{
				GridColumn c = list.SelectedItem as GridColumn;
				if (c == null)
					return;
				c.Visible = true;
				list.Items.Remove(c);
			};
			customizationForm = new Form { Text = GridLocalizer.Active.GetLocalizedString(GridStringId.CustomizationCaption), Size = new Size(220, 300), FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual };
			customizationForm.Controls.Add(list);
			if (Grid != null)
				customizationForm.Location = Grid.PointToScreen(new Point(Grid.Width - 230, 10));
			customizationForm.FormClosed += (s, e) => HideCustomizationForm?.Invoke(this, EventArgs.Empty);
			ShowCustomizationForm?.Invoke(this, EventArgs.Empty);
			customizationForm.Show(Grid?.FindForm());
		}

		public void HideCustomization()
		{
			customizationForm?.Close();
			customizationForm = null;
		}

		public GridHitInfo CalcHitInfo(Point pt)
		{
			GridHitInfo info = new GridHitInfo { HitPoint = pt, View = this };
			if (Grid == null)
				return info;
			DataGridView.HitTestInfo ht = Grid.HitTest(pt.X, pt.Y);
			GridColumn column = ht.ColumnIndex >= 0 && ht.ColumnIndex < Grid.Columns.Count ? Grid.Columns[ht.ColumnIndex].Tag as GridColumn : null;
			switch (ht.Type)
			{
				case DataGridViewHitTestType.Cell:
					info.HitTest = GridHitTest.RowCell;
					info.RowHandle = ht.RowIndex;
					info.Column = column;
					break;
				case DataGridViewHitTestType.ColumnHeader:
					info.HitTest = GridHitTest.Column;
					info.Column = column;
					break;
				case DataGridViewHitTestType.RowHeader:
					info.HitTest = GridHitTest.RowIndicator;
					info.RowHandle = ht.RowIndex;
					break;
				case DataGridViewHitTestType.TopLeftHeader:
					info.HitTest = GridHitTest.ColumnPanel;
					break;
				case DataGridViewHitTestType.HorizontalScrollBar:
					info.HitTest = GridHitTest.HScrollBar;
					break;
				case DataGridViewHitTestType.VerticalScrollBar:
					info.HitTest = GridHitTest.VScrollBar;
					break;
				default:
					info.HitTest = GridHitTest.EmptyRow;
					break;
			}
			return info;
		}

		public GridHitInfo CalcHitInfo(int x, int y)
		{
			return CalcHitInfo(new Point(x, y));
		}

		protected override void ApplyOptions()
		{
			base.ApplyOptions();
			if (Grid == null)
				return;
			Grid.RowHeadersVisible = OptionsView.ShowIndicator;
			Grid.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
			Grid.CellBorderStyle = OptionsView.ShowHorizontalLines && OptionsView.ShowVerticalLines ? DataGridViewCellBorderStyle.Single
				: OptionsView.ShowHorizontalLines ? DataGridViewCellBorderStyle.SingleHorizontal
				: OptionsView.ShowVerticalLines ? DataGridViewCellBorderStyle.SingleVertical : DataGridViewCellBorderStyle.None;
			Grid.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
			if (OptionsView.ColumnAutoWidth)
				foreach (DataGridViewColumn c in Grid.Columns)
				{
					GridColumn gc = c.Tag as GridColumn;
					c.FillWeight = Math.Max(1, gc == null ? 100 : gc.Width);
					if (gc != null && gc.OptionsColumn.FixedWidth)
						c.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
				}
			Grid.AllowUserToResizeColumns = OptionsCustomization.AllowColumnResizing;
			Grid.AllowUserToOrderColumns = false;
			Grid.StandardTab = !OptionsBehavior.UseTabKey;
			if (RowHeight > 0)
				Grid.RowTemplate.Height = RowHeight;
			Appearance.Row.ApplyTo(Grid.DefaultCellStyle);
			Appearance.HeaderPanel.ApplyTo(Grid.ColumnHeadersDefaultCellStyle);
			if (OptionsView.EnableAppearanceOddRow)
				Appearance.OddRow.ApplyTo(Grid.AlternatingRowsDefaultCellStyle);
			if (Appearance.FocusedRow.Options.UseBackColor)
				Grid.DefaultCellStyle.SelectionBackColor = Appearance.FocusedRow.BackColor;
			if (Appearance.FocusedRow.Options.UseForeColor)
				Grid.DefaultCellStyle.SelectionForeColor = Appearance.FocusedRow.ForeColor;
		}

		protected override void OnCellStyle(int rowHandle, GridColumn column, DataGridViewCellStyle style)
		{
			if (RowStyle != null)
			{
				AppearanceObject a = new AppearanceObject();
				RowStyle(this, new RowStyleEventArgs(rowHandle, a, IsRowSelected(rowHandle)));
				a.ApplyTo(style);
				if (a.Options.UseBackColor && !a.BackColor.IsEmpty && IsRowSelected(rowHandle) && OptionsSelection.EnableAppearanceFocusedRow == false)
					style.SelectionBackColor = a.BackColor;
			}
			if (RowCellStyle != null)
			{
				AppearanceObject a = new AppearanceObject();
				RowCellStyle(this, new RowCellStyleEventArgs(rowHandle, column, a, GetRowCellValue(rowHandle, column)));
				a.ApplyTo(style);
			}
		}

		protected override void OnAttached()
		{
			base.OnAttached();
			Grid.CellMouseClick += Grid_CellMouseClick;
			Grid.MouseUp += Grid_MouseUpForMenu;
			Grid.CellPainting += Grid_CellPainting;
		}

		protected override void OnDetaching()
		{
			Grid.CellMouseClick -= Grid_CellMouseClick;
			Grid.MouseUp -= Grid_MouseUpForMenu;
			Grid.CellPainting -= Grid_CellPainting;
			base.OnDetaching();
		}

		private void Grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			if (CustomDrawCell == null || e.RowIndex < 0 || e.ColumnIndex < 0)
				return;
			GridColumn column = Grid.Columns[e.ColumnIndex].Tag as GridColumn;
			if (column == null)
				return;
			AppearanceObject a = new AppearanceObject();
			RowCellCustomDrawEventArgs args = new RowCellCustomDrawEventArgs(e.RowIndex, column, e.Value, Convert.ToString(e.FormattedValue), a, e.Graphics, e.CellBounds);
			CustomDrawCell(this, args);
			if (args.Handled)
			{
				e.Handled = true;
				return;
			}
			a.ApplyTo(e.CellStyle);
			if (args.DisplayText != Convert.ToString(e.FormattedValue))
			{
				e.PaintBackground(e.CellBounds, (e.State & DataGridViewElementStates.Selected) != 0);
				Color fore = (e.State & DataGridViewElementStates.Selected) != 0 ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor;
				TextRenderer.DrawText(e.Graphics, args.DisplayText, e.CellStyle.Font, e.CellBounds, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
				e.Handled = true;
			}
		}

		private void Grid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.RowIndex < 0)
				return;
			Rectangle r = e.ColumnIndex >= 0 ? Grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false) : Grid.GetRowDisplayRectangle(e.RowIndex, false);
			MouseEventArgs me = new MouseEventArgs(e.Button, e.Clicks, r.X + e.X, r.Y + e.Y, e.Delta);
			RowClick?.Invoke(this, new RowClickEventArgs(me, e.RowIndex));
			if (e.ColumnIndex >= 0)
			{
				GridColumn column = Grid.Columns[e.ColumnIndex].Tag as GridColumn;
				RowCellClick?.Invoke(this, new RowCellClickEventArgs(me, e.RowIndex, column, GetRowCellValue(e.RowIndex, column)));
			}
		}

		private void Grid_MouseUpForMenu(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right)
				return;
			GridHitInfo hit = CalcHitInfo(e.Location);
			GridViewMenu menu = null;
			GridMenuType type = GridMenuType.User;
			if (hit.HitTest == GridHitTest.Column && hit.Column != null && OptionsMenu.EnableColumnMenu)
			{
				type = GridMenuType.Column;
				menu = CreateColumnMenu(hit.Column);
			}
			else if (hit.InRow)
				type = GridMenuType.Row;
			if (hit.InRow && hit.RowHandle != FocusedRowHandle)
				FocusedRowHandle = hit.RowHandle;
			PopupMenuShowingEventArgs args = new PopupMenuShowingEventArgs(type, menu, hit, true);
			PopupMenuShowing?.Invoke(this, args);
			if (args.Allow && args.Menu != null)
				args.Menu.ShowPopup(Grid, e.Location);
		}

		/// <summary>
		/// Offers only sort, hide and best fit items, whereas the DevExpress column menu also has
		/// items such as grouping and the column chooser.
		/// </summary>
		private GridViewMenu CreateColumnMenu(GridColumn column)
		{
			GridViewColumnMenu menu = new GridViewColumnMenu(this, column);
			bool sortable = column.OptionsColumn.AllowSort != DefaultBoolean.False && OptionsCustomization.AllowSort;
			if (sortable)
			{
				menu.Items.Add(new DXMenuItem(GridLocalizer.Active.GetLocalizedString(GridStringId.MenuColumnSortAscending), (s, e) => SortBy(column, ColumnSortOrder.Ascending)) { Tag = GridStringId.MenuColumnSortAscending });
				menu.Items.Add(new DXMenuItem(GridLocalizer.Active.GetLocalizedString(GridStringId.MenuColumnSortDescending), (s, e) => SortBy(column, ColumnSortOrder.Descending)) { Tag = GridStringId.MenuColumnSortDescending });
				menu.Items.Add(new DXMenuItem(GridLocalizer.Active.GetLocalizedString(GridStringId.MenuColumnClearSorting), (s, e) => SortBy(column, ColumnSortOrder.None)) { Tag = GridStringId.MenuColumnClearSorting });
			}
			if (OptionsCustomization.AllowQuickHideColumns && column.OptionsColumn.AllowShowHide)
				menu.Items.Add(new DXMenuItem(GridLocalizer.Active.GetLocalizedString(GridStringId.MenuColumnRemoveColumn), (s, e) => column.Visible = false) { Tag = GridStringId.MenuColumnRemoveColumn, BeginGroup = true });
			menu.Items.Add(new DXMenuItem(GridLocalizer.Active.GetLocalizedString(GridStringId.MenuColumnBestFit), (s, e) => column.BestFit()) { Tag = GridStringId.MenuColumnBestFit });
			return menu;
		}

		private void SortBy(GridColumn column, ColumnSortOrder order)
		{
			BeginSort();
			foreach (GridColumn c in Columns)
				if (c != column)
					c.SortOrder = ColumnSortOrder.None;
			column.SortOrder = order;
			EndSort();
		}

		internal void RaiseGroupRowCollapsed(int rowHandle) { GroupRowCollapsed?.Invoke(this, new RowEventArgs(rowHandle)); }
		internal void RaiseGroupRowExpanded(int rowHandle) { GroupRowExpanded?.Invoke(this, new RowEventArgs(rowHandle)); }
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public enum GridHitTest { None, Column, ColumnEdge, ColumnFilterButton, ColumnPanel, ColumnButton, GroupPanel, GroupPanelColumn, RowIndicator, Row, RowCell, RowEdge, RowGroupButton, RowDetail, EmptyRow, Footer, VScrollBar, HScrollBar, FilterPanel }

	public class GridHitInfo
	{
		public GridHitTest HitTest { get; set; }
		public int RowHandle { get; set; } = GridControl.InvalidRowHandle;
		public DevExpress.XtraGrid.Columns.GridColumn Column { get; set; }
		public Point HitPoint { get; set; }
		public GridView View { get; set; }

		public bool InRow { get { return HitTest == GridHitTest.Row || HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator; } }
		public bool InRowCell { get { return HitTest == GridHitTest.RowCell; } }
		public bool InColumn { get { return HitTest == GridHitTest.Column; } }
		public bool InColumnPanel { get { return HitTest == GridHitTest.Column || HitTest == GridHitTest.ColumnPanel; } }
		public bool InGroupPanel { get { return HitTest == GridHitTest.GroupPanel; } }
		/// <summary>
		/// Always false here, as the stub shows no group rows, whereas DevExpress gives true for a
		/// hit on a group row.
		/// </summary>
		public bool InGroupRow { get { return false; } }
		public bool IsValid { get { return HitTest != GridHitTest.None; } }
	}
}
