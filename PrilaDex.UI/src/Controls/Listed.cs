/*
 * Shows the elements of one element type in lvMain, with an action toolbar, a common toolbar for
 * filtering, refreshing and searching, a status line and a context menu. InitializeByType builds
 * the columns and action buttons for a type and stores the filters. _Refresh merges the stored
 * filters with the search text, loads elements from the type and fills lvMain. Selection changes
 * from lvMain are collapsed by a 600 ms timer, whose tick recomputes button and menu states and
 * raises SelectionChanged; a handler may cancel it, which restores the last accepted selection.
 * Actions run through ListedDetailedActionUserInterfaceManager and call back into
 * RefreshAfterActionHandler, which reloads single elements or the whole list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvomex.Common.Defs;
using System.Windows.Forms;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.Users.UI;
using PrilaDex.Tools;
using PrilaDex.Resources;
using System.Drawing;
using PrilaDex.UI.Forms;
using PrilaDex.UI.Presentation;

namespace PrilaDex.UI.Controls
{
    /// <summary>
    /// Signature of the factory stored in GetDetailControl; btnDetails_Click calls it and uses the
    /// result as an IListedDetailedControl to show the first selected element.
    /// </summary>
    public delegate DetailedControlResult GetDetailedControlHandler();

	public partial class Listed : UserControl
	{
        /// <summary>
        /// Builds the designer layout, then creates the selection timer and subscribes to the
        /// static UserFilterService.UserFiltersChanged event, so the filter dropdown can be rebuilt
        /// when saved filters for the current type change.
        /// </summary>
        public Listed()
        {
            InitializeComponent();
            // lvMain_SelectionChanged stops and restarts this timer, so selection changes less
            // than 600 ms apart produce a single tick.
            _selectTimer = new Timer();
            _selectTimer.Interval = 600;
            _selectTimer.Stop();
            _selectTimer.Tick += new EventHandler(_selectTimer_Tick);
            UserFilterService.UserFiltersChanged += new NotifyEventHandler<IListedDetailedElementType>(UserFilterService_UserFiltersChanged);
            // Holds the context menu items whose enabled state RefreshContextMenuAccess and
            // _PrepareSelection update; _PrepareSelection refills it whenever it rebuilds the
            // menu.
            contextMenuItems = new List<System.Windows.Forms.ToolStripMenuItem>();
        }

        #region Definicje i odwołania

        /// <summary>
        /// Must be set before InitializeByType to have effect there: in choose mode a Details
        /// button is added only when this is non-null.
        /// </summary>
        public GetDetailedControlHandler GetDetailControl { get; set; }

        /// <summary>
        /// Pobranie klauzuli o zmianie zaznaczenia
        /// </summary>
        private bool SelectionIsChanged
        {
            // Compares the current lvMain selection with _selectedItems, the last accepted
            // selection.
            get
            {
                // A different count means a change; with equal counts every current element must
                // also be in the accepted list. Example: accepted {A, B}, current {B, A} gives
                // equal counts and both found, so false.
                if (lvMain.SelectedItemsCount != _selectedItems.Count)
                    return true;
                foreach (IListedDetailedElement el in lvMain.SelectedItems)
                    if (!_selectedItems.Contains(el))
                        return true;
                return false;
            }
        }

        // definicje przycisków działań dla trybu wyboru
        private ToolStripButton _chooBtn = null;
        /// <summary>
        /// Created only in choose mode when GetDetailControl is set; _PrepareSelection enables it
        /// from the selection count.
        /// </summary>
        private ToolStripButton _detailsBtn = null;
        /// <summary>
        /// Created outside choose mode when export is allowed; _Refresh enables it only when the
        /// list has items.
        /// </summary>
        private ToolStripButton _excelEksportBtn = null;

        // zaznaczenie wybrane
        private List<IListedDetailedElement> _selectedItems = new List<IListedDetailedElement>();
        // czy trwa procedura anulowania zaznaczenia
        private bool _cancelingSelection = false;
        // czy lista jest w trybie wybierania danych do zwrócenia przez okno
        private bool _chooseElementMode = false;
        // czy w trybie wyboru jest możliwy wybór pojedynczy
        private bool _singleChoose = false;
        // czy dostępne są filtry użytkownika
        private bool _allowUserFilters = false;
        // czy dozwolona jest edycja filtrów użytkownika z poziomu listy
        private bool _allowUserFilterEdit = false;
        /// <summary>
        /// Read when InitializeByType builds the buttons; setting AllowExport2Excel later only
        /// shows or hides an export button that already exists.
        /// </summary>
        private bool _allowExport2Excel = true;
        // czy notyfikować włączony lub wyłączony filtr
        private bool _filerNotify = false;
        // czy double clicking jest obsługiwany
        private bool _doubleClicking = false;
        // definicja bieżącego typu
        private IListedDetailedElementType _type;
        /// <summary>
        /// Visible features of the current type, in type order; they become the columns and are
        /// passed to GetPartialElements.
        /// </summary>
        private List<IListedDetailedElementFeature> _features;
        /// <summary>
        /// Filters currently applied; replaced by temporary filters, filter-form results or saved
        /// filter sets, and reset to _fixed by RefreshData.
        /// </summary>
        private List<IListedDetailedElementFeatureGroupValue> _filters;
        /// <summary>
        /// Filters given at initialization; the same list instance as _filters right after
        /// InitializeByType.
        /// </summary>
        private List<IListedDetailedElementFeatureGroupValue> _fixed;
        /// <summary>
        /// Assigned to filtered type actions just before they run in PerformTypeAction; may be
        /// null.
        /// </summary>
        private IListedDetailedElementFeatureFilterSet _filterSet;
        /// <summary>
        /// When true, the filter form starts without the initial filters and they are appended
        /// again to whatever the user picks.
        /// </summary>
        private bool _fixFixed;
        /// <summary>
        /// Exists only after _PrepareCommonActions ran with search visible, so code outside the
        /// search handlers checks it for null.
        /// </summary>
        private ToolStripTextBox _search;
        private ToolStripButton _btn;
        /// <summary>
        /// Created once and reused; each rebuild clears and refills its dropdown.
        /// </summary>
        private ToolStripSplitButton _filterBtn;
        private Timer _selectTimer;
        /// <summary>
        /// Single handler behind DoubleClickSelection.
        /// </summary>
        private NotifyEventHandler<ListedEventArgs> _dcSel;
        /// <summary>
        /// Copied from InitializeByType and read by _PrepareCommonActions when it builds the common
        /// toolbar.
        /// </summary>
        private bool _filterBtnVisible;
        private bool _searchVisible;
        private List<ToolStripMenuItem> contextMenuItems;

        #endregion

        #region Metody publiczne

        /// <summary>
        /// Notyfikacja o odświeżeniu danych
        /// </summary>
        /// <remarks>
        /// Wykorzystując te zdarzenie można wykonywać inne czynności niż te
        /// wykonywane przez listę (czyli nie zmieniają zawartości listy).
        /// </remarks>
        public event NotifyEventHandler DataRefreshed;
        /// <summary>
        /// Notyfikacja o zmianie kryteriów filtrowania
        /// </summary>
        public event NotifyEventHandler<List<IListedDetailedElementFeatureGroupValue>> FiltersChanged;
        /// <summary>
        /// Notyfikacja o rozpoczęciu akcji na liście
        /// </summary>
        public event NotifyEventHandler<System.ComponentModel.CancelEventArgs> ActionExecuting;
        /// <summary>
        /// Notyfikacja o zmianie zaznaczenia na liście
        /// </summary>
        public event NotifyEventHandler<ListedEventArgs> SelectionChanged;
        /// <summary>
        /// Notyfikacja o podwójnym naciśnięciu na element w trybie READONLY
        /// </summary>
        public event NotifyEventHandler<ListedEventArgs> DoubleClickSelection
        {
            // Only one handler is kept: adding overwrites any earlier one, and removing clears it
            // whatever handler is passed.
            add { _dcSel = value; }
            remove { _dcSel = null; }
        }
        /// <summary>
        /// Eksport do Excela jest możliwy kiedy allowExport2Excel jest true
        /// </summary>
        public bool AllowExport2Excel
        {
            // Changing the value also shows or hides the export button if it was already created.
            get { return _allowExport2Excel; }
            set 
            { 
                _allowExport2Excel = value;
                if (_excelEksportBtn != null) _excelEksportBtn.Visible = _allowExport2Excel;
            }
        }

        /// <summary>
        /// Inicjalizacja dla danego typu i parametrów.
        /// Dla listy w trybie ReadOnly.
        /// </summary>
        /// <param name="type">Typ danych</param>
        /// <param name="filters">Warunki wyszukiwania</param>
        /// <param name="refresh">Czy odświeżać od razu dane</param>
        /// <param name="allowUserFilters">Czy użytkownik może używać filtrów</param>
        /// <param name="allowUserFilterEdit">Czy użytkownik może edytować filtry</param>
        public void InitializeByType(IListedDetailedElementType type, List<IListedDetailedElementFeatureGroupValue> filters, bool refresh, bool allowUserFilters, bool allowUserFilterEdit)
        {
            // Read-only setup: no choose mode, no single choice, no filter preview and no fixed
            // filters.
            InitializeByType(type, filters, refresh, false, false, false, allowUserFilters, allowUserFilterEdit, false);
        }

        /// <summary>
        /// Inicjalizacja dla danego typu i parametrów.
        /// </summary>
        /// <param name="type">Typ danych</param>
        /// <param name="filters">Warunki wyszukiwania</param>
        /// <param name="refresh">Czy odświeżać od razu dane</param>
        /// <param name="chooseElementMode">Czy lista jest w trybie wyboru elementu</param>
        /// <param name="singleChoose">Czy pozwalać wybrać tylko jeden element</param>
        /// <param name="previewFilter">Czy otwierać od razu wybór filtrów</param>
        /// <param name="allowUserFilters">Czy użytkownik może używać filtrów</param>
        /// <param name="allowUserFilterEdit">Czy użytkownik może edytować filtry</param>
        /// <param name="fixedFilters">Czy filtry są na stałe i nie mogą być zmieniane</param>
        public void InitializeByType(IListedDetailedElementType type, List<IListedDetailedElementFeatureGroupValue> filters, bool refresh, bool chooseElementMode, bool singleChoose, bool previewFilter, bool allowUserFilters, bool allowUserFilterEdit, bool fixedFilters)
        {
            // Shows both the filter button and the search box (if any feature is searchable) and
            // uses no filter set.
            InitializeByType(type, filters, refresh, chooseElementMode, singleChoose, previewFilter, allowUserFilters, allowUserFilterEdit, fixedFilters, true, true, null);
        }

        /// <summary>
        /// Inicjalizacja dla danego typu i parametrów.
        /// </summary>
        /// <param name="type">Typ danych</param>
        /// <param name="filters">Warunki wyszukiwania</param>
        /// <param name="refresh">Czy odświeżać od razu dane</param>
        /// <param name="chooseElementMode">Czy lista jest w trybie wyboru elementu</param>
        /// <param name="singleChoose">Czy pozwalać wybrać tylko jeden element</param>
        /// <param name="previewFilter">Czy otwierać od razu wybór filtrów</param>
        /// <param name="allowUserFilters">Czy użytkownik może używać filtrów</param>
        /// <param name="allowUserFilterEdit">Czy użytkownik może edytować filtry</param>
        /// <param name="fixedFilters">Czy filtry są na stałe i nie mogą być zmieniane</param>
        /// <param name="filterBtnVisible">Czy pokazywać przycisk filtrowania</param>
        /// <param name="searchVisible">Czy pokazywać panel wyszukiwania</param>
        public void InitializeByType(IListedDetailedElementType type, List<IListedDetailedElementFeatureGroupValue> filters, bool refresh, bool chooseElementMode, bool singleChoose, bool previewFilter, bool allowUserFilters, bool allowUserFilterEdit, bool fixedFilters, bool filterBtnVisible, bool searchVisible, IListedDetailedElementFeatureFilterSet filterSet = null)
        {
            // These two flags are stored even when the type is unchanged; then _searchVisible
            // keeps the passed value without the searchable check below.
            _filterBtnVisible = filterBtnVisible;
            _searchVisible = searchVisible;
            // Reset so the next selection change rebuilds the context menu even with several
            // elements selected.
            IsMenuInitailized = false;
            // Columns, buttons and mode flags are rebuilt only for a new type (differing by
            // Identifier or by Equals); re-initializing with the same type keeps the earlier mode
            // flags and only replaces filters and refreshes.
            if (_type == null || _type.Identifier != type.Identifier || !(_type.Equals(type)))
            {
                // tsCommon is disabled in the designer and enabled once a type is set.
                tsCommon.Enabled = true;
                _type = type;
                _chooseElementMode = chooseElementMode;
                _singleChoose = singleChoose;
                _allowUserFilters = allowUserFilters;
                _allowUserFilterEdit = allowUserFilterEdit;

                // Hides the whole common toolbar, including refresh and search, when user filters
                // are not allowed.
                if (tsCommon != null)
                    tsCommon.Visible = _allowUserFilters;

                // Items and columns of the previous type are removed before the new columns are
                // added.
                lvMain.Clear();
                lvMain.ClearFeatures();
                _features = new List<IListedDetailedElementFeature>();
                bool searchable = false;
                // cechy
                using (new ListedListSortingScope(lvMain))
                {
                    foreach (IListedDetailedElementFeature feature in type.Features)
                    {
                        // Only visible features become columns, but hidden features still count
                        // when deciding whether search is possible.
                        if (feature.Visible)
                        {
                            _features.Add(feature);
                            lvMain.AddFeature(feature, type.DefaultSorter);
                        }
                        searchable = searchable || feature.Searchable;
                    }
                }
                // The search box is shown only when requested and at least one feature, visible or
                // hidden, is searchable.
                _searchVisible = searchVisible & searchable;
                // zapamiętywanie ustawień zapiętych u użytkownika
                lvMain.RestoreLayout(_type.Identifier);

                // przyciski
                tsActions.Items.Clear();
                tsActions.Width = 0;
                // In choose mode the Use and optional Details buttons are added disabled;
                // _PrepareSelection enables them from the selection count.
                if (_chooseElementMode)
                {
                    _chooBtn = ListedDetailedActionUserInterfaceManager.GetButton(PublicImageResource.Use_16, Color.White, "Użyj", "Użyj elementu", btnChooseElement_Click);
                    _chooBtn.Enabled = false;
                    tsActions.Items.Add(_chooBtn);
                    if (GetDetailControl != null)
                    {
                        _detailsBtn = ListedDetailedActionUserInterfaceManager.GetButton(PublicImageResource.Preview_16, Color.White, "Szczegóły", "Pokaż szczegóły", btnDetails_Click);
                        _detailsBtn.Enabled = false;
                        tsActions.Items.Add(_detailsBtn);
                    }
                    // Separates the choose buttons from the type actions, only when the type has
                    // actions.
                    if (type.ListActions.Count > 0)
                    {
                        tsActions.Items.Add(new ToolStripSeparator());
                    }
                }

                // Actions are added in two passes: those allowed with an empty selection first,
                // then a separator if there were any, then the rest. Example: [Add (empty
                // allowed), Edit, Delete] gives Add | Edit, Delete, followed by the export button.
                int emptyActionCount = 0;
                // tylko "puste" działania
                foreach (IListedDetailedElementTypeAction action in type.ListActions)
                {
                    if (action.AllowEmptyAction)
                    {
                        tsActions.Items.Add(_GetButton(action, Color.White, true));
                        emptyActionCount++;
                    }
                }
                if (emptyActionCount > 0)
                    tsActions.Items.Add(new ToolStripSeparator());
                // niepuste działania
                foreach (IListedDetailedElementTypeAction action in type.ListActions)
                    if (!action.AllowEmptyAction)
                        tsActions.Items.Add(_GetButton(action, Color.White, false));

                // No export button in choose mode.
                if (!_chooseElementMode && _allowExport2Excel) _CreateExportButton();

                // An empty action strip is hidden.
                tsActions.Visible = tsActions.Items.Count > 0;
            }
            // _filters and _fixed refer to the same list here; later filter changes replace
            // _filters rather than changing this list.
            _filters = filters;
            _fixed = filters;
            _fixFixed = fixedFilters;
            _filterSet = filterSet;
            // The filter form opens before the refresh below; if it ends with OK or Retry it
            // refreshes on its own, and the refresh flag then loads the data again.
            if (previewFilter)
                _ShowFilterForm();

            if (refresh)
            {
                _Refresh();
            }
        }

        /// <summary>
        /// The export button carries lvMain.Export2Excel as its action and, like other action
        /// buttons, goes through btnAction_Click.
        /// </summary>
        private void _CreateExportButton()
        {
            _excelEksportBtn = _GetButton(PublicImageResource.ExportToXLS_16x16, "Eksport do Excela", "Eksport do Excela", lvMain.Export2Excel, Color.White, true);
            tsActions.Items.Add(_excelEksportBtn);
        }

        /// <summary>
        /// Odświeżenie dostępu do przycisków akcji korzystając z bieżących zaznaczeń
        /// </summary>
        public void RefreshButtonAccess()
        {
            // Layout is suspended while states change; separators and other non-button items are
            // skipped.
            SuspendLayout();
            foreach (ToolStripButton btn in tsActions.Items.OfType<ToolStripButton>())
            {
                _RefreshButtonAccess(btn);
            }
            ResumeLayout(true);
        }

        /// <summary>
        /// Odświeżenie dostępu do menu kontekstowego korzystając z bieżących zaznaczeń
        /// </summary>
        public void RefreshContextMenuAccess()
        {
            // Items whose Tag is not an element action keep their state.
            foreach (ToolStripMenuItem item in contextMenuItems)
            {
                IListedDetailedElementAction action = item.Tag as IListedDetailedElementAction;
                if (action != null)
                {
                    item.Enabled = action.GetEnableState(lvMain.SelectedItems);
                }
            }
        }

        /// <summary>
        /// Odświeżenie danych na liście
        /// </summary>
        public void RefreshData()
        {
            // Drops temporary, saved or filter-form filters and the search text, returning to the
            // filters given at initialization.
            _filters = _fixed;
            if (_search != null) _search.Text = "";
            _Refresh();
        }

        /// <summary>
        /// Wybieranie paska akcji w zależności od struktury danych
        /// </summary>
        public void PrepareCommonActions()
        {
            // Public entry to rebuild the common toolbar, for example after changing settings read
            // by _PrepareCommonActions.
            _PrepareCommonActions();
        }

        /// <summary>
        /// Odświeżenie listy - wywoływane przez zewnętrzny formularz
        /// </summary>
        public void SetTemporaryFilters(List<IListedDetailedElementFeatureGroupValue> filters)
        {
            // Replaces the applied filters without raising FiltersChanged or DataRefreshed; the
            // search text is still added by _Refresh, and RefreshData returns to _fixed.
            _filters = filters;
            _Refresh();
        }

        #endregion

        #region Dostęp do elementu list

        /// <summary>
        /// Element listy został zmodyfikowany z zewnątrz - przerysuj listę
        /// </summary>
        /// <param name="identifier">Identyfikator elementu</param>
        private void _ElementModified(Guid identifier)
        {
            // odśwież bieżącą listę
            _RefreshWithPositionSave(RefreshMode.Whole, null);
            // jeżeli zmiana dotyczyła aktualnie zaznaczonego elementu - to odśwież zawartość
            if (_selectedItems.Count > 0)
                if (_selectedItems[0].Identifier == identifier)
                {
                    // When the modified element is the first accepted selection, SelectionChanged
                    // is raised once more: on the next visibility change if hidden, otherwise on
                    // the next activation of the parent form; both handlers unsubscribe
                    // themselves.
                    if (!this.Visible)
                    {
                        this.VisibleChanged += new EventHandler(Listed_VisibleChanged);
                    }
                    else
                    {
                        ParentForm.Activated += new EventHandler(parentForm_Activated);
                    }
                }
        }

        /// <summary>
        /// Poinformowanie o zmiana zaznaczenia - aktywna lista
        /// </summary>
        private void _InformAboutChanges()
        {
            // Raises SelectionChanged only when there is a subscriber and an element selected; a
            // Cancel set by the handler is not read here.
            if (SelectionChanged != null)
            {
                // element bieżący
                IListedDetailedElement selectedElement = lvMain.SelectedItemsFirst;
                if (selectedElement != null)
                {
                    // The callback lets handlers ask for an element to be reloaded after they act
                    // on it.
                    ListedEventArgs ea = new ListedEventArgs(null, _RefreshElement);
                    ea.Element = selectedElement;
                    // poinformuj dziedziczące o zdarzeniu
                    SelectionChanged(ea);
                }
            }
        }

        /// <summary>
        /// Odświeżenie tego elementu po wykonaniu akcji
        /// </summary>
        /// <param name="element">Odświeżany element</param>
        private void _RefreshElement(RefreshMode refreshMode, IListedDetailedElement element)
        {
            // Adapter with the callback signature expected by ListedEventArgs.
            RefreshAfterSingleAction(refreshMode, element);
        }

        #endregion

        #region Dostęp do sterowania listą

        /// <summary>
        /// Wybór elementów od strony dziedziczącej (lek typo dla konstruktora metod)
        /// </summary>
        private void _ItemsChoosed()
        {
            // Closes the hosting ChooseElementsForm with OK; in any other form nothing happens.
            if (FindForm() != null && FindForm() is PrilaDex.UI.Forms.ChooseElementsForm)
                (FindForm() as PrilaDex.UI.Forms.ChooseElementsForm).CloseMePlease(DialogResult.OK);
        }

        /// <summary>
        /// Pokazanie ekranu filtrowania
        /// </summary>
        private void _ShowFilterForm()
        {
            Forms.MainFilterForm mf = new Forms.MainFilterForm();
            List<IListedDetailedElementFeatureGroupValue> filters = _filters;
            // With mandatory fixed filters the form opens without them, so the user edits only the
            // extra conditions; they are appended again on OK.
            if (_fixFixed)
                filters = null;
            switch (mf.ShowFilter(_type, filters, _allowUserFilters, _allowUserFilterEdit))
            {
                case DialogResult.OK:
                    // The chosen saved filter name is reported to UserFilterService.
                    UserFilterService.FilterSelected(mf.SelectedFilterName);
                    _filerNotify = true;
                    // A new list, so appending fixed filters does not change the list held by the
                    // form.
                    filters = new List<IListedDetailedElementFeatureGroupValue>(mf.SelectedFilters);
                    // With mandatory fixed filters but none given, the status line does not report
                    // filtering. Example: _fixFixed true and _fixed null leaves the selected
                    // filters alone and _filerNotify false.
                    if (_fixFixed)
                    {
                        if (_fixed != null)
                            filters.AddRange(_fixed);
                        else
                            _filerNotify = false;
                    }
                    _FireRefreshAfterFilter(filters);
                    break;
                // Retry resets the filtering: when fixed filters exist the list is reloaded with
                // only the fixed filters if they are mandatory, or with an empty filter list
                // otherwise; with no fixed filters it is reloaded with null, which means no filter.
                case DialogResult.Retry:
                    _filerNotify = false;
                    _FireRefreshAfterFilter(_fixed != null ? (_fixFixed ? new List<IListedDetailedElementFeatureGroupValue>(_fixed) : new List<IListedDetailedElementFeatureGroupValue>()) : _fixed);
                    break;
            }
        }

        /// <summary>
        /// Narzucenie innych filtrów i odświeżenie, włącznie z notyfikacją
        /// </summary>
        /// <param name="selectedFilters">Wybrane filtry</param>
        private void _FireRefreshAfterFilter(List<IListedDetailedElementFeatureGroupValue> selectedFilters)
        {
            // Order: store the filters, tell FiltersChanged subscribers, then reload and raise
            // DataRefreshed.
            _filters = selectedFilters;
            if (FiltersChanged != null) FiltersChanged(selectedFilters);
            _FireRefresh();
        }

        /// <summary>
        /// Odświeżenie z notyfikacją
        /// </summary>
        private void _FireRefresh()
        {
            // DataRefreshed is raised after the list has been reloaded.
            _Refresh();
            if (DataRefreshed != null) DataRefreshed();
        }
        #endregion

        #region Dostęp do pasków akcji

        /// <summary>
        /// Wybiera pasek akcji wspólnych w zależności od struktury danych
        /// </summary>
        private void _PrepareCommonActions()
        {
            // Rebuilds the common toolbar from scratch; it runs on Load, from PrepareCommonActions
            // and when user filters for this type change.
            try
            {
                tsCommon.SuspendLayout();
                tsCommon.Items.Clear();
                List<IListedDetailedElementFeatureFilterSet> filterSets = null;
                if (_type != null)
                    Messenger.ShowResult(UserFilterService.GetUserFilters(out filterSets, _type));

                // The split button with saved filter sets appears only when sets exist and user
                // filters are allowed; otherwise a plain filter button is added if filtering is
                // visible.
                if (filterSets != null && _allowUserFilters && filterSets.Count > 0)
                {
                    // Creating the button once keeps ButtonClick from being attached again on each
                    // rebuild.
                    if (_filterBtn == null)
                    {
                        _filterBtn = new ToolStripSplitButton();
                        _filterBtn.Text = null;
                        _filterBtn.ToolTipText = "Filtruj elementy listy";
                        _filterBtn.Image = PublicImageResource.Filter_16;
                        _filterBtn.ImageTransparentColor = Color.White;
                        _filterBtn.Tag = null;
                        _filterBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
                        _filterBtn.ButtonClick += new EventHandler(btnFilter_Click);
                    }
                    // The split button is added even when hidden, so its dropdown stays consistent
                    // with the saved sets.
                    _filterBtn.Visible = _filterBtnVisible;
                    _filterBtn.DropDownItems.Clear();
                    foreach (IListedDetailedElementFeatureFilterSet filterSet in filterSets)
                    {
                        ToolStripMenuItem tsmi = new ToolStripMenuItem();
                        tsmi.Tag = filterSet;
                        tsmi.Text = filterSet.Name;
                        tsmi.Click += new EventHandler(filterItem_Click);
                        _filterBtn.DropDownItems.Add(tsmi);
                    }
                    // A clear entry follows the saved sets and returns the list to the initial
                    // filters.
                    _filterBtn.DropDownItems.Add(new ToolStripSeparator());
                    ToolStripMenuItem clear = new ToolStripMenuItem();
                    clear.Text = "Wyczyść ustawiony filtr";
                    clear.Image = PublicImageResource.Delete_16;
                    clear.Click += new EventHandler(filterClear_Click);
                    _filterBtn.DropDownItems.Add(clear);
                    tsCommon.Items.Add(_filterBtn);
                }
                else
                    if (_filterBtnVisible)
                        tsCommon.Items.Add(ListedDetailedActionUserInterfaceManager.GetButton(PublicImageResource.Filter_16, Color.White, null, "Filtruj elementy listy", btnFilter_Click));
                // The refresh button is added in every rebuild.
                tsCommon.Items.Add(ListedDetailedActionUserInterfaceManager.GetButton(PublicImageResource.Refresh_16, Color.White, null, "Odśwież listę", btnRefresh_Click));
                // The search box is created anew on each rebuild, replacing _search, so any typed
                // text is lost.
                if (_searchVisible)
                {
                    // przycisk szukania
                    _btn = ListedDetailedActionUserInterfaceManager.GetButton(PublicImageResource.Search_16, Color.White, null, "Przeszukaj listę", btnSearch_Click);
                    // tekst szukania
                    _search = new ToolStripTextBox();
                    _search.Text = "";
                    _search.KeyPress += new KeyPressEventHandler(searchText_KeyPress);
                    _search.GotFocus += new EventHandler(searchText_GotFocus);
                    _search.Enter += new EventHandler(searchText_GotFocus);
                    tsCommon.Items.Add(_search);
                    tsCommon.Items.Add(_btn);
                }
            }
            finally
            {
                // Layout resumes even if loading the user filters throws.
                tsCommon.ResumeLayout();
            }
        }

        #endregion

        #region Metody dostępu

        /// <summary>
        /// Akceptacja zaznaczenia
        /// </summary>
        private void _AcceptSelection()
        {
            // Stores the current selection as the accepted one that SelectionIsChanged compares
            // against.
            _selectedItems.Clear();
            _selectedItems.AddRange(lvMain.SelectedItems);
        }

        /// <summary>
        /// Anulowanie zaznaczenia
        /// </summary>
        private void _CancelSelection()
        {
            // The flag is true only while SelectElements runs; _PrepareSelection returns early
            // while it is set.
            _cancelingSelection = true;
            lvMain.SelectElements(_selectedItems);
            _cancelingSelection = false;
        }

        /// <summary>
        /// Pobranie przycisku akcji dla danego działania
        /// </summary>
        /// <param name="action">Definicja działania</param>
        /// <returns>Przycisk dla działania</returns>
        private ToolStripButton _GetButton(IListedDetailedElementAction action, Color transparency, bool parentEnabled)
        {
            // Button for a type or element action, wired to btnAction_Click.
            return ListedDetailedActionUserInterfaceManager.GetButton(action, transparency, parentEnabled, btnAction_Click);
        }

        /// <summary>
        /// Pobranie przycisku akcji dla danego działania
        /// </summary>
        /// <param name="action">Definicja ikony</param>
        /// <param name="buttonName">Nazwa akcji rozumiana jako przycisk</param>
        /// <param name="actionName">Działanie rozumiane jako operacja główna</param>
        /// <returns>Przycisk dla działania</returns>
        private ToolStripButton _GetButton(Image image, string buttonName, string actionName, System.Action action, Color transparency, bool parentEnabled)
        {
            // Button for a plain delegate, wired to btnAction_Click like action buttons.
            return ListedDetailedActionUserInterfaceManager.GetButton(image, buttonName, actionName, action, transparency, parentEnabled, btnAction_Click);
        }

        /// <summary>
        /// Pobranie elementu menu kontekstowego dla danego działania
        /// </summary>
        /// <param name="action">Definicja działania na typie</param>
        /// <returns>Przycisk dla działania</returns>
        private ToolStripMenuItem _GetTypeMenuItem(IListedDetailedElementTypeAction action)
        {
            // Enabled state comes from the selection at the moment the menu is built.
            ToolStripMenuItem tsmi = new ToolStripMenuItem();
            tsmi.Text = action.Name;
            tsmi.Tag = action;
            tsmi.Image = action.ContextMenuImage;
            tsmi.Enabled = action.GetEnableState(lvMain.SelectedItems);
            tsmi.Click += new EventHandler(contextMenuItem_Click_ElementTypeAction);
            return tsmi;
        }

        /// <summary>
        /// Pobranie elementu menu kontekstowego dla danego działania
        /// </summary>
        /// <param name="action">Definicja działania na elemencie</param>
        /// <returns>Przycisk dla działania</returns>
        private ToolStripMenuItem _GetElementMenuItem(IListedDetailedElementAction action)
        {
            // Same as the type menu item but wired to the element action click handler.
            ToolStripMenuItem tsmi = new ToolStripMenuItem();
            tsmi.Text = action.Name;
            tsmi.Tag = action;
            tsmi.Image = action.ContextMenuImage;
            tsmi.Enabled = action.GetEnableState(lvMain.SelectedItems);
            tsmi.Click += new EventHandler(contextMenuItem_Click_ElementAction);
            return tsmi;
        }

        #endregion

        #region Dostęp do ListedDetailed

        /// <summary>
        /// Odświeżenie listy z zapamiętaniem pozycji
        /// </summary>
        /// <param name="refreshMode">Tryb odświeżania</param>
        /// <param name="elementsToRefresh">Lista elementów wymagających odświeżenia (jeżeli tryb inny niż RefreshMode.Whole)</param>
        private void _RefreshWithPositionSave(RefreshMode refreshMode, IList<IListedDetailedElement> elementsToRefresh)
        {
            // A non-empty list is updated in place and button states recomputed; otherwise the
            // whole list is reloaded and the last accepted selection reselected.
            if (elementsToRefresh != null && elementsToRefresh.Count > 0)
            {
                foreach (IListedDetailedElement el in elementsToRefresh)
                {
                    lvMain.UpdateItem(el);
                }
                RefreshButtonAccess();
            }
            else
            {
                // While the scope is open lvMain_SelectionChanged does not start the timer, so the
                // reload and reselection do not raise SelectionChanged.
                using (var dummy = new RefreshScope())
                {
                    List<Guid> selectionList = new List<Guid>();
                    Guid offsetTop = Guid.Empty;
                    foreach (IListedDetailedElement el in lvMain.SelectedItems)
                    {
                        selectionList.Add(el.Identifier);
                    }
                    if (selectionList.Count > 0)
                    {
                        offsetTop = selectionList[0];
                    }
                    _Refresh();
                    if (_selectedItems != null)
                    {
                        // Reselects the accepted elements so the user keeps the same selection
                        // after the reload.
                        lvMain.SelectElements(_selectedItems);
                    }
                }
            }
        }

        /// <summary>
        /// Odświeżenie danych
        /// </summary>
        private void _Refresh()
        {
            // A new list, so the search group is not added to the stored _filters.
            List<IListedDetailedElementFeatureGroupValue> fvList = new List<IListedDetailedElementFeatureGroupValue>();
            if (_filters != null) fvList.AddRange(_filters);
            if (_search != null && !string.IsNullOrEmpty(_search.Text))
            {
                // Search text switches on the filtering note in the status line.
                _filerNotify = true;
                // One group with a Contains condition for the search text on every searchable
                // feature, visible or not.
                IListedDetailedElementFeatureGroupValue fig = new BaseListedDetailedElementFeatureFilterGroup(false);
                foreach (IListedDetailedElementFeature feature in _type.Features)
                {
                    if (feature.Searchable)
                        fig.FilterValues.Add(new SimpleStringFeatureFilterValue(feature, _search.Text, ListedDetailedElementFeatureFilterType.Contains));
                }
                fvList.Add(fig);
            }
            _Refresh(fvList);
        }

        /// <summary>
        /// Odświeżenie danych
        /// </summary>
        /// <param name="filters">Filtry</param>
        private void _Refresh(List<IListedDetailedElementFeatureGroupValue> filters)
        {
            // One id ties the outer and inner performance measurements together.
            Guid callbackId = Guid.NewGuid();

            using (var m = new PerformanceMeterScope("List.Refresh", callbackId))
            {
                using(new PrilaDex.OnDemand.ReadOnDemandCache())
                {
                    using (new ListedListElementAddingScope(lvMain))
                    {
                        // After clearing, the selection handler runs so buttons and the timer
                        // reflect the now empty selection.
                        lvMain.Clear();
                        lvMain_SelectionChanged();
                        if (_type != null)
                        {
                            try
                            {
                                // lblElements is cleared before loading; the finally block below
                                // fills it again.
                                lblElements.Text = "";
                                lvMain.SuspendLayout();
                                List<IListedDetailedElement> list = null;
                                using (var mw = new PerformanceMeterScope("type.GetElements", callbackId))
                                {
                                    // Elements are loaded only while the application is in the
                                    // FirmLoggedOn state; otherwise list stays null and the list
                                    // remains empty.
                                    if (Lorvomex.Common.Application.FApplication.State == Lorvomex.Common.Application.ApplicationState.FirmLoggedOn)
                                    {
                                        // Types that support partial reads get the visible
                                        // features, so they can load only the displayed columns.
                                        if (_type.PartialReadEnabled)
                                        {
                                            // Any failed result is shown to the user; list may
                                            // then be null and nothing is added.
                                            Messenger.ShowResult(_type.GetPartialElements(out list, _features, filters));
                                        }
                                        else
                                        {
                                            Messenger.ShowResult(_type.GetElements(out list, filters));
                                        }
                                    }
                                }
                                if (list != null)
                                {
                                    lvMain.AddItems(list);
                                }
                                // Export is possible only when the list has items.
                                if (_excelEksportBtn != null) _excelEksportBtn.Enabled = lvMain.ItemsCount > 0;
                            }
                            finally
                            {
                                // Runs even if loading throws, so the counters and filter note are
                                // always updated.
                                lvMain.ResumeLayout();
                                _SetElementsLabelText();
                                // The filtering note appears only when there are filters and
                                // _filerNotify is set. Example: initial filters alone leave
                                // _filerNotify false and the note blank.
                                lblFilter.Text = (filters != null && filters.Count() > 0) && _filerNotify ? "Lista zawiera filtrowanie..." : "";
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Number of elements matching _filters as reported by the type; the search text is not
        /// applied here.
        /// </summary>
        private int _AllElementsCount()
        {
            int count = 0;
            _type.GetElementsCount(out count, _filters);
            return count;
        }

        /// <summary>
        /// Przeliczenie elementów
        /// </summary>
        private void _SetElementsLabelText()
        {
            // Example: 25 items with 3 selected gives "Elementów: 25 (zaznaczonych: 3) ".
            lblElements.Text = string.Format("Elementów: {0} (zaznaczonych: {1}) ",
                lvMain.ItemsCount.ToString(), lvMain.SelectedItemsCount.ToString());
        }

        /// <summary>
        /// Szukanie elementów
        /// </summary>
        private void _Search()
        {
            // Like _Refresh() but also driven by the search box; called only from the search
            // handlers, so _search exists here.
            List<IListedDetailedElementFeatureGroupValue> fvList = new List<IListedDetailedElementFeatureGroupValue>();
            if (_filters != null) fvList.AddRange(_filters);
            // An empty search clears _filerNotify, so the note disappears even when _filters came
            // from the filter form.
            if (_search.Text == "") _filerNotify = false;
            else
            {
                _filerNotify = true;
                IListedDetailedElementFeatureGroupValue fig = new BaseListedDetailedElementFeatureFilterGroup(false);
                foreach (IListedDetailedElementFeature feature in _type.Features)
                {
                    if (feature.Searchable)
                        fig.FilterValues.Add(new SimpleStringFeatureFilterValue(feature, _search.Text, ListedDetailedElementFeatureFilterType.Contains));
                }
                fvList.Add(fig);
            }
            _Refresh(fvList);
        }

        /// <summary>
        /// Wykonanie akcji
        /// </summary>
        /// <param name="action">Akcja do wykonania</param>
        private void _ElementAction(IListedDetailedElementAction action)
        {
            // Runs an element action on the current selection; failures are shown to the user and
            // not rethrown.
            try
            {
                ListedDetailedActionUserInterfaceManager.ListedDetailedElementActionPerform(action, lvMain.SelectedItems, RefreshAfterActionHandler, CloseFormWhenDocumentRemoved);
            }
            catch (BadResultException br)
            {
                Messenger.ShowResult(br.Result);
            }
            catch (Exception err)
            {
                Messenger.ShowError(err);
            }
        }

        /// <summary>
        /// Wykonanie akcji
        /// </summary>
        /// <param name="action">Akcja do wykonania</param>
        private void _TypeAction(IListedDetailedElementTypeAction action)
        {
            // Same as _ElementAction for type actions.
            try
            {
                ListedDetailedActionUserInterfaceManager.ListedDetailedElementTypeActionPerform(action, lvMain.SelectedItems, RefreshAfterActionHandler, CloseFormWhenDocumentRemoved);
            }
            catch (BadResultException br)
            {
                Messenger.ShowResult(br.Result);
            }
            catch (Exception err)
            {
                Messenger.ShowError(err);
            }
        }

        /// <summary>
        /// A null delegate is ignored; failures are reported like action failures.
        /// </summary>
        private void _Action(System.Action action)
        {
            try
            {
                if (action != null) action();
            }
            catch (BadResultException br)
            {
                Messenger.ShowResult(br.Result);
            }
            catch (Exception err)
            {
                Messenger.ShowError(err);
            }
        }

        /// <summary>
        /// Odświeżenie dostępu do przycisków akcji korzystając z bieżących zaznaczeń
        /// </summary>
        /// <param name="button">Przycisk do odświeżenia</param>
        private void _RefreshButtonAccess(ToolStripButton button)
        {
            // Only buttons tagged with a type action are updated; the others keep their state.
            if (button != null && button.Tag is IListedDetailedElementTypeAction)
            {
                IListedDetailedElementTypeAction action = button.Tag as IListedDetailedElementTypeAction;
                if (action != null)
                {
                    IList<IListedDetailedElement> selectedElements = lvMain.SelectedItems;
                    // The button with this text is shown only when
                    // CommonDataService.JpkAuthorization equals the literal "ePUAP".
                    if (button.Text == "Generuj metadane")
                    {
                        button.Visible = PrilaDex.Tools.CommonDataService.JpkAuthorization == "ePUAP";
                    }
                    // Actions allowed with an empty selection ask the action alone; the others
                    // also need at least one selected element.
                    if (action.AllowEmptyAction)
                        button.Enabled = action.GetEnableState(selectedElements);
                    else
                        button.Enabled = selectedElements.Count > 0 && action.GetEnableState(selectedElements);
                }
            }
        }

        #endregion

        #region Zdarzenia usługi filtrów użytkownika

        /// <summary>
        /// Zmiana filtrów w usłudze user filter - przeglądanie możliwych filtrów
        /// </summary>
        /// <param name="parameter"></param>
        private void UserFilterService_UserFiltersChanged(IListedDetailedElementType parameter)
        {
            // Reacts only for the current type and only when user filters are allowed; exceptions
            // during the rebuild are swallowed.
            if (_type != null && _type.Identifier.Equals(parameter.Identifier) && _allowUserFilters)
            {
                try
                {
                    _PrepareCommonActions();
                }
                catch
                {
                }
            }
        }

        #endregion

        #region Zdarzenia wewnętrzne

        /// <summary>
        /// Set once the context menu was built for a selected element; while set and two or more
        /// are selected, _PrepareSelection keeps the menu.
        /// </summary>
        private bool IsMenuInitailized;

        /// <summary>
        /// Odświeżanie selekcji
        /// </summary>
        private void _selectTimer_Tick(object sender, EventArgs e)
        {
            // Stopped first so each burst of selection changes gives one tick; button states are
            // prepared before SelectionChanged is raised.
            _selectTimer.Stop();
            _PrepareSelection();
            _OnSelectionChanged();
        }

        /// <summary>
        /// Notyfikacja akcji zmiany zaznaczenia z uaktualnieniem aktualnego zaznaczenia
        /// </summary>
        private void _OnSelectionChanged()
        {
            // informuj jedynie o zmianach
            if (!SelectionIsChanged) return;
            
            // With no subscriber neither accept nor cancel runs, so _selectedItems keeps its
            // previous contents.
            if (SelectionChanged != null)
            {
                // wywołanie skojarzonego zdarzenia
                ListedEventArgs ea = new ListedEventArgs(null, _RefreshElement);
                IListedDetailedElement selectedElement = lvMain.SelectedItemsFirst;
                if (selectedElement != null)
                    ea.Element = selectedElement;
                // During double-click handling the event is not raised, and since nothing sets
                // Cancel the selection is accepted.
                if (!_doubleClicking) SelectionChanged(ea);
                // anulowanie zaznaczenia
                if (ea.Cancel)
                {
                    // A handler set Cancel, so lvMain goes back to the last accepted selection.
                    _CancelSelection();
                }
                else
                {
                    _AcceptSelection();
                }
            }
        }

        #endregion

        #region Zdarzenia z editorów

        /// <summary>
        /// Applies the theme to the panels, then builds the common toolbar from the flags set so
        /// far; later flag changes need PrepareCommonActions.
        /// </summary>
        private void Listed_Load(object sender, EventArgs e)
        {
            ControlPresentationManager.PerformSimplePresentation(pnlList, SpecificAppElementKind.Background);
            ControlPresentationManager.PerformSimplePresentation(pnlAction, SpecificAppElementKind.Background);
            ControlPresentationManager.PerformSimplePresentation(pnlActionData, SpecificAppElementKind.BorderPanel);
            ControlPresentationManager.PerformSimplePresentation(pnlBottomBorder, SpecificAppElementKind.Background);
            ControlPresentationManager.PerformSimplePresentation(pnlStatus, SpecificAppElementKind.BorderPanel);

            _PrepareCommonActions();
        }

        #endregion

        #region Zdarzenia kontrolek

        /// <summary>
        /// Wywołanie akcji elementu
        /// </summary>
        private void contextMenuItem_Click_ElementAction(object sender, EventArgs e)
        {
            // Runs the element action stored in the clicked item's Tag.
            ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
            if (tsmi != null)
                _ElementAction(tsmi.Tag as IListedDetailedElementAction);
        }
        
        /// <summary>
        /// Checks in this order so filtered type actions receive the filter set before running;
        /// then plain type actions, then delegates; other tags are ignored.
        /// </summary>
        private void PerformTypeAction(ToolStripItem item) 
        {
            if (item != null)
            {
                if (item.Tag is IListedDetailedFilteredElementTypeAction) 
                {
                    IListedDetailedFilteredElementTypeAction action = item.Tag as IListedDetailedFilteredElementTypeAction;
                    action.FilterSet = _filterSet;
                    _TypeAction(action);
                }
                else if (item.Tag is IListedDetailedElementTypeAction)
                {
                    IListedDetailedElementTypeAction action = item.Tag as IListedDetailedElementTypeAction;
                    if (action != null)
                        _TypeAction(action);
                }
                else if (item.Tag is System.Action)
                {
                    System.Action action = item.Tag as System.Action;
                    if (action != null)
                        _Action(action);
                }
            }
        }

        /// <summary>
        /// Wywołanie akcji typu
        /// </summary>
        private void contextMenuItem_Click_ElementTypeAction(object sender, EventArgs e)
        {
            // Context menu items run directly, without ActionExecuting.
            PerformTypeAction(sender as ToolStripMenuItem);
        }

        /// <summary>
        /// Subscribers to ActionExecuting can cancel any toolbar action before it runs.
        /// </summary>
        private void btnAction_Click(object sender, EventArgs e)
        {
            System.ComponentModel.CancelEventArgs ea = new System.ComponentModel.CancelEventArgs();
            if (ActionExecuting != null)
            {
                ActionExecuting(ea);
                if (ea.Cancel) return;
            }
            PerformTypeAction(sender as ToolStripItem);
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Reloads with _filters as they are, so the search text is not applied and
            // DataRefreshed is not raised.
            _Refresh(_filters);
        }

        private void btnChooseElement_Click(object sender, EventArgs e)
        {
            _ItemsChoosed();
        }

        /// <summary>
        /// Shows details of the first selected element in a registered detail window owned by this
        /// control.
        /// </summary>
        private void btnDetails_Click(object sender, EventArgs e)
        {
            if (GetDetailControl != null)
            {
                IListedDetailedElement selectedElement = lvMain.SelectedItemsFirst;
                if (selectedElement != null)
                {
                    IListedDetailedControl ctrl = GetDetailControl();
                    bool close;
                    bool removed;
                    if (ctrl != null) 
                    {
                        ctrl.SetElement(selectedElement, null, out close, out removed);
                        DetailedWindowManagement.ShowAndRegisterDetailForm(ctrl.Control, "Szczegóły dokumentu", this);
                    }
                }
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            _ShowFilterForm();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            _Search();
        }

        private void searchText_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (character 13) starts the search.
            if (e.KeyChar == 13) _Search();
        }

        private void searchText_GotFocus(object sender, EventArgs e)
        {
            // Selecting all text lets typing replace the previous search.
            _search.SelectAll();
        }

        /// <summary>
        /// Zmiana zaznaczenia na liście
        /// </summary>
        private void lvMain_SelectionChanged()
        {
            // Restarting delays the tick. Example: changes at 0, 200 and 400 ms give one tick at
            // about 1000 ms; inside a RefreshScope the timer stays stopped.
            _selectTimer.Stop();
            if (RefreshScope.ScopePosition == 0)
            {
                _selectTimer.Start();
            }
        }

        private void _PrepareSelection()
        {
            // Returns early while _CancelSelection is reselecting.
            if (_cancelingSelection) return;

            _selectTimer.Stop();
            if (_chooBtn != null)
            {
                // With single choice exactly one element must be selected; otherwise one or more.
                if (_singleChoose)
                    _chooBtn.Enabled = lvMain.SelectedItemsCount == 1;
                else
                    _chooBtn.Enabled = lvMain.SelectedItemsCount >= 1;
            }
            if (_detailsBtn != null)
            {
                if (_singleChoose)
                    _detailsBtn.Enabled = lvMain.SelectedItemsCount == 1;
                else
                    _detailsBtn.Enabled = lvMain.SelectedItemsCount >= 1;
            }
            // With fewer than two selected each button asks its action; with two or more every
            // button on tsActions is enabled without consulting the actions.
            if (lvMain.SelectedItemsCount < 2)
            {
                RefreshButtonAccess();
            }
            else
            {
                foreach (ToolStripButton btn in tsActions.Items.OfType<ToolStripButton>())
                {
                    btn.Enabled = true;
                }
            }

            // A fresh menu replaces the old one each time this branch runs.
            if (lvMain.SelectedItemsCount < 2 || !IsMenuInitailized)
            {
                if (_type != null)
                {
                    // menu kontekstowe dla pojedynczego elementu
                    lvMain.ContextMenuStrip = new ContextMenuStrip();
                    contextMenuItems.Clear();
                    // In choose mode no items are added.
                    if (!_chooseElementMode)
                    {
                        // puste działania typu
                        if (lvMain.SelectedItemsCount == 0)
                        {
                            foreach (IListedDetailedElementTypeAction action in _type.ListActions)
                            {
                                if (action.AllowEmptyAction)
                                {
                                    lvMain.ContextMenuStrip.Items.Add(_GetTypeMenuItem(action));
                                }
                            }
                        }
                        if (lvMain.SelectedItemsCount > 0)
                        {
                            // niepuste działania typu
                            if (lvMain.ContextMenuStrip.Items.Count > 0)
                            {
                                lvMain.ContextMenuStrip.Items.Add(new ToolStripSeparator());
                            }
                            foreach (IListedDetailedElementTypeAction action in _type.ListActions)
                            {
                                if (!action.AllowEmptyAction)
                                {
                                    ToolStripMenuItem tsmi = _GetTypeMenuItem(action);
                                    lvMain.ContextMenuStrip.Items.Add(tsmi);
                                    contextMenuItems.Add(tsmi);
                                }
                            }
                        }
                        // działania elementu
                        IListedDetailedElement selectedElement = lvMain.SelectedItemsFirst;
                        // Element actions come from the first selected element's type, after a
                        // separator when both groups have items.
                        if (selectedElement != null)
                        {
                            if (lvMain.ContextMenuStrip.Items.Count > 0 && selectedElement.Type.ElementActions.Count > 0)
                            {
                                lvMain.ContextMenuStrip.Items.Add(new ToolStripSeparator());
                            }
                            foreach (IListedDetailedElementAction action in selectedElement.Type.ElementActions)
                            {
                                ToolStripMenuItem tsmi = _GetElementMenuItem(action);
                                lvMain.ContextMenuStrip.Items.Add(tsmi);
                                contextMenuItems.Add(tsmi);
                            }
                            IsMenuInitailized = true;
                        }
                        // An empty menu is removed so right-click shows nothing, and the next
                        // selection rebuilds it.
                        if (lvMain.ContextMenuStrip != null && lvMain.ContextMenuStrip.Items.Count == 0)
                        {
                            lvMain.ContextMenuStrip = null;
                            IsMenuInitailized = false;
                        }
                    }
                }
            }
            else
            {
                // Two or more selected with a built menu: the menu is kept and every tracked item
                // enabled.
                foreach (ToolStripMenuItem tsmi in contextMenuItems)
                {
                    tsmi.Enabled = true;
                }
            }

            // Same visibility rule for this item as for the toolbar button.
            foreach (ToolStripMenuItem tsmi in contextMenuItems)
            {
                if (tsmi.Text == "Generuj metadane")
                {
                    tsmi.Visible = PrilaDex.Tools.CommonDataService.JpkAuthorization == "ePUAP";
                }
            }

            _SetElementsLabelText();
        }

        /// <summary>
        /// In choose mode a double click confirms the choice; otherwise the single
        /// DoubleClickSelection handler gets the first selected element.
        /// </summary>
        private void lvMain_ElementDoubleClicked()
        {
            bool wasRunning = false;
            if (_chooseElementMode)
                _ItemsChoosed();
            else
            {
                if (_dcSel != null)
                {
                    IListedDetailedElement selected = lvMain.SelectedItemsFirst;
                    ListedEventArgs ea = 
                        new ListedEventArgs(selected, RefreshAfterSingleAction);
                    // The timer is paused during the handler and restarted only if it was running.
                    if (_selectTimer.Enabled) wasRunning = true;
                    _selectTimer.Stop();
                    // Stays true until the next single click, suppressing SelectionChanged in
                    // _OnSelectionChanged.
                    _doubleClicking = true;
                    _dcSel(ea);
                    if (wasRunning) _selectTimer.Start();
                }
            }
        }

        private void lvMain_ElementClicked()
        {
            // A single click ends the double-click suppression.
            _doubleClicking = false;
        }

        /// <summary>
        /// Returns to the initial filters, raising FiltersChanged and DataRefreshed, with the
        /// filtering note off.
        /// </summary>
        private void filterClear_Click(object sender, EventArgs e)
        {
            _filerNotify = false;
            _FireRefreshAfterFilter(_fixed);
        }

        /// <summary>
        /// Applies a saved filter set directly, without FiltersChanged.
        /// </summary>
        private void filterItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsi = sender as ToolStripMenuItem;
            if (tsi != null)
            {
                IListedDetailedElementFeatureFilterSet feature = tsi.Tag as IListedDetailedElementFeatureFilterSet;
                if (feature != null)
                {
                    _filerNotify = true;
                    _filters = feature.Filters;
                    _FireRefresh();
                    // Set after the refresh so the set name replaces the generic filtering note
                    // written by _Refresh.
                    lblFilter.Text = "Lista zawiera filtrowanie: " + feature.Name;
                }
            }
        }

        #endregion

        /// <summary>
        /// Unsubscribes first so the notification happens once; removal with a new delegate works
        /// because delegates compare by target and method.
        /// </summary>
        private void Listed_VisibleChanged(object sender, EventArgs e)
        {
            VisibleChanged -= new EventHandler(Listed_VisibleChanged);
            _InformAboutChanges();
        }

        /// <summary>
        /// One-shot like Listed_VisibleChanged; the form that raised the event is unsubscribed.
        /// </summary>
        private void parentForm_Activated(object sender, EventArgs e)
        {
            Form form = sender as Form;
            if (form != null)
            {
                form.Activated -= new EventHandler(parentForm_Activated);
            }
            _InformAboutChanges();
        }

        /// <summary>
        /// Odświerzenie po wykonaniu akcji na pojedynczym elemencie
        /// </summary>
        /// <param name="actionResult">Uzyskany wynik po wykonaniu akcji na elemencie</param>
        private void RefreshAfterSingleAction(RefreshMode refreshMode, IListedDetailedElement element)
        {
            // Wraps one element in a list; null gives an empty list.
            List<IListedDetailedElement> list = new List<IListedDetailedElement>();
            if (element != null) list.Add(element);
            RefreshAfterActionHandler(refreshMode, list);
        }

        /// <summary>
        /// Odświerzenie po wykonaniu akcji
        /// </summary>
        /// <param name="actionResult">Uzyskany wynik po wykonaniu akcji na elemencie</param>
        private void RefreshAfterActionHandler(RefreshMode refreshMode, IList<IListedDetailedElement> actionElement)
        {
            // Element mode reloads the affected elements by identifier, updates them in place and
            // raises SelectionChanged with the first reloaded element.
            if (refreshMode == RefreshMode.Element)
            {
                if (actionElement != null)
                {
                    List<IListedDetailedElement> list = null;
                    List<Guid> identifiers = new List<Guid>();
                    foreach (IListedDetailedElement element in actionElement)
                    {
                        identifiers.Add(element.Identifier);
                    }
                    CResult.Verify(_type.GetElementsByGuids(out list, identifiers));
                    // If none come back, for example after a deletion, the empty list makes
                    // _RefreshWithPositionSave reload the whole list.
                    _RefreshWithPositionSave(refreshMode, list);
                    IListedDetailedElement selected = null;
                    if (list.Count > 0) selected = list[0];
                    if (SelectionChanged != null)
                    {
                        ListedEventArgs ea = new ListedEventArgs(selected, RefreshAfterSingleAction);
                        SelectionChanged(ea);
                    }
                }
            }
            else if (refreshMode == RefreshMode.Whole)
            {
                _Refresh();
            }
        }

        /// <summary>
        /// Passed to the action manager as its removal callback; the body is empty.
        /// </summary>
        private void CloseFormWhenDocumentRemoved(bool documentRemoved)
        {
        }

        /// <summary>
        /// The static counter is shared by every Listed instance; nested scopes add up, and the
        /// selection timer starts only when it is zero.
        /// </summary>
        private class RefreshScope : IDisposable
        {
            public static int ScopePosition;
            public RefreshScope()
            {
                ScopePosition++;
            }

            public void Dispose()
            {
                ScopePosition--;
            }
        }
    }
}
