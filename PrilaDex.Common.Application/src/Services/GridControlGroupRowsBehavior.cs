/*
 * Keeps a DevExpress grid's group rows in step with a bound collection of GroupRowStateInfo in
 * both directions. Binding a collection, or a change to an item's State, expands or collapses the
 * matching group row. A user expanding or collapsing a row writes that state back into the
 * collection. Selection changes unselect group rows whose group has no selected child row. Group
 * rows are matched by comparing FilterGroup.Value with the grid's group value, and row items are
 * CardIndexFilter objects. The grid's event handlers are attached on the grid's first Loaded event
 * and removed in OnDetaching.
 */
using System;
using System.Linq;
using System.Windows;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Grid;
using PrilaDex.App.Interfaces;
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.Interfaces.Entities.Helpers;
using PrilaDex.Common.Wpf.Helpers;

namespace PrilaDex.Common.Application.Services
{
    public class GridControlGroupRowsBehavior: Behavior<GridControl>
    {
        public ObservableItemCollection<GroupRowStateInfo> GroupRowsStates
        {
            get => (ObservableItemCollection<GroupRowStateInfo>)GetValue(GroupRowsStatesProperty);
            set => SetValue(GroupRowsStatesProperty, value);
        }

        public static readonly DependencyProperty GroupRowsStatesProperty =
            DependencyProperty.Register("GroupRowsStates", typeof(ObservableItemCollection<GroupRowStateInfo>),
                typeof(GridControlGroupRowsBehavior), new PropertyMetadata(null, PropertyChangedCallback));

        private GridControl Grid => AssociatedObject;

        private static CardIndexFilterGroup GetFilterGroup(RowEventArgs args)
        {
            // Every row must be a CardIndexFilter; any other item type throws
            // InvalidCastException.
            return ((CardIndexFilter) args.Row).FilterGroup;
        }

        private static void PropertyChangedCallback(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            if (!(d is GridControlGroupRowsBehavior behavior)) return;

            // The old collection is unhooked so it no longer drives this grid. Failures while
            // removing the handler are swallowed.
            if (e.OldValue is System.ComponentModel.INotifyPropertyChanged oldObservableCollection)
            {
                try
                {
                    oldObservableCollection.PropertyChanged -=
                        new System.ComponentModel.PropertyChangedEventHandler(behavior.OnPropertyChanged);
                }
                catch
                {
                    
                }

            }

            if (e.NewValue is ObservableItemCollection<GroupRowStateInfo> newObservableCollection)
            {
                // The bound states are applied at once, which needs the grid attached and grouped
                // with exactly one group row for each item's group, because FindGroupRowHandle
                // uses Single.
                foreach (var stateInfo in newObservableCollection)
                {
                    behavior.OnStateInfoChanged(stateInfo);
                }
                ((System.ComponentModel.INotifyPropertyChanged)newObservableCollection).PropertyChanged += behavior.OnPropertyChanged;
            }

        }

        protected override void OnAttached()
        {
            base.OnAttached();

            // The other grid handlers are wired in GridOnLoaded, which unsubscribes itself, so
            // they are attached only once per attach.
            Grid.Loaded += GridOnLoaded;
        }

        protected override void OnDetaching()
        {
            // Removing a handler that was never added is a no-op, so detaching before the grid has
            // loaded is fine.
            Grid.Loaded -= GridOnLoaded;
            Grid.SelectionChanged -= GridOnSelectionChanged;
            Grid.SelectedItemChanged -= GridOnSelectedItemChanged;
            Grid.DataController.ListChanged -= DataControllerOnListChanged;
            Grid.GroupRowExpanded -= OnGroupRowExpanded;
            Grid.GroupRowCollapsed -= OnGroupRowCollapsed;

            base.OnDetaching();
        }

        private void CollapseGroup(CardIndexFilterGroup filterGroup)
        {
            var rowHandle = FindGroupRowHandle(filterGroup);

            if (!Grid.IsGroupRowExpanded(rowHandle))
                return;

            Grid.CollapseGroupRow(rowHandle);
        }

        private void DataControllerOnListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            // Only additions matter here: the new item's group gets its stored state reapplied, so
            // a newly created group row opens or stays closed as recorded. Single throws if the
            // collection holds no state for that group or holds more than one.
            if (e.ListChangedType != System.ComponentModel.ListChangedType.ItemAdded)
                return;

            var newFilter = (CardIndexFilter) Grid.DataController.ListSource[e.NewIndex];

            var updStateInfo = 
                GroupRowsStates.Single(x => x.FilterGroup == newFilter.FilterGroup);

            OnStateInfoChanged(updStateInfo);
        }

        private void ExpandGroup(CardIndexFilterGroup filterGroup)
        {
            var rowHandle = FindGroupRowHandle(filterGroup);

            if (Grid.IsGroupRowExpanded(rowHandle))
                return;

            Grid.ExpandGroupRow(rowHandle);
        }

        private int FindGroupRowHandle(CardIndexFilterGroup filterGroup)
        {
            return FindGroupRowHandle(filterGroup.Value);
        }

        private int FindGroupRowHandle(string filterGroupName)
        {
            // Single throws when no group row, or more than one, has this value. Object.Equals
            // lets a null name match a null group value.
            return Grid.DataController.GroupInfo.Single(x => 
                Object.Equals(x.GroupValue, filterGroupName)).Handle;
        }

        private void GridOnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                Grid.GroupRowExpanded += OnGroupRowExpanded;
                Grid.GroupRowCollapsed += OnGroupRowCollapsed;
                Grid.DataController.ListChanged += DataControllerOnListChanged;
                Grid.SelectionChanged += GridOnSelectionChanged;
                Grid.SelectedItemChanged += GridOnSelectedItemChanged;
            }
            finally
            {
                // The finally block removes this handler even if a subscription throws, so the
                // wiring never runs twice.
                Grid.Loaded -= GridOnLoaded;
            }
        }

        private void GridOnSelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            UpdateGroupRowSelections();
        }

        private void GridOnSelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            UpdateGroupRowSelections();
        }

        private void OnGroupRowCollapsed(object sender, RowEventArgs e)
        {
            var filterGroup = GetFilterGroup(e);
            SetGroupRowState(filterGroup, GroupRowStateInfo.GroupRowState.Collapsed);
        }

        private void OnGroupRowExpanded(object sender, RowEventArgs e)
        {
            var filterGroup = GetFilterGroup(e);
            SetGroupRowState(filterGroup, GroupRowStateInfo.GroupRowState.Expanded);
        }

        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "State")
                return;
            if (!(sender is GroupRowStateInfo stateInfo))
                return;

            OnStateInfoChanged(stateInfo);
        }

        private void OnStateInfoChanged(GroupRowStateInfo stateInfo)
        {
            // Default is treated as Expanded; any other enum value throws
            // ArgumentOutOfRangeException.
            switch (stateInfo.State)
            {
                case GroupRowStateInfo.GroupRowState.Default:
                case GroupRowStateInfo.GroupRowState.Expanded:
                    ExpandGroup(stateInfo.FilterGroup);
                    break;
                case GroupRowStateInfo.GroupRowState.Collapsed:
                    CollapseGroup(stateInfo.FilterGroup);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void SetGroupRowState(CardIndexFilterGroup filterGroup, GroupRowStateInfo.GroupRowState newState)
        {
            // Unlike DataControllerOnListChanged, a group with no state entry is ignored here
            // instead of throwing.
            var stateInfo = GroupRowsStates.FirstOrDefault(x => Object.Equals(x.FilterGroup, filterGroup));

            if (stateInfo == null)
                return;

            if (stateInfo.State == newState)
                return;

            // This assignment does not loop back into the grid. The State change calls
            // OnStateInfoChanged, which sees the row already in that state and returns. Equally,
            // when a State change collapses a row, the grid's collapse event reaches this method,
            // and it returns early because the state already matches.
            stateInfo.SetState(newState);
        }

        private void UpdateGroupRowSelections()
        {
            //On load, the gird doesn't have any row selection yet, so avoid deselection of every group row
            var selectedRowHandles = Grid.GetSelectedRowHandles().Select(x => 
                Grid.GetCellValue(x, "FilterGroupValue")).Distinct().Cast<string>().ToList();

            if (!selectedRowHandles.Any())
                return;

            //Deselect group rows that have no child item selected
            var groupRowsToBeDeselected = GroupRowsStates.Freeze()
                .Select(x => x.FilterGroup.Value).Except(selectedRowHandles);

            // Continuing that example, with states for groups A, B and C, only the group row for C
            // is unselected.
            foreach (var groupRowHandle in groupRowsToBeDeselected)
            {
                var groupRowFilterHandle = FindGroupRowHandle(groupRowHandle);
                Grid.UnselectItem(groupRowFilterHandle);
            }
        }
    }
}
