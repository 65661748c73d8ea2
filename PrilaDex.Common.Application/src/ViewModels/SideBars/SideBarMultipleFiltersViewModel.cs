/*
 * Sidebar view model that lists the saved card-index filters for one entity type TDto and turns
 * the user's selection into a single OR-combined filter string. The string is published through
 * SignalManager as SideBarSelectedEvent and SideBarFilterChangedEvent, queued on the dispatcher at
 * background priority. The selected filter ids, the expand/collapse state of each filter group,
 * and the ids of Custom-group filters are saved to layout settings under keys built from TDto's
 * name, and SetDefaultValue reads them back. Adding or editing a filter runs inside
 * FilterEditingScope, which previews the filter and rolls it back unless a save event arrives. A
 * SideBarLinkFilterEvent adds a temporary irremovable filter, and while it is present, selection
 * and group states are not saved.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Threading;
using DevExpress.Xpf.Grid;
using Prism.Commands;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Events;
using PrilaDex.App.Interfaces.Services;
using PrilaDex.Common.Application.Extensions;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.CardIndex;
// ReSharper disable once RedundantUsingDirective
using PrilaDex.Common.Interfaces.CardIndex.FilterRules;
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.Interfaces.Entities.Helpers;
using PrilaDex.Common.Wpf.Extensions;
using PrilaDex.Common.Wpf.Helpers;
using PrilaDex.Common.Wpf.ViewModel;

namespace PrilaDex.Common.Application.ViewModels.SideBars
{
    public class SideBarMultipleFiltersViewModel<TDto> : SideBarMultipleFiltersViewModel, ICardIndexPlugin<TDto>
    {
        /// <summary>
        /// Applies the filter being edited for the lifetime of a using block, and on Dispose puts
        /// the previous ActiveFilter back unless a matching added or updated event was received on
        /// its own signal manager before then.
        /// </summary>
        private class FilterEditingScope : IDisposable
        {
            #region [Fields Region]

            private readonly ICardIndexPlugin currentPlugin;

            private readonly string sourceFilter;

            private readonly EventPubSubManager eventPubSubManager;

            private bool wasSaved;

            #endregion

            #region [C-tors]

            public FilterEditingScope(ICardIndexPlugin currentPlugin, CardIndexFilter filter = null)
            {
                this.currentPlugin = currentPlugin ?? throw new ArgumentNullException(nameof(currentPlugin));

                // The scope subscribes on a clone and disposes that clone at the end, so its
                // handlers live only as long as the scope.
                var signalManager = currentPlugin.SignalManager?.Clone();

                if (signalManager == null)
                {
                    throw new InvalidOperationException("SignalManager has not been initialized yet");
                }

                this.eventPubSubManager = signalManager;

                // Captured before any preview is applied, so Dispose can restore the filter that
                // was active when editing began.
                this.sourceFilter = currentPlugin.ActiveFilter;

                if (filter != null)
                {
                    this.currentPlugin.ActiveFilter = filter.FilterFields;
                    this.currentPlugin.PublishActiveFilterChanged();

                    // Only an update for this filter's id counts as a save; updates of other
                    // filters, or an event whose IdValue is null, leave wasSaved false.
                    this.eventPubSubManager.Subscribe<FilterUpdatedEvent<TDto>>(
                        e => this.WasSaved(),
                        e => e.IdValue?.Id == filter.Id);
                }
                else
                {
                    // In add mode nothing is previewed, and any FilterAddedEvent for TDto marks
                    // the scope as saved.
                    this.eventPubSubManager.Subscribe<FilterAddedEvent<TDto>>(e => this.WasSaved());
                }
            }

            #endregion

            #region [IDisposable Implementation]

            public void Dispose()
            {
                try
                {
                    // Without a save, the pre-edit filter is reassigned and the change is
                    // published again, discarding the preview.
                    if (!this.wasSaved)
                    {
                        this.currentPlugin.ActiveFilter = this.sourceFilter;
                        this.currentPlugin.PublishActiveFilterChanged();
                    }
                }
                finally
                {
                    // In the finally block, so the cloned manager and its subscriptions are
                    // released even if restoring the filter throws.
                    this.eventPubSubManager.Dispose();
                }
            }

            #endregion

            #region [Function Members]

            private void WasSaved()
            {
                this.wasSaved = true;
            }

            #endregion
        }

        #region [Fields Region]

        private readonly ICardIndexFiltersRepository filtersRepository;

        private readonly IShowDynamicFilterViewAdapter filterViewAdapter;

        private readonly ILayoutSettingsService layoutSettingsService;

        /// <summary>
        /// For an entity type named X this yields "SideBarMultipleFiltersViewModel[X]"; nameof
        /// gives the non-generic class name, so the key differs per TDto only through the bracketed
        /// type name.
        /// </summary>
        private readonly string filterSettingKey = $"{nameof(SideBarMultipleFiltersViewModel)}[{typeof(TDto).Name}]";

        private readonly string groupRowsStatesSettingKey = $"{nameof(SideBarMultipleFiltersViewModel)}[{typeof(TDto).Name}][{nameof(GroupRowsStates)}]";

        private readonly string userCustomsSettingKey = $"{nameof(SideBarMultipleFiltersViewModel)}[{typeof(TDto).Name}][UserCustoms]";

        private readonly IShowMessage showMessage;

        private string activeFilter;

        private bool disposed;

        /// <summary>
        /// Non-null exactly while link mode is active; every save of selection and group states
        /// checks this and is skipped while it is set.
        /// </summary>
        private CardIndexFilter linkFilterItem;

        #endregion

        #region [C-tors]

        public SideBarMultipleFiltersViewModel(
            IShowMessage showMessage,
            IShowDynamicFilterViewAdapter filterViewAdapter,
            ICardIndexFiltersRepository filtersRepository,
            ILayoutSettingsService layoutSettingsService,
            ICardIndexFilterRulesProvider cardIndexFilterRulesProvider,
            ICardIndexFilterRulesRunner cardIndexFilterRulesRunner)
            : base(cardIndexFilterRulesProvider, cardIndexFilterRulesRunner)
        {
            this.showMessage = showMessage;
            this.filterViewAdapter = filterViewAdapter;
            this.filtersRepository = filtersRepository;
            this.layoutSettingsService = layoutSettingsService;
        }

        #endregion

        public string HeaderInfo => "Filtry";

        public bool RestoreOnLoad { get; set; }

        #region [IDisposable Implementation]

        /// <summary>
        /// Base cleanup runs first; the disposed flag makes repeated calls do nothing, and the
        /// managed-dispose branch clears the filter through the property setter.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (!this.disposed)
            {
                if (disposing)
                {
                    // Going through the setter also empties SelectedItems when any are selected.
                    this.ActiveFilter = null;
                }

                this.disposed = true;
            }
        }

        #endregion

        /// <summary>
        /// Null when no item has focus.
        /// </summary>
        public override int? SelectedFilterId => this.FocusedItem?.Id;

        #region [Private Members]

        private bool IsLinkModeActive => this.linkFilterItem != null;

        #endregion

        #region [Sidebar's Implementation]

        public override decimal SortIndex => 1;

        public override string ActiveFilter
        {
            get => this.activeFilter;
            set
            {
                // Comparison ignores case, so a value differing only in letter case is not stored
                // and triggers no further work.
                if (string.Equals(this.activeFilter, value, StringComparison.InvariantCultureIgnoreCase))
                {
                    return;
                }

                this.activeFilter = value;

                // An empty or whitespace filter cannot correspond to any selected filter, so the
                // selection is cleared to stay consistent with it.
                if (string.IsNullOrWhiteSpace(this.activeFilter) && this.SelectedItems.Any())
                {
                    this.SelectedItems.Clear();
                }
            }
        }

        /// <summary>
        /// Returns false on every path. With no items nothing changes; without RestoreOnLoad the
        /// Current group is selected and expanded; otherwise saved selection and group states are
        /// read, each falling back to its reset only when nothing was stored.
        /// </summary>
        public override bool SetDefaultValue()
        {
            if (!this.Items.Any())
            {
                return false;
            }

            if (!this.RestoreOnLoad)
            {
                this.ResetFilters();
                this.ResetGroupRowsStates();
                return false;
            }

            if (!this.RestoreFilters())
            {
                this.ResetFilters();
            }

            if (!this.RestoreGroupRowsStates())
            {
                this.ResetGroupRowsStates();
            }

            return false;
        }

        /// <summary>
        /// The saved custom ids (null when none stored) go to the repository, and the result is
        /// ordered by CardIndexFilter's default comparer.
        /// </summary>
        protected override IEnumerable<CardIndexFilter> FetchItems()
        {
            var useForCurrentUser = this.GetCustomFilterIdsForCurrentUser();
            var result = this.filtersRepository.GetAllForCurrentUser<TDto>(useForCurrentUser?.ToArray())
                .OrderBy(x => x)
                .ToList();

            return result;
        }

        /// <summary>
        /// Add is always enabled; edit and remove are disabled while the focused filter is
        /// read-only. Image values are resource names.
        /// </summary>
        protected override IEnumerable<SideBarCommand> GetCommands()
        {
            yield return new SideBarCommand(
                new DelegateCommand(this.AddFilter, () => true),
                image: "AddIcon2");

            yield return new SideBarCommand(
                new DelegateCommand(this.EditFilter, () => !this.IsFocusedItemReadOnly),
                image: "EditIcon");

            yield return new SideBarCommand(
                new DelegateCommand(this.RemoveFilter, () => !this.IsFocusedItemReadOnly),
                image: "TrashIcon2");
        }

        /// <summary>
        /// Group state changes made while link mode is active, such as the forced expansion of the
        /// link group, are not written to settings.
        /// </summary>
        protected override void OnGroupRowsStatesCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (!this.IsLinkModeActive)
            {
                this.SaveGroupRowsStates();
            }

            base.OnGroupRowsStatesCollectionChanged(e);
        }

        protected override void OnGroupRowsStatesPropertyChanged(object item, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (!this.IsLinkModeActive)
            {
                this.SaveGroupRowsStates();
            }

            base.OnGroupRowsStatesPropertyChanged(item, e);
        }

        /// <summary>
        /// Keeps group states and selection in step with Items: added or moved filters get group
        /// states for new groups, removed or replaced ones are deselected and their groups' states
        /// dropped, and a reset rebuilds both.
        /// </summary>
        protected override void OnItemsCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                case NotifyCollectionChangedAction.Move:
                    {
                        var addedOrMoved = e.NewItems.Cast<CardIndexFilter>().ToList();
                        this.OnItemsAddOrMove(addedOrMoved);
                        break;
                    }
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Replace:
                    {
                        var removedOrReplaced = e.OldItems.Cast<CardIndexFilter>().ToList();
                        this.OnItemsRemoveOrReplace(removedOrReplaced);
                        break;
                    }
                case NotifyCollectionChangedAction.Reset:
                    {
                        this.OnItemsReset();
                        break;
                    }
                // NotifyCollectionChangedAction has only the five handled values, so only an
                // out-of-range value reaches this.
                default: throw new ArgumentOutOfRangeException();
            }

            base.OnItemsCollectionChanged(e);
        }

        /// <summary>
        /// Every selection change rebuilds, publishes and (outside link mode) saves the filter from
        /// a snapshot of the selection.
        /// </summary>
        protected override void OnSelectedItemsCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            this.RebuildActiveFilter(this.SelectedItems.Freeze());
            base.OnSelectedItemsCollectionChanged(e);
        }

        protected override void SubscribeSignals()
        {
            base.SubscribeSignals();
            this.SignalManager.Subscribe<FilterAddedEvent<TDto>>(this.OnFilterAddedEvent);
            this.SignalManager.Subscribe<FilterUpdatedEvent<TDto>>(this.OnFilterUpdatedEvent);
            this.SignalManager.Subscribe<FilterAppliedEvent<TDto>>(this.OnFilterAppliedEvent);
            // The link event is subscribed with the Inner scope; the filter events use the default
            // scope.
            this.SignalManager.Subscribe<SideBarLinkFilterEvent>(this.OnSetupLinkFilter, EventPubSubScope.Inner);
        }

        private void AddFilter()
        {
            // Passing null puts the scope in add mode: no preview, and any FilterAddedEvent counts
            // as saved.
            using (new FilterEditingScope(this, null))
            {
                this.filterViewAdapter.ShowFilterDialog<TDto>(this.GridControl);
            }
        }

        private void EditFilter()
        {
            // Repeats the command's CanExecute check so a direct call on a read-only filter also
            // shows an error instead of editing.
            if (this.IsFocusedItemReadOnly)
            {
                this.showMessage.ShowError("Nie można edytowć filtra.");
                return;
            }

            // The focused filter is previewed as ActiveFilter while the dialog is open and
            // reverted if no matching FilterUpdatedEvent arrives.
            using (new FilterEditingScope(this, this.FocusedItem))
            {
                this.filterViewAdapter.ShowFilterDialog<TDto>(
                    this.GridControl,
                    this.FocusedItem.Id);
            }
        }

        /// <summary>
        /// Reloads the filter by id, appends it, makes it the only selected and focused item (which
        /// rebuilds the active filter), then saves the Custom-group ids.
        /// </summary>
        private void OnFilterAddedEvent(FilterAddedEvent<TDto> obj)
        {
            var argument = this.filtersRepository.Get(obj.IdValue.Id);
            this.Items.Add(argument);
            this.SelectedItems.Replace(argument);
            this.FocusedItem = argument;

            this.AttachCustomFiltersToCurrentUser();
        }

        /// <summary>
        /// An empty applied string falls back to the filter built from the selection; otherwise the
        /// given string becomes ActiveFilter directly, without changing the selection or saving it.
        /// </summary>
        protected void OnFilterAppliedEvent(FilterAppliedEvent<TDto> obj)
        {
            if (string.IsNullOrWhiteSpace(obj.FilterString))
            {
                this.RebuildActiveFilter(this.SelectedItems.Freeze());
                return;
            }

            this.ActiveFilter = obj.FilterString;
            this.PublishSideBarFilterChanged();
        }

        private void OnFilterUpdatedEvent(FilterUpdatedEvent<TDto> obj)
        {
            var filterUpdated = this.filtersRepository.Get(obj.IdValue.Id);
            // Replaces the item with the same Id, or appends it if not found, then selects and
            // focuses it alone.
            this.Items.ReplaceFirstOrAdd(filterUpdated, x => x.Id == filterUpdated.Id);
            this.SelectedItems.Replace(filterUpdated);
            this.FocusedItem = filterUpdated;

            this.AttachCustomFiltersToCurrentUser();
        }

        /// <summary>
        /// Removed items are deselected, and the state of every group any of them belonged to is
        /// removed.
        /// </summary>
        private void OnItemsRemoveOrReplace(IReadOnlyCollection<CardIndexFilter> removedOrReplaced)
        {
            this.SelectedItems.RemoveRange(removedOrReplaced);
            this.GroupRowsStates.RemoveWhere(x => removedOrReplaced.Select(y => y.FilterGroup).Contains(x.FilterGroup));
        }

        /// <summary>
        /// Adds a state only for groups not yet tracked; for example, adding two Custom filters
        /// when Custom already has a state adds nothing.
        /// </summary>
        private void OnItemsAddOrMove(IEnumerable<CardIndexFilter> addedOrMoved)
        {
            var allGroupRowsStates = this.GroupRowsStates.Freeze();
            var groupRowsStatesToAdd = addedOrMoved
                .Select(x => x.FilterGroup)
                .Distinct()
                .Except(allGroupRowsStates.Select(x => x.FilterGroup))
                .Select(x => new GroupRowStateInfo(x))
                .ToList();

            this.GroupRowsStates.AddRange(groupRowsStatesToAdd);
        }

        /// <summary>
        /// After a reset, the selection is remapped by Id onto the new instances; iterating
        /// backward keeps RemoveAt from shifting indexes not yet visited.
        /// </summary>
        private void OnItemsReset()
        {
            var newItems = this.Items.Freeze();
            var selectedItems = this.SelectedItems.Freeze().ToList();
            for (var i = selectedItems.Count - 1; i >= 0; i--)
            {
                var itemToCopyState = newItems.FirstOrDefault(x => x.Id == selectedItems[i].Id);
                if (itemToCopyState != null)
                {
                    // Jezeli udalo sie odnalezc element w nowej liscie, to unikamy INotifyCollectionChanged.Reset() na
                    // talk własnie elemencie dzieki zastapieniu znalezionym elementem.
                    selectedItems[i] = itemToCopyState;
                }
                else
                {
                    // Natomiast sprawdzone elementy, które nie znalazly odpwiednika w nowej liscie, bezwgledne musza zostac
                    // usuniete z pierwotnie wybranych, aby triggerowalo przebudowanie aktywnego filtra
                    selectedItems.RemoveAt(i);
                }
            }

            this.SelectedItems.ReplaceRange(selectedItems);

            var allGroupRowsStates = this.GroupRowsStates.Freeze();
            // One fresh state per distinct group in the new items; groups with no items left drop
            // out when the list is replaced below.
            var groupRowsStatesToAdd = newItems
                .Select(x => x.FilterGroup).Distinct()
                .Select(x => new GroupRowStateInfo(x))
                .ToList();

            foreach (var filterGroup in groupRowsStatesToAdd)
            {
                // A group that existed before keeps its old state; a group new to the list keeps
                // whatever state GroupRowStateInfo starts with.
                var info = allGroupRowsStates.SingleOrDefault(x => x.FilterGroup == filterGroup.FilterGroup);
                if (info != null)
                {
                    filterGroup.SetState(info.State);
                }
            }

            this.GroupRowsStates.ReplaceRange(groupRowsStatesToAdd);
        }

        private void OnSetupLinkFilter(SideBarLinkFilterEvent obj)
        {
            // A null event, null criteria, or criteria without filter content ends link mode, if
            // it is active.
            if (obj?.Criteria?.HasFilterCriteria != true)
            {
                if (this.linkFilterItem != null)
                {
                    // The link item is removed while linkFilterItem is still set, so the group
                    // state removal this causes is not saved; only after it is cleared does
                    // SetDefaultValue restore the normal selection with saving enabled again.
                    this.TrySetIsFilterEnabled(false);
                    this.ActiveFilter = null;

                    this.Items.Remove(this.linkFilterItem);
                    this.linkFilterItem = null;

                    this.SetDefaultValue();
                }

                return;
            }

            // A new item is built on every event; the previous one is replaced in place by
            // reference, or, when there was none, the predicate matches nothing and the item is
            // appended.
            var previous = this.linkFilterItem;
            this.linkFilterItem = new CardIndexFilter
            {
                Name = obj.Criteria.FilterName,
                FilterFields = obj.Criteria.FilterString,
                EntityType = typeof(TDto).Name,
                Irremovable = true,
                FilterType = CardIndexFilterType.Additional,
                FilterGroup = CardIndexFilterGroup.LinkFilterGroup,
                SortOrder = int.MinValue,
            };

            this.Items.ReplaceFirstOrAdd(this.linkFilterItem, x => x == previous);
            // linkFilterItem is already assigned, so the rebuild this selection triggers publishes
            // the link filter but does not save it as the user's selection.
            this.SelectedItems.Replace(this.linkFilterItem);
            this.FocusedItem = this.linkFilterItem;

            this.TrySetIsFilterEnabled(true);
            // Only the link group is expanded; these changes are not saved because link mode is
            // active.
            foreach (var groupRowStateInfo in this.GroupRowsStates)
            {
                groupRowStateInfo.State = groupRowStateInfo.FilterGroup == CardIndexFilterGroup.LinkFilterGroup
                    ? GroupRowStateInfo.GroupRowState.Expanded
                    : GroupRowStateInfo.GroupRowState.Collapsed;
            }
        }

        /// <summary>
        /// Only focus is cleared; selection and ActiveFilter stay as they are.
        /// </summary>
        protected override void OnSideBarDeactivated()
        {
            this.FocusedItem = null;
        }

        private void PublishSideBarFilterChanged()
        {
            // ActiveFilter and SignalManager are read when the queued callback runs, not when it
            // is queued, and a null SignalManager then skips publishing.
            BeginInvoke(
                () => this.SignalManager?.Publish(new SideBarFilterChangedEvent(this, this.ActiveFilter)),
                DispatcherPriority.Background);
        }

        private void PublishSideBarSelected()
        {
            BeginInvoke(
                () => this.SignalManager?.Publish(new SideBarSelectedEvent(this)),
                DispatcherPriority.Background);
        }

        private void RebuildActiveFilter(IReadOnlyCollection<CardIndexFilter> collection)
        {
            // Each selected filter is wrapped and joined with Or: "[A] = 1" and "[B] > 2" give
            // "(([A] = 1) Or ([B] > 2))", a single "[A] = 1" gives "(([A] = 1))", and no selection
            // gives an empty string.
            this.ActiveFilter = collection != null && collection.Any()
                    ? $"(({string.Join(") Or (", collection.Select(x => x.FilterFields))}))"
                    : string.Empty;

            this.PublishSideBarSelected();
            this.PublishSideBarFilterChanged();
            if (!this.IsLinkModeActive)
            {
                this.SaveCurentFilters();
            }
        }

        private void RemoveFilter()
        {
            if (this.IsFocusedItemReadOnly)
            {
                this.showMessage.ShowError("Nie można usunąć filtra.");
                return;
            }

            if (this.showMessage.ShowQuestion("Czy na pewno chcesz usunąć filtr?") != MessageResult.Yes)
            {
                return;
            }

            // The id is taken before removal; deleting from Items then triggers the Remove
            // handler, which deselects it, before the Custom-group ids are saved again.
            var focusedItemId = this.FocusedItem.Id;
            this.filtersRepository.Remove(focusedItemId);
            this.Items.RemoveWhere(x => x.Id == focusedItemId);

            this.AttachCustomFiltersToCurrentUser();
        }

        private void ResetFilters()
        {
            // Selects every filter in the Current group, replacing the whole selection.
            this.SelectedItems.ReplaceRange(this.Items.Where(x => x.FilterGroup == CardIndexFilterGroup.Current));
        }

        /// <summary>
        /// Expands only the Current group and collapses all others.
        /// </summary>
        private void ResetGroupRowsStates()
        {
            foreach (var groupRowStateInfo in this.GroupRowsStates)
            {
                groupRowStateInfo.State = groupRowStateInfo.FilterGroup == CardIndexFilterGroup.Current
                    ? GroupRowStateInfo.GroupRowState.Expanded
                    : GroupRowStateInfo.GroupRowState.Collapsed;
            }
        }

        private bool RestoreFilters()
        {
            // Null means nothing was stored and the caller falls back to a reset; a stored empty
            // list selects nothing and still counts as restored, and stored ids no longer present
            // in Items are skipped.
            var previous = this.layoutSettingsService.ReadFromJson<int>(this.filterSettingKey);
            if (previous == null)
            {
                return false;
            }

            var previousItems = this.Items.Where(x => previous.Contains(x.Id)).ToArray();
            this.SelectedItems.ReplaceRange(previousItems);

            return true;
        }

        [SuppressMessage("ReSharper", "SuggestBaseTypeForParameterInConstructor")]
        [SuppressMessage("ReSharper", "SuggestVarOrType_SimpleTypes")]
        [SuppressMessage("ReSharper", "SuggestVarOrType_BuiltInTypes")]
        private bool RestoreGroupRowsStates()
        {
            // Stored states are applied only to groups present now; stored groups that no longer
            // exist are ignored, and present groups without a stored state keep their current one.
            var previous = this.layoutSettingsService.ReadFromJson<GroupRowStateInfo>(this.groupRowsStatesSettingKey);
            if (previous == null)
            {
                return false;
            }

            foreach (GroupRowStateInfo stateInfo in previous)
            {
                GroupRowStateInfo existed = this.GroupRowsStates.SingleOrDefault(x => x.FilterGroup == stateInfo.FilterGroup);
                existed?.SetState(stateInfo.State);
            }

            return true;
        }

        private IEnumerable<int> GetCustomFilterIdsForCurrentUser()
        {
            // May be null when nothing was stored; FetchItems handles that with a
            // null-conditional.
            return this.layoutSettingsService.ReadFromJson<int>(this.userCustomsSettingKey);
        }

        private void SaveCurentFilters()
        {
            // Only distinct ids are stored; RestoreFilters later matches them against the items
            // loaded at that time.
            var collection = this.SelectedItems.Freeze().Select(x => x.Id).Distinct().ToArray();
            this.layoutSettingsService.SaveAsJson(this.filterSettingKey, collection);
        }

        private void SaveGroupRowsStates()
        {
            // Distinct relies on GroupRowStateInfo's own equality.
            var collection = this.GroupRowsStates.Freeze().Distinct().ToArray();
            this.layoutSettingsService.SaveAsJson(this.groupRowsStatesSettingKey, collection);
        }

        private void AttachCustomFiltersToCurrentUser()
        {
            // Stores the ids of all Custom-group filters currently listed; FetchItems passes them
            // to the repository on the next load.
            var attached = this.Items.Freeze()
                .Where(x => x.FilterGroup == CardIndexFilterGroup.Custom).Select(x => x.Id).Distinct()
                .ToList();

            this.layoutSettingsService.SaveAsJson(this.userCustomsSettingKey, attached);
        }
        #region GridControl messages

        private void TrySetIsFilterEnabled(bool enabled)
        {
            // Does nothing unless GridControl is a DataControlBase.
            if (this.GridControl is DataControlBase grid)
            {
                grid.IsFilterEnabled = enabled;
            }
        }

        #endregion

        #endregion

        #region [ICardIndexPlugin Members]

        /// <summary>
        /// Exposes the base SignalManager through the plugin interface; FilterEditingScope reads
        /// and clones it through this property.
        /// </summary>
        EventPubSubManager ICardIndexPlugin.SignalManager
        {
            get => this.SignalManager;
            set => this.SignalManager = value;
        }

        #endregion
    }
}
