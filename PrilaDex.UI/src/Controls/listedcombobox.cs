/*
 * Shows elements of one element type in a drop-down list whose first entry opens a chooser dialog,
 * as does clicking the filter panel beside it. InitializeByType fills the list from remembered
 * element guids plus elements matching default filters; chosen elements are inserted just below
 * the first entry, and the list is trimmed to a maximum length. Each real selection is passed to
 * Config10Chosen.Set10, and SelectionChanged is raised after every change. The list keeps the
 * special entry at index 0, which the insertion and trimming code relies on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Lorvomex.Common.Defs;

using PrilaDex.SplashAndLogin.Controls;
using PrilaDex.UI.Forms;
using PrilaDex.Resources;


namespace PrilaDex.UI.Controls
{
    public partial class ListedComboBox : UserControl
    {
        /// <summary>
        /// Identifies the special first entry; selecting it opens the chooser.
        /// </summary>
        private static readonly Guid _wybierzGuid = new Guid("{9CC7AD87-9805-483b-A67A-0C836E603764}");

        /// <summary>
        /// Set once by InitializeByType; a second initialization throws.
        /// </summary>
        private IListedDetailedElementType _type = null;
        /// <summary>
        /// Filters passed on to the chooser dialog.
        /// </summary>
        private List<IListedDetailedElementFeatureGroupValue> _filters;
        private bool _allowUserFilters = false;
        private bool _allowUserFIlterEdit = false;
        /// <summary>
        /// Last real element selected; put back when the chooser closes without a choice.
        /// </summary>
        private object _lastSelectedItem = null;

        /// <summary>
        /// Raised after each selection change, including changes to the special entry.
        /// </summary>
        public event EventHandler SelectionChanged;

        /// <summary>
        /// The filter image and both handlers are attached here; Load is wired in the designer.
        /// </summary>
        public ListedComboBox()
        {
            InitializeComponent();

            this.panelRight.BackgroundImage = PublicImageResource.Filter_16;
            this.panelRight.BackgroundImageLayout = ImageLayout.Center;

            this.panelRight.Click += new EventHandler(panelRight_Click);
            this.comboBox.SelectedIndexChanged += new EventHandler(comboBox_SelectedIndexChanged);
        }

        /// <summary>
        /// Overloads pass null for the missing filter lists.
        /// </summary>
        public void InitializeByType(IListedDetailedElementType type, bool allowUserFilters, bool allowUserFilterEdit)
        {
            this.InitializeByType(type, null, allowUserFilters, allowUserFilterEdit);
        }


        public void InitializeByType(IListedDetailedElementType type, List<IListedDetailedElementFeatureGroupValue> filters, bool allowUserFilters, bool allowUserFilterEdit)
        {
            InitializeByType(type, filters, allowUserFilters, allowUserFilterEdit, null);
        }

        /// <summary>
        /// Allowed only once per control. Items are the special entry, then remembered elements in
        /// their stored order, then default elements not already remembered.
        /// </summary>
        public void InitializeByType(IListedDetailedElementType type, List<IListedDetailedElementFeatureGroupValue> filters, bool allowUserFilters, bool allowUserFilterEdit, List<IListedDetailedElementFeatureGroupValue> defaultElementFilters)
        {
            if (this._type != null)
                throw new Exception("ListedComboBox: Already initialized by IListedDetailedElementType type!");

            this._allowUserFilters = allowUserFilters;
            this._allowUserFIlterEdit = allowUserFilterEdit;
            this._type = type;
            this._filters = filters;

            // Placed at index 0 before any element.
            this.comboBox.Items.Add(new SpecialListedComboBoxItem(_wybierzGuid, "Wybierz..."));

            List<Guid> guids10;
            // guids10 gives the display order; guids with no fetched element are skipped below.
            Config10Chosen.Get10(type, out guids10);

            List<IListedDetailedElement> elements = null;
            Lorvomex.Common.Defs.EVRIVIKUtility.Verify(type.GetElementsByGuids(out elements, guids10));
            Dictionary<Guid, IListedDetailedElement> dict = new Dictionary<Guid, IListedDetailedElement>();
            if (elements != null)
            {
                foreach (IListedDetailedElement elIte in elements)
                {
                    dict.Add(elIte.Identifier, elIte);
                }
            }

            // Ids of elements matching both the default and general filters; the first of them in
            // display order becomes the selection.
            List<Guid> defaultGuids = new List<Guid>();
            if (defaultElementFilters != null)
            {
                // The general filters are added to a copy, so the caller's list stays as it was.
                List<IListedDetailedElementFeatureGroupValue> allDefaultFilters = new List<IListedDetailedElementFeatureGroupValue>(defaultElementFilters);
                if (filters != null)
                    allDefaultFilters.AddRange(filters);
                List<IListedDetailedElement> defaultElements = null;
                type.GetElements(out defaultElements, allDefaultFilters);
                if (defaultElements != null)
                {
                    foreach (IListedDetailedElement elIte in defaultElements)
                    {
                        defaultGuids.Add(elIte.Identifier);
                        // Default elements not already remembered go to the end, keeping the
                        // remembered order first.
                        if (!guids10.Contains(elIte.Identifier))
                        {
                            guids10.Add(elIte.Identifier);
                        }
                        if (!dict.ContainsKey(elIte.Identifier))
                        {
                            dict.Add(elIte.Identifier, elIte);
                        }
                    }
                }
            }

            IListedDetailedElement selectedElement = null;
            // With remembered [A, B] and defaults [C, A], the list is special, A, B, C and A is
            // selected, since A comes first in display order.
            foreach (Guid guid in guids10)
            {
                if (dict.ContainsKey(guid))
                {
                    this.comboBox.Items.Add(dict[guid]);
                    if (selectedElement == null && defaultGuids.Contains(guid))
                    {
                        selectedElement = dict[guid];
                    }
                }
            }

            // Null when there are no default elements, leaving nothing selected.
            this.comboBox.SelectedItem = selectedElement;
        }

        /// <summary>
        /// Selects the element with this identifier, fetching it from _type and appending it if it
        /// is not listed. If it cannot be fetched, the selection is cleared.
        /// </summary>
        public void PreselectElement(Guid elementIdentifier)
        {
            IListedDetailedElement element = null;
            foreach (object o in comboBox.Items)
            {
                IListedDetailedElement e = o as IListedDetailedElement;
                if (e != null && e.Identifier.Equals(elementIdentifier))
                {
                    element = e;
                    break;
                }
            }

            if (element == null)
            {
                List<Guid> guids = new List<Guid>();
                guids.Add(elementIdentifier);
                List<IListedDetailedElement> elements = null;

                Lorvomex.Common.Defs.EVRIVIKUtility.Verify(_type.GetElementsByGuids(out elements, guids));

                if (elements != null && elements.Count == 1)
                {
                    element = elements[0];
                    this.comboBox.Items.Add(element);
                }
            }

            this.comboBox.SelectedItem = element;
        }

        /// <summary>
        /// Requires initialization. Elements picked in the dialog move to the top of the list in
        /// the order they were picked, and the first of them is selected.
        /// </summary>
        private void _ShowChooseForm()
        {
            if (this._type == null)
                throw new Exception("ListedComboBox: Not initialized by IListedDetailedElementType type!");

            using (ChooseElementsForm cef = new ChooseElementsForm(this._type, this._filters, false, false, this._allowUserFilters, this._allowUserFIlterEdit, false))
            {
                DialogResult res = cef.ShowDialog();
                if (res != DialogResult.OK) return;
                if (cef.SelectedData.Count < 1) return;

                // Inserting in reverse at index 1 keeps the dialog order: for [X, Y], Y goes in
                // first and X then lands above it. An element already listed is removed first, so
                // it appears once.
                for (int i = cef.SelectedData.Count - 1; i >= 0; i--)
                {
                    IListedDetailedElement el = cef.SelectedData[i];
                    if (this.comboBox.Items.Contains(el)) this.comboBox.Items.Remove(el);
                    this.comboBox.Items.Insert(1, el);
                }

                // Keeps index 0 plus ListMAX elements; with ListMAX 10 every index above 10 is
                // removed.
                for (int i = comboBox.Items.Count - 1; i > Config10Chosen.ListMAX; i--)
                {
                    comboBox.Items.RemoveAt(i);
                }

                // Setting the selection re-enters comboBox_SelectedIndexChanged, which records the
                // element and saves it.
                if (this.comboBox.Items.Count > 0)
                    this.comboBox.SelectedItem = this.comboBox.Items[1];
            }
        }

        /// <summary>
        /// Choosing the special entry opens the chooser from within this handler, so this method
        /// can run nested inside itself.
        /// </summary>
        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            //SpecialListedComboBoxItem
            if (this.comboBox.SelectedItem != null && this.comboBox.SelectedItem is SpecialListedComboBoxItem)
            {
                if ((this.comboBox.SelectedItem as SpecialListedComboBoxItem).Id == _wybierzGuid)
                    this._ShowChooseForm();
                // A picker closed without a choice leaves its entry selected: the previous selection
                // is put back, so that the entry can be chosen again.
                if (this.comboBox.SelectedItem is SpecialListedComboBoxItem)
                    this.comboBox.SelectedItem = this._lastSelectedItem;
            }

            // Every real element selected is recorded for restoring and passed to Set10 as a
            // one-item list.
            if (this.comboBox.SelectedItem != null && this.comboBox.SelectedItem is IListedDetailedElement)
            {
                this._lastSelectedItem = this.comboBox.SelectedItem;
                List<Guid> elementGuids = new List<Guid>();
                elementGuids.Add((this.comboBox.SelectedItem as IListedDetailedElement).Identifier);
                Config10Chosen.Set10(this._type, elementGuids);
            }

            if (this.SelectionChanged != null)
                this.SelectionChanged.Invoke(this, e);
        }

        /// <summary>
        /// Returns null while nothing or the special entry is selected.
        /// </summary>
        public IListedDetailedElement SelectedElement
        {
            get
            {
                if (this.comboBox.SelectedItem == null) return null;
                else if (this.comboBox.SelectedItem is IListedDetailedElement) return this.comboBox.SelectedItem as IListedDetailedElement;
                else return null;
            }
            // Null is ignored; an element not yet listed is inserted below the special entry and
            // selected, raising SelectionChanged.
            set
            {
                if (value != null)
                {
                    if(!this.comboBox.Items.Contains(value)) this.comboBox.Items.Insert(1, value);
                    this.comboBox.SelectedItem = value;
                }
            }
        }

        /// <summary>
        /// Opens the chooser without changing the current selection first.
        /// </summary>
        private void panelRight_Click(object sender, EventArgs e)
        {
            this._ShowChooseForm();
        }

        /// <summary>
        /// Shrinks the control to the combo box height so the panels fit one row.
        /// </summary>
        private void ListedComboBox_Load(object sender, EventArgs e)
        {
            this.Height = this.comboBox.Height;
        }

    }
}
