/*
 * Shows the elements of a dictionary in a DevExpress grid built on DaltedorMasterGridVL, and lets
 * the user add, edit, delete, activate, number, import and export them. The constructor fixes the
 * sorting mode, attaches a DictionaryElementsMasterDataSupplier, builds the columns and toolbar
 * buttons, and then the base read cycle runs. In that cycle PrepareParamsForReadData resolves
 * ElementKindId and Dictionary, and PrepareDataObject hands over one reusable ElementsBindingList.
 * The May* checks and ManageToolStripState all read the shared m_ElementKindId and m_Dictionary to
 * decide which actions are enabled. Import and export handlers run their work on a background task
 * while a progress dialog is open, and ImportingElement rewrites each imported element before it
 * is saved.
 */
using System;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Resources;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Dictionaries;
using System.ComponentModel;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Lorvomex.Common.Dictionaries.UI;
using Lorvomex.Common.ImportExport;
using Lorvomex.Common.DAL;
using System.Drawing;
using Lorvomex.Common.Dictionaries.DataSuppliers;
using System.Collections.Generic;
using Lorvomex.Common.Users;

namespace Lorvomex.Common.Dictionaries.UI
{
    /// <summary>
    /// Kontrolka wyświetlająca i edytująca elementy słownika.
    /// </summary>
    /// <remarks>
    /// Użytkownik wybiera słownik dla którego wyświetlane są elementy.
    /// </remarks>
    [DaltedorDataSupplierParameters(new string[] { "SelectedItemId" })]
    [DaltedorDataSupplierParameters(new string[] { "ElementKindId" })]
    [DaltedorDataSupplierParameters(new string[] { "Dictionary" })]
    [DaltedorParametrized(ConfigEntryScope.User, ParametrizationLevel.PerClass, new string[] { "FilterOptions" })]
    public partial class DictionaryElementsMasterControl : DaltedorMasterGridVL
    {
        #region PRIVATE MEMBERS
        /// <summary>
        /// Id slownika.
        /// </summary>
        private IIdentifier m_ElementKindId = null;

        /// <summary>
        /// Obiekt slownika wyswietlanego w kontrolce. Jesli Null - kontrola wyswietla wszystkie elementy wszystkich slownikow.
        /// </summary>
        private IDict m_Dictionary = null;

        /// <summary>
        /// Przycisk do generowania numerow kont.
        /// </summary>
        private DaltedorToolStripButton m_ButtonGenerateAccountNo;

        /// <summary>
        /// Przycisk do zmiany stanu aktywnosci.
        /// </summary>
        private DaltedorToolStripButton m_ButtonChangeActive;

        // Every constructor ends in the two-argument one, which overwrites this initializer, so
        // the parameterless constructor produces TomatoMode.Disabled and not Enabled.
        private TomatoMode m_TomatoMode = TomatoMode.Enabled;
        // Zmiana zrodla danych zamiast zmiany DataSource BindingSource - efektowniejsza
        private ElementsBindingList m_BindigList = new ElementsBindingList();
        #endregion

        #region PROTECTED MEMBERS

        #endregion

        #region PUBLIC MEMBERS

        #region PUBLIC PROPERTIES

        /// <summary>
        /// EP: Identyfikator obecnie zaznaczonego elementu.
        /// Zwraca Id zaznaczonego elementu (Np. na mapowaniu - mapowanie tablic mogą być przydatne)
        /// </summary>
        public IIdentifier SelectedItemId
        {
            get
            {
                // Reads the focused row and returns its Id only when it is a CElement; otherwise
                // it returns CIdentifier.Empty rather than null, so callers must test for
                // emptiness and not for null.
                int posInGrid = View.FocusedRowHandle;
                object tbElem = View.GetRow(posInGrid);
                if (tbElem != null)
                {
                    CElement dictElem = tbElem as CElement;
                    if (dictElem != null)
                        return dictElem.Id;
                }
                return CIdentifier.Empty;
            }
            set
            {
                // A null value does not clear the focus: it moves focus to the first row visible
                // at the current scroll position.
                if (value == null)
                {
                    //Setting the top displayed row of the control, to the row previously displayed in the top
                    View.FocusedRowHandle = View.GetVisibleRowHandle(View.TopRowIndex);
                }
                else
                {
                    // FindById gives an index into the binding list, not a grid row handle; a
                    // negative result means the id is not loaded, and then the focus is left
                    // unchanged.
                    int pos = m_BindigList.FindById(value);
                    if (pos >= 0)
                    {
                        // GetRowHandle converts the data source index into the handle the view
                        // uses, which can differ from the index once the grid is sorted.
                        View.FocusedRowHandle = View.GetRowHandle(pos);
                        View.ClearSelection();
                        View.SelectRow(View.GetRowHandle(pos));
                        // int.MinValue is the DevExpress invalid row handle, so scrolling and
                        // reselecting happen only when the handle resolved to a real row.
                        if (View.FocusedRowHandle != int.MinValue)
                        {
                            //Setting the top displayed row of the control, to the row currently focused.
                            View.TopRowIndex = View.FocusedRowHandle;
                            View.SelectRow(View.FocusedRowHandle);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Obecnie zaznaczony element w kontrolce. Null gdy nic nie zaznaczono.
        /// </summary>
        public IElement SelectedElement
        {
            get
            {
                int posInGrid = View.FocusedRowHandle;
                object tbElem = View.GetRow(posInGrid);
                // Returns null both when nothing is focused and when the focused row object is not
                // a CElement.
                return tbElem as CElement;
            }
        }

        /// <summary>
        /// Id obiektu reprezentujacego rodzaj słownika wyswietlanego w kontrolce. Wiarunek aby go wczytać to, że kontrolka nie jest pusta.
        /// </summary>
        public IIdentifier ElementKindId
        {
            get { return m_ElementKindId; }
            set
            {
                // Every assignment, including one with the same id, wraps the value in a new
                // CIdentifier and then discards the loaded rows, so setting this property always
                // costs a fresh database read.
                m_ElementKindId = new CIdentifier(value);
                ClearRows(); //Usuwanie starych danych
                DynamicRead = true; //wymuszanie na nowo wykonania zapytania do bazy danych, w przypadku zmiany operatora
            }
        }

        /// <summary>
        /// Obiekt reprezentujacy rodzaj słownika wyswietlanego w kontrolce lub null - co ma miejsce zawsze wtedy gdy kontrolka zawiera wszystkie elementy słowników.
        /// </summary>
        public IDict Dictionary
        {
            get { return m_Dictionary; }
            set
            {
                m_Dictionary = value;
                // Goes through the ElementKindId setter, not the field, so changing the dictionary
                // also clears the rows and forces a reread; a null dictionary passes null on to
                // that setter.
                ElementKindId = m_Dictionary != null ? m_Dictionary.Id : null;
            }
        }

        /// <summary>
        /// Tryb posortowania elementów w gridzie.
        /// W tomatoMode.Enabled sortowanie jest najpierw po stronie kont elementów, a potem po skrócie i nazwie elementu.
        /// </summary>
        public TomatoMode TomatoMode
        {
            get { return m_TomatoMode; }
            set { m_TomatoMode = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public DictionaryElementsMasterControl()
            : this(TomatoMode.Disabled)
        { }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="elementKindId"></param>
        public DictionaryElementsMasterControl(IIdentifier elementKindId)
            : this(elementKindId, TomatoMode.Disabled)
        { }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="tomatoMode"></param>
        public DictionaryElementsMasterControl(TomatoMode tomatoMode)
            : this(null, tomatoMode)
        { }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="elementKindId"></param>
        /// <param name="tomatoMode"></param>
        public DictionaryElementsMasterControl(IIdentifier elementKindId, TomatoMode tomatoMode)
        {
            // Order matters: m_TomatoMode must be assigned before SetupGridView and
            // SetupActionsButtons, because both branch on TomatoMode to decide whether the
            // Position column and the generate button exist.
            InitializeComponent();
            ElementKindId = elementKindId;
            // Assigned to the field directly, so unlike the ElementKindId setter on the line above
            // it triggers no reread.
            m_TomatoMode = tomatoMode;

            AddDeleteButtonsLocation = DaltedorToolStripItemLocation.External;

            // The supplier does the actual loading; the import handler later clears and restores
            // its ElementKindId around an import.
            DictionaryElementsMasterDataSupplier ds = new DictionaryElementsMasterDataSupplier();
            this.DataSupplier = ds;

            // Starts without the shortcut column; ShowShortcut rebuilds the columns later with it.
            SetupGridView(false);

            this.AddToolStripItems(new DaltedorToolStripSeparator());//tomatoMode.Enabled sa tez filtry

            this.SetupFilterPopup(true, "176185");
            SetupColumnsMenu();
            SetupActionsButtons();
            SetupSearchToolStrip();
            // With StdAskForDelete set, the base class asks for confirmation using the title and
            // text assigned just below.
            StdAskForDelete = true;
            MayDeleteCurrRowTitle = Resource.DeletingDictionaryElement;
            MayDeleteCurrRowText = Resource.SureDeleteSelectedDictionaryElement;

            m_label = Resource.ElementsList;

            //zsynchronizuj lokalne ustawienia kolumn gridu ('column settings menu') z ustawieniami globalnymi
            EVRIVIKUtility.Verify(EnableClientSynchronization(this.GetWindowName(), "Dicts", "SelectRow"));
        }
        #endregion

        /// <summary>
        /// EP:
        /// Dodanie kontrolki do wyszukania tekstu 
        /// </summary>
        protected virtual void SetupSearchToolStrip()
        {
            TextSearchField[] textSearchFields;
            // The same search fields as the element data layer are used, so the grid's text search
            // matches the server-side filter that GetExportsAllItems reuses.
            FElements.GetTextSearchFields(out textSearchFields);
            CreateSearchToolStrip(false, textSearchFields, "Szukaj elementu...", "SearchDictionaryElement");
        }

        /// <summary>
        /// Ustawienie kolumn na grid-view
        /// </summary>
        /// <param name="showShortcut">Ustawienie kolumny ze skrótem</param>
        private void SetupGridView(bool showShortcut)
        {
            // All columns are dropped first, so calling this again (as ShowShortcut does) rebuilds
            // the layout instead of adding duplicate columns.
            View.Columns.Clear();
            
            // In Tomato mode Position is sort key 0, so rows are ordered by account position first
            // and by shortcut and name only within equal positions.
            if (TomatoMode == TomatoMode.Enabled)
            {
                GridColumn colPosition = new GridColumn();
                colPosition.Caption = "Pozycja";
                colPosition.FieldName = "Position";
                colPosition.Visible = true;
                colPosition.VisibleIndex = 0;
                colPosition.Width = 50;
                colPosition.OptionsColumn.AllowEdit = false;
                colPosition.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; // do jakiego typu kolumna jest formatowana.
                // A three-section numeric format for positive, negative and zero values: a
                // position of 7 shows as 7, while -1 or 0 show as a blank, so unnumbered elements
                // have an empty cell.
                colPosition.DisplayFormat.FormatString = "#; ; "; // formatowanie typu 'D'
                colPosition.SortIndex = 0;
                colPosition.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                View.Columns.Add(colPosition);
            }

            // Both counters start at 0 and are pre-incremented, so the first column after Position
            // gets visible and sort index 1. Example: without the shortcut, Title is 1/1; with it,
            // Shortcut is 1/1 and Title is 2/2.
            int currentVisibleIndex = 0;
            int currentSortIndex = 0;

            if (showShortcut)
            {
                GridColumn col = new GridColumn();
                col.Caption = "Skrót";
                col.FieldName = "Shortcut";
                col.OptionsColumn.AllowEdit = false;
                col.Visible = true;
                col.VisibleIndex = ++currentVisibleIndex;
                col.SortIndex = ++currentSortIndex;
                col.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                View.Columns.Add(col);
            }

            //BUG 134301 Wyłączyłem możliwość zmiany nazwy elementu, bo to powodzie nieprzewidywalne trudności
            GridColumn colTitle = new GridColumn();
            colTitle.Caption = "Nazwa";
            colTitle.FieldName = "Title";
            colTitle.OptionsColumn.AllowEdit = false;
            colTitle.Visible = true;
            colTitle.VisibleIndex = ++currentVisibleIndex;
            colTitle.SortIndex = ++currentSortIndex;
            colTitle.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            View.Columns.Add(colTitle);

            GridColumn colActive = new GridColumn();
            colActive.Caption = "Aktywny";
            colActive.FieldName = "Active";
            colActive.Visible = true;
            // Uses a fixed visible index of 3 rather than the counter, so Active stays at index 3
            // whether or not the shortcut column exists.
            colActive.VisibleIndex = 3;
            colActive.Width = 50;
            colActive.OptionsColumn.AllowEdit = false; // Access do edycji przez "Edycja aktywności"
            colActive.OptionsColumn.AllowFocus = false; // Żeby klawiaturą nie można było zaznaczyć komórki
            View.Columns.Add(colActive);

            // Multi-select is required because the activity, generate and export-selected actions
            // all work on View.GetSelectedRows.
            View.OptionsSelection.MultiSelect = true;
        }

        /// <summary>
        /// Ustawienie kolumny ze skrótem
        /// </summary>
        public void ShowShortcut()
        {
            SetupGridView(true);
        }

        /// <summary>
        /// EP:
        /// Dodanie przycisków na toolStripie 
        /// </summary>
        private void SetupActionsButtons()
        {
            // The generate button exists only in Tomato mode; ManageToolStripState touches
            // m_ButtonGenerateAccountNo only under the same condition, because otherwise the field
            // stays null.
            if (TomatoMode == TomatoMode.Enabled)
            {
                // Insert places the keyboard mnemonic marker before character 10 of the resource
                // caption; the caption must have at least 10 characters or Insert throws.
                // ManageToolStripState strips the marker again for the tooltip.
                m_ButtonGenerateAccountNo = CreateToolStripButton(Resource.GeneratePosition.Insert(10, "&"), DaltedorStandardIcons.NadajPoz, ButtonGenerateAccountNo_Click);
                AddToolStripItems(m_ButtonGenerateAccountNo);
            }

            // The mnemonic here goes before character 6; this button is placed in the external
            // toolbar location, like the add and delete buttons.
            m_ButtonChangeActive = CreateToolStripButton(Resource.ChangeActive.Insert(6, "&"), DaltedorStandardIcons.ZmienAkt, DaltedorToolStripItemLocation.External, ButtonChangeActive_Click);
            AddToolStripItems(m_ButtonChangeActive);
        }

        [Obsolete("FilterOptions zostały usunięte")]
        [ObsoleteFrom("15.0.503.0")]
        public FilterOptions FilterOptions
        {
            // The getter always returns null and the setter discards the value, so any saved user
            // setting for this parameter has no effect.
            get { return null; }
            set { }
        }

        #region IMPORT\EXPORT/COPY\PASTE

        /// <summary>
        /// Metoda wywolywana do wygenerowania pozycji importu do sekcji importu/eksportu kontrolki.
        /// </summary>
        /// <returns>Pozycje importu</returns>
        protected override Dictionary<string, ItemClickEventHandler> GetImports()
        {
            Dictionary<string, ItemClickEventHandler> list = new Dictionary<string, ItemClickEventHandler>();
            // Every registered import format for CElement becomes one menu entry, keyed by its
            // format name.
            IEnumerable<IImportFormat<CElement>> importers = FContainer.GetComponents<IImportFormat<CElement>>();
            if (importers != null)
            {
                foreach (IImportFormat<CElement> iex in importers)
                {
                    string name = iex.FormatName;
                    // Resolves name clashes by appending a counter. Example: the first "X" is
                    // stored as "X", the second becomes "X1", the third tries "X1" and then "X2".
                    // Once "X1" to "X10" are taken, the loop stops with a name that is still used,
                    // and the check below skips that format.
                    for (int i = 0; list.ContainsKey(name) && i++ < 10; )
                        name = iex.FormatName + i.ToString();
                    // The delegate captures the loop variable iex; C# 5 and later give each
                    // foreach iteration its own variable, so each entry calls its own format.
                    if (!list.ContainsKey(name))
                        list.Add(name, delegate (object sender, ItemClickEventArgs e)
                        {
                            // Nothing happens when the user cancels choosing a source.
                            if (iex.SelectDataSource())
                            {
                                try
                                {
                                    IResult importRes = null;
                                    bool shown = false;
                                    // The importer calls SaveAction for each element it is about
                                    // to save. The cast gives null for importers that are not
                                    // ImportWithIdKf, and ImportingElement then keeps their
                                    // positions.
                                    iex.SaveAction = (el) => ImportingElement(el, iex as ImportWithIdKf);
                                    DictionaryElementsMasterDataSupplier ds = DataSupplier as DictionaryElementsMasterDataSupplier;
                                    try
                                    {
                                        // The supplier's dictionary key is emptied for the
                                        // duration of the import; the finally block restores it
                                        // from ElementKindId whether the import succeeds or
                                        // throws.
                                        if (ds != null)
                                            ds.ElementKindId = CIdentifier.Empty;
                                        using (OperationProgressBarControlScope controlScope = new OperationProgressBarControlScope("Import elementów", false, false))
                                        {
                                            // The import runs on a pool thread while this thread
                                            // shows the progress dialog; controlScope.DoWork is
                                            // passed as the importer's CanDoWork callback.
                                            var doExport = new System.Threading.Tasks.Task(() =>
                                            {
                                                try
                                                {
                                                    do
                                                    {
                                                        System.Threading.Thread.Sleep(200);
                                                    }
                                                    while (!shown);
                                                    // Runs only after the wait loop above sees shown set
                                                    // by the dialog's callback, polling every 200 ms, so
                                                    // the importer never reports progress to a dialog
                                                    // that is not yet displayed.
                                                    importRes = iex.Import(new Defs.CanDoWork(controlScope.DoWork));
                                                }
                                                finally
                                                {
                                                    // Set in finally so the dialog can close even when
                                                    // Import throws; the exception then surfaces from
                                                    // Wait below.
                                                    controlScope.CanClose = true;
                                                }
                                            });
                                            doExport.Start();
                                            // The callback passed to Show is what sets shown and
                                            // releases the waiting task.
                                            controlScope.Show(ParentForm, (obj, args) => shown = true);
                                            // Blocks this thread until the task ends; an exception
                                            // from the task comes back here wrapped in an
                                            // AggregateException and skips the result check,
                                            // because importRes is still null.
                                            doExport.Wait();
                                        }
                                    }
                                    finally
                                    {
                                        // The result is reported only when Import returned one.
                                        if (importRes != null)
                                            ImportExportUtilities.VerifyImportResult(this.ParentForm, importRes);
                                        if (ds != null)
                                        {
                                            // Restores the supplier key and rereads the grid, so
                                            // imported elements appear even after a partial
                                            // failure.
                                            ds.ElementKindId = ElementKindId;
                                            ReadDataHR();
                                        }
                                    }
                                }
                                finally
                                {
                                    iex.SaveAction = null;
                                }
                            }
                        });
                }
            }
            return list;
        }

        private void ImportingElement(CElement el, ImportWithIdKf iex)
        {
            // Rewrites an element just before the importer saves it. The kind comparison must run
            // before the last statement reassigns ElementKind, or it would always match. An
            // element coming from another or no dictionary gets a new Guid id, so it is inserted
            // as new instead of overwriting an element with the same id.
            if (el == null)
                return;

            //Zmiana słownika elementu, na bieżący.
            //Np. jeśli eksportujemy elementy słownik "Dziedzina słownika" i importujemy je do danego słownika.
            if (CIdentifier.IsNullOrEmpty(el.ElementKind) || !Equals(el.ElementKind, this.ElementKindId))
                el.Id = new CIdentifier(Guid.NewGuid());

            //Nowe guidy dla exAttributów, aby nie wyskakiwały błędy w logach
            if (el.ExtendedAttributes != null)
            {
                // Every extended attribute that is a CExAttribute gets a fresh Guid; other
                // IExAttribute implementations keep theirs.
                foreach (IExAttribute attr in el.ExtendedAttributes)
                {
                    CExAttribute cattr = attr as CExAttribute;
                    if (cattr != null)
                        cattr.ExAttributeGuid = Guid.NewGuid();
                }
            }

            // Applies only to ImportWithIdKf importers with ImportIdFk off. Example: an element
            // exported with position 12 arrives with position -1 and an empty account number, so
            // it shows as unnumbered and can be numbered again with the generate action.
            if (iex != null && !iex.ImportIdFk && el.Position > 0)
            {
                //wyzeruj konta, żeby nie generowały się duplikaty
                el.Position = -1;
                el.AccountNo = String.Empty;
            }

            //Zmiana słownika elementu, na bieżący.
            //Np. jeśli eksportujemy elementy słownik "Dziedzina słownika" i importujemy je do danego słownika.
            el.ElementKind = this.ElementKindId;
        }

        /// <summary>
        /// Metoda wywolywana do wygenerowania pozycji eksportu dla zaznaczonych pozycji do sekcji importu/eksportu kontrolki.
        /// </summary>
        /// <returns>Pozycje eksportu</returns>
        protected override Dictionary<string, ItemClickEventHandler> GetExportsSelectedItems()
        {
            Dictionary<string, ItemClickEventHandler> list = new Dictionary<string, ItemClickEventHandler>();
            // Builds one entry per export format using the same name-suffix rule as GetImports;
            // each entry exports only the rows selected in the grid.
            IEnumerable<IExportFormat<CElement>> exporters = FContainer.GetComponents<IExportFormat<CElement>>();

            if (exporters != null)
            {
                foreach (IExportFormat<CElement> iex in exporters)
                {
                    string name = iex.FormatName;
                    for (int i = 0; list.ContainsKey(name) && i++ < 10; )
                        name = iex.FormatName + i.ToString();
                    if (!list.ContainsKey(name))
                        list.Add(name, delegate (object sender, ItemClickEventArgs e)
                        {
                            // Nothing is exported when the user cancels choosing a target.
                            if (iex.SelectDataTarget())
                            {
                                List<CElement> elems = new List<CElement>();

                                CResult exportRes = new CResult("Eksport elementów");
                                bool shown = false;
                                using (OperationProgressBarControlScope controlScope = new OperationProgressBarControlScope("Eksport elementów", false, false))
                                {
                                    var doExport = new System.Threading.Tasks.Task(() =>
                                    {
                                        try
                                        {
                                            do
                                            {
                                                System.Threading.Thread.Sleep(200);
                                            }
                                            while (!shown);
                                            // The selected rows are read inside the task, after
                                            // the dialog is shown, and each is copied into a new
                                            // CElement, so the exporter works on copies and not on
                                            // the grid's row objects.
                                            foreach (int idx in View.GetSelectedRows())
                                            {
                                                elems.Add(new CElement(View.GetRow(idx) as IElement));
                                            }

                                            // The count passed to Export equals the number of
                                            // selected rows, which drives the progress reporting;
                                            // Check collects any failure into exportRes.
                                            exportRes.Check(this.Export<CElement>(iex, elems.Count, elems, new Defs.CanDoWork(controlScope.DoWork)));
                                        }
                                        finally
                                        {
                                            controlScope.CanClose = true;
                                        }
                                    });
                                    doExport.Start();
                                    controlScope.Show(ParentForm, (obj, args) => shown = true);
                                    doExport.Wait();
                                }
                                // Runs after the using block has closed the dialog and reports the
                                // collected result, including a failure recorded inside the task.
                                ImportExportUtilities.VerifyExportResult(this.ParentForm, exportRes);
                            }
                        }); // new EventHandler
                }
            }
            return list;
        }

        /// <summary>
        /// Metoda wywolywana do wygenerowania pozycji eksportu dla dostępnych pozycji do sekcji importu/eksportu kontrolki.
        /// </summary>
        /// <returns>Pozycje eksportu</returns>
        protected override Dictionary<string, ItemClickEventHandler> GetExportsAllItems()
        {
            Dictionary<string, ItemClickEventHandler> list = new Dictionary<string, ItemClickEventHandler>();
            IEnumerable<IExportFormat<CElement>> exporters = FContainer.GetComponents<IExportFormat<CElement>>();

            if (exporters != null)
            {
                foreach (IExportFormat<CElement> iex in exporters)
                {
                    string name = iex.FormatName;
                    for (int i = 0; list.ContainsKey(name) && i++ < 10; )
                        name = iex.FormatName + i.ToString();
                    if (!list.ContainsKey(name))
                        list.Add(name, delegate (object sender, ItemClickEventArgs e)
                        {
                            if (iex.SelectDataTarget())
                            {
                                CResult exportRes = new CResult("Eksport elementów");
                                bool shown = false;
                                using (OperationProgressBarControlScope controlScope = new OperationProgressBarControlScope("Eksport elementów", false, false))
                                {
                                    var doExport = new System.Threading.Tasks.Task(() =>
                                    {
                                        try
                                        {
                                            do
                                            {
                                                System.Threading.Thread.Sleep(200);
                                            }
                                            while (!shown);
                                            // The export covers everything that matches the
                                            // current grid filter, not only the loaded rows: the
                                            // filter items are copied and the search-box item is
                                            // added, so the server query matches what the user
                                            // sees filtered.
                                            TextSearchItem tsI = TextSearchItem;
                                            // Copying the filter collection keeps the Add below
                                            // from changing the grid's own FilterItems.
                                            FilterItems fltrs = new FilterItems(FilterItems);
                                            if (tsI != null)
                                                fltrs.Add(tsI);
                                            int elemsCount = 0;
                                            // The count is needed first because Export takes the
                                            // total for progress reporting; if counting fails, the
                                            // task returns and the error already in exportRes is
                                            // shown after the dialog closes.
                                            if (exportRes.Check(FElements.GetElementsCount(out elemsCount, ElementKindId, null, null, fltrs)).Error)
                                            {
                                                return;
                                            }
                                            DREnumerable<CElement> elems;
                                            // Elements are fetched with the same kind and filters
                                            // as the count, so the total and the sequence agree
                                            // unless the data changes between the two calls.
                                            if (exportRes.Check(FElements.GetElements(out elems, ElementKindId, null, null, null, -1, fltrs)).Success)
                                            {
                                                exportRes.Check(this.Export<CElement>(iex, elemsCount, elems, new Defs.CanDoWork(controlScope.DoWork)));
                                            }
                                        }
                                        finally
                                        {
                                            controlScope.CanClose = true;
                                        }
                                    });
                                    doExport.Start();
                                    controlScope.Show(ParentForm, (obj, args) => shown = true);
                                    doExport.Wait();
                                }
                                ImportExportUtilities.VerifyExportResult(this.ParentForm, exportRes);
                            }
                        }); // new EventHandler
                }
            }
            return list;
        }
        #endregion

        #endregion

        #region PRIVATE METHODS

        private void CheckPermissionToDictOper(IIdentifier idOper)
        {
            string details;
            // With an empty ElementKindId the check is skipped and nothing is thrown. Otherwise a
            // missing right throws, and the callers' catch blocks turn that into a result entry.
            if (!CIdentifier.IsNullOrEmpty(ElementKindId) && !HasPermissionToDictOper(idOper, out details))
                throw new DictionariesUIxceptions(details);
        }

        private void CheckPermissionToModifyDict()
        {
            // If Dictionary is null, HasPermissionToModifyDict returns false with a null message,
            // so the exception thrown here carries null details.
            string details;
            // sprawdz czy użytkownik ma prawo do modyfikowania kont
            if (!CIdentifier.IsNullOrEmpty(ElementKindId) && !HasPermissionToModifyDict(out details))
                throw new DictionariesUIxceptions(details);
        }

        private void ButtonChangeActive_Click(object sender, EventArgs e)
        {
            // Toggles Active on every selected row, saving each row in its own transaction scope.
            CResult res = CResult.New(Resource.ChangeActive);
            int currentRowPos = -1;
            try
            {
                // The focused handle is remembered before the update so that focus and selection
                // can be restored in finally.
                currentRowPos = View.FocusedRowHandle;
                // BeginDataUpdate suspends the view's refresh while rows change; the matching
                // EndDataUpdate is in finally, so it also runs when the permission check throws.
                View.BeginDataUpdate();
                using (new CursorScope(this, Cursors.WaitCursor))
                {
                    // The permission is checked once, before any row is saved; a refusal throws
                    // and no row changes.
                    CheckPermissionToDictOper(FDicts.EditElementsOperationId);

                    int[] rows = View.GetSelectedRows();
                    foreach (int rowPositoin in rows)
                    {
                        IElement row = (IElement)View.GetRow(rowPositoin);
                        // The toggle is applied to a copy first, so a failed save leaves the grid
                        // row unchanged.
                        IElement clon = new CElement(row);
                        clon.Active = !clon.Active;

                        using (TransScope tScope = new TransScope())
                        {
                            IResult res2 = FElements.SaveElement(clon);
                            res.Check(res2);

                            // Only after a successful save is the scope completed and the visible
                            // row updated to match the stored value.
                            if (res2.Success)
                            {
                                // The argument is true only when 10 or fewer rows are selected.
                                // Example: with 12 selected rows, every per-row scope gets false.
                                tScope.Complete(rows.Length <= 10);//>10 - eliminacja problemow z przekroczeniem size-u transakcji
                                row.Active = clon.Active;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            finally
            {
                // Closes the BeginDataUpdate from the try block; the view redraws once with all
                // toggled rows.
                View.EndDataUpdate();

                if (!res && Verbose)
                {
                    UserInteraction.ShowResult(Resource.ChangeActive, res);
                }

                // Focus is restored only when the remembered handle is still below the binding
                // list count.
                if (currentRowPos > -1 && m_BindigList != null && currentRowPos < m_BindigList.Count)
                {
                    View.FocusedRowHandle = currentRowPos;
                    View.SelectRow(currentRowPos);
                }
            }
        }

        /// <summary>
        /// Funkcja do usuwania numerów kont pozycji kont syntetycznych zaznaczonych na kontrolce.
        /// </summary>
        /// <param name="sender">Obiekt inicjujący zdarzenie.</param>
        /// <param name="e">Parametr zawierający informację o zdarzeniu.</param>
        private void ButtonDeleteAccountNo_Click(object sender, EventArgs e)
        {
            DeleteGenerateAccountNo(true);
        }

        /// <summary>
        /// Funkcja do generowania numerów kont pozycji kont syntetycznych zaznaczonych na kontrolce.
        /// </summary>
        /// <param name="sender">Obiekt inicjujący zdarzenie.</param>
        /// <param name="e">Parametr zawierający informację o zdarzeniu.</param>
        private void ButtonGenerateAccountNo_Click(object sender, EventArgs e)
        {
            DeleteGenerateAccountNo(false);
        }

        // Serves both buttons. delete true clears account numbers, delete false generates them. A
        // row is touched only when its Position fits the action: above 0 to clear, 0 or below to
        // generate. Example: deleting with selected positions 5 and -1 changes only the first row.
        private void DeleteGenerateAccountNo(bool delete)
        {
            // The caption of the result is chosen by action and is later used as the dialog title.
            CResult res = CResult.New(delete ? Resource.DeletePosition : Resource.GeneratePosition);
            try
            {
                using (new CursorScope(this, Cursors.WaitCursor))
                {
                    CheckPermissionToModifyDict();

                    int[] rows = View.GetSelectedRows();
                    var chngedRows = new List<IIdentifier>();
                    foreach (int rowPositoin in rows)
                    {
                        IElement row = (IElement)View.GetRow(rowPositoin);

                        using (TransScope tScope = new TransScope())
                        {
                            IResult res3 = null;
                            // When res3 stays null, the row did not fit the action, adds nothing
                            // to the result and counts as not changed.
                            if (row.Position > 0)
                            {
                                // jeśli mamy do skasowania
                                if (delete)
                                    res3 = FElements.ChangeAccountNo(row.Id, string.Empty);
                            }
                            else
                            {
                                // jesli mamy do wygenerowania
                                if (!delete)
                                {
                                    string accountNo;
                                    res3 = FElements.GenerateValidAccountNo(row.Id, out accountNo);
                                }
                            }
                            // Only rows that were actually processed contribute to the combined
                            // result.
                            if (res3 != null)
                                res.Check(res3);

                            // Each successful row completes its own scope and is recorded, so rows
                            // saved before a later failure stay saved.
                            if (res3 != null && res3.Success)
                            {
                                tScope.Complete(rows.Length <= 10);//>10 - eliminacja problemow z przekroczeniem size-u transakcji
                                chngedRows.Add(row.Id);
                            }
                        }
                    }
                    // Only the changed ids are sent as a Modify change, which lets the grid update
                    // those rows instead of rereading everything.
                    if (chngedRows.Count > 0)
                        EVRIVIKUtility.Verify(OnDataChanged(new DataChangedParameters(DataChangeType.Modify, chngedRows))); //bez refreshForced - skrócenie czasu oczekiwania na przełączenie kontrolki
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            finally
            {
                if (!res && Verbose)
                {
                    Exception[] errors = res.GetErrors(true);
                    // A lone error whose message equals this key gets a dedicated message box; any
                    // other failure, or several errors, shows the general result.
                    if (errors.Length == 1 && errors[0].Message == "FKF_Position_999999")
                    {
                        UserInteraction.ShowMessage(Resource.FKF_Position_999999_No_Service, Resource.GeneratePosition, PossibleInteractions.OK, InteractionType.Error);
                    }
                    else
                    {
                        UserInteraction.ShowResult(delete ? Resource.DeletePosition : Resource.GeneratePosition, res);
                    }
                }
            }
        }

        protected override object PrepareDataObject()
        {
            // The same ElementsBindingList instance is returned on every read, so the grid stays
            // bound to one list whose contents the supplier replaces.
            return m_BindigList;
        }

        /// <summary>
        /// EP:
        /// Metoda wywoływana przed pobraniem danych na grid.
        /// Parametrami tej funkcji mogą być m.in.Id słownika, którego wartości chcemy pobrać
        /// lub same warunki filtrowania
        /// </summary>
        /// <returns></returns>
        protected override IResult PrepareParamsForReadData(ref ReadDataParameters readParams)
        {
            CResult res = CResult.New("PrepareParamsForReadData");
            try
            {
                if (readParams != null)
                {
                    // A value under this key is treated as the dictionary id and goes through the
                    // ElementKindId setter, which also clears the rows.
                    if (readParams.ContainsKey("SelectedItemId"))
                    {
                        ElementKindId = (IIdentifier)readParams["SelectedItemId"];
                    }
                    // Processed after SelectedItemId, so when both keys are present the Dictionary
                    // setter overrides ElementKindId with the dictionary's own Id.
                    if (readParams.ContainsKey("CurrentRowData"))
                    {
                        Dictionary = (IDict)readParams["CurrentRowData"];
                    }
                }

                // Keeps Dictionary in step with ElementKindId before the base read: a non-empty id
                // with a missing or different dictionary loads the dictionary, and an empty id
                // clears it.
                if (!CIdentifier.IsNullOrEmpty(ElementKindId))
                {
                    // GetDict writes straight into m_Dictionary, bypassing the setter, so loading
                    // the matching dictionary does not clear the rows again. If loading fails, the
                    // method returns without calling the base preparation.
                    if (Dictionary == null || !Equals(Dictionary.Id, ElementKindId))
                        if (!res.Check(FDicts.GetDict(ElementKindId, out m_Dictionary)))
                            return res;
                }
                else Dictionary = null;
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            // Also reached after an exception was caught above, so the base still prepares its
            // parameters and adds its result to res.
            res.Check(base.PrepareParamsForReadData(ref readParams));

            return res;
        }

        /// <summary>
        /// EP:
        /// Pobranie danych na grid
        /// </summary>
        /// <returns></returns>
        public override IResult ReadData(ReadDataParameters readParams)
        {
            // Only delegates to the base class, which reads through the data supplier.
            return base.ReadData(readParams);
        }

        /// <summary>
        /// Weryfikuje czy użytkownik posiada prawo do modyfikowania wyświetlanego na kontrolce słownika.
        /// </summary>
        private bool HasPermissionToModifyDict(out string outMsg)
        {
            outMsg = null;
            try
            {
                // Without a loaded dictionary, modification is refused with no message.
                if (Dictionary == null)
                    return false;

                bool retVal;
                // A failed check and a negative answer are treated alike, and both produce the
                // same message with the dictionary name.
                if (FDicts.VerifyAccessToDict(Dictionary, FDicts.EditDictOperationId, out retVal).Error || !retVal)
                {
                    outMsg = EVRIVIKUtility.FormatString(Resource.NoPermissionToModifyDictionary, Dictionary.Name);
                    return false;
                }

            }
            catch
            {
                // Any exception during the check means no permission, and outMsg stays null.
                return false;
            }
            return true;
        }

        private bool HasPermissionToDictOper(IIdentifier idOper, out string outMsg)
        {
            outMsg = null;
            try
            {
                // Same pattern as HasPermissionToModifyDict, but for any operation id; the message
                // text is the same for every operation.
                if (Dictionary == null)
                    return false;

                bool retVal;
                if (FDicts.VerifyAccessToDict(Dictionary, idOper, out retVal).Error || !retVal)
                {
                    outMsg = EVRIVIKUtility.FormatString(Resource.NoPermissionToModifyDictionary, Dictionary.Name);
                    return false;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Funkcja do identyfikacji, czy funkcje z menu kontrolki dodawania nowych zasobów są widoczne na kontrolce, czy nie
        /// </summary>
        /// <param name="outMsg">meldunek zwracany gdy funkcjonalność niewidoczna</param>
        /// <returns></returns>
        public override bool MayAdd(out string outMsg)
            //sprawdz czy jest wybrany aktualny slownik
        {
            // The base check comes first and its message is kept; the checks below can replace it
            // only on the EditableInUI and cancel paths.
            if (!base.MayAdd(out outMsg)) //synchronizacja z klientem
                return false;
            if (CIdentifier.IsNullOrEmpty(ElementKindId))
                return false;

            try
            {
                // Checks against the field, which PrepareParamsForReadData fills without the
                // setter, so adding becomes possible only after a read has resolved the
                // dictionary.
                if (m_Dictionary == null)
                    return false;
                if (!m_Dictionary.EditableInUI)
                {
                    outMsg = String.Format("Dodawanie elementów z interfejsu użytkownika jest zablokowane dla słownika '{0}'",
                        m_Dictionary.Name);
                    return false;
                }

                // The focused row serves as the candidate when there is one; otherwise a fresh
                // element is created and assigned the current kind, so the business rules can
                // judge an Add even in an empty grid.
                CElement newElement = CurrentRowData as CElement;
                if (newElement == null)
                {
                    // kiedy na kontrolce nie ma rekordów, w Defs.MasterControlVL CurrentRowData jest początkowo == null
                    IElement aNewElement;
                    if (FElements.NewElement(out aNewElement).Success)
                    {
                        newElement = new CElement(aNewElement);
                        newElement.ElementKind = ElementKindId;
                    }
                }

                CancelElementChangingEventArgs args = new CancelElementChangingEventArgs(newElement, DataChangeType.Add);

                // CanChangeElement lets the business layer veto the Add; a failing result, handled
                // and reported by HandleResult, also refuses it.
                if (!HandleResult(FElements.CanChangeElement(args, false)))
                    return false;

                // A veto puts its reason into outMsg, which becomes the tooltip of the disabled
                // action.
                if (args.Cancel)
                {
                    outMsg = args.CancelReason;
                    return false;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        protected override bool AskMayDelete()
        {
            IElement currRow = CurrentRowData as IElement;
            // The confirmation text is reset before every delete prompt, so a change made
            // elsewhere to MayDeleteCurrRowText does not carry over.
            MayDeleteCurrRowText = Resource.SureDeleteSelectedDictionaryElement;
            return base.AskMayDelete();
        }

        /// <summary>
        /// Funkcja do identyfikacji, czy funkcje z menu kontrolki kasowania istniejących zasobów są widoczne na kontrolce, czy nie
        /// </summary>
        /// <param name="outMsg">meldunek zwracany gdy funkcjonalność niewidoczna</param>
        /// <returns></returns>
        public override bool MayDelete(out string outMsg)
        {
            // Same sequence as MayAdd, but a focused CElement is required because the check is
            // about that specific row.
            if (!base.MayDelete(out outMsg)) //synchronizacja z klientem
                return false;

            if (CIdentifier.IsNullOrEmpty(ElementKindId))
                return false;

            // Returns false without a message when nothing is focused or the focused row is not a
            // CElement.
            CElement currRow = CurrentRowData as CElement;
            if (currRow == null)
                return false;

            if (m_Dictionary == null)
                return false;
            // The EditableInUI block is checked outside the try, so these checks run before any
            // business-rule call.
            if (!m_Dictionary.EditableInUI)
            {
                outMsg = String.Format("Usuwanie elementów z interfejsu użytkownika jest zablokowane dla słownika '{0}'",
                        m_Dictionary.Name);
                return false;
            }

            try
            {
                CancelElementChangingEventArgs args = new CancelElementChangingEventArgs(currRow, DataChangeType.Delete);
                if (!HandleResult(FElements.CanChangeElement(args, false)))
                    return false;

                if (args.Cancel)
                {
                    outMsg = args.CancelReason;
                    return false;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Znacznik określający czy użytkownik ma prawo do edycji (tj. czy właściwe opcje się menu są aktywne)
        /// </summary>
        /// <param name="outMsg">meldunek zwracany gdy funkcjonalność niewidoczna</param>
        /// <returns></returns>
        public override bool MayEdit(out string outMsg)
        {
            // Same sequence as MayDelete for a Modify. ManageToolStripState also relies on this
            // result for the generate and activity buttons.
            if (!base.MayEdit(out outMsg)) //synchronizacja z klientem
                return false;

            if (CIdentifier.IsNullOrEmpty(ElementKindId))
                return false;
            if (CurrentRowData == null)
                return false;
            if (m_Dictionary == null)
                return false;
            if (!m_Dictionary.EditableInUI)
            {
                outMsg = String.Format("Modyfikowanie elementów z interfejsu użytkownika jest zablokowane dla słownika '{0}'",
                    m_Dictionary.Name);
                return false;
            }

            try
            {
                // A focused row that is not a CElement is passed on as null to CanChangeElement.
                CancelElementChangingEventArgs args = new CancelElementChangingEventArgs(CurrentRowData as CElement, DataChangeType.Modify);
                if (!HandleResult(FElements.CanChangeElement(args, false)))
                    return false;

                if (args.Cancel)
                {
                    outMsg = args.CancelReason;
                    return false;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        private delegate void ManageToolStripCallback();

        // Lets a caller on a worker thread refresh the buttons: Invoke re-enters this method on
        // the control's thread, where it calls ManageToolStripState directly.
        private void ManageToolStripStateAsync()
        {
            //Przeniesione z kontrolki Defs.MasterControlVL
            if (this.InvokeRequired)
            {
                ManageToolStripCallback MTSAsCallback = ManageToolStripStateAsync;
                Invoke(MTSAsCallback);
            }
            else
            {
                ManageToolStripState();
            }
        }

        /// <summary>
        /// Zarządza dostępnością przycisków z menu kontekstowego kontrolki.
        /// </summary>
        public override void ManageToolStripState()
        {
            base.ManageToolStripState();

            // dodawanie, usuwanie modyfikacja
            string outMsg;
            // A single edit check decides both the generate and the activity buttons; its outMsg
            // becomes their tooltip when they are disabled.
            bool mayEdit = MayEdit(out outMsg);

            bool mayGen = false;
            bool mayDel = false;
            if (mayEdit)
            {
                // Scanned only when editing is allowed. mayGen becomes true as soon as any
                // selected row has a negative Position. Example: positions 3 and -1 give mayGen
                // true.
                foreach (int rowPositoin in View.GetSelectedRows())
                {
                    IElement row = View.GetRow(rowPositoin) as IElement;
                    if (row != null)
                    {
                        mayGen |= row.Position < 0;
                        mayDel |= row.Position >= 0;
                    }
                }
            }

            // The generate button exists only in Tomato mode, so this guard keeps the null field
            // from being touched otherwise.
            if (TomatoMode == TomatoMode.Enabled)
            {
                m_ButtonGenerateAccountNo.Enabled = (mayEdit && mayGen);
                m_ButtonGenerateAccountNo.ToolTipText = string.IsNullOrEmpty(outMsg) ? m_ButtonGenerateAccountNo.Text.Replace("&", "") : outMsg;
            }


            // aktywność
            if (!mayEdit)
            {
                // A control that cannot be edited disables the activity button, shows the reason
                // as the tooltip, and returns before the separate activity right is checked.
                m_ButtonChangeActive.Enabled = mayEdit;
                m_ButtonChangeActive.ToolTipText = string.IsNullOrEmpty(outMsg) ? m_ButtonChangeActive.Text.Replace("&", "") : outMsg;
                return;
            }

            // oprócz wszystkich słowników
            if (m_Dictionary == null)
            {
                m_ButtonChangeActive.Enabled = false;
            }
            else
            {
                // jeżeli nie ma ustawiony szczegóły to znaczy, że metoda nie zwróciła błędu
                if (!HandleResult(FDicts.VerifyAccessToDict(m_Dictionary, FDicts.Operations.ChangeActivity.Id, out mayEdit)))
                    mayEdit = false;
            }
            // On the path with a dictionary, mayEdit now holds the answer for the ChangeActivity
            // operation, so editing rights alone do not enable the activity button.
            m_ButtonChangeActive.Enabled = mayEdit;
            m_ButtonChangeActive.ToolTipText = mayEdit ? String.Empty : $"Użytkownik nie ma prawa do modyfikacji aktywności w słowniku {m_Dictionary.Shortcut}";
        }
        #endregion

        #region DELEGATES

        #endregion

        #region EVENTS

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed designer components are released here, and only when called from
            // Dispose; the base class handles the rest.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DictionaryElementsMasterControl));
            ((System.ComponentModel.ISupportInitialize)(this.m_BindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // DictionaryElementsMasterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DictionaryElementsMasterControl";
            this.Size = new System.Drawing.Size(200, 200);
            this.MinimumSize = new System.Drawing.Size(200, 200);
            ((System.ComponentModel.ISupportInitialize)(this.m_BindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
