using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PrilaDex.UI.Controls
{
    /// <summary>
    /// Lista elementów typu z nagłówkiem (nazwa listy i punkt nawigacji); dwuklik otwiera szczegóły elementu
    /// w oknie szczegółów (kontrolka z procedury <see cref="GetDetailedControlHandler"/> w <see cref="DetailedControlWithActions"/>).
    /// </summary>
    public class ListedDetailed : UserControl
    {
        private readonly Label lblTitle;
        private readonly Listed ctrlListed;
        private IListedDetailedElementType _type;
        private string _label;
        private GetDetailedControlHandler _getDetailControl;

        public ListedDetailed()
        {
            lblTitle = new Label { Dock = DockStyle.Top, Height = 28, Padding = new Padding(8, 6, 0, 0) };
            lblTitle.Font = new Font(lblTitle.Font, FontStyle.Bold);
            ctrlListed = new Listed { Dock = DockStyle.Fill };
            ctrlListed.DoubleClickSelection += ctrlListed_DoubleClickSelection;
            Controls.Add(ctrlListed);
            Controls.Add(lblTitle);
        }

        /// <summary>
        /// Ustawia listę dla typu: nagłówek, warunki stałe i procedurę tworzącą szczegóły; dane czyta od razu.
        /// </summary>
        /// <param name="displayStandardFilters">Czy pokazywać przycisk filtrowania</param>
        /// <param name="isFilterSet">Czy otworzyć okno filtrów przed pierwszym odczytem</param>
        /// <param name="isChangable">Czy szczegóły otwierane z listy pozwalają na działania na elemencie</param>
        /// <param name="isFromSingleton">Czy warunki są stałe (nie zmienia ich filtr użytkownika)</param>
        public void InitializeByType(IListedDetailedElementType type, string label, List<IListedDetailedElementFeatureGroupValue> filters,
            GetDetailedControlHandler getDetailControl, bool displayStandardFilters, bool isFilterSet, bool allowUserFilters,
            bool allowUserFilterEdit, bool isChangable, bool isFromSingleton, IListedDetailedElementFeatureFilterSet filterSet = null)
        {
            _type = type;
            _label = label;
            _getDetailControl = getDetailControl;
            IsChangable = isChangable;
            lblTitle.Text = label;
            ctrlListed.GetDetailControl = getDetailControl;
            ctrlListed.InitializeByType(type, filters, true, false, false, isFilterSet, allowUserFilters, allowUserFilterEdit, isFromSingleton,
                displayStandardFilters || allowUserFilters, true, filterSet);
        }

        /// <summary>Czy szczegóły pozwalają na działania na elemencie</summary>
        public bool IsChangable { get; private set; }

        /// <summary>Czy lista jest ustawiona dla tego typu</summary>
        public bool IsInitialized(IListedDetailedElementType type)
        {
            return _type != null && type != null && _type.Identifier == type.Identifier;
        }

        /// <summary>Lista elementów</summary>
        public Listed List
        {
            get { return ctrlListed; }
        }

        /// <summary>Rozmiar potrzebny liście; pusty - bez wymagań</summary>
        public Size MinimalRequiredSize
        {
            get { return Size.Empty; }
        }

        public void RefreshData()
        {
            ctrlListed.RefreshData();
        }

        /// <summary>
        /// Punkt nawigacji: nagłówek z dopiskiem i warunki tymczasowe listy
        /// </summary>
        public void SetNavigationPoint(string navigationLabelExtension, List<IListedDetailedElementFeatureGroupValue> filters)
        {
            lblTitle.Text = string.IsNullOrEmpty(navigationLabelExtension) ? _label : _label + " - " + navigationLabelExtension;
            ctrlListed.SetTemporaryFilters(filters);
        }

        private void ctrlListed_DoubleClickSelection(ListedEventArgs parameter)
        {
            if (_getDetailControl == null || parameter == null || parameter.Element == null)
                return;
            IListedDetailedControl control = _getDetailControl();
            if (control == null)
                return;
            Control details = DetailedControlWithActions.GetDetailedControl(control, IsChangable, parameter);
            if (details != null)
                DetailedWindowManagement.ShowAndRegisterDetailForm(details, _type.Name, this);
        }
    }
}
