using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PrilaDex.UI.Resources;
using PrilaDex.UI.Presentation;
using PrilaDex.UI.Controls;

namespace PrilaDex.UI.Forms
{
    /// <summary>
    /// Formatka do wybierania elementów z listy
    /// </summary>
    public partial class ChooseElementsForm : FormWithHelpCtrl
    {
        /// <summary>
        /// True only for the filtered-list constructor; then confirmed identifiers are passed to
        /// Config10Chosen.Set10 for the current type.
        /// </summary>
        private bool _remember;
        private bool _singleSelectOnly;
        /// <summary>
        /// Null until a confirmed close, and reset to null on Cancel.
        /// </summary>
        internal List<IListedDetailedElement> _selectedData;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="types">Typy, z listy których ma odbywać się wybór</param>
        /// <param name="singleSelectOnly">Czy można wybrać tylko pojedyńczy element</param>
        /// <param name="allowUserFilters">Czy można Użyć filtrów użytkowika</param>
        /// <param name="allowUserFilterEdit">Czy można edytować filtr użytkownika</param>
        public ChooseElementsForm(IEnumerable<IListedDetailedElementType> types, bool singleSelectOnly, bool allowUserFilters, bool allowUserFilterEdit)
        {
            InitializeComponent();
            ctrlData.Initialize(true, allowUserFilters, allowUserFilterEdit, singleSelectOnly, false);
            ctrlData.InitializeTree(types, null, false);
            _selectedData = null;
            _singleSelectOnly = singleSelectOnly;
            _remember = false;
            // Fixed title. This constructor does not call ctrlData_TypeChanged, so the type name
            // appears only once TypeChanged fires.
            this.Text = _singleSelectOnly ? "Wybór elementu" : "Wybów elementów";
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="type">Typ, z którego lsity ma odbywać się wybór</param>
        /// <param name="filters">Filtry początkowe</param>
        /// <param name="singleSelectOnly">Czy wybór pojedyńczy</param>
        /// <param name="previewFilter">Czy filtr wewnętrzy</param>
        /// <param name="allowUserFilters">Czy wolno używać filtrów użytkownika</param>
        /// <param name="allowUserFilterEdit">Czy wolno edytować filtry użytkkownika</param>
        /// <param name="fixedFilter">Czy filtry są nie do zmiany</param>
        public ChooseElementsForm(IListedDetailedElementType type, List<IListedDetailedElementFeatureGroupValue> filters, bool singleSelectOnly, bool previewFilter, bool allowUserFilters, bool allowUserFilterEdit, bool fixedFilter):this(type,filters,singleSelectOnly,previewFilter,allowUserFilters,allowUserFilterEdit,fixedFilter,null)
        {
            
        }
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="type">Typ, z którego lsity ma odbywać się wybór</param>
        /// <param name="filters">Filtry początkowe</param>
        /// <param name="singleSelectOnly">Czy wybór pojedyńczy</param>
        /// <param name="previewFilter">Czy filtr wewnętrzy</param>
        /// <param name="allowUserFilters">Czy wolno używać filtrów użytkownika</param>
        /// <param name="allowUserFilterEdit">Czy wolno edytować filtry użytkkownika</param>
        /// <param name="fixedFilter">Czy filtry są nie do zmiany</param>
        /// <param name="getDetailedControl">Funkcja zwracająca kontrolkę,z której można korzystać il formatki wyboru</param>
        public ChooseElementsForm(IListedDetailedElementType type, List<IListedDetailedElementFeatureGroupValue> filters, bool singleSelectOnly, bool previewFilter, bool allowUserFilters, bool allowUserFilterEdit, bool fixedFilter, GetDetailedControlHandler getDetailedControl)
        {
            InitializeComponent();
            ctrlData.Initialize(true, allowUserFilters, allowUserFilterEdit, singleSelectOnly, previewFilter);
            ctrlData.InitializeFilteredList(type, filters, fixedFilter, getDetailedControl);
            _selectedData = null;
            _singleSelectOnly = singleSelectOnly;
            _remember = true;
            if (HelpProvider != null)
            {
                HelpProvider.SetHelpNavigator(ctrlData, HelpNavigator.TopicId);
                // Help on the list itself uses the type's list keyword, separate from the form
                // keyword set in ctrlData_TypeChanged.
                HelpProvider.SetHelpKeyword(ctrlData, type.HelpKeyWordForList);
                HelpProvider.SetShowHelp(ctrlData, true);
            }
            // Called directly so the initial type sets the title and help keyword before any
            // TypeChanged event.
            ctrlData_TypeChanged();
        }

        public List<IListedDetailedElement> SelectedData
        {
            get { return _selectedData; }
        }

        
        public int SelectedCount
        {
            get { return ctrlData.SelectedCount; }
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form even while the list has focus. KeyData
        /// must match exactly, so Shift+Return or Ctrl+Escape do nothing here.
        /// </summary>
        private void ChooseLElementsForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                CloseMePlease(System.Windows.Forms.DialogResult.Cancel);
            }
            else if (e.KeyData == Keys.Return)
            {
                // OK still goes through FormClosing, which keeps the form open when the selection
                // count does not fit the mode.
                CloseMePlease(System.Windows.Forms.DialogResult.OK);
            }
        }

        private void ChooseLElementsForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Any result other than Cancel is treated as a confirmation.
            if (DialogResult == System.Windows.Forms.DialogResult.Cancel)
            {
                _selectedData = null;
            }
            else
            {
                // Single mode needs exactly one element; otherwise at least one is needed. E.g.
                // two selected in single mode, or none selected, keeps the form open with
                // SelectedData unchanged.
                if (_singleSelectOnly && ctrlData.SelectedCount != 1) e.Cancel = true;
                if (ctrlData.SelectedCount < 1) e.Cancel = true;
                if (e.Cancel) return;
                // A new list each time, so a list read earlier from SelectedData is not altered.
                _selectedData = new List<IListedDetailedElement>();
                List<Guid> idents = new List<Guid>();
                foreach (IListedDetailedElement el in ctrlData.SelectedElements)
                {
                    _selectedData.Add(el);
                    idents.Add(el.Identifier);
                }
                if (_remember)
                    Config10Chosen.Set10(ctrlData.CurrentType, idents);
            }
            
        }

        private void ChooseElementsForm_Load(object sender, EventArgs e)
        {
            ControlPresentationManager.PerformSimplePresentation(this, SpecificAppElementKind.PopupWindow);
        }




        private void ctrlData_TypeChanged()
        {
            // Both resource texts are format strings that take the current type's name as {0}.
            this.Text = string.Format(_singleSelectOnly ? TextResource.ChooseEleemtsForm_Single_Text : TextResource.ChooseEleemtsForm_Multi_Text, ctrlData.CurrentType.Name);
            // The form keyword depends on the mode: the type's single-choice or multi-choice
            // topic.
            HelpProvider.SetHelpKeyword(this, _singleSelectOnly ? ctrlData.CurrentType.HelpKeyWordForChooseElement : ctrlData.CurrentType.HelpKeyWordForChooseElements);
        }

        /// <summary>
        /// DialogResult is set before Close so FormClosing can tell a confirmation from a cancel.
        /// </summary>
        internal void CloseMePlease(DialogResult res)
        {
            this.DialogResult = res;
            this.Close();
        }
    }
}
