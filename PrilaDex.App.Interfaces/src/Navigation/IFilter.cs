/*
 * A named query-string filter, flagged when it is predefined.
 */
namespace PrilaDex.App.Interfaces.Navigation
{
    public interface IFilter
    {
        string Name { get; set; }
        string QueryString { get; set; }
        bool IsPredefined { get; set; }
    }
}
