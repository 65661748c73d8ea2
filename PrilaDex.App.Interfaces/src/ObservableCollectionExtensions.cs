using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace PrilaDex.App.Interfaces
{
    public static class ObservableCollectionExtensions
    {
        /// <summary>
        /// Removes every item matching the predicate, one by one, so each removal is raised to the views.
        /// </summary>
        public static void RemoveWhere<T>(this ObservableCollection<T> collection, Func<T, bool> predicate)
        {
            foreach (var item in collection.Where(predicate).ToList())
                collection.Remove(item);
        }
    }
}
