/*
 * Builds a modal filter dialog for one list type. It has a header row, one SingleFilterSelector
 * row for each feature whose type is in _filterable, a combo of saved user filters and a save-as
 * box. ShowFilter must run first: it stores the type, rebuilds the rows from the current
 * conditions, loads the user filters and shows the dialog. Picking a saved set pushes its
 * conditions into every row, and saving stores SelectedFilters under the typed name for the stored
 * type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PrilaDex.UI.Controls;

namespace PrilaDex.UI.Forms
{
    /// <summary>
    /// Okno filtrowania listy: jeden wiersz warunku (<see cref="SingleFilterSelector"/>) na każdą cechę typu,
    /// filtry użytkownika do wyboru i (gdy wolno) do zapisania. OK - filtruj, Retry - wyczyść filtr, Cancel - bez zmian.
    /// </summary>
    public class MainFilterForm : FormWithHelpCtrl
    {
        /// <summary>
        /// Feature types that get a filter row; Date, Int and Switch are the enum members left out,
        /// so features of those types never appear in the dialog.
        /// </summary>
        private static readonly ListedDetailedElementFeatureType[] _filterable =
        {
            ListedDetailedElementFeatureType.Text, ListedDetailedElementFeatureType.DateTime,
            ListedDetailedElementFeatureType.SingleSelectionElement, ListedDetailedElementFeatureType.Abstract,
            ListedDetailedElementFeatureType.Integer32, ListedDetailedElementFeatureType.NullableInteger32,
            ListedDetailedElementFeatureType.DictionaryElementWitTypeIdStringSingleSelection,
            ListedDetailedElementFeatureType.DictionaryElementWitTypeKeySingleSelection,
            ListedDetailedElementFeatureType.DictionaryElementWitTypeIdInt32SingleSelection,
            ListedDetailedElementFeatureType.Money, ListedDetailedElementFeatureType.NullableMoney,
            ListedDetailedElementFeatureType.Decimal,
            ListedDetailedElementFeatureType.DictionaryElementWitTypeIdKeyInt16SingleSelection,
            ListedDetailedElementFeatureType.DictionaryElementWitTypeIdStringLike,
            ListedDetailedElementFeatureType.DictionaryElementWitTypeIdInt32Like
        };

        private readonly TableLayoutPanel tlpFilters;
        private readonly ComboBox cbUserFilters;
        private readonly TextBox txtName;
        private readonly Button btnSave;
        /// <summary>
        /// Selector rows in feature order, without the header row; SelectedFilters and a picked
        /// user filter work only on these.
        /// </summary>
        private readonly List<SingleFilterSelector> _selectors = new List<SingleFilterSelector>();
        private IListedDetailedElementType _type;

        public MainFilterForm()
        {
            Text = "Filtrowanie";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(640, 420);

            FlowLayoutPanel pnlUser = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34, Padding = new Padding(4) };
            pnlUser.Controls.Add(new Label { Text = "Filtr użytkownika:", AutoSize = true, Padding = new Padding(0, 6, 0, 0) });
            cbUserFilters = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
            cbUserFilters.SelectedIndexChanged += cbUserFilters_SelectedIndexChanged;
            pnlUser.Controls.Add(cbUserFilters);
            txtName = new TextBox { Width = 160 };
            pnlUser.Controls.Add(txtName);
            btnSave = new Button { Text = "Zapisz jako", AutoSize = true };
            btnSave.Click += btnSave_Click;
            pnlUser.Controls.Add(btnSave);

            tlpFilters = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, AutoScroll = true };

            FlowLayoutPanel pnlButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 38, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            Button btnCancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel };
            Button btnClear = new Button { Text = "Wyczyść", DialogResult = DialogResult.Retry };
            Button btnOk = new Button { Text = "Filtruj", DialogResult = DialogResult.OK };
            // With right-to-left flow the first button added sits rightmost, so from left to right
            // the buttons read Filtruj, Wyczyść, Anuluj.
            pnlButtons.Controls.Add(btnCancel);
            pnlButtons.Controls.Add(btnClear);
            pnlButtons.Controls.Add(btnOk);

            // The Fill table is added first, so it has the lowest child index, which WinForms
            // docks last; it then takes only the space left between the top panel and the button
            // strip.
            Controls.Add(tlpFilters);
            Controls.Add(pnlUser);
            Controls.Add(pnlButtons);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        /// <summary>Nazwa wybranego filtra użytkownika; null, gdy warunki ustawiono bez niego</summary>
        public string SelectedFilterName { get; private set; }

        /// <summary>Warunki ustawione w oknie (grupy z co najmniej jedną wartością)</summary>
        public List<IListedDetailedElementFeatureGroupValue> SelectedFilters
        {
            get
            {
                // Builds a new list on each read and skips rows with no condition or an empty
                // group; rows giving null, an empty group and a one-value group yield a list of
                // one.
                return _selectors.Select(s => s.SelectedFilter).Where(f => f != null && f.FilterValues.Count > 0).ToList();
            }
        }

        /// <summary>
        /// Pokazuje okno dla typu z bieżącymi warunkami
        /// </summary>
        public DialogResult ShowFilter(IListedDetailedElementType type, List<IListedDetailedElementFeatureGroupValue> filters, bool allowUserFilters, bool allowUserFilterEdit)
        {
            _type = type;
            HelpProvider.SetHelpKeyword(this, type.HelpKeyWordForFilter);
            if (filters == null)
                filters = new List<IListedDetailedElementFeatureGroupValue>();

            // Clears the rows from an earlier call so the same form can be shown again, possibly
            // for another type.
            tlpFilters.Controls.Clear();
            _selectors.Clear();
            SingleFilterSelector header = new SingleFilterSelector { Dock = DockStyle.Top };
            header.InitializeHeader();
            tlpFilters.Controls.Add(header);
            foreach (IListedDetailedElementFeature feature in type.Features.Where(f => _filterable.Contains(f.FeatureType)))
            {
                SingleFilterSelector selector = new SingleFilterSelector { Dock = DockStyle.Top };
                selector.InitializeByFeature(feature, filters);
                selector.InitializeByCurrentFilters(filters);
                tlpFilters.Controls.Add(selector);
                _selectors.Add(selector);
            }

            // Hides the whole top panel, including the name box and save button, so the edit flag
            // only matters when user filters are allowed.
            cbUserFilters.Parent.Visible = allowUserFilters;
            txtName.Visible = btnSave.Visible = allowUserFilterEdit;
            _LoadUserFilters();
            // Reset after loading so a name from an earlier showing does not carry over;
            // conditions passed in count as set without a user filter.
            SelectedFilterName = null;
            return ShowDialog();
        }

        private void _LoadUserFilters()
        {
            List<IListedDetailedElementFeatureFilterSet> sets;
            // An error result goes to Messenger and loading continues; a null list simply leaves
            // the combo empty.
            Messenger.ShowResult(UserFilterService.GetUserFilters(out sets, _type));
            cbUserFilters.Items.Clear();
            cbUserFilters.DisplayMember = "Name";
            if (sets != null)
                foreach (IListedDetailedElementFeatureFilterSet set in sets)
                    cbUserFilters.Items.Add(set);
        }

        private void cbUserFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            IListedDetailedElementFeatureFilterSet set = cbUserFilters.SelectedItem as IListedDetailedElementFeatureFilterSet;
            // SelectedItem is null when nothing is selected, so nothing is applied then.
            if (set == null)
                return;
            foreach (SingleFilterSelector selector in _selectors)
                selector.InitializeByCurrentFilters(set.Filters);
            // Later edits to the rows do not clear this name.
            SelectedFilterName = set.Name;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The trimmed text is both the saved name and the name kept on success; on failure
            // nothing changes.
            if (!Messenger.ShowResult(UserFilterService.SaveUserFilter(txtName.Text.Trim(), _type, SelectedFilters)).Success)
                return;
            SelectedFilterName = txtName.Text.Trim();
            // If the change event fires while the combo is refilled, it finds no selected item and
            // returns, so the name just set is kept.
            _LoadUserFilters();
        }
    }
}
