namespace PrilaDex.App.Interfaces.Events
{
    /// <summary>
    /// Asks the filter side bar to show the filter of a link; criteria without a filter (or none)
    /// end the link filter.
    /// </summary>
    public class SideBarLinkFilterEvent : SimpleEvent
    {
        public SideBarLinkFilterEvent(object source, LinkFilterCriteria criteria) : base(source)
        {
            Criteria = criteria;
        }

        public LinkFilterCriteria Criteria { get; }
    }
}
