/*
 * Extension helpers that lead from a grid-related WPF element or cell to the DevExpress
 * GridControl, its GridUIItem data context, the backing GridDataRow, the column view model and the
 * column's drop-down.
 */
using DevExpress.Xpf.Grid;
using PrilaDex.Common.Controls.Helpers;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;
using System.Data;
using System.Windows;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers
{
	public static class GridControlExtensions
	{
		public static GridUIItem FindGridUIItem(this FrameworkElement c)
		{
			GridControl grid = c.FindGridControl();
			return grid?.DataContext as GridUIItem;
		}

		public static GridControl FindGridControl(this FrameworkElement c)
		{
			if (c is GridControl grid)
				return grid;

			// A view reaches its grid through Parent; any other element is searched for among its
			// visual ancestors.
			if (c is DataViewBase gView)
				return gView.Parent as GridControl;

			return VisualTreeHelpers.FindAncestor<GridControl>(c);
		}

		public static GridDataRow GridRow(this CellEditor cell) => cell is null ? null : GridRow(cell.CellData);
		/// <summary>
		/// Only a row backed by a DataRowView whose Row is a GridDataRow is returned; any other row
		/// gives null.
		/// </summary>
		public static GridDataRow GridRow(this GridCellData cell) => (cell?.RowData.Row as DataRowView)?.Row as GridDataRow;

		/// <summary>
		/// A row is usable only while it exists, is not disposed and still belongs to a table,
		/// since Detached means it has left one.
		/// </summary>
		public static bool IsValid(this GridDataRow row)
			=> row is not null && !row.IsDisposed && row.RowState != DataRowState.Detached;

		public static GridUIItem.Column GridColumn(this CellEditor cell) => cell?.Column.DataContext as GridUIItem.Column;
		public static GridUIItem.Column GridColumn(this GridCellData cell) => cell?.Column.DataContext as GridUIItem.Column;

		public static bool IsValid(this GridUIItem.Column column) => column is not null;

		public static IDropWithDisplayAndSelectionSources GridColumnDrop(this CellEditor cell) => GridColumn(cell)?.DropDown;
		public static IDropWithDisplayAndSelectionSources GridColumnDrop(this GridCellData cell) => GridColumn(cell)?.DropDown;
	}
}
