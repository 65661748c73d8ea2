using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Interfaces;
using Lorvomex.Common.Resources;
using Lorvomex.Common.UI.Extensions;

namespace Lorvomex.Common.UI.Controls
{
	/// <summary>Kontrola tabeli</summary>
	[DaltedorParametrized(ConfigEntryScope.WorkstationClientDependent, ParametrizationLevel.PerClass,
		"ColumnsStates")]
    [Designer(typeof(DaltedorMasterGridControlDesigner))]
    [DaltedorDataSupplierParameters("CurrentRowData", "ExternalWrite")]
	public class DaltedorMasterGrid: DaltedorMasterControl
	{
		/// <summary>
		/// samo wnętrze komponentu gridcontrol
		/// </summary>
		protected DaltedorXtraGrid daltedorGrid;
        /// <summary>
        /// The only view of the grid: InitializeComponent makes it the grid's MainView and adds it
        /// to the view collection, and the View property returns it.
        /// </summary>
        protected GridView gridView;
    	/// <summary>
    	/// The grid's DataSource; ControlDataObject reads and writes this binding source's
    	/// DataSource, so the control's data object and what the grid shows are kept as the same
    	/// object.
    	/// </summary>
    	protected BindingSource m_BindingSource;
    	#region Editability
		/// <summary>
		/// Only stored and returned through ExternalWrite; it starts false.
		/// </summary>
		private bool externalWrite = false;
		#endregion
        /// <summary>
        /// Keyed by column FieldName. FetchColumnsStates clears and refills it from the view,
        /// ApplyColumnsStates writes it back, and the ColumnsStates setter may replace the whole
        /// instance.
        /// </summary>
        private Dictionary<string, DaltedorStoredColumnState> m_ColumnsStates = new Dictionary<string, DaltedorStoredColumnState>();
        /// <summary>
        /// Set to false while the base read or write runs; View_BeforeLeaveRow copies it into
        /// e.Allow, so during those operations the view cannot move focus off the current row
        /// unless that row's handle is 0.
        /// </summary>
        private bool m_AllowFocusedRowChange = true;
    	/// <summary>
        /// Button kolumn w Toolbarze
        /// </summary>
        protected DaltedorToolStripDropDownButton m_ButtonColumnsMenu;
		/// <summary>
		/// InitializeComponent runs first because View, Grid and the no-results panel are null
		/// until it creates them. The import and export setup at the end calls virtual factory
		/// methods from the constructor, so overrides run before a derived constructor body and
		/// must not rely on fields that body sets.
		/// </summary>
		public DaltedorMasterGrid()
            : base()
        {
			InitializeComponent();
			
            // Starts in the grid-showing state; ShowNoResultsPanel only swaps the two children
            // when the panel's current visibility differs from the request.
            this.ShowNoResultsPanel(false);

            //inicjalizacja zdarzeń

            View.CellValueChanging += new CellValueChangedEventHandler(View_CellValueChanging);
            // Scrolling with an active editor commits the edit first (see View_MouseWheel).
            View.MouseWheel += new MouseEventHandler(View_MouseWheel);
            View.KeyDown += new KeyEventHandler(this.DaltedorMasterControl_KeyDown);
            View.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(View_SelectionChanged);
            // BeforeLeaveRow is where m_AllowFocusedRowChange blocks focus moves during reads and
            // writes.
            View.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(View_BeforeLeaveRow);
            View.ColumnChanged += new EventHandler(View_ColumnChanged);
			// Width changes and column drops both re-snapshot the column layout into
			// m_ColumnsStates.
			this.View.ColumnWidthChanged += new ColumnEventHandler(View_ColumnWidthChanged);
			this.View.DragObjectOver += new DragObjectOverEventHandler(View_DragObjectOver);
			this.View.DragObjectDrop += new DragObjectDropEventHandler(View_DragObjectDrop);
            // Sorting start and end are forwarded to virtual hooks; the start hook records the
            // layout after a column-header click.
            View.StartSorting += new EventHandler(View_StartSorting);
            View.EndSorting += new EventHandler(View_EndSorting);
            // Any change in row count re-evaluates whether the no-results panel replaces the grid.
            View.RowCountChanged += new EventHandler(View_RowChanged);
				
			// Clicks go through CalcHitInfo; single clicks remember whether the column panel was
			// hit, double clicks may start editing.
			this.Grid.MouseDoubleClick += new MouseEventHandler(Grid_MouseDoubleClick);
			this.Grid.MouseClick += new MouseEventHandler(Grid_MouseClick);
			// The grid's own visibility reapplies stored column states, while this control's
			// visibility replays a deferred read.
			this.Grid.VisibleChanged += new EventHandler(Grid_VisibleChanged);	
			this.VisibleChanged += _VisibleChanged; 
			
			
			// Both calls append items to the toolbar through AddToolStripItems; with empty factory
			// results neither adds a button.
			SetupImportButtons();
			SetupExportButtons();
		}

		/// <summary>
		/// Wykonuje operację skopiowania wybranych wierszy do schowka
		/// </summary>
		protected override void CopyToClipboard()
		{
			// Delegates to the view, which copies its selected rows; the context-menu entry
			// reaches this through OnMenuCopyToClipboard.
			this.gridView.CopyToClipboard();
		}
		/// <summary>
		/// Metoda obsługi zdarzenia kliknięcia w menu do skopiowania danych do schowka
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnMenuCopyToClipboard(object sender, EventArgs e)
		{
			this.CopyToClipboard();
		}

		/// <summary>
		/// Obiekt danych
		/// </summary>
		protected override object ControlDataObject
		{
			// Reads straight from the binding source, so the value is whatever the grid is bound
			// to.
			get { return this.m_BindingSource.DataSource; }
			// The binding source is updated before the base setter runs, so the grid is already
			// bound to the new object when base code sees the assignment.
			set { this.m_BindingSource.DataSource = value; base.ControlDataObject = value; }
		}

		/// <summary>
		/// Pobiera dane wybranego wiersza.
		/// </summary>
		/// <value></value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object CurrentRowData
		{
			// CurrentRow holds a boxed row handle. A DataRow is tried first for table-backed
			// sources, then the plain row object for list sources. With CurrentRow null, or any
			// exception such as a non-int value failing the cast, the result is null.
			get
			{
				object result = null;
                try
                {
                    if (this.CurrentRow != null)
                    {
                        // GetDataRow yields null when the row is not backed by a DataRow, which is
                        // what triggers the fallback below.
                        result = gridView.GetDataRow((int)this.CurrentRow);
                        if (result == null)
                        {
                            result = this.gridView.GetRow((int)this.CurrentRow);
                        }
                    }
                }
                catch (Exception)
                {}
				return result;
			}
		}

		/// <summary>
		/// Pobiera kontrolę definiującą grid
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DaltedorXtraGrid Grid
		{
			get
			{
				return this.daltedorGrid;
			}
		}
        /// <summary>
        /// Pobiera Grid definiujący grid
        /// </summary>
        public GridView View
        {
            get { return this.gridView; }
        }



		/// <summary>
		/// Flaga oznaczająca czy kontrola jest edytowalna
		/// </summary>
		public override bool Editable
		{
			get
			{
                // Editability is stored only in the view's OptionsBehavior; with no view the
                // control reports false and the setter does nothing.
                return this.View != null ? this.View.OptionsBehavior.Editable :
                    false;
			}
			protected set
			{
                if (this.View != null)
				{
                    this.View.OptionsBehavior.Editable = value;
                }
			}
		}
		/// <summary>
		/// Flaga oznaczająca czy może nastąpić zapis danych poza normalnym zapisem danych jako celowy zapis danych 
		/// a nie zapis przy każdorazowej synchronizacji formularza
		/// </summary>
		public bool ExternalWrite
		{
			get
			{
				return this.externalWrite;
			}
			set
			{
				this.externalWrite = value;
			}
		}


        /// <summary>
        /// Pobiera lub ustawia informacje o widoczności, sortowaniu i rozmieszczeneniu
        /// </summary>
        [XmlIgnore]
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public Dictionary<string, DaltedorStoredColumnState> ColumnsStates
        {
            get { return m_ColumnsStates; }
            // Stores the dictionary, pushes it into the view, and then syncs the check marks of
            // the column menu. Menu items are named after column FieldName in SetupColumnsMenu, so
            // item.Name matches the dictionary keys.
            set
            {
                this.m_ColumnsStates = value;
                this.ApplyColumnsStates();

                if (m_ButtonColumnsMenu != null)
                {
                    // The foreach casts every drop-down item to DaltedorToolStripButton; an item
                    // of another type throws here, outside the try below.
                    foreach (DaltedorToolStripButton item in m_ButtonColumnsMenu.DropDownItems)
                    {
                        bool isChecked = false;
                        // An exception from the lookup or from EvaluateColumnCheckState is
                        // swallowed and leaves isChecked false, so that item ends up unchecked.
                        try
                        {
                            // A column with no stored entry passes null, which makes
                            // EvaluateColumnCheckState keep the item's current check mark.
                            DaltedorStoredColumnState colState = this.m_ColumnsStates.ContainsKey(item.Name) ? this.m_ColumnsStates[item.Name] : null;
                            isChecked = EvaluateColumnCheckState(colState, item.Name, item.Checked);
                        }
                        catch { }
                        item.Checked = isChecked;
                    }
                }
            }
        }


        /// <summary>
        /// Ocenia czy dana kolumna jest zaznaczona
        /// </summary>
        /// <param name="colState">Kolumna</param>
        /// <param name="name">Nazwa</param>
        /// <param name="currentCheckState">Aktualny stan</param>
        /// <returns>True jeśli kolumna ma być widoczna</returns>
        /// <retdesc>True jeśli kolumna ma być widoczna</retdesc>
        protected virtual bool EvaluateColumnCheckState(DaltedorStoredColumnState colState, string name, bool currentCheckState)
        {
            // stan zaznaczenia kolumny ustawiany na podstawie zapamietanego stanu, jesli null to bez zmian
            if (colState == null)
                return currentCheckState;

            // By default the stored Visible flag decides. For example, a stored state with Visible
            // false unchecks the item whatever it showed before; overrides can choose differently.
            return colState.Visible;
        }

        /// <summary>
        /// Informuje czy grid ma przycisk menu kolumn
        /// </summary>
        protected bool ButtonColumnsMenu
        {
            // True only after SetupColumnsMenu has created the button. ApplyColumnsStates also
            // depends on it: without the menu, every column with a stored state is forced visible.
            get { return m_ButtonColumnsMenu != null;}
        }

		/// <summary>
		/// Ustalanie aktywności toolstrip
		/// </summary>
		public override void ManageToolStripState()
		{
			// The base refresh runs first. Import is enabled last because it mirrors m_ButtonAdd's
			// Enabled state as it stands after the base call.
			base.ManageToolStripState();
			this.EnableColumnsMenu();
			this.ManageCopyToClipboardMenu();

            this.EnableExportButton();
		    this.EnableImportButton();
		}

		#region EnableButtons

		/// <summary>
		/// Włączanie menu kolumn
		/// </summary>
		private void EnableColumnsMenu()
		{
			// Once the column menu exists it is always enabled, whatever the row count or edit
			// state.
			if (this.m_ButtonColumnsMenu != null)
			{
				this.m_ButtonColumnsMenu.Enabled = true;
			}
		}

        private void ManageCopyToClipboardMenu()
		{
			// Needs both copying allowed and a view; the grid's context menu is created lazily the
			// first time.
			if (this.CopyToClipboardAllowed && this.View != null)
			{
                if (this.Grid.ContextMenu == null)
                {
                    this.Grid.ContextMenu = new ContextMenu();
                }
				// Both the toolbar copy button and the context-menu entry depend on the view
				// having at least one row.
				bool haveRows = this.View.RowCount > 0;
				if (this.m_ButtonCopyToClipboard != null)
				{
					this.m_ButtonCopyToClipboard.Enabled = haveRows;
				}

				if (haveRows)
				{
					// A new MenuItem is built on each call that finds rows and is handed to
					// AddExclusive.
					this.Grid.ContextMenu.MenuItems.AddExclusive(CreateCopyToClipboardMenuItem());
				}
			}
		}

		private MenuItem CreateCopyToClipboardMenuItem()
		{
			// Text comes from the resources; a click goes through OnMenuCopyToClipboard to the
			// view's copy.
			return new MenuItem(ControlsResources.CopyToClipboard, new EventHandler(this.OnMenuCopyToClipboard));
		}

        private void EnableExportButton()
		{
			if (this.m_ButtonExport != null)
			{
                // Export is enabled only when the binding source exists and holds at least one
                // item; an empty result disables it.
                this.m_ButtonExport.Enabled = m_BindingSource != null && m_BindingSource.Count > 0;
                // Children are enabled only when the parent is enabled; a disabled parent leaves
                // its children in whatever state they had.
                this.EnableButtonsInDropDown(this.m_ButtonExport);
			}
        }

        private void EnableImportButton()
        {
            if (this.m_ButtonAdd != null && this.m_ButtonImport != null)
                {
                // Import is available exactly when adding rows is; without an Add button or an
                // import button nothing changes.
                this.m_ButtonImport.Enabled = this.m_ButtonAdd.Enabled; 
                    this.EnableButtonsInDropDown(this.m_ButtonImport);
            }
        }

        private void EnableButtonsInDropDown(DaltedorToolStripDropDownButton button)
        {
            // Only propagates the enabled state; a disabled button or a null item list leaves its
            // children untouched.
            if (button.Enabled && button.DropDownItems != null)
            {
                // Null entries in the drop-down list are skipped.
                var buttons = button.DropDownItems.Where(b => b != null);
                foreach (var b in buttons)
                {
                    b.Enabled = button.Enabled;
                }
            }
        }

        #endregion

        /// <summary>
        /// Stosuje informacje do widoczności, sortowania i rozmieszczeneniu
        /// </summary>
        protected virtual void ApplyColumnsStates()
        {
            // Does nothing in design mode, so stored states never alter the layout being designed.
            if (!this.DesignTime)
            {
                try
                {
                    // Layout and sort changes are batched; the finally block ends both scopes even
                    // if applying a state throws.
                    View.BeginUpdate();
                    View.BeginSort();

                    // Group indexes are saved before and restored after, because setting sort
                    // order and sort index can disturb grouping.
                    Dictionary<GridColumn, int> levels = new Dictionary<GridColumn, int>();
                    // zapamiętaj levele, które się psują przy sortowaniu
                    foreach (GridColumn col in View.Columns)
                        levels[col] = col.GroupIndex;
                    // stosuj widoczność, szerokość i kolejność
                    foreach (GridColumn col in View.Columns)
                    {
                        if (m_ColumnsStates != null && m_ColumnsStates.ContainsKey(col.FieldName))
                        {
                            DaltedorStoredColumnState cs = m_ColumnsStates[col.FieldName];
                            // The visible index is set before the Visible flag, and width, sort
                            // order and sort index follow from the stored state.
                            col.VisibleIndex = cs.VisibleIndex;
                            // Without a column menu a stored hidden state is ignored and the
                            // column is shown, since the menu is the only shown way to make a
                            // column visible again.
                            col.Visible = cs.Visible || m_ButtonColumnsMenu == null;
                            col.Width = cs.Width;
                            // The stored sort order is cast straight to DevExpress's
                            // ColumnSortOrder, so stored values must match that enum's numbering.
                            col.SortOrder = (DevExpress.Data.ColumnSortOrder)cs.SortOrder;
                            col.SortIndex = cs.SortIndex;
                        }
                        else
                        {
                            col.SortOrder = col.SortOrder;
                        }
                    }
                    // przywróć levele
                    foreach (GridColumn col in View.Columns)
                        col.GroupIndex = levels[col];
                }
                finally
                {
                    View.EndUpdate();
                    View.EndSort();
                }
            }
        }
        /// <summary>
        /// Odczytuje informacje o widoczności, sortowaniu i rozmieszczeniu kolumn
        /// </summary>
        protected void FetchColumnsStates()
        {
            // Clear and rebuild, so the dictionary holds exactly the view's current columns,
            // hidden ones included; entries for columns no longer in the view are dropped.
            this.m_ColumnsStates.Clear();
            foreach (GridColumn col in this.View.Columns)
            {
                // Keyed by FieldName; if two columns share a field name, the later column's state
                // overwrites the earlier one.
                this.m_ColumnsStates[col.FieldName] =
                    new DaltedorStoredColumnState(col.VisibleIndex, col.Visible, col.Width, col.SortOrder, col.SortIndex);
            }
        }
        /// <summary>
        /// Przygotowuje menu kolumn
        /// </summary>
        protected void SetupColumnsMenu()
        {
            // One menu item is made per column present now, so this must run after the view's
            // columns exist; columns added later get no item.
            this.m_ButtonColumnsMenu = new DaltedorToolStripDropDownButton("Kolumny", DaltedorStandardIcons.Save, null);

            DaltedorToolStripButton item;
            var buttonItems = new List<BarItem>();

            // The parent drop-down is placed first in the array, ahead of its children, when
            // everything is handed to AddToolStripItems.
            buttonItems.Add(m_ButtonColumnsMenu);

            foreach (GridColumn col in this.View.Columns)
            {
                item = new DaltedorToolStripButton(col.Caption);
                // The item's Name carries the column FieldName; the click handler and the
                // ColumnsStates setter both look columns and states up by it.
                item.Name = col.FieldName;
                item.Checked = col.Visible;
                item.ItemClick += new ItemClickEventHandler(Menu_Columns_Click);

                buttonItems.Add(item);
                m_ButtonColumnsMenu.AddDropDownItem(item);
            }
            
            this.AddToolStripItems(buttonItems.ToArray());
        }

        /// <summary>
        /// Obsługa kliknięcia w pozycję w menu kolumn
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Menu_Columns_Click(object sender, EventArgs e)
        {
            // Only DevExpress item clicks are handled. Every such click ends with a full layout
            // snapshot, even when the item is not a column button.
            if (e is ItemClickEventArgs)
            {
                var toolStripButton = (e as ItemClickEventArgs).Item as DaltedorToolStripButton;
                if (toolStripButton != null)
                {
                    // Checked is read as the requested visibility. At least one column must stay
                    // visible: with one visible column, unchecking it re-checks the item and the
                    // column stays shown.
                    if ((!toolStripButton.Checked) && (this.View.VisibleColumns.Count <= 1))
                    {
                        toolStripButton.Checked = true;
                    }
                    // A name that matches no column gives null, and visibility is then left alone.
                    GridColumn column = this.View.Columns.ColumnByFieldName(toolStripButton.Name);
                    if (column != null)
                    {
                        column.Visible = toolStripButton.Checked;
                    }
                }
                this.FetchColumnsStates();
            }
        }

		/// <summary>
		/// Anuluje edycję wiersza
		/// </summary>
		protected override void CancelEditor()
		{
			// Discards the cell editor, then the pending row update and its errors, and finally
			// cancels the binding source's edit; view first, then data source.
			this.View.HideEditor();
			this.View.CancelUpdateCurrentRow();
			this.View.ClearColumnErrors();
			this.m_BindingSource.CancelEdit();
		}

		/// <summary>
		/// Zatwierdza edycję wiersza
		/// </summary>
		protected override void EndEditor()
		{
			// The cell editor is closed before UpdateCurrentRow so that the value being typed is
			// part of the committed row; the binding source edit is ended last.
			this.View.CloseEditor();
			this.View.ClearColumnErrors();
			this.View.UpdateCurrentRow();
			this.m_BindingSource.EndEdit();
		}
		/// <summary>
		/// Odświeżenie danych w widoku
		/// </summary>
		protected override void RefreshView()
		{
            this.Grid.RefreshDataSource();
		}

		/// <summary>
		/// Za pomocą tej metody należy wejść do pierwszego edytowalnego pola dla dodawanego wiersza.
		/// </summary>
		protected override void EnterFirstEditableField()
		{
            // Only when no column is focused does it pick the first column, in collection order,
            // that is not read-only. If every column is read-only, no column is focused and
            // ShowEditor is still called.
            if (this.View != null)
            {
                if (this.View.FocusedColumn == null)
                {
                    foreach (GridColumn column in this.View.Columns)
                    {
                        if (column.OptionsColumn.ReadOnly == false)
                        {
                            this.View.FocusedColumn = column;
                            break;
                        }
                    }
                }
                this.View.ShowEditor();
            }
		}

        /// <summary>
        /// Ta metoda nakazuje edytować bieżący wiersz, jeżeli inicializacja jest powiodła się ale motoda zwróciła <c>false</c>, 
        /// flaga  <c>GridView.Editable</c> musi zostać ustawiona.
        /// </summary>
        /// <returns> <c>True</c> jeżeli udało się wejść w tryb, w przeciwnym wypadku <c>false</c></returns>
        public override bool EnterEditMode()
        {
            // When the base enters edit mode, the view is also made editable, since the grid
            // rejects editing while OptionsBehavior.Editable is false.
            var result = base.EnterEditMode();
            if (result && this.View.OptionsBehavior.Editable== false)
            {
                this.View.OptionsBehavior.Editable = true;
            }
            return result;
        }

        /// <summary>
        /// The panel appears only for an empty result of a read whose last parameters contain an
        /// "Async" key; any other row count or read hides it.
        /// </summary>
        private void View_RowChanged(object sender, EventArgs e)
        {
            //Informacja o wyszukiwaniu wczesniejszym poprzez wyszukiwarke
            if (this.View.RowCount == 0 && m_LastReadParams != null && m_LastReadParams.ContainsKey("Async"))
                this.ShowNoResultsPanel(true);
            else
                this.ShowNoResultsPanel(false);
        }

        /// <summary>
        /// Ustawia widocznosc panelu wyswietlajacego informacje o braku wynikow wyszukiwania
        /// </summary>
        /// <param name="visibility"></param>
        public void ShowNoResultsPanel(bool visibility)
        {
            // Both Dock and Visible are swapped inside one suspended layout, so exactly one of
            // grid and panel fills the control afterwards.
            this.SuspendLayout();
            if (visibility)
            {
                if (!this.daltedorNoResultsControl.Visible)
                {
                    this.daltedorGrid.Visible = false;
                    this.daltedorGrid.Dock = DockStyle.None;
                    this.daltedorNoResultsControl.Dock = DockStyle.Fill;
                    this.daltedorNoResultsControl.Visible = true;
                }
            }
            else
            {
                if (this.daltedorNoResultsControl.Visible)
                {
                    this.daltedorNoResultsControl.Visible = false;
                    this.daltedorNoResultsControl.Dock = DockStyle.None;
                    this.daltedorGrid.Dock = DockStyle.Fill;
                    this.daltedorGrid.Visible = true;
                }
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// Metoda zmienia aktualny wiersz na wiersz o danym identyfikate. Jesli wiersz nie zostanie znaleziony zwraca false.
        /// </summary>
        public bool SetFocusedRowById(IIdentifier id)
        {
            // Returns true unless the id is null or empty, or a DataTable lookup fails. An
            // IFindableById source that returns -1 leaves focus unchanged and still returns true.
            bool result = true;

            if (CIdentifier.IsNullOrEmpty(id))
            {
                // A null or empty id focuses the row shown at the top of the view and returns
                // false.
                this.View.FocusedRowHandle = this.View.GetVisibleRowHandle(View.TopRowIndex);
                return false;
            }

            int newRow = -1;
            // IFindableById sources return a data-source index themselves; DataTable sources are
            // searched by primary key.
            if (this.ControlDataObject is IFindableById)
            {
                newRow = (this.ControlDataObject as IFindableById).FindById(id);
            }
            else if (this.ControlDataObject is DataTable)
            {
                DataTable dataTable = (DataTable) this.ControlDataObject;
                DataRow dataRow = null;

                // Only a single-column primary key of type int or Guid is searched; any other key
                // leaves dataRow null and takes the not-found branch.
                if (dataTable.PrimaryKey.Length == 1 && dataTable.PrimaryKey[0].DataType == typeof(int))
                    dataRow = dataTable.Rows.Find(id.IntId);
                else
                    if (dataTable.PrimaryKey.Length == 1 && dataTable.PrimaryKey[0].DataType == typeof(Guid))
                        dataRow = dataTable.Rows.Find(id.GuidId);

                if (dataRow != null)
                    newRow = dataTable.Rows.IndexOf(dataRow);
                else
                {
                    // A missing row falls back to data-source index 0 but reports failure to the
                    // caller.
                    newRow = 0;
                    result = false;
                }
            }
            // Stays -1 only when the source is neither IFindableById nor a DataTable, in which
            // case focus is not touched.
            if(newRow >= 0)
            {
                View.FocusedRowHandle = this.View.GetRowHandle(newRow);
                if(View.FocusedRowHandle != GridControl.InvalidRowHandle)
                {
                    // The focused handle is also used as the top row index so the row scrolls into
                    // view, and it is selected.
                    this.View.TopRowIndex = View.FocusedRowHandle;
                    this.View.SelectRow(this.View.FocusedRowHandle);
                }
            }
            return result;
        }


		/// <summary>
		/// Ustala parametry do odczytu danych.
		/// </summary>
		/// <param name="readParams"></param>
		protected override IResult ReadDataFromEventSubscribs(ReadDataParameters readParams)
		{
            // The base reading runs inside three update scopes. An exception is recorded in the
            // result rather than rethrown, and the scopes are then ended in a separate try whose
            // own exceptions are discarded.
            CResult result = CResult.New(ControlsResources.ReadDataSubscrs);
            try
            {
                this.View.BeginDataUpdate();
                this.Grid.BeginUpdate();
                this.View.BeginSort();
                
                result.Check(base.ReadDataFromEventSubscribs(readParams));
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            try
            {
                this.View.EndDataUpdate();
                this.Grid.EndUpdate();
                this.View.EndSort();

                // A pending reference object from the base read is promoted to the data object
                // only after updates end; that rebinds the binding source, and the reference is
                // then cleared.
                if (this.ControlDataRefObject != null)
                {
                    this.ControlDataObject = this.ControlDataRefObject;
                    this.ControlDataRefObject = null;
                }
            }
            catch
            {
            }  
            return result;
        }


		/// <summary>
		/// Ustala parametry do odczytu danych.
		/// </summary>
		/// <param name="readParams"></param>
		public override IResult ReadData(ReadDataParameters readParams)
		{
            CResult result = CResult.New(ControlsResources.ReadData);
            try
            {
                // With deferral on and the control hidden, the parameters are kept and an empty
                // result is returned; _VisibleChanged or ProvidedDataViews replays them later.
                if (ReadDataOnlyIfVisible)
                {
                    if (!Visible)
                    {
                        lastUnusedReadParams = readParams;
                        return result;
                    }

                    lastUnusedReadParams = null;
                }


                // Row handle and row object are captured before reading, so the comparisons below
                // can tell that the same handle now points to a different object.
                object oldCurrentRowData = CurrentRowData;
                object oldCurrentRow = CurrentRow;
                // Focus may not leave the row while the base reads. The flag is restored right
                // after, and again in finally when the read throws.
                this.m_AllowFocusedRowChange = false;
                result.Check(base.ReadData(readParams));
                this.m_AllowFocusedRowChange = true;
                if (readParams != null && readParams.DataChangedParameters != null)
                {
                    // For a modify change without a remote notification, focus moves to the
                    // changed object's id.
                    if (readParams.DataChangedParameters.DataChangeType == DataChangeType.Modify)
                    {
                        // równoczesne wywołanie ZAPISZ i ODSWIEZ z komunikatem o przesłaniu identyfikatora
                        // klasy źródłowej oraz identyfikatora obiektu

                        if (readParams.DataChangedParameters.DataChangedEventArgs == null ||
                            readParams.DataChangedParameters.DataChangedEventArgs.RemoteNotification == null)
                        {
                            this.View.ClearSelection();

                            bool success = this.SetFocusedRowById(readParams.DataChangedParameters.ChangedDataId);
                            // Clients are synced when the handle is unchanged but the row object
                            // differs by reference, or when the id was not found. Example: handle
                            // 3 before and after, with a different object at 3.
                            if ((object.Equals(oldCurrentRow, CurrentRow) && oldCurrentRowData != CurrentRowData) || !success)
                            {
                                SynchronizeClients();
                            }
                        }
                    }
                    else
                    {
                        // For deletes only the selection is cleared; sync follows the same
                        // handle-same, object-changed test.
                        if (readParams.DataChangedParameters.DataChangeType == DataChangeType.Delete)
                        {
                            // pochodzenie komunikatu jest takie samo jak pliku czytającego dane programu

                            this.View.ClearSelection();

                            if ((object.Equals(oldCurrentRow, CurrentRow) && oldCurrentRowData != CurrentRowData))
                            {
                                SynchronizeClients();
                            }

                        }
                    }


                }

                // Plain reads with no change parameters move focus to the first row, unless the
                // parameters are dynamic with a nonzero RowCount, which leaves the current
                // position and edits alone.
                if (readParams != null && readParams.DataChangedParameters == null)
                {
                    // event read languages nie wykonuje refresha danych, nie chcemy czyścić edycji przy kolejnych odczytach
                    if ((!(readParams is DynamicReadDataParameters)) || (readParams as DynamicReadDataParameters).RowCount == 0)
                    {
                        // Przypadki które występują:
                        // 1) kliknięcie w odświeź, 2) edycja, 3) kliknięcie w nowy wiersz, 
                        // 4) kliknięcie w odrzuć zmiany lub przejściu w inny widok   

                        if (this.View.RowCount > 0)
                            this.View.MoveFirst();
                        this.View.ClearSelection();


                        if ((object.Equals(oldCurrentRow, CurrentRow) && oldCurrentRowData != CurrentRowData))
                        {
                            SynchronizeClients();
                        }

                    }

                }

                // Whatever branch ran, the focused row ends up selected and the toolbar is
                // refreshed.
                this.View.SelectRow(this.View.FocusedRowHandle);

                this.ManageToolStripState();
            }
            catch(Exception ex)
            {
                result.Add(ex);
            }
            finally
            {
                this.m_AllowFocusedRowChange = true;
            }
           
			return result;
		}


		/// <summary>
		/// Ustala parametry do zapisu danych.
		/// </summary>
		/// <param name="writeParams"></param>
		public override IResult WriteData(WriteDataParameters writeParams)
		{
            // The row is captured before the write. The write runs in update scopes and with focus
            // changes blocked; the finally block always ends the scopes and unblocks, and only
            // then is the sync check made.
            CResult result = CResult.New(ControlsResources.WriteData);

            object oldCurrentRowData = CurrentRowData;
            object oldCurrentRow = CurrentRow;
            try
            {
                this.m_AllowFocusedRowChange = false;
                this.View.BeginDataUpdate();
                this.Grid.BeginUpdate();
                this.View.BeginSort();
                result.Check(base.WriteData(writeParams));
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            finally
            {
                this.View.EndDataUpdate();
                this.Grid.EndUpdate();
                this.View.EndSort();
                this.m_AllowFocusedRowChange = true;
            }

            try
            {
                // Ten warunek nie uwzględni szansy, że jedna z innych składowych wiersza zmieniła się.
                if ((object.Equals(oldCurrentRow, CurrentRow) && oldCurrentRowData != CurrentRowData))
                {
                    // Sync errors are added to the result in their own try, so a failed sync never
                    // hides the write's own result.
                    SynchronizeClients();
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

			return result;
		}
		/// <summary>
		/// Operacje, wykonywane przed usunięciem bieżącego wiersza.Przy powstaniu wyjątku usunięcie jest anulowane
		/// </summary>
		/// <returns></returns>
		public override bool MayDelete(out string outMsg)
		{
			// The base veto comes first and supplies outMsg; the local checks below fail without
			// changing that message.
			if (!base.MayDelete(out outMsg))
			{
				return false;
			}
           
			

			// Deletion needs a row object under focus and at most one selected row; multi-row
			// selection is refused here.
			if (CurrentRowData == null)
			{
				return false;
			}
            if (this.View.SelectedRowsCount > 1)
            {
                return false;
            }
            return true;
		}
		/// <summary>
		/// Metoda pozwala usuwać bieżący wiersz.Po pomyślnym usunięciu wykonywany plan odczytu
		/// Po wystąpieniu jakichkolwiek błędów, wiersz nie jest usuwany z tabeli
		/// </summary>
		/// <returns></returns>
		public override bool OnDeleteRow()
		{
			// Needs a current row and the base's consent; after that it always returns true,
			// whether or not the save succeeds.
			if (this.CurrentRow == null)
			{
				return false;
			}
			if (!base.OnDeleteRow())
			{
				return false;
			}
	
			// Works out where focus goes after deleting. With 5 rows and focus on handle 4 (the
			// last), currentPos becomes 3, the new last row; otherwise both stay equal and the
			// same handle reaches the next row.
			int currentPos = this.View.FocusedRowHandle;
			int gotoPos = currentPos;
			
			if (currentPos == this.View.RowCount - 1)
			{
				currentPos --;
			}
			DataRow dataRow = CurrentRowData as DataRow;
			if (dataRow != null)
			{
				// Only DataRow-backed rows are marked deleted here; the save call below is what
				// persists the removal.
				dataRow.Delete();
			}
            if (this.SaveChanges(true))
			{
				// udało się usunąć w bazie danych
				if (this.View.RowCount > 0)
				{
					if (gotoPos != currentPos)
					{
						this.View.FocusedRowHandle = currentPos;
					}
					else
					{
                        // CurrentRow is cleared before refocusing and set from the resulting
                        // handle, so it is reassigned even when the handle number is the same.
                        this.CurrentRow = null;
						this.View.FocusedRowHandle = gotoPos;
                        this.CurrentRow = this.View.FocusedRowHandle;
					}
				}
				else
				{
					// With no rows left, focus is reset to the invalid handle.
					if (this.View.FocusedRowHandle != GridControl.InvalidRowHandle)
					{
						this.View.FocusedRowHandle = GridControl.InvalidRowHandle;
					}
				}
			}
				// nie udało się usunąć w bazie danych
			else
			{
				if (dataRow != null)
				{
					// A failed save undoes the delete mark on the DataRow and refreshes the view,
					// so the row is shown again.
					dataRow.RejectChanges();
				}
				this.View.RefreshData();
			}
            this.ManageToolStripState();
			return true;
		}
		
		/// <summary>
		/// Włączenia podsiadający dodatkowe czynności na monecie inicjalizacji nowego wiersza
		/// </summary>
		/// <param name="e">argument zdarzenia składający zawierający odwołanie do aktualnego GridView oraz wartość indeksu nowego wiersza</param>
		protected virtual void OnInitNewRow(InitNewRowEventArgs e) { }
			
	


		#region Zdarzenia
	
		/// <summary>
		/// Wrzuca dodatkowe zdarzenia w zadanych metodach
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void gridView_InitNewRow(object sender, InitNewRowEventArgs e)
		{
			// Lets derived grids fill defaults on a new row without subscribing to the view event
			// themselves.
			this.OnInitNewRow(e);
		}

        private void View_BeforeLeaveRow(object sender, DevExpress.XtraGrid.Views.Base.RowAllowEventArgs e)
        {
            // Leaving row handle 0 returns early without touching e.Allow, so the flag never
            // blocks focus leaving that row.
            if (e.RowHandle == 0)
            {
                return;
            }
            // Focus may leave other rows only when no read or write is in progress; the handle is
            // recorded in either case.
            e.Allow = this.m_AllowFocusedRowChange;
            this.m_BlockedFocusedRowHandle = e.RowHandle;
	    }

		/// <summary>
		/// Refreshes the toolbar only when the selection drops from several rows to one or none.
		/// For example 3 to 1 refreshes, while 1 to 2 does not; the last count is then stored.
		/// </summary>
		private void View_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			// zoptymalizuj odswieżenia stanu toolstripa
			if (this.View.SelectedRowsCount <= 1 && this.lastViewSelectedRowsCount > 1)
			{
				this.ManageToolStripState();
            }

            this.lastViewSelectedRowsCount = this.View.SelectedRowsCount;
			
		}

		/// <summary>
		/// Wyrzucanie dodatkowych akcji zwiazanych ze zmianą wiersza
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void gridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			try
			{
                // Ignores events whose handle no longer matches the view's focus, such as one
                // overtaken by a later focus move.
                if (e.FocusedRowHandle != this.View.FocusedRowHandle)
                {
                    return;
                }
                if (this.View.FocusedRowHandle != GridControl.InvalidRowHandle)
                {
                    // CurrentRow mirrors the focused handle; the invalid handle maps to null.
                    this.CurrentRow = this.View.FocusedRowHandle;
                }
                else
                {
                    this.CurrentRow = null;
                }

                // If CurrentRow holds a different handle after the assignment, the view is moved
                // to it so that both agree.
                if (this.CurrentRow is Int32 && (int)this.CurrentRow != this.View.FocusedRowHandle)
                {
                    this.View.FocusedRowHandle = (int)this.CurrentRow;
                }
                // Resets the blocked-handle record to its sentinel after each handled focus
                // change; exceptions in this handler are swallowed.
                this.m_BlockedFocusedRowHandle = int.MinValue;
			}
			catch{}
		}
		
		/// <summary>
		/// Sprawdza, czy można opuścić bieżący wiersz.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void gridView_ValidateRow(object sender, ValidateRowEventArgs e)
		{
			try
			{
				// The row may be left only when MayLeaveCurrentRow agrees, and any exception from
				// it keeps focus on the row.
				e.Valid = this.MayLeaveCurrentRow();
			}
			catch
			{
				e.Valid = false;
			}
		}

		/// <summary>
		/// Wykrywanie, że w widoku trwa edycja
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void View_CellValueChanging(object sender, CellValueChangedEventArgs e)
		{
			// Only the first change marks the control as edited and refreshes the toolbar; later
			// changes while Edited is true do nothing.
			if (!this.Edited)
			{
				this.Edited = true;
				this.ManageToolStripState();
			}
		}

		/// <summary>
		/// Zapobieganie pojawieniu się błędów w operacjach na gridzie przez zakończenie edycji przy przewijaniu kółkiem myszy
		/// Obsluga zdarzenia MouseWheel dla gridView
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void View_MouseWheel(object sender, MouseEventArgs e)
		{
			// Scrolling with an open cell editor closes it and commits the row, so the edit is not
			// left open over rows that scroll away.
			if (this.gridView.ActiveEditor != null)
			{
                this.gridView.CloseEditor();
                this.EndEditor();
			}
		}
		/// <summary>
		/// Sprawdza, czy został dokonany dwuklik i ewentualnie rozpoczyna edycję
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Grid_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Only a left double click counts. It enters edit mode when the Edit button exists and
			// is enabled, and raises the row hook when the hit is in a row; both can happen for
			// one click.
			if (e.Button == MouseButtons.Left && e.Clicks == 2)
			{
                GridHitInfo hi = this.View.CalcHitInfo(e.Location);
                if (hi.IsValid && m_ButtonEdit != null && m_ButtonEdit.Enabled == true)
				{
					this.EnterEditMode();
				}
				if (hi.IsValid && hi.InRow)
				{
					this.OnRowDoubleClicked();
				}
			}
		}
		/// <summary>
		/// Obsługa pojedynczego kliknięcia w grid
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Grid_MouseClick(object sender, MouseEventArgs e)
		{
			// Left single clicks at a valid hit point go to GridValidClick, which derived classes
			// can override.
			if (e.Button == MouseButtons.Left && e.Clicks == 1)
			{
                GridHitInfo hi = this.View.CalcHitInfo(e.Location);
				if (hi.IsValid)
				{
                    this.GridValidClick(hi);
				}
			}
		}

        /// <summary>
        /// Metoda obsługi zdarzenia poprawnego kliknięcia w grid-view
        /// </summary>
        /// <param name="hi"></param>
		protected virtual void GridValidClick(GridHitInfo hi)
		{
			// Remembered so that the next sort start can tell a sort caused by a header click.
			this.m_bWasColumnPanelClicked = hi.InColumnPanel;
		}

        private void View_ColumnChanged(object sender, EventArgs e)
        {
        }

        private void View_ColumnWidthChanged(object sender, DevExpress.XtraGrid.Views.Base.ColumnEventArgs e)
        {
            // Any column resize re-snapshots the whole layout.
            this.FetchColumnsStates();
        }


        /// <summary>
        /// Zdarzenie zakonczenia sortowania wierszy
        /// </summary>
        /// <param name="sender">Sender event</param>
        /// <param name="e">Event args</param>
        private void View_EndSorting(object sender, EventArgs e)
        {
            OnViewEndSorting(e);
        }
        /// <summary>
        /// Metoda obsługi zdarzenia zakończenia sortowania wierszy
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnViewEndSorting(EventArgs e)
        {
        }
        /// <summary>
        /// Zdarzenie rozpoczęcia sortowania wierszy
        /// </summary>
        /// <param name="sender">Sender event</param>
        /// <param name="e">Event args</param>
        private void View_StartSorting(object sender, EventArgs e)
        {
            OnViewStartSorting(e);
        }
        /// <summary>
        /// Metoda obsługi zdarzenia rozpoczęcia sortowania wierszy
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnViewStartSorting(EventArgs e)
        {
            //ten "bool" sprawdza, czy sortujemy wylacznie kliknieciem w column-panel
            //drugi case to odczyt kolumn po inicjalizacji widoku
            if ((!this.View.IsLoading) && (this.m_bWasColumnPanelClicked))
            {
                // Reset first so the layout is fetched once per header click; sorts from other
                // causes, or while the view is loading, are not recorded.
                this.m_bWasColumnPanelClicked = false;
                this.FetchColumnsStates();
            }
        }
        private void View_DragObjectOver(object sender, DragObjectOverEventArgs e)
        {
            // A negative drop index is marked invalid, so such a column drop is refused.
            if (e.DropInfo.Index < 0)
            {
                e.DropInfo.Valid = false;
            }
        }

        //może być potrzebny jak niedziała zdarzenie ColumnWidthChanged 
        private void View_DragObjectDrop(object sender, DragObjectDropEventArgs e)
        {
            // Only accepted drops at a real position re-snapshot the layout.
            if (e.DropInfo.Valid && e.DropInfo.Index >= 0)
            {
                this.FetchColumnsStates();
            }
        }


		/// <summary>
		/// Handler zdarzenia zmiany widoczności kontrolki
		/// </summary>
		private void Grid_VisibleChanged(object sender, EventArgs e)
		{
			OnGridVisibleChanged(e);
		}

		/// <summary>
		/// Obsluga zdarzenia zmiany widoczności kontrolki; 
		/// przywraca ustawienia kolumn gdy kontrolka stała się widoczna.
		/// </summary>
		/// <param name="e">Parametry zdarzenia zmiany widoczności</param>
		protected virtual void OnGridVisibleChanged (EventArgs e)
		{
			// Stored column states are reapplied every time the control is visible when the grid's
			// visibility changes.
			if (Visible) ApplyColumnsStates();
		}

        /// <summary>
        /// Lets OnAsyncReadDataRefreshGrid pass itself to Control.Invoke.
        /// </summary>
        protected delegate IResult DelegateAsyncReadDataRefreshData();

        /// <summary>
        /// Called from reader threads: off the UI thread it re-enters itself through Invoke and
        /// merges the inner result. On the UI thread it ends the update scope, repaints, reopens
        /// the scope and refreshes the toolbar, so partial data shows while reading goes on.
        /// </summary>
        protected override IResult OnAsyncReadDataRefreshGrid()
        {
            CResult res = CResult.New("OnAsyncReadDataRefreshGrid");
            if (this.InvokeRequired)
            {
                //wywolanie "powracajace"
                res.Check(this.Invoke(new DaltedorMasterGrid.DelegateAsyncReadDataRefreshData(OnAsyncReadDataRefreshGrid)) as IResult);
            }
            else
            {
                try
                {
                    EndDataUpdate();
                    this.Grid.Update();
                    this.BeginDataUpdate();
                    this.ManageToolStripState();
                }
                catch (Exception ex)
                {
                    res.Add(ex);
                }
            }
            return res;
        }

        /// <summary>
        /// rozpoczyna aktualizacje widoku, gdy skończył się async odczyt danych i watek glowny.
        /// </summary>
        protected override void BeginDataUpdate()
        {
            // Opens the view and grid update scopes only when none is open and at least one reader
            // thread is counted.
            if (!this.IsUpdated && (ReaderThreadsCounter > 0))
            {
                this.View.BeginDataUpdate();
                this.Grid.BeginUpdate();
                base.BeginDataUpdate();
            }
        }
        /// <summary>
        /// zakonczenie aktualizacji widoku, gdy skończył się async odczyt danych i watek glowny.
        /// </summary>
        protected override void EndDataUpdate()
        {
            // Closes the scopes only when one is open and at most one reader remains. With a
            // counter of 2 the grid stays suspended.
            if (this.IsUpdated && (ReaderThreadsCounter <= 1))
            {
                this.View.EndDataUpdate();
                this.Grid.EndUpdate();
                base.EndDataUpdate();
            }
        }

        
		#endregion
	
        /// <summary>
        /// odczytywanie danych dopiero po zmianie widocznosci kontrolki.
        /// </summary>
        protected bool ReadDataOnlyIfVisible
        {
            get
            {
                return readDataOnlyIfVisible;
            }
            set
            {
                readDataOnlyIfVisible = value;
            }
        }

        /// <summary>
        /// Replays a deferred read once the control becomes visible. The saved parameters are
        /// cleared in finally, so a failed read is not retried on the next visibility change.
        /// </summary>
        void _VisibleChanged(object sender, EventArgs args)
        {
            // pierwszy odczyt danych dopiero po wyświetleniu kontrolki.
            if (ReadDataOnlyIfVisible && Visible && lastUnusedReadParams != null)
            {
                try
                {
                    // odczytujemy dopiero po zmianie widocznosci kontrolki.
                    EVRIVIKUtility.Verify(ReadData(lastUnusedReadParams));
                }
                finally
                {
                    lastUnusedReadParams = null;
                }     
            }
        }

        /// <summary>
        /// When a dependent view asks for data while this hidden grid still has a deferred read,
        /// the read is forced by briefly turning deferral off. Deferral is then turned back on, as
        /// the condition required it to be on.
        /// </summary>
        public override IResult ProvidedDataViews(out IEnumerable<IAmDataView> dataViews)
        {
            //Gdy masterGrid znajduje się w groupBoxach/tabPage'ach i jest inny niż pierwszy to 
            //ReadData nie jest wykonywany.
            //Metoda wymusza odczyt danych gdy tego potrzebuje kontrolka podrzędna.
            if (this.ReadDataOnlyIfVisible && !this.Visible && lastUnusedReadParams != null)
            {
                try
                {
                    this.ReadDataOnlyIfVisible = false;
                    EVRIVIKUtility.Verify(ReadData(lastUnusedReadParams));
                }
                finally
                {
                    this.ReadDataOnlyIfVisible = true;
                    lastUnusedReadParams = null;
                }
            }
            return base.ProvidedDataViews(out dataViews);
        }


        /// <summary>
        /// Each key becomes an item under the Import button and its handler runs on click; the
        /// empty default creates no Import button. Called from the constructor.
        /// </summary>
        protected virtual Dictionary<string, ItemClickEventHandler> GetImports()
        {
            return new Dictionary<string, ItemClickEventHandler>();
        }


        /// <summary>
        /// Exports acting on selected rows; each key becomes an item under Export. Called from the
        /// constructor.
        /// </summary>
        protected virtual Dictionary<string, ItemClickEventHandler> GetExportsSelectedItems()
        {
            return new Dictionary<string, ItemClickEventHandler>();
        }

        /// <summary>
        /// Exports acting on all rows; an empty result here and in the selected-rows factory means
        /// no Export button at all.
        /// </summary>
        protected virtual Dictionary<string, ItemClickEventHandler> GetExportsAllItems()
        {
            return new Dictionary<string, ItemClickEventHandler>();
        }

        /// <summary>
        /// The data is handed to the format object only for the duration of the Export call and
        /// cleared in finally. If the sequence implements IDisposable it is disposed afterwards;
        /// otherwise the using receives null and does nothing.
        /// </summary>
        protected virtual IResult Export<T>(IExportFormat<T> iex, int declareCount, IEnumerable<T> data2Export, CanDoWork doWrkDelegate)
        {
            using (data2Export as IDisposable)
                try
                {
                    iex.Data2Export = data2Export;
                    return iex.Export(declareCount, doWrkDelegate);
                }
                finally
                {
                    iex.Data2Export = null;
                }
        }
       
    
        /// <summary>
        /// With no imports it returns early, so m_ButtonImport stays null and EnableImportButton
        /// skips it.
        /// </summary>
        void SetupImportButtons()
        {
            var imports = GetImports();
            if (imports == null || imports.Count == 0)
                return;           

            var buttonItems = new List<BarItem>();
            buttonItems.Add(m_ButtonImport = new DaltedorToolStripDropDownButton("Import", DaltedorStandardIcons.ImportData, null));

            foreach (string importKey in imports.Keys)
            {
                DaltedorToolStripButton importItem = new DaltedorToolStripButton(importKey);
                importItem.Name = importKey;
                // The dictionary's delegate is wrapped as the item's click handler.
                importItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(imports[importKey].Invoke);

                buttonItems.Add(importItem);
                m_ButtonImport.AddDropDownItem(importItem);
            }

            // dodajemy button do import
            if (!FApplication.ProductBusinessLine.Equals("Lorvomex Kadry i Płace"))
            {
                m_buttonImportPolishAdministrativeDivision = new DaltedorToolStripButton("Import danych z GUS (podział administracyjny Polski)");
                m_buttonImportPolishAdministrativeDivision.ItemClick += ButtonImportPolishAdministrativeDivision_Click;
                buttonItems.Add(m_buttonImportPolishAdministrativeDivision);
                m_ButtonImport.AddDropDownItem(m_buttonImportPolishAdministrativeDivision);
            }
            AddToolStripItems(buttonItems.ToArray());
        }

        private void ButtonImportPolishAdministrativeDivision_Click(object sender, EventArgs e)
        {
            CResult result = CResult.New("Import danych z GUS (podział administracyjny Polski)");
            try
            {
                // Set by the progress window's shown callback; the background task waits on it
                // before doing any work.
                bool formShown = false;

                using (var operationProgressBarScope =
                new OperationProgressBarControlScope("Import elementów z GUS")
                {
                    CanStop = false
                })
                {
                    // The work runs in a task that polls every 200 ms until the window has been
                    // shown, then reports progress through an import scope tied to the progress
                    // bar.
                    var task = new System.Threading.Tasks.Task(() =>
                    {
                        try
                        {
                            do
                            {
                                System.Threading.Thread.Sleep(200);//oczekiwanie na pokazanie okienka
                            }
                            while (!formShown);
                            using (var perationProgressScope =
                                new ImportScope("Importowanie", 5, operationProgressBarScope.DoWork))
                            {
                                try
                                {
                                    //serwis do pobrania danych administracyjnych Polski
                                    if (!FServiceLocator.IsSet)
                                    {
                                        throw new Exception("Nie ustawiono service locatora, dlatego nie ma możliwości pobrania danych administracyjnych Polski");
                                    }
                                    //pierwszy krok przejście na kolejny krok
                                    perationProgressScope.AddResult(1, "Rozpoczęcie aktualizacji danych administracyjnych Polski", result);

                                    var service = FServiceLocator.GetInstance<IPolishAdministrativeDivisionServiceCMN>();

                                    perationProgressScope.AddResult(2, "Inicjalizacja serwisu aktualizacji danych o podziale administracyjnym", result);

                                    if (service == null)
                                    {
                                        throw new Exception("Nie powiodło się pobieranie serwisu aktualizacji danych o podziale administracyjnym Polski");
                                    }

                                    perationProgressScope.AddResult(3, "Aktualizacja danych administracyjnych Polski", result);

                                    service.Update();

                                    perationProgressScope.End(perationProgressScope.AllSteps,
                                        new CResult("Dane o podziale administracyjnym Polski zostały pomyślnie zaktualizowane"));
                                }
                                catch (Exception ex)
                                {
                                    // Errors are added to the shared result and reported at the
                                    // step reached, rather than thrown out of the task.
                                    result.Add(ex);
                                    perationProgressScope.AddResult(perationProgressScope.CurrentSteps,
                                        "Nie powiodła się aktualizacja danych administracyjnych Polski", result);
                                }
                            }
                        }
                        finally
                        {
                            // The window is allowed to close in finally, whether the update
                            // succeeded or failed.
                            operationProgressBarScope.CanClose = true;
                        }
                    });
                    // The task is started before the window is shown. Its wait loop ends on the
                    // shown callback, and task.Wait blocks until the work finishes.
                    task.Start();
                    operationProgressBarScope.Show(ParentForm, (obj, args) =>
                        {
                            formShown = true;
                        });
                    task.Wait();
                }
            }
            catch (Exception ex)
            {
                // Failures in setting up or showing the window are only recorded in the result.
                result.Add(ex);
            }
        }

        /// <summary>
        /// A dictionary with several entries gets its own sub-menu ("Zaznaczone" or "Wszystkie"),
        /// while a single entry goes straight under Export. Example: 1 selected and 3 all gives one
        /// flat item plus a sub-menu with 3 items.
        /// </summary>
        void SetupExportButtons()
        {
            var exporsSelected = GetExportsSelectedItems();
            var exporsAll = GetExportsAllItems();

            if ((exporsSelected == null || exporsSelected.Count == 0)
                && (exporsAll == null || exporsAll.Count == 0))
                return;
            var buttonItems = new List<BarItem>();

            buttonItems.Add(m_ButtonExport = new DaltedorToolStripDropDownButton("Eksport", DaltedorStandardIcons.ExportData, null));
            DaltedorToolStripDropDownButton selectedExport = null;
            DaltedorToolStripDropDownButton allExport = null;


            if (exporsSelected != null)
            {
                if (exporsSelected.Count > 1)
                {
                    buttonItems.Add(selectedExport = new DaltedorToolStripDropDownButton("Zaznaczone", DaltedorStandardIcons.None, null));
                    m_ButtonExport.AddDropDownItem(selectedExport);
                }

                foreach (string exportKey in exporsSelected.Keys)
                {
                    string suffix = exportKey + ": zaznaczone";
                    DaltedorToolStripButton exportItem = new DaltedorToolStripButton(exportKey);
                    // The suffixed key is always the item's Name, so a selected-rows and an
                    // all-rows export under the same key get different names. It becomes the
                    // visible Text only when the item sits directly under Export.
                    exportItem.Name = suffix;
                    exportItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(exporsSelected[exportKey].Invoke);
                    buttonItems.Add(exportItem);

                    if (selectedExport != null)
                        selectedExport.AddDropDownItem(exportItem);
                    else
                    {
                        exportItem.Text = suffix;
                        m_ButtonExport.AddDropDownItem(exportItem);
                    }
                }
            }
            if (exporsAll != null)
            {
                if (exporsAll.Count > 1)
                {
                    buttonItems.Add(allExport = new DaltedorToolStripDropDownButton("Wszystkie", DaltedorStandardIcons.None, null));
                    m_ButtonExport.AddDropDownItem(allExport);
                }

                foreach (string exportKey in exporsAll.Keys)
                {
                    DaltedorToolStripButton exportItem = new DaltedorToolStripButton(exportKey);
                    exportItem.Name = exportKey;
                    exportItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(exporsAll[exportKey].Invoke);
                    buttonItems.Add(exportItem);

                    if (allExport != null)
                        allExport.AddDropDownItem(exportItem);
                    else
                        m_ButtonExport.AddDropDownItem(exportItem);
                }
            }
            AddToolStripItems(buttonItems.ToArray());
        }

        /// <summary>
        /// Zwalniamy zasoby wykorzystywane przez komponent
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The view is disposed explicitly along with the components container before the base
            // disposal.
            if (disposing && components != null)
                this.components.Dispose();
            if (disposing && this.gridView != null)
                this.gridView.Dispose();

            base.Dispose(disposing);
        }

        #region Metody pomocnicze

        #region kod zwizualizowany
        /// <summary>
        /// Inicjalizuje elementy wsparcia dla kontrolki
        /// </summary>
        private void InitializeComponent()
        {
            this.daltedorGrid = new DaltedorXtraGrid();
            this.m_BindingSource = new BindingSource();
            this.gridView = new GridView();
            this.daltedorNoResultsControl = new DaltedorNoResultsControl();
            ((System.ComponentModel.ISupportInitialize)(this.daltedorGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // daltedorGrid
            // 
            this.daltedorGrid.DataSource = this.m_BindingSource;
            this.daltedorGrid.Dock = DockStyle.Fill;
            this.daltedorGrid.Location = new Point(0, 0);
            this.daltedorGrid.MainView = this.gridView;
            this.daltedorGrid.Name = "daltedorGrid";
            this.daltedorGrid.ShowCustomToolTips = false;
            this.daltedorGrid.Size = new Size(300, 261);
            this.daltedorGrid.TabIndex = 0;
            this.daltedorGrid.ViewCollection.AddRange(new BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.GridControl = this.daltedorGrid;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsCustomization.AllowGroup = false;
            this.gridView.OptionsMenu.EnableColumnMenu = false;
            this.gridView.OptionsMenu.EnableFooterMenu = false;
            this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowIndicator = false;
            this.gridView.InitNewRow += new InitNewRowEventHandler(this.gridView_InitNewRow);
            this.gridView.FocusedRowChanged += new FocusedRowChangedEventHandler(this.gridView_FocusedRowChanged);
            this.gridView.ValidateRow += new ValidateRowEventHandler(this.gridView_ValidateRow);
            // 
            // daltedorNoResultsControl
            // 
            this.daltedorNoResultsControl.Location = new Point(324, 6);
            this.daltedorNoResultsControl.MaximumSize = new Size(2048, 2048);
            this.daltedorNoResultsControl.Name = "daltedorNoResultsControl";
            this.daltedorNoResultsControl.Size = new Size(285, 279);
            this.daltedorNoResultsControl.TabIndex = 1;
            this.daltedorNoResultsControl.Visible = false;
            // 
            // DaltedorMasterGrid
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Controls.Add(this.daltedorNoResultsControl);
            this.Controls.Add(this.daltedorGrid);
            this.Cursor = Cursors.Default;
            this.Name = "DaltedorMasterGrid";
            this.Size = new Size(300, 261);
            this.Controls.SetChildIndex(this.daltedorGrid, 0);
            this.Controls.SetChildIndex(this.daltedorNoResultsControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.daltedorGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion



        /// <summary>
        /// Created only when imports exist; EnableImportButton mirrors the Add button onto it.
        /// </summary>
        private DaltedorToolStripDropDownButton m_ButtonImport;
        /// <summary>
        /// Created only when at least one export exists; enabled by row count in
        /// EnableExportButton.
        /// </summary>
        private DaltedorToolStripDropDownButton m_ButtonExport;
        private DaltedorToolStripButton m_buttonImportPolishAdministrativeDivision;



        /// <summary>
        /// Selected-row count seen at the last selection change; View_SelectionChanged compares
        /// against it to detect the drop to a single row.
        /// </summary>
        private int lastViewSelectedRowsCount = 0;
        /// <summary>
        /// Int32.MinValue means no handle is recorded; BeforeLeaveRow stores a handle and the focus
        /// handler resets it.
        /// </summary>
        private int m_BlockedFocusedRowHandle = Int32.MinValue;
        /// <summary>
        /// Set by GridValidClick when the column panel is hit and consumed by OnViewStartSorting.
        /// </summary>
        protected bool m_bWasColumnPanelClicked = false;

        /// <summary>
        /// Off by default; when on, ReadData defers reading while the control is hidden.
        /// </summary>
        private bool readDataOnlyIfVisible = false;
        /// <summary>
        /// Parameters of the deferred read, or null when none is pending.
        /// </summary>
        private ReadDataParameters lastUnusedReadParams = null;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The panel that ShowNoResultsPanel swaps in place of the grid for empty asynchronous
        /// results.
        /// </summary>
        public DaltedorNoResultsControl daltedorNoResultsControl;



    }
}
