using System.Collections;

namespace PrilaDex.Common.Metadata.API.DTO
{
    public static class IEnumerableExtensions
    {
        /// <summary>
        /// Adds the items to the list; an item that is itself a collection (not a string) is added
        /// element by element.
        /// </summary>
        public static void Append(IList list, object[] items)
        {
            if (list == null || items == null)
                return;

            foreach (var item in items)
            {
                if (item is IEnumerable enumerable && !(item is string))
                {
                    foreach (var element in enumerable)
                        list.Add(element);
                }
                else if (item != null)
                {
                    list.Add(item);
                }
            }
        }
    }
}
