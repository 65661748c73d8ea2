/*
 * Side-bar view model that holds a list of card-index filters, a multi-selection of them, one
 * focused filter and one state entry per filter group, each built lazily on first access. Grid
 * selection callbacks for plain rows and group rows go through RunRules. RunRules takes a snapshot
 * of the selection, adds the newly selected filter, and asks the rules runner for the resulting
 * selection. SelectedItems is replaced only when that result differs. Every change to the three
 * collections reaches a protected hook and then one CollectionChanged event naming the collection.
 * Subclasses supply the filters and the commands.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Prism.Commands;
using DevExpress.Xpf.Grid;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.FilterRules;
using PrilaDex.Common.Application.FilterRules;
using PrilaDex.Common.Application.FilterRules.Declarations;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.CardIndex.FilterRules;
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.Interfaces.Entities.Helpers;
using PrilaDex.Common.Wpf.Extensions;
using PrilaDex.Common.Wpf.Helpers;

namespace PrilaDex.Common.Application.ViewModels.SideBars
{
    public abstract class SideBarMultipleFiltersViewModel : SideBarFiltersViewModel
    {
        private readonly ICardIndexFilterRulesProvider cardIndexFilterRulesProvider;
        private readonly ICardIndexFilterRulesRunner cardIndexFilterRulesRunner;
        private readonly Lazy<ObservableCollection<SideBarCommand>> commandsLazy;
        private readonly Lazy<ObservableItemCollection<GroupRowStateInfo>> groupRowsStatesLazy;
        private readonly Lazy<ObservableRangeCollection<CardIndexFilter>> itemsLazy;
        private readonly Lazy<ObservableRangeCollection<CardIndexFilter>> selectedItemsLazy;

        private CardIndexFilter focusedItem;

        protected SideBarMultipleFiltersViewModel(ICardIndexFilterRulesProvider cardIndexFilterRulesProvider,
            ICardIndexFilterRulesRunner cardIndexFilterRulesRunner)
        {
            this.cardIndexFilterRulesProvider = cardIndexFilterRulesProvider;
            this.cardIndexFilterRulesRunner = cardIndexFilterRulesRunner;

            // GetCommands runs on the first read of Commands. NotifyCanExecuteCommands reads
            // Commands, so the first change of FocusedItem also builds the commands.
            this.commandsLazy = new Lazy<ObservableCollection<SideBarCommand>>(() => new ObservableCollection<SideBarCommand>(GetCommands()));
            this.groupRowsStatesLazy = new Lazy<ObservableItemCollection<GroupRowStateInfo>>(() =>
            {
                // One state entry is made per distinct FilterGroup of Items, so the first read of
                // GroupRowsStates also builds Items and calls FetchItems.
                var observableItemCollection = new ObservableItemCollection<GroupRowStateInfo>(this.Items.Select(x => x.FilterGroup).Distinct().Select(x => new GroupRowStateInfo(x)));
                observableItemCollection.CollectionChanged += this.GroupRowsStates_OnCollectionChanged;
                observableItemCollection.PropertyChanged += this.GroupRowsStates_OnPropertyChanged;
                return observableItemCollection;
            });
            this.itemsLazy = new Lazy<ObservableRangeCollection<CardIndexFilter>>(() =>
            {
                // FetchItems is called once, on the first read of Items; later changes go through
                // this collection and its handler.
                var observableRangeCollection = new ObservableRangeCollection<CardIndexFilter>(this.FetchItems());
                observableRangeCollection.CollectionChanged += this.Items_OnCollectionChanged;
                return observableRangeCollection;
            });
            this.selectedItemsLazy = new Lazy<ObservableRangeCollection<CardIndexFilter>>(() =>
            {
                var observableRangeCollection = new ObservableRangeCollection<CardIndexFilter>();
                observableRangeCollection.CollectionChanged += this.SelectedItems_OnCollectionChanged;
                return observableRangeCollection;
            });
        }

        /// <summary>
        /// The event reuses PropertyChangedEventArgs to carry the name of the collection that
        /// changed, such as "Items" or "SelectedItems".
        /// </summary>
        public event EventHandler<PropertyChangedEventArgs> CollectionChanged;

        public ObservableCollection<SideBarCommand> Commands => commandsLazy.Value;

        public CardIndexFilter FocusedItem
        {
            get => focusedItem;
            set
            {
                // Comparison is by reference, so an equal but distinct filter instance still
                // counts as a change and raises notifications.
                if (ReferenceEquals(focusedItem, value))
                {
                    return;
                }
                
                focusedItem = value;
                OnPropertyChanged(nameof(FocusedItem));
                // IsFocusedItemReadOnly is computed from FocusedItem, so it is notified here too,
                // and command availability is re-queried.
                OnPropertyChanged(nameof(IsFocusedItemReadOnly));
                
                NotifyCanExecuteCommands();
            }
        }

        public ObservableItemCollection<GroupRowStateInfo> GroupRowsStates => groupRowsStatesLazy.Value;

        public ObservableRangeCollection<CardIndexFilter> Items =>
            itemsLazy.Value;

        public ObservableRangeCollection<CardIndexFilter> SelectedItems =>
            selectedItemsLazy.Value;

        /// <summary>
        /// A focus is read-only when nothing is focused, when the filter is Irremovable, or when
        /// its type is anything but Default.
        /// </summary>
        protected bool IsFocusedItemReadOnly =>
            FocusedItem is null ||
            FocusedItem.Irremovable ||
            FocusedItem.FilterType != CardIndexFilterType.Default;

        protected abstract IEnumerable<CardIndexFilter> FetchItems();

        protected abstract IEnumerable<SideBarCommand> GetCommands();

        /// <summary>
        /// Returns true only when the rule run reports it applied. Null rows, rows not selected and
        /// non-group rows return false without running rules.
        /// </summary>
        public virtual bool OnGroupItemSelected(RowData item)
        {
            if (item?.IsSelected != true)
            {
                return false;
            }

            if (!item.IsGroupRow())
            {
                return false;
            }

            return RunRules(item);
        }

        public virtual bool OnGroupItemUnselected(RowData item)
        {
            // A null row gives null != false, so null rows are rejected here as well; only rows
            // whose IsSelected is exactly false pass.
            if (item?.IsSelected != false)
            {
                return false;
            }

            if (!item.IsGroupRow())
            {
                return false;
            }

            return RunRules(item);
        }

        /// <summary>
        /// Mirror of OnGroupItemSelected for ordinary rows: group rows are rejected here.
        /// </summary>
        public virtual bool OnItemSelected(RowData item)
        {
            if (item?.IsSelected != true)
            {
                return false;
            }

            if (item.IsGroupRow())
            {
                return false;
            }

            return RunRules(item);
        }

        public virtual bool OnItemUnselected(RowData item)
        {
            if (item?.IsSelected != false)
            {
                return false;
            }

            if (item.IsGroupRow())
            {
                return false;
            }

            return RunRules(item);
        }

        protected virtual void NotifyCanExecuteCommands()
        {
            foreach (var delegateCommand in Commands)
            {
                // Only commands backed by a Prism DelegateCommand are told to re-query CanExecute;
                // others are skipped.
                if (delegateCommand.Command is DelegateCommand command)
                {
                    command.RaiseCanExecuteChanged();
                }
            }
        }

        protected virtual void OnGroupRowsStatesCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
        }

        protected virtual void OnGroupRowsStatesPropertyChanged(object item, PropertyChangedEventArgs e)
        {
        }

        protected virtual void OnItemsCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // Add and Move cannot drop the focused filter, so only Replace, Remove and Reset are
            // checked.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Reset:
                    // The membership test is by reference. Clearing through the property raises
                    // the focus notifications and refreshes the commands.
                    if (focusedItem != null && Items.All(x => !ReferenceEquals(x, focusedItem)))
                    {
                        FocusedItem = null;
                    }
                    break;
            }
        }

        protected virtual FilterRuleResult<CardIndexFilter> OnRunRules(
            IEnumerable<CardIndexFilter> currentSelected,
            RowData rowData)
        {
            // A null selection or a row with no Row data yields NotApplied, which makes RunRules
            // return false.
            if (currentSelected is null || rowData?.Row is null)
            {
                return FilterRuleResult.NotApplied<CardIndexFilter>();
            }

            var rules = cardIndexFilterRulesProvider.GetRulesFor(typeof(CardIndexFilter),
                DeclarationCardIndexGroupRulesBase.DeclarationRuleSetName);
            // The runner gets the selection snapshot, the row's filter and whether the row is now
            // selected. Row must be a CardIndexFilter for the cast to succeed.
            var result = cardIndexFilterRulesRunner.Run(rules, new AppliableFilterData<CardIndexFilter, bool>(
                currentSelected,
                (CardIndexFilter)rowData.Row,
                rowData.IsSelected), RunnerMode.First);

            return result.As<CardIndexFilter>();
        }

        protected virtual void OnSelectedItemsCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
        }

        private void GroupRowsStates_OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnGroupRowsStatesCollectionChanged(e);
            RaiseCollectionChanged(nameof(GroupRowsStates));
        }

        private void GroupRowsStates_OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The collection's own property changes arrive here with the collection as sender;
            // they are ignored so that only changes inside a group state are forwarded.
            if (ReferenceEquals(sender, GroupRowsStates))
            {
                return;
            }

            OnGroupRowsStatesPropertyChanged(sender, e);
            RaiseCollectionChanged(nameof(GroupRowsStates));
        }

        private void Items_OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnItemsCollectionChanged(e);
            RaiseCollectionChanged(nameof(Items));
        }

        private bool RunRules(RowData rowData)
        {
            // The snapshot lets the rules see a fixed selection. For a selection, the toggled
            // filter is added. For example, with {A, B} selected and row C selected, the rules get
            // {A, B, C}. For an unselection nothing is added.
            var currentSelected = SelectedItems.Freeze();
            currentSelected = AppendIfNotExists(currentSelected, rowData?.IsSelected == true ? (CardIndexFilter)rowData.Row : null);
            var result = OnRunRules(currentSelected, rowData);
            if (result?.WasApplied != true)
            {
                return false;
            }

            // Both sides are sorted before comparing, so the same members in another order count
            // as unchanged. SelectedItems is then left untouched, and no change event is raised,
            // though the call still returns true.
            if (result.Result.OrderBy(x => x).SequenceEqual(currentSelected.OrderBy(x => x)))
            {
                return true;
            }
           
            // The whole selection is swapped for the rule result, which raises
            // SelectedItems_OnCollectionChanged.
            SelectedItems.ReplaceRange(result.Result);
            return true;
        }

        /// <summary>
        /// The input list is never modified. It returns the same instance when nothing is appended,
        /// or a new list with the filter appended.
        /// </summary>
        private static IReadOnlyList<CardIndexFilter> AppendIfNotExists(IReadOnlyList<CardIndexFilter> collection, CardIndexFilter filter)
        {
            if (filter is null)
            {
                return collection;
            }

            // A filter is not added when the snapshot already holds one with the same id.
            if (collection.Any(x => x.Id == filter.Id))
            {
                return collection;
            }

            return new List<CardIndexFilter>(collection) { filter };
        }

        private void SelectedItems_OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnSelectedItemsCollectionChanged(e);
            RaiseCollectionChanged(nameof(SelectedItems));
        }

        private void RaiseCollectionChanged(string collectionName)
        {
            CollectionChanged?.Invoke(this, new PropertyChangedEventArgs(collectionName));
        }

        #region IDisposable

        /// <summary>
        /// The flag keeps the cleanup to one run, while base.Dispose is still called every time.
        /// </summary>
        private bool disposed;

        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // Handlers are detached before the clears below, so clearing does not reach
                    // the hooks or raise CollectionChanged.
                    itemsLazy.TryRemoveHandler(this.Items_OnCollectionChanged);
                    selectedItemsLazy.TryRemoveHandler(this.SelectedItems_OnCollectionChanged);
                    groupRowsStatesLazy.TryRemoveHandler(this.GroupRowsStates_OnCollectionChanged);
                    groupRowsStatesLazy.TryRemoveHandler(this.GroupRowsStates_OnPropertyChanged);
                    
                    itemsLazy.TryInvoke(x => x.Clear());
                    selectedItemsLazy.TryInvoke(x => x.Clear());
                    groupRowsStatesLazy.TryInvoke(x => x.Clear());
                    commandsLazy.TryInvoke(x => x.Clear());

                    // The setter still raises focus notifications and calls
                    // NotifyCanExecuteCommands.
                    FocusedItem = null;
                    GridControl = null;
                }

                disposed = true;
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
