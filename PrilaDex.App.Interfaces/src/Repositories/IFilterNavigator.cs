/*
 * Lists filters of type T as an enumerable.
 */
using System.Collections.Generic;

namespace PrilaDex.App.Interfaces.Repositories
{
    public interface IFilterNavigator<T>
    {
        IEnumerable<T> GetFilters();
    }
}
