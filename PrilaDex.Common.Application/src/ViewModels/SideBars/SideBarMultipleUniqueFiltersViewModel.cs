/*
 * Side-bar view model for multiple filters that also subscribes, on the outer event scope, to
 * unique filter-applied events, and passes to OnFilterAppliedEvent only those whose UniqueId
 * matches the current SelectionViewModel.
 */
using System;
using Prism.Mvvm;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.CardIndex.FilterRules;
using PrilaDex.App.Interfaces.Events;
using PrilaDex.App.Interfaces.Services;

namespace PrilaDex.Common.Application.ViewModels.SideBars
{
    public class SideBarMultipleUniqueFiltersViewModel<TDto> : SideBarMultipleFiltersViewModel<TDto>
    {
        public SideBarMultipleUniqueFiltersViewModel(IShowMessage showMessage, IShowDynamicFilterViewAdapter filterViewAdapter, ICardIndexFiltersRepository filtersRepository, ILayoutSettingsService layoutSettingsService, ICardIndexFilterRulesProvider cardIndexFilterRulesProvider, ICardIndexFilterRulesRunner cardIndexFilterRulesRunner)
            : base(showMessage, filterViewAdapter, filtersRepository, layoutSettingsService, cardIndexFilterRulesProvider, cardIndexFilterRulesRunner)
        {
        }

        protected override void SubscribeSignals()
        {
            base.SubscribeSignals();

            // Base subscriptions are kept and this one is added after them; the lambda applies
            // UniqueEventFilter to each event before the handler runs.
            SignalManager.Subscribe<UniqueFilterAppliedEvent<TDto>>(OnFilterAppliedEvent, arg => UniqueEventFilter(arg), EventPubSubScope.Outer);
        }

        /// <summary>
        /// Events are dropped while no SelectionViewModel is set, as well as when its UniqueId
        /// differs from the event's.
        /// </summary>
        private bool UniqueEventFilter(UniqueFilterAppliedEvent<TDto> arg)
        {
            var selectionViewModel = this.SelectionViewModel;
            return selectionViewModel != null && selectionViewModel.UniqueId == arg.UniqueId;
        }
    }
}
