/*
 * Anything that accepts a filter given as a query string.
 */
namespace PrilaDex.App.Interfaces.Navigation
{
    public interface IFilterable
    {
        void SetFilter(string queryString);
    }
}
