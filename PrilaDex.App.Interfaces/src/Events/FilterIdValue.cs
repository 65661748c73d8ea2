namespace PrilaDex.App.Interfaces.Events
{
    /// <summary>
    /// Identifier of a stored card index filter, carried by the filter events.
    /// </summary>
    public class FilterIdValue
    {
        public FilterIdValue(int id)
        {
            Id = id;
        }

        public int Id { get; }
    }
}
