/*
 * Pairs a type tree (ctrlTree) with an element list (ctrlListed) and decides which element type
 * and filters the list is loaded with. Initialize stores the mode flags. One of the InitializeTree
 * overloads then sets up tree mode, or InitializeFilteredList sets up a single-type list with the
 * tree panel collapsed. Because Initialize resets _propagate and _fixedFilter, it must run before
 * those calls. In tree mode, each node selection sets the current type and rebuilds _filters from
 * the permanent filters, keeping only values that fit the new type. _InitializeList then merges
 * these with the node's static filters and reloads the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Lorvomex.Common.Defs;

namespace PrilaDex.UI.Controls
   {
     public partial class TreeListedControl : UserControl, IHelpInfo
      {
      /// <summary>
      /// Mode flags from Initialize; they are passed on to ctrlListed every time _InitializeList
      /// runs.
      /// </summary>
      private bool _userFilters;
      private bool _userFilterEdit;
      private bool _singleSelectOnly;
      private bool _chooseMode;
      private bool _showFilter;
      /// <summary>
      /// When true, filter edits in the list replace _permanent, so they carry over to the next
      /// tree node.
      /// </summary>
      private bool _propagate;
      private bool _fixedFilter;
      private IListedDetailedElementType _type;
      /// <summary>
      /// Per-type filters: rebuilt on each tree selection, or taken as given by
      /// InitializeFilteredList.
      /// </summary>
      private List<IListedDetailedElementFeatureGroupValue> _filters;
      /// <summary>
      /// Filters shared by all types, used as the source when _filters is rebuilt after a
      /// selection.
      /// </summary>
      private List<IListedDetailedElementFeatureGroupValue> _permanent;
      /// <summary>
      /// Keyed by type Identifier and holding only types that were given a non-null filter set.
      /// </summary>
      private Dictionary<Guid, IListedDetailedElementFeatureFilterSet> typesAndFilters = new Dictionary<Guid, IListedDetailedElementFeatureFilterSet>();
      /// <summary>
      /// Holds at most one DoubleClickSelection handler.
      /// </summary>
      private NotifyEventHandler<ListedEventArgs> _dcSel;
      
      /// <summary>
      /// Zdarzenie zmiany wybranego typu
      /// </summary>
      public event NotifyEventHandler TypeChanged;

      #region Constructors
      /// <summary>
      ///  Kontrolka złożona udostępniająca kontrolki <see cref="ListedDetailedElementTypeTree"/> rozszerzoną o <see cref="Listed"/>.
      /// </summary>
      /// <remarks> 	
      /// Dostępna możliwość inicjalizacji na trzy sposoby: w trybie prostym 
      /// <see cref="InitializeTree(ListedDetailedElementsSimpleType, bool)"/>, trybie wielotypowym 
      /// <see cref="InitializeTree(IEnumerable{IListedDetailedElementType}, List{IListedDetailedElementFeatureGroupValue}, bool)"/> 
      /// oraz jako lista filtrowana <see cref="InitializeFilteredList(IListedDetailedElementType, List{IListedDetailedElementFeatureGroupValue}, bool)"/>.
      ///  </remarks>
	    public TreeListedControl()
         {
         InitializeComponent ();
         }
      #endregion
      public string HelpKeyWord { get { return "150101"; } }
      #region Public
      public int SelectedCount
         { get { return ctrlListed.lvMain.SelectedItemsCount; } }

      public int ItemsCount
         { get { return ctrlListed.lvMain.ItemsCount; } 
         }
      /// <summary>
      /// Metoda ustawiająca tryb pracy kontrolki
      /// </summary>
      /// <param name="chooseMode">tryb wyboru</param>
      /// <param name="allowUserFilters">pozwolenie na użycie filtrów użytkownika</param>
      /// <param name="allowUserFiltersEdit">pozwolenie na edycję filtrów użytkownika</param>
      /// <param name="singleSelectOnly">tylko pojedynczy wybór</param>
      /// <param name="showFilter">pokazywanie filtra</param>
      public void Initialize(bool chooseMode, bool allowUserFilters, bool allowUserFiltersEdit, bool singleSelectOnly, bool showFilter)
         {
         _userFilters = allowUserFilters;
         _userFilterEdit = allowUserFiltersEdit;
         _singleSelectOnly = singleSelectOnly;
         _chooseMode = chooseMode;
         _showFilter = showFilter;
         // Turns propagation off again. A FiltersChanged handler attached by an earlier
         // InitializeTree stays subscribed, but it does nothing while this is false.
         _propagate = false;
         _fixedFilter = false;
         }

      /// <summary>
      /// Pozwala na utworzenie kontrolki <see cref="TreeListedControl"/> składającej się z Tree oraz 
      /// <see cref="Listed"/> w prostej wersji..
      /// </summary>
      /// <param name="type">typ elementów wyświetlanych w drzewie</param>
      /// <param name="forceFilterPropagateAfterChangeToTreeNodes">przenoszenie filtrów po zmianie węzła drzewa</param>
      public void InitializeTree(ListedDetailedElementsSimpleType type, bool forceFilterPropagateAfterChangeToTreeNodes)
         {
         // Wraps the single element type with no permanent filters. The detail control is assigned
         // only after the tree has been set up.
         InitializeTree(new IListedDetailedElementType[] { type.ElementType }, null, forceFilterPropagateAfterChangeToTreeNodes);
         ctrlListed.GetDetailControl = type.GetDetailControl;
         }

      public void InitializeTree(IEnumerable<IListedDetailedElementType> types, List<IListedDetailedElementFeatureGroupValue> permamentCommonFilters, bool forceFilterPropagateAfterChangeToTreeNodes)
         {
         // Pairs every type with a null filter set, so typesAndFilters ends up empty on this path.
         InitializeTree(types.Select(t => new Tuple<IListedDetailedElementType, IListedDetailedElementFeatureFilterSet>(t, null)), permamentCommonFilters, forceFilterPropagateAfterChangeToTreeNodes);
         }
      public void InitializeTree(IEnumerable<Tuple<IListedDetailedElementType, IListedDetailedElementFeatureFilterSet>> types, List<IListedDetailedElementFeatureGroupValue> permamentCommonFilters, bool forceFilterPropagateAfterChangeToTreeNodes)
         {
         _filters = new List<IListedDetailedElementFeatureGroupValue>();
         _permanent = permamentCommonFilters;
         _propagate = forceFilterPropagateAfterChangeToTreeNodes;
         _fixedFilter = false;

         // Cleared so repeated calls start fresh. A type identifier that appears twice with
         // non-null filter sets in one call still makes Add throw.
         typesAndFilters.Clear();
         foreach (var item in types.Where(t => t.Item2 != null))
            typesAndFilters.Add(item.Item1.Identifier, item.Item2);
         if (_propagate)
            {
            // Removing before adding keeps exactly one subscription when this method is called
            // more than once.
            ctrlListed.FiltersChanged -= ctrlListed_FiltersChanged;
            ctrlListed.FiltersChanged += ctrlListed_FiltersChanged;
            }
         // The tree receives every type, including those without a filter set.
         ctrlTree.AddElements(types.Select(t => t.Item1), typesAndFilters);
         scMain.Panel1Collapsed = false;
         ctrlListed.Padding = new Padding(0);
         }
      public void InitializeFilteredList( IListedDetailedElementType type, List<IListedDetailedElementFeatureGroupValue> filters, bool fixedFilters )
       {
            InitializeFilteredList(type, filters, fixedFilters, null);
       }
        public void InitializeFilteredList(IListedDetailedElementType type, List<IListedDetailedElementFeatureGroupValue> filters, bool fixedFilters, GetDetailedControlHandler getDetailedControl)
        {
            // Filtered-list mode: the type is fixed, there is no tree and no propagation.
            _propagate = false;
            _fixedFilter = fixedFilters;
            _type = type;
            _filters = filters;

            scMain.Panel1Collapsed = true;
            // Panel2 has no left padding, so the list gets 4 pixels on the left once the
            // navigation panel is collapsed.
            ctrlListed.Padding = new Padding(4, 0, 0, 0);
            ctrlListed.GetDetailControl = getDetailedControl;
            // Loads the list at once. In tree mode, loading waits for a node selection.
            _InitializeList();
        }
        #endregion

      /// <summary>
      /// Adding replaces any earlier subscriber, and removing clears the handler whatever delegate
      /// is passed.
      /// </summary>
      public event NotifyEventHandler<ListedEventArgs> DoubleClickSelection
         {
         add
            {
            _dcSel = value;
            }
         remove
            {
            _dcSel = null;
            }
         }

      /// <summary>
      /// Null until InitializeFilteredList runs or a tree node is selected.
      /// </summary>
      public IListedDetailedElementType CurrentType
      { get { return _type; } }

      public IEnumerable<IListedDetailedElement> SelectedElements
      {
          get { return ctrlListed.lvMain.SelectedItems; }
      }

      public void PrepareCommonActions()
      {
          ctrlListed.PrepareCommonActions();
      }

      public void SelectFirstTreeElement()
         {
         ctrlTree.SelectFirstTreeElement ();
         }
      #region Events
      /// <summary>
      /// The stored list becomes the source for filter rebuilding on the next node selection.
      /// </summary>
      private void ctrlListed_FiltersChanged(List<IListedDetailedElementFeatureGroupValue> parameter)
         {
         if (_propagate)
            _permanent = parameter;
         }

      private void ctrlTree_Selected()
         {            
         // The type is updated before TypeChanged is raised, so handlers already see the new
         // CurrentType.
         _type = ctrlTree.Current;
         if (TypeChanged != null) TypeChanged.Invoke();
         _filters = new List<IListedDetailedElementFeatureGroupValue>();
         if (_permanent != null)
             {
             foreach (IListedDetailedElementFeatureGroupValue item in _permanent)
                {
                // Copies the group with the same RequireAllValues and keeps only values whose
                // parent feature Identifier matches one of the new type's features. For example, a
                // group with values on features A and B yields only the A value for a type that
                // has A alone. A group with no matching value is still added, empty.
                BaseListedDetailedElementFeatureFilterGroup filterGroup = new BaseListedDetailedElementFeatureFilterGroup(item.RequireAllValues);
                foreach (IListedDetailedElementFeatureFilterValue filterValue in item.FilterValues)
                   {
                   foreach (IListedDetailedElementFeature feature in _type.Features)
                      {
                      if (feature.Identifier.Equals(filterValue.ParentFeature.Identifier))
                         {
                         filterGroup.FilterValues.Add(filterValue);
                         // Stops at the first match so each value is added once.
                         break;
                         }
                      }
                   }
                _filters.Add(filterGroup);
                }
             }
         _InitializeList();
         }
      private void ctrlTree_Selecting(CancelEventArgs parameter)
      {
      }

       private void ctrlListed_DoubleClickSelection(ListedEventArgs parameter)
      {
          if (_dcSel != null) 
              _dcSel.Invoke(parameter);
      }
      #endregion

      #region Private
      private void _InitializeList()
         {
         // Null when the selected node has no static filter.
         List<IListedDetailedElementFeatureGroupValue> treeFilters = ctrlTree.CurrentStaticFilter == null ? null : ctrlTree.CurrentStaticFilter.Filters;
         if (!_propagate)
            {
            List<IListedDetailedElementFeatureGroupValue> newFiltersList = null;
            // With no tree filters, the list gets the _filters instance itself. Otherwise it gets
            // a new list with the tree filters first, then _filters.
            if (treeFilters == null || treeFilters.Count == 0)
               newFiltersList = _filters;
            else
               {
               newFiltersList = new List<IListedDetailedElementFeatureGroupValue>();
               newFiltersList.AddRange(treeFilters);
               newFiltersList.AddRange(_filters);
               }
            ctrlListed.InitializeByType(_type, newFiltersList, true, _chooseMode, _singleSelectOnly, _showFilter, _userFilters, _userFilterEdit, _fixedFilter);
            }
         else
            {
            ctrlListed.InitializeByType(_type, treeFilters, false, _chooseMode, _singleSelectOnly, _showFilter, _userFilters, _userFilterEdit, false);
            // A node whose filter list is non-null but empty gives empty temporary filters, and
            // _filters is then ignored.
            ctrlListed.SetTemporaryFilters(treeFilters != null ? treeFilters : _filters);
            }
         }
      #endregion
      
      }
   }
