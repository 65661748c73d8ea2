using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.UI.Controls
{
	/// <summary>Kontrolka DaltedorMasterGridVL realizuje siatkę z dynamicznym ładowaniem danych.</summary>
	public class DaltedorMasterGridVL : DaltedorMasterGrid
	{
		#region Dynamic loading control members

		/// <summary>Przedsionek zdarzeń, używany przez procedury obsługi, w celu uniknięcia cyklicznych wywołań zdarzeń.</summary>
		private bool m_bViewEvent = false;

		/// <summary>
		/// Dynamic reading starts on, and the constructor turns it off when there is no grid view.
		/// </summary>
		private bool m_DynamicRead = true;
		/// <summary>Ostatnia wielkość rekordu.</summary>
		/// <remarks>Przechowuje wielkość rekordu przed odczytem nowych danych.</remarks>
		private int m_nBeforeReadRowCount;

		/// <summary>
		/// This is the batch size for each dynamic read; ReadData treats a batch that returns fewer
		/// rows as the end of the data.
		/// </summary>
		private const int m_nRowsToReadMid = 500;

		#endregion

		#region Public properties

		/// <summary>Ilość wierszy zawartych w daltedorGrid. Zwraca daltedorGrid.DataSource.Rows.Count, jeżeli jest to DataTable.</summary>
		public int RowCount
		{
			get
			{
				if (Grid.DataSource is DataTable)
					return (Grid.DataSource as DataTable).Rows.Count;
				if (Grid.DataSource is IBindingList)
					return (Grid.DataSource as IBindingList).Count;
				// A value of -1 means the data source type is not known, and callers see it as a
				// negative row count.
				return -1;
			}
		}

		/// <summary>Zwraca indeks pierwszego widocznego wiersza w widoku siatki.</summary>
		public int FirstVisibleRowIndex
		{
			get
			{
				DevExpress.XtraGrid.Views.Grid.GridView gridView = View;
				if (gridView == null)
					return -1;

				return gridView.TopRowIndex;
			}
		}

		/// <summary>Zwraca indeks ostatniego widocznego wiersza w widoku siatki.</summary>
		public int LastVisibleRowIndex
		{
			get
			{
				DevExpress.XtraGrid.Views.Grid.GridView gridView = View;
				if (gridView == null)
					return -1;

				int ret = -1;
				// This walks the visible rows from the top one and stops at the first hidden data
				// row after a visible one; group rows, which have negative handles, are skipped.
				for (int rowIndex = gridView.TopRowIndex; rowIndex >= 0; rowIndex = gridView.GetNextVisibleRow(rowIndex))
				{
					int handle = gridView.GetVisibleRowHandle(rowIndex);
					if (handle >= 0)
					{
						if (gridView.IsRowVisible(handle) != RowVisibleState.Hidden)
							ret = rowIndex;
						else if (ret != -1)
							break;
					}
				}
				// When no data row is visible, the top row index is used so that callers still get
				// a valid index.
				if (ret == -1)
					return gridView.TopRowIndex;

				return ret;
			}
		}

		/// <summary>Zwraca dane ostatniego wiersza w widoku siatki.</summary>
		public object LastRowData
		{
			get
			{
				DevExpress.XtraGrid.Views.Grid.GridView gridView = View;
				if (gridView == null)
					return null;

				if (gridView.RowCount == 0)
					return null;

				// The last row is the last row in view order, so after sorting it matches the
				// order in which the next batch is requested.
				int gridRow = gridView.GetRowHandle(gridView.RowCount - 1);
				if (gridRow == DevExpress.XtraGrid.GridControl.InvalidRowHandle)
					return null;

				return gridView.GetRow(gridRow);
			}
		}

		/// <summary>Zwraca wartość określającą, ile wierszy powinno być odczytywane podczas jednego odczytu. 
		/// </summary>
		public int RowsToRead
		{
			get { return m_nRowsToReadMid; }
		}

		/// <summary>Właściwość <see cref="SortedField"/>-ów.</summary>
		public List<SortedField> SortedFields
		{
			get
			{
				DevExpress.XtraGrid.Views.Grid.GridView gridView = View;				
				if (gridView == null)
					return null;

				List<SortedField> sortedFields = new List<SortedField>();
				foreach (GridColumn column in gridView.SortedColumns)				
					sortedFields.Add(new SortedField(column.FieldName, column.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : SortOrder.Descending));	

				// When the view has no sort, the stored column states supply the sort. This lets
				// the first read ask for the same order the layout will restore.
				if (sortedFields.Count == 0)
					if (ColumnsStates != null && ColumnsStates.Count > 0)
						foreach (string key in ColumnsStates.Keys)
							if (ColumnsStates[key].SortOrder != SortOrder.None)
								sortedFields.Add(new SortedField(key, ColumnsStates[key].SortOrder == SortOrder.Ascending ? SortOrder.Ascending : SortOrder.Descending));

				return sortedFields;
			}
		}

		/// <summary>Właściwość wymuszająca dynamiczne odczytywanie danych w miarę przewijania.</summary>
		public bool DynamicRead
		{
			get { return m_DynamicRead; }
			set { m_DynamicRead = value; }
		}

		/// <summary>Informuje czy potrzebny jest odczyt danych, gdy użytkownik przewinie siatkę odpowiednio w dół lub w górę.
		/// </summary>
		public bool NeedDynamicRead
		{
			get
			{
				// Uzyskaj wskazanie do ukrytych danych poniżej
				int nScrolledDown = RowCount - LastVisibleRowIndex;

				// Najpierw sprawdź czy znajdujemy się w poziomie odczytu, jeżeli nie, to nie potrzebujemy odczytać danych
				if (!m_DynamicRead || nScrolledDown >= 250)
					return false;

				return true;
			}
		}

		#endregion

		#region Public and protected methods

		/// <summary>Konstruktor DaltedorMasterGridVL.</summary>
		public DaltedorMasterGridVL()
			: base()
		{
			// Podepnij zdarzenia
			Grid.Resize += new EventHandler(Grid_Resize);

			DevExpress.XtraGrid.Views.Grid.GridView gridView = View;
			if (gridView != null)
			{
				gridView.TopRowChanged += new EventHandler(View_TopRowChanged);
				gridView.StartSorting += new EventHandler(View_StartSorting);
				gridView.CustomColumnSort += new CustomColumnSortEventHandler(View_CustomColumnSort);
				gridView.ColumnFilterChanged += new EventHandler(View_ColumnFilterChanged);
				gridView.StartGrouping += new EventHandler(View_StartGrouping);
			}
			else
				DynamicRead = false;
		}

		/// <summary>Czyści dane siatki.</summary>
		public void ClearRows()
		{
			bool bOldViewEvent = m_bViewEvent;
			try
			{
				// Zablokuj zdarzenia
				m_bViewEvent = true;

				View.BeginDataUpdate();
				if (ControlDataObject is DataTable)
					(ControlDataObject as DataTable).Clear();
				if (ControlDataObject is IBindingList)
					(ControlDataObject as IBindingList).Clear();
				View.EndDataUpdate();

				View.RefreshData();
				// Setting -1 resets the scroll position after the rows have been cleared.
				View.TopRowIndex = -1;
			}
			finally
			{
				// Przywróc poprzedni stan zdarzeń
				m_bViewEvent = bOldViewEvent;
			}
		}

		#endregion

		#region Event handlers implementations

		/// <summary>Procedura obsługi zdarzenia Resize kontrolki DaltedorGrid.</summary>
		/// <param name="sender">Obiekt wysyłający.</param>
		/// <param name="e">Argumenty zdarzenia</param>
		private void Grid_Resize(object sender, EventArgs e)
		{
			if (m_bViewEvent)
				return;
			try
			{
				// Zablokuj zdarzenia
				m_bViewEvent = true;

				// Sprawdź czy należy dodatkowo doczytać dane i czy połączenie jest aktywne
				if (NeedDynamicRead && ReadDataMade)
					ReadDataHR();
				// Errors while reading more rows on resize are swallowed, so a failed read does
				// not break the layout.
				return;
			}
			catch
			{
				return;
			}
			finally
			{
				// Przywróc poprzedni stan zdarzeń
				m_bViewEvent = false;
			}
		}

		/// <summary>Procedura obsługi zdarzenia StartGrouping widoku.</summary>
		/// <param name="sender">Wysyłający obiekt.</param>
		/// <param name="e">Argument zdarzenia.</param>
		private void View_StartGrouping(object sender, System.EventArgs e)
		{
			// A grouped view needs the whole data set, so batched loading is turned off and
			// everything is read again.
			DynamicRead = false;
			if (ReadDataMade)
				ReadDataHR();
		}

		/// <summary>Procedura obsługi zdarzenia ColumnFilterChanged widoku.</summary>
		/// <param name="sender">Wysyłający obiekt.</param>
		/// <param name="e">Argument zdarzenia.</param>
		private void View_ColumnFilterChanged(object sender, System.EventArgs e)
		{
			DynamicRead = false;
			if (ReadDataMade)
				ReadDataHR();
		}

		/// <summary>Procedura obsługi zdarzenia CustomColumnSort widoku.</summary>
		/// <param name="sender">Wysyłający obiekt.</param>
		/// <param name="e">Argument zdarzenia.</param>
		private void View_CustomColumnSort(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
		{
			// While reading dynamically the server supplies the order. Reporting every pair as
			// equal keeps the view from sorting the rows again on the client.
			e.Handled = DynamicRead;
			e.Result = 0;
		}

		/// <summary>Procedura obsługi zdarzenia StartSorting widoku.</summary>
		/// <param name="sender">Wysyłający obiekt.</param>
		/// <param name="e">Argument zdarzenia.</param>
		private void View_StartSorting(object sender, System.EventArgs e)
		{
			if (m_bViewEvent)
				return;
			try
			{
				m_bViewEvent = true;
				if (this.DynamicRead && this.ReadDataMade)
				{
					// A sort that starts while a read is running is ignored, so the rows of the
					// running read are not cleared.
					if (this.m_CurrentOperation != OperationType.None)
						return;
					// Rows are cleared before reading so that the new batches start from the top
					// in the new sort order.
					this.ClearRows();
					this.ReadDataHR();
				}
				return;
			}
			catch
			{
				return;
			}
			finally
			{
				m_bViewEvent = false;
			}
		}

		/// <summary>Procedura obsługi zdarzenia TopRowChanged widoku.</summary>
		/// <param name="sender">Wysyłający obiekt.</param>
		/// <param name="e">Argument zdarzenia.</param>
		private void View_TopRowChanged(object sender, EventArgs e)
		{
			if (m_bViewEvent)
				return;
			try
			{
				m_bViewEvent = true;
				if (NeedDynamicRead)
					ReadDataHR();
				return;
			}
			catch
			{
				return;
			}
			finally
			{
				m_bViewEvent = false;
			}
		}

		#endregion

		#region Base class methods (overriding)

		/// <summary>Stosuje zapamiętane stany kolumn przy zablokowanych zdarzeniach widoku.</summary>
		protected override void ApplyColumnsStates()
		{
			bool bOldViewEvent = m_bViewEvent;
			try
			{
				// Zablokuj zdarzenia
				m_bViewEvent = true;

				base.ApplyColumnsStates();
			}
			finally
			{
				// Przywróc poprzedni stan zdarzeń
				m_bViewEvent = bOldViewEvent;
			}
		}

		/// <summary>Odświeża siatkę po asynchronicznym odczycie danych.</summary>
		protected override IResult OnAsyncReadDataRefreshGrid()
		{
			CResult result = CResult.New("DaltedorMasterGridVL.OnAsyncReadDataRefreshGrid");
			try
			{
				m_bViewEvent = true;
				// In dynamic mode the grid is not refreshed here; it fills up batch by batch
				// through ReadData.
				if (!DynamicRead && ReadDataMade)
					result.Check(base.OnAsyncReadDataRefreshGrid());
				return result;
			}
			finally
			{
				m_bViewEvent = false;
			}
		}

		/// <summary>Odbiera wynik asynchronicznego odczytu i synchronizuje klientów.</summary>
		/// <param name="ar">Wynik operacji asynchronicznej.</param>
		protected override void GetAsyncResult(IAsyncResult ar)
		{
			base.GetAsyncResult(ar);
			// Clients are synchronized only after the base class has stored the async result.
			SynchronizeClients();
		}

		/// <summary>Metoda wywoływana przy ustawieniu nowego filtra.</summary>
		public override void OnNewFilterSet()
		{
			// Odczytaj dane jeżeli nie ładujemy właściwości
			if (!IsLoadingObjectParameters)
			{
				ClearRows();
				DynamicRead = true;
			}
			base.OnNewFilterSet();
		}

		/// <summary>Metoda przygotowuje parametry do odczytu danych.</summary>
		/// <param name="readParams">Parametry do odczytu danych.</param>
		protected override IResult PrepareParamsForReadData(ref ReadDataParameters readParams)
		{
			CResult result = CResult.New(ControlsResources.PrepareParamsForReadData);

			// An asynchronous read loads everything at once, so batching is turned off and the old
			// rows are dropped.
			if (readParams != null && readParams.ContainsKey("Async"))
			{
				DynamicRead = false;
				this.ClearRows();
			}

			// Konwertuj z ReadDataParameters na DynamicReadDataParameters
			if (DynamicRead)
			{
				DynamicReadDataParameters dynaParams = new DynamicReadDataParameters(readParams);
				// The current row count and the last row let the data supplier continue after the
				// rows already loaded.
				dynaParams.RowCount = RowCount;
				dynaParams.LastRowData = LastRowData;
				dynaParams.SortedFields = SortedFields;
				dynaParams.RowsToRead = this.RowsToRead;
				readParams = dynaParams;
			}
			else
				readParams = new ReadDataParameters(readParams);

			result.Accept(AddParametersForDataSupplier(readParams));

			// The row count is saved here so that ReadData can measure how many rows the batch
			// added.
			m_nBeforeReadRowCount = RowCount;

			return result; ;
		}

		/// <summary>Returns value, indicating if operation is still made.</summary>
		public override bool ReadDataHR(ReadDataParameters readParams)
		{
			// A read with no parameters while in full mode starts the data over in dynamic mode
			// from an empty grid.
			if (!DynamicRead)
				if (readParams == null)
				{
					DynamicRead = true;
					ClearRows();
				}

			return base.ReadDataHR(readParams);
		}


		/// <summary>Metoda odczytuje dane do kontrolki i wypełnia wszystkie pola.</summary>
		public override IResult ReadData(ReadDataParameters readParams)
		{
			CResult result = new CResult(ControlsResources.ReadData);
			// A read that comes in while another operation is running returns an empty result
			// without reading anything.
			if (m_CurrentOperation != OperationType.None)
				return result;

			bool bOldViewEvent = m_bViewEvent;
			bool asyncNotification = readParams != null && readParams.DataChangedParameters != null;

			try
			{
				// Zablokuj zdarzenia
				m_bViewEvent = true;

				// The scroll and focus position are saved before the read because reloading data
				// resets them.
				int nTopRowIndex = View.TopRowIndex;
				int nFocusedRowHandle = View.FocusedRowHandle;
				View.GetRow(View.GetVisibleRowHandle(nTopRowIndex));

				if (!result.Check(base.ReadData(readParams)))
					return result;

				if (DynamicRead)
				{
					// On the first batch there is no earlier position to restore.
					if (m_nBeforeReadRowCount != 0)
					{
						View.TopRowIndex = nTopRowIndex;
						View.FocusedRowHandle = nFocusedRowHandle;
					}

					if (asyncNotification)
						DynamicRead = true;
					else
						DynamicRead = RowCount - m_nBeforeReadRowCount == RowsToRead;
				}

			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			finally
			{
				// Przywróc poprzedni stan zdarzeń
				m_bViewEvent = bOldViewEvent;
			}

			// Batches are read until the visible area is filled or an error stops the loop; each
			// pass recurses with null parameters.
			while (result && NeedDynamicRead)
				result.Check(ReadData(null));

			return result;
		}

		#endregion

		#region Private members

		/// <summary>Inicjalizacja komponentów DaltedorMasterGridVL.</summary>
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this.m_BindingSource)).BeginInit();
			this.SuspendLayout();
			// 
			// DaltedorMasterGridVL
			// 
			this.daltedorNoResultsControl.Cursor = System.Windows.Forms.Cursors.Default;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "DaltedorMasterGridVL";
			((System.ComponentModel.ISupportInitialize)(this.m_BindingSource)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
