/*
 * Event carrying a filter string, set in the constructor, with its source object.
 */
namespace PrilaDex.App.Interfaces.Events
{
    public class BeforeRefreshDataSourceEvent : SimpleEvent
    {
        public string Filter;
        public BeforeRefreshDataSourceEvent(object source, string text) : base(source)
        {
            this.Filter = text;
        }
    }
}
