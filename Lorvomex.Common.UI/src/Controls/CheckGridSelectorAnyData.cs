/*
 * Sets, clears or inverts a flag column in a DevExpress grid view, working on cell values through
 * the view instead of on a DataTable. DoSelection walks either the selected rows or all visible
 * rows. It passes each non-null value to SelectValue, which turns it into a bool, applies the
 * action and boxes it back, and then writes the result into the cell.
 */
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace Lorvomex.Common.UI.Controls {
	/// <summary>
	/// Multiselektor na gridzie jako model. Wszystko dostępnie deklaratywnie.
	/// </summary>
	public class CheckGridSelectorAnyData : ICheckListSelector{
		GridControl gridControl;
		string dataFieldName;

		public CheckGridSelectorAnyData(GridControl gridControl, string dataFieldName) {
			this.gridControl = gridControl;
			this.dataFieldName = dataFieldName;
		}

		#region ICheckListSelector Members

		public virtual void SelectAll() {
			DoSelection(SelectingActions.SelectingAll);
		}

		public virtual void UnselectAll() {
			DoSelection(SelectingActions.UnselectingAll);
		}

		public virtual void InvertSelection() {
			DoSelection(SelectingActions.InvertingSelection);
		}
		#endregion


		protected virtual void DoSelection(SelectingActions action) {
			GridView gridView;
			if (gridControl.MainView is GridView) {
				gridView = (GridView)gridControl.MainView;
				gridView.CloseEditor();
			} else {
				return;
			}
			GridColumn col = gridView.Columns.ColumnByFieldName(dataFieldName);
			if (col == null) {
				return;
			}
			try {
				// Sorting is suspended while cells change and resumed in finally, so rows do not
				// move under the loop.
				gridView.BeginSort();
				int[] selRows = gridView.GetSelectedRows();
				int jjj = 0;
				// With more than one selected row, the loop walks selRows by index; otherwise it
				// follows visible handles from the first one until InvalidRowHandle. In the first
				// case the loop ends when ++jjj runs past the array and the empty catch swallows
				// the index exception. That catch also swallows any exception from SelectValue,
				// and earlier rows stay changed.
				for (int rowHandle = selRows.Length > 1 ? selRows[jjj] : gridView.GetVisibleRowHandle(0);
							rowHandle != GridControl.InvalidRowHandle;
							rowHandle = selRows.Length > 1 ? selRows[++jjj] : gridView.GetNextVisibleRow(rowHandle)) {
					object val = gridView.GetRowCellValue(rowHandle, col);
					if (val != null) {
						SelectValue(ref val, action);
						gridView.SetRowCellValue(rowHandle, col, val);
					}
				}
			} catch {
			} finally {gridView.EndSort();}
			gridControl.RefreshDataSource();
		}

		protected virtual void SelectValue(ref object val, SelectingActions action) {
			bool v = false;
			char requestedTypeIndicator = 'x';
			if (val is byte) {
				requestedTypeIndicator = 'c';
				v = ((byte)val != 0);
			} else if (val is short || val is int || val is long || val is short || val is long) {
				requestedTypeIndicator = 'i';
				v = (System.Convert.ToInt64(val) != 0);
			} else if (val is bool) {
				requestedTypeIndicator = 'b';
				v = (bool)val;
			}
			if (requestedTypeIndicator == 'x') {
				throw new System.Exception("CheckGridSelectorAnyData: nieobsługiwany typ danej");
			}
			switch (action) {
				case SelectingActions.SelectingAll:
					v = true;
					break;
				case SelectingActions.UnselectingAll:
					v = false;
					break;
				case SelectingActions.InvertingSelection:
					v = !v;
					break;
			}
			switch (requestedTypeIndicator) {
				case 'c':
					val = (byte)(v ? 1 : 0);
					break;
				case 'i':
					// Short and long values are written back as a boxed int.
					val = (v ? 1 : 0);
					break;
				case 'b':
					val = v;
					break;
			}
		}
	}
}
