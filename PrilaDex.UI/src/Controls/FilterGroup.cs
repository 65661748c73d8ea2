/*
 * Shows a bold header docked on top and a borderless list of filter sets below it, each row 20
 * pixels tall and showing the set's Name. A selection the user makes raises FilterSelected. A
 * selection set in code through ClearSelection or SelectFilterElement runs inside _Silently, which
 * raises the _selecting flag so the change handler stays quiet. Only a group built as deletable
 * gets a context menu that raises DeleteFilterElementClicked. The owner reads RequiredHeight to
 * size the group so that every set shows without scrolling.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrilaDex.UI.Controls
{
    /// <summary>
    /// Grupa filtrów w nawigacji filtrów: nagłówek i lista zestawów filtrów; wybór zestawu zgłasza <see cref="FilterSelected"/>,
    /// a w grupie filtrów użytkownika (usuwalnej) menu podręczne pozwala zestaw usunąć.
    /// </summary>
    public class FilterGroup : UserControl
    {
        private const int _ItemHeight = 20;
        private readonly Label lblHeader;
        private readonly ListBox lbFilters;
        /// <summary>
        /// True only while _Silently runs an action; the change handler checks it to skip
        /// FilterSelected for selections made in code.
        /// </summary>
        private bool _selecting;

        public event NotifyEventHandler<FilterGroup> FilterSelected;
        public event NotifyEventHandler<FilterGroup> DeleteFilterElementClicked;

        public FilterGroup(bool deletable)
        {
            lblHeader = new Label { Dock = DockStyle.Top, Height = 22, Padding = new Padding(4, 4, 0, 0) };
            lblHeader.Font = new Font(lblHeader.Font, FontStyle.Bold);
            // ItemHeight must stay equal to _ItemHeight, because RequiredHeight counts rows by the
            // constant; IntegralHeight off lets the list take any height, not only whole rows.
            lbFilters = new ListBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None, IntegralHeight = false, ItemHeight = _ItemHeight, DisplayMember = "Name" };
            lbFilters.SelectedIndexChanged += lbFilters_SelectedIndexChanged;
            if (deletable)
            {
                ContextMenuStrip menu = new ContextMenuStrip();
                menu.Items.Add("Usuń filtr", null, delegate
                {
                    // Nothing is raised when no set is selected or when nobody has subscribed.
                    if (Current != null && DeleteFilterElementClicked != null)
                        DeleteFilterElementClicked(this);
                });
                lbFilters.ContextMenuStrip = menu;
            }
            // The filling list is added before the top-docked header, so docking gives the header
            // its strip first and the list takes only what remains.
            Controls.Add(lbFilters);
            Controls.Add(lblHeader);
            // Keeps the header visible even when the group is shrunk or holds no sets.
            MinimumSize = new Size(0, lblHeader.Height);
        }

        /// <summary>Nagłówek grupy</summary>
        public string Header
        {
            get { return lblHeader.Text; }
            set { lblHeader.Text = value; }
        }

        /// <summary>Wybrany zestaw filtrów; null - brak wyboru</summary>
        public IListedDetailedElementFeatureFilterSet Current
        {
            get { return lbFilters.SelectedItem as IListedDetailedElementFeatureFilterSet; }
        }

        /// <summary>Wysokość pokazująca nagłówek i wszystkie zestawy</summary>
        public int RequiredHeight
        {
            // Example: a header of 22, three sets and zero padding give 22 + 3 × 20 + 0 + 4 = 86.
            get { return lblHeader.Height + lbFilters.Items.Count * _ItemHeight + Padding.Vertical + 4; }
        }

        public void AddFilterElement(IListedDetailedElementFeatureFilterSet filter)
        {
            lbFilters.Items.Add(filter);
        }

        public void ClearFilterElements()
        {
            lbFilters.Items.Clear();
        }

        /// <summary>
        /// Zdejmuje wybór (bez zgłoszenia)
        /// </summary>
        public void ClearSelection()
        {
            _Silently(() => lbFilters.ClearSelected());
        }

        /// <summary>
        /// Zaznacza (bez zgłoszenia) zestaw o tej nazwie; mówi, czy go znalazł
        /// </summary>
        public bool SelectFilterElement(string name)
        {
            // Linear search by Name: with duplicate names the first match wins, and when nothing
            // matches the current selection is left unchanged.
            for (int i = 0; i < lbFilters.Items.Count; i++)
            {
                IListedDetailedElementFeatureFilterSet set = lbFilters.Items[i] as IListedDetailedElementFeatureFilterSet;
                if (set != null && set.Name == name)
                {
                    _Silently(() => lbFilters.SelectedIndex = i);
                    return true;
                }
            }
            return false;
        }

        private void _Silently(Action action)
        {
            _selecting = true;
            try
            {
                action();
            }
            finally
            {
                // Resetting in finally keeps a throwing action from leaving the flag set, which
                // would silence every later user selection.
                _selecting = false;
            }
        }

        private void lbFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A change that leaves nothing selected raises no event, because Current is then null.
            if (!_selecting && Current != null && FilterSelected != null)
                FilterSelected(this);
        }
    }
}
