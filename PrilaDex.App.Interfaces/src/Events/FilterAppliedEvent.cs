namespace PrilaDex.App.Interfaces.Events
{
    /// <summary>
    /// Published when a filter text is applied to the list of T without being stored; an empty
    /// text returns to the filters selected in the side bar.
    /// </summary>
    public class FilterAppliedEvent<T> : SimpleEvent
    {
        public FilterAppliedEvent(object source, string filterString) : base(source)
        {
            FilterString = filterString;
        }

        public string FilterString { get; }
    }
}
