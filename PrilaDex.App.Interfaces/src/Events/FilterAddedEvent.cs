namespace PrilaDex.App.Interfaces.Events
{
    /// <summary>
    /// Published when a filter for the list of T was added; IdValue names the new filter.
    /// </summary>
    public class FilterAddedEvent<T> : SimpleEvent
    {
        public FilterAddedEvent(object source, FilterIdValue idValue) : base(source)
        {
            IdValue = idValue;
        }

        public FilterIdValue IdValue { get; }
    }
}
