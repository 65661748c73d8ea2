/*
 * Hosts a stack of filter groups inside a panel and reports which filter the user picked. Groups
 * are added in one of two ways: with a fixed list of filters through AddNavigationGroup, or
 * registered under a generated key and a parent element type through RegisterNavigationGroup, to
 * be refilled later from the user filter service by RefreshRegisteredGroups. Both methods insert
 * at the front of the group list, Perform places that list into the panel, and ResizeGroups shares
 * out height whenever the panel resizes or group contents change. Selecting a filter in any group
 * records it as Current, raises FilterSelected and clears the selection in every other group.
 */
using PrilaDex.Tools;
using PrilaDex.UI.FeatureInterfaces;
using PrilaDex.UI.Presentation;
using PrilaDex.UI.Services;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
namespace PrilaDex.UI.Controls
{
    /// <summary>Kontrolka zawierajaca nawigacje dla widoku drzewa</summary>
    public class FilterNavigation : UserControl
    {
        #region Fields

        /// <summary>
        /// Ordered list of groups, with the most recently added at index 0 because both add methods
        /// insert at the front. ResizeGroups lets the entry at index 0 absorb whatever height is
        /// left over.
        /// </summary>
        private List<FilterGroup> _groups = new List<FilterGroup>();
        /// <summary>
        /// Null until the first selection, then taken from whichever group raised the selection.
        /// </summary>
        private IListedDetailedElementFeatureFilterSet _current;
        /// <summary>
        /// Maps each key returned by RegisterNavigationGroup to its parent element type and group,
        /// so a refresh can query filters for that type and refill that group. Groups from
        /// AddNavigationGroup are never entered here.
        /// </summary>
        private Dictionary<Guid, KeyValuePair<IListedDetailedElementType, FilterGroup>> _refresh;
        private Panel pnlMain;
        private IContainer components = null;

        #endregion Fields

        #region Properties

        /// <summary>Zbiór grup filtrów</summary>
        public List<FilterGroup> Groups
        {
            get { return _groups; }
        }

        /// <summary>Wybrany filtr</summary>
        public IListedDetailedElementFeatureFilterSet Current
        {
            get { return _current; }
        }

        #endregion Properties

        #region Events

        /// <summary>
        /// Raised after Current has been updated, so handlers can read the new filter from Current.
        /// </summary>
        public event NotifyEventHandler FilterSelected;

        #endregion Events

        #region Constructors

        /// <summary>Tworzy instancje kontrolki zawierającej drzewo</summary>
        public FilterNavigation()
        {
            InitializeComponent();
            _current = null;
            _refresh = new Dictionary<Guid, KeyValuePair<IListedDetailedElementType, FilterGroup>>();
            HScroll = false;
            Dock = DockStyle.Fill;
        }

        #endregion Constructors

        #region Eventhandlers

        private void FilterNavigation_Load(object sender, EventArgs e)
        {
            ControlPresentationManager.PerformSimplePresentation(this, SpecificAppElementKind.UserFilter);
        }

        /// <summary>Obsługa zaznaczenia filtru</summary>
        private void grp_FilterSelected(FilterGroup source)
        {
            // Current is set before the event is raised so that subscribers see the new filter;
            // clearing the other groups afterwards leaves a selection only in the source group.
            _current = source.Current;
            FilterSelected?.Invoke();
            foreach (FilterGroup g in _groups)
            {
                if (g != source)
                    g.ClearSelection();
            }
        }

        private void grp_DeleteFilterElementClicked(FilterGroup parameter)
        {
            // The filter is deleted only after the user answers yes, and the service result is
            // shown. The group itself is not refilled here; its list changes on the next
            // RefreshRegisteredGroups.
            if (MessengerResult.Yes == Messenger.AskYesNo("Czy na pewno usunąć filtr użytkownika '" + parameter.Current.Name + "'?"))
                Messenger.ShowResult(UserFilterService.DeleteUserFilter(parameter.Current.Identifier, parameter.Current.ParentType));
        }

        private void pnlMain_Resize(object sender, EventArgs e)
        {
            // The inner panel's resize is forwarded as this control's own resize before the group
            // heights are recomputed.
            OnResize(e);
            ResizeGroups();
        }

        #endregion Eventhandlers

        #region Operations

        /// <summary>Przebudowuje rozmiery kontrolek grup filtrów w celu
        /// uzyskania ich maksymalnego zagospodarowania</summary>
        private void ResizeGroups()
        {
            if (_groups != null)
            {
                Refresh();

                // Total height the groups would take if none of them were shrunk.
                int _suggestedHeight = _groups.Sum(x => x.RequiredHeight);

                // The minimum height is the sum of the group minimums plus padding; with three
                // groups of minimum 40 and the 1-pixel padding, that gives 120 + 2 = 122.
                MinimumSize = new Size(MinimumSize.Width,
                    _groups.Sum(x => x.MinimumSize.Height) + Padding.Top + Padding.Bottom);

                // When the grandparent is a SplitContainer, its Panel2 minimum is raised to fit
                // this control. If Panel2 is currently shorter, the splitter moves up by the
                // difference; for example, a minimum of 122 against a panel height of 100 takes 22
                // from SplitterDistance.
                if (Parent != null && Parent.Parent != null)
                {
                    SplitContainer split = Parent.Parent as SplitContainer;
                    if (split != null &&
                        split.Panel2MinSize < MinimumSize.Height)
                    {
                        split.Panel2MinSize = MinimumSize.Height;
                        if (split.Panel2MinSize > split.Panel2.Height)
                        {
                            //ustawianie pozycji splittera na pokazanie całego panelu2
                            split.SplitterDistance -= split.Panel2MinSize - split.Panel2.Height;
                        }
                    }
                }

                // When there is not enough room, each group after the first gets an equal share of
                // the height, capped at its required height and never below its minimum, and the
                // first group gets the remainder. Example: Height 300 and three groups give a
                // share of 100; groups needing 60 and 180 with minimum 40 get 60 and 100, so the
                // first group gets 140.
                if (_suggestedHeight > Height)
                {
                    int totalHeight = 0;
                    int regularHeight = (int)Math.Floor((double)Size.Height / _groups.Count);
                    foreach (FilterGroup g in _groups.Skip(1).Take(_groups.Count - 1))
                    {
                        g.Size = new Size(g.Width, Math.Min(g.RequiredHeight, Math.Max(regularHeight, g.MinimumSize.Height)));
                        totalHeight += g.Size.Height;
                    }
                    FilterGroup group = _groups.First();
                    if (group != null)
                    {
                        group.Size = new Size(group.Width, Height - totalHeight);
                    }
                }
                else
                {
                    // When everything fits, each group gets exactly its required height.
                    foreach (FilterGroup g in _groups)
                    {
                        g.Size = new Size(g.Width, g.RequiredHeight);
                    }
                }
            }
        }

        /// <summary>Ustawia punkt nawigacji na podanym elemencie</summary>
        /// <param name="navigationElementIdentifier">
        /// Identyfikator elementu do którego powinna prowadzić nawigacja</param>
        /// <returns>Rezultat operacji</returns>
        internal IResult SetNavigationPoint(Guid navigationElementIdentifier)
        {
            CResult result = new CResult("ListedDetailedNavigation.SetNavigationPoint");
            try
            {

            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>Dodaje nową grupę fitrów</summary>
        /// <param name="groupName">Nazwa grupy</param>
        /// <param name="filters">Filtry, które mają być umieszczone w grupie</param>
        public void AddNavigationGroup(string groupName, List<IListedDetailedElementFeatureFilterSet> filters)
        {
            // A static group: its filters are supplied once, it has no delete handler, and because
            // it is not added to _refresh, refreshes never touch it.
            FilterGroup group = new FilterGroup(false);
            group.FilterSelected += new NotifyEventHandler<FilterGroup>(grp_FilterSelected);
            group.Header = groupName;
            foreach (IListedDetailedElementFeatureFilterSet filter in filters)
            {
                group.AddFilterElement(filter);
            }
            group.Dock = DockStyle.Top;
            _groups.Insert(0, group);
        }

        /// <summary>Rejestruje nową grupę</summary>
        /// <param name="groupName">Nazwa grupy</param>
        /// <param name="parentType">Typ elementu nadrzędnego</param>
        /// <returns>Klucz grupy</returns>
        /// <remarks>Klucz jest potrzebny do późniejszego przekazania go funkcji <see cref="RefreshRegisteredGroups"/>.</remarks>
        public Guid RegisterNavigationGroup(string groupName, IListedDetailedElementType parentType)
        {
            // A registered group starts empty and gets a delete handler; its filters arrive
            // through RefreshRegisteredGroups.
            FilterGroup group = new FilterGroup(true);
            group.FilterSelected += new NotifyEventHandler<FilterGroup>(grp_FilterSelected);
            group.DeleteFilterElementClicked += new NotifyEventHandler<FilterGroup>(grp_DeleteFilterElementClicked);
            group.Header = groupName;
            group.Dock = DockStyle.Top;

            // A fresh key lets the same name and type be registered more than once without
            // colliding in _refresh.
            Guid key = Guid.NewGuid();
            _refresh.Add(key, new KeyValuePair<IListedDetailedElementType, FilterGroup>(parentType, group));
            _groups.Insert(0, group);
            return key;
        }

        /// <summary>
        /// Odświeża grupy zapisane funkcją <see cref="RegisterNavigationGroup"/> pobierając dla nich listę
        /// filtrów ze wsadu.
        /// </summary>
        /// <returns>Filtry dostępne dla typów elementów odświeżanych grup.</returns>
        public Dictionary<Guid, List<IListedDetailedElementFeatureFilterSet>> RefreshRegisteredGroups()
        {
            Dictionary<Guid, List<IListedDetailedElementFeatureFilterSet>> filters = new Dictionary<Guid, List<IListedDetailedElementFeatureFilterSet>>();
            foreach (KeyValuePair<Guid, KeyValuePair<IListedDetailedElementType, FilterGroup>> group in _refresh)
            {
                // The group is emptied before the lookup, so if the lookup fails the group stays
                // empty.
                group.Value.Value.ClearFilterElements();
                List<IListedDetailedElementFeatureFilterSet> newFilters = null;
                try
                {
                    // Any exception thrown here is swallowed; newFilters then stays null, and that
                    // null is still returned under the group's key.
                    EVRIVIKUtility.Verify(UserFilterService.GetUserFilters(out newFilters, group.Value.Key));
                }
                catch (Exception) { }
                filters.Add(group.Key, newFilters);
                // Only filters with ShowOnTree false go into the group, while the returned
                // dictionary carries the full list, including filters shown on the tree.
                if (newFilters != null)
                    foreach (IListedDetailedElementFeatureFilterSet filter in newFilters.Where(f => !f.ShowOnTree))
                        group.Value.Value.AddFilterElement(filter);
            }
            // One resize after all the registered groups have been refilled.
            ResizeGroups();
            return filters;
        }

        /// <summary>Umieszcza utworzone grupy w kontrolce</summary>
        public void Perform()
        {
            // The panel is cleared and the groups are re-added in list order, so Perform can be
            // called again after groups change; groups added after the last Perform do not appear
            // until it runs again.
            pnlMain.Controls.Clear();
            foreach (FilterGroup group in _groups)
            {
                group.Dock = DockStyle.Top;
                group.Top = pnlMain.Height;
                pnlMain.Controls.Add(group);
            }
            ResizeGroups();
        }

        /// <summary>Resetuje wszystkie grupy filtrów</summary>
        public void Reset()
        {
            // Reset keeps the existing instances when present, so references to Groups stay valid;
            // the panel's controls remain until the next Perform.
            if (_groups != null)
                _groups.Clear();
            else
                _groups = new List<FilterGroup>();
            if (_refresh != null)
                _refresh.Clear();
            else
                _refresh = new Dictionary<Guid, KeyValuePair<IListedDetailedElementType, FilterGroup>>();
        }

        #endregion Operations

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// pnlMain fills the control inside the 1-pixel padding. Its Resize event drives
        /// ResizeGroups, and Load applies the user-filter presentation. The 50-pixel minimum height
        /// is replaced by ResizeGroups once it runs.
        /// </summary>
        private void InitializeComponent()
        {
            pnlMain = new Panel();
            SuspendLayout();
            // 
            // pnlMain
            // 
            pnlMain.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            pnlMain.BackColor = SystemColors.Window;
            pnlMain.Dock = DockStyle.Fill;
            pnlMain.Location = new Point(1, 1);
            pnlMain.Name = "pnlMain";
            pnlMain.Size = new Size(150, 129);
            pnlMain.TabIndex = 0;
            pnlMain.Resize += new EventHandler(pnlMain_Resize);
            // 
            // FilterNavigation
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(pnlMain);
            MinimumSize = new Size(0, 50);
            Name = "FilterNavigation";
            Padding = new Padding(1);
            Size = new Size(152, 131);
            Load += new EventHandler(FilterNavigation_Load);
            ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
