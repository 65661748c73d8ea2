/*
 * Immutable bundle of a source filter item, a snapshot of the original filters and a last value.
 * The members are exposed with their generic types and again as untyped objects through explicit
 * IAppliableFilterData members.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace PrilaDex.App.Interfaces.FilterRules
{
    public class AppliableFilterData<TFilterItem, TFilterValue> : IAppliableFilterData where TFilterItem : class
    {
        public IReadOnlyCollection<TFilterItem> OriginalFilters { get; }
        public TFilterItem Source { get; }
        public TFilterValue LastValue { get; }

        IEnumerable IAppliableFilterData.OriginalFilters => OriginalFilters;
        object IAppliableFilterData.Source => Source;
        object IAppliableFilterData.LastValue => LastValue;

        public AppliableFilterData(IEnumerable<TFilterItem> originalFilters, TFilterItem source, TFilterValue lastValue)
        {
            // Source is checked first, so a null source throws before originalFilters is looked
            // at. lastValue is never checked.
            if (source is null)
                throw new ArgumentNullException(nameof(source));
            Source = source;

            // ToList enumerates the sequence once and copies it, so later changes to the caller's
            // sequence do not show here.
            ReadOnlyCollection<TFilterItem> originalFiltersCollection = originalFilters != null ? originalFilters.ToList().AsReadOnly() : null;
            if (originalFiltersCollection == null)
                throw new ArgumentNullException(nameof(originalFilters));
            OriginalFilters = originalFiltersCollection;

            LastValue = lastValue;
        }
    }
}
