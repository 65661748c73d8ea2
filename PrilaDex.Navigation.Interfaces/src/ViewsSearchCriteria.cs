namespace PrilaDex.Navigation.Interfaces
{
    /// <summary>
    /// The values to match when searching views: the type name, the content name and the content
    /// id.
    /// </summary>
    public class ViewsSearchCriteria
    {
        public string ViewType { get; set; }
        public string ContentName { get; set; }
        public object ContentId { get; set; }
    }
}
