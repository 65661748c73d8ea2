using System.Collections.Generic;

namespace Lorvomex.MultiCompanyActions.Business.Utils
{
    public static class CollectionExtensions
    {
        /// <summary>
        /// Adds every item of items to collection, as List.AddRange does for lists.
        /// </summary>
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
                collection.Add(item);
        }
    }
}
