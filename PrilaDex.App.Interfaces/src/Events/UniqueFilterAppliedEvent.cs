using System;

namespace PrilaDex.App.Interfaces.Events
{
    /// <summary>
    /// A FilterAppliedEvent meant for one list only: UniqueId is the UniqueId of that list's grid.
    /// </summary>
    public class UniqueFilterAppliedEvent<T> : FilterAppliedEvent<T>
    {
        public UniqueFilterAppliedEvent(object source, string filterString, Guid uniqueId) : base(source, filterString)
        {
            UniqueId = uniqueId;
        }

        public Guid UniqueId { get; }
    }
}
