namespace PrilaDex.App.Interfaces.Events
{
    /// <summary>
    /// Published when a filter for the list of T was saved again; IdValue names the filter.
    /// </summary>
    public class FilterUpdatedEvent<T> : SimpleEvent
    {
        public FilterUpdatedEvent(object source, FilterIdValue idValue) : base(source)
        {
            IdValue = idValue;
        }

        public FilterIdValue IdValue { get; }
    }
}
