/*
 * A filter navigator that also creates and deletes filters; T must implement IFilter.
 */
using PrilaDex.App.Interfaces.Navigation;

namespace PrilaDex.App.Interfaces.Repositories
{
    public interface IFilterRepository<T>:IFilterNavigator<T>
        where T:IFilter
    {
        void DeleteFilter(T filter);
        void CreateFilter(T filter);
    }
}
