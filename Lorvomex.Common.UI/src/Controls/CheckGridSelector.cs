/*
 * Sets, clears or inverts a flag column across the rows of a DataTable shown in a grid. Each
 * public action funnels into DoSelection, which commits pending edits, finds the table and column
 * and picks the rows to touch. It hands each row to ServeRowForSelecting, which reads the flag as
 * a byte, integer or bool and writes it back in the same form. Afterwards the grid's data source
 * is refreshed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;

namespace Lorvomex.Common.UI.Controls {

	/// <summary>
	/// Multiselektor na gridzie jako model. Wszystko dostępnie deklaratywnie.
	/// </summary>
	public class CheckGridSelector : ICheckListSelector{
		
		DaltedorXtraGrid m_uictl;
		string m_colName2Check;
		DataTable m_dt;

		public CheckGridSelector(DaltedorXtraGrid uictl, string colName2Check) {
			m_uictl = uictl;
			m_colName2Check = colName2Check;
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
			// Pending edits are committed first, so a value still being typed into a cell reaches
			// the table before it is read and overwritten.
			BindingSource bs = m_uictl.DataSource as BindingSource;
			if (bs != null) {
				bs.EndEdit();
			}
			GridView gridView;
			if (m_uictl.MainView is GridView) {
				gridView = (GridView)m_uictl.MainView;
				gridView.CloseEditor();
			} else {
				return;
			}
			if (bs != null) {
				m_dt = bs.DataSource as DataTable;
			} else {
				m_dt = m_uictl.DataSource as DataTable;
			}
			if (m_dt == null) {
				return;
			}
			
			DataColumn dc = m_dt.Columns.Contains(m_colName2Check) ? m_dt.Columns[m_colName2Check] : null;
			if (dc == null) {
				return;
			}
			List<int> collapsedRows = new List<int>(m_uictl.CollapsedRows);
			if (string.IsNullOrEmpty(gridView.RowFilter)) {
				int[] selectedrows = gridView.GetSelectedRows();
				// With more than one selected row, only the selection is changed. A single
				// selected row counts as no selection, and the whole table is processed.
				if (selectedrows.Length > 1) {
					foreach(var i in selectedrows) {
						if (!collapsedRows.Contains(i)) {
							ServeRowForSelecting(gridView.GetDataRow(i), dc, action);
						}
					}
				} else {
					for (int i = 0; i < m_dt.Rows.Count; i++) {
						if (!collapsedRows.Contains(gridView.GetRowHandle(i))) {
							ServeRowForSelecting(m_dt.Rows[i], dc, action);
						}
					}
				}
			} else {
				// The grid's filter string is reused as a DataTable expression, so only matching
				// rows change. Each row's table index is mapped to a grid handle for the
				// collapsed-row check.
				foreach (DataRow dr in m_dt.Select(gridView.RowFilter)) {
					int i = m_dt.Rows.IndexOf(dr);
					if (!collapsedRows.Contains(gridView.GetRowHandle(i))) {
						ServeRowForSelecting(m_dt.Rows[i], dc, action);
					}
				}
			}
			m_uictl.RefreshDataSource();
		}		

		protected virtual void ServeRowForSelecting(DataRow dr, DataColumn dc, SelectingActions action) {
			bool v = false;
			char requestedTypeIndicator = 'x';
			if (dc.DataType.Equals(((byte)0).GetType())) {
				requestedTypeIndicator = 'c';
				v = ((byte)dr[dc] != 0);
			}
			if (dc.DataType.Equals(((Int16)0).GetType()) || dc.DataType.Equals(0.GetType()) || dc.DataType.Equals(((Int64)0).GetType())) {
				requestedTypeIndicator = 'i';
				v = (Convert.ToInt64(dr[dc]) != 0);
			}
			if (dc.DataType.Equals(false.GetType())) {
				requestedTypeIndicator = 'b';
				v = (bool)dr[dc];
			}
			// Example: inverting a byte cell that holds 0 gives v = true and writes (byte)1. A
			// column of any other type throws before anything is written.
			if (requestedTypeIndicator == 'x') {
				throw new Exception("aqqq - siakiś dziwny typ");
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
			switch(requestedTypeIndicator) {
				case 'c':
					dr[dc] = (byte)(v ? 1 : 0);
					break;
				case 'i':
					dr[dc] = (v ? 1 : 0);
					break;
				case 'b':
					dr[dc] = v;
					break;
			}
		}
	}
}
