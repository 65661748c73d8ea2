using System.Collections.Generic;

namespace PrilaDex.App.Interfaces.Events
{
    /// <summary>
    /// Published when records of the list of T were put into a catalog; Items holds their ids.
    /// </summary>
    public class ItemsMovedToCatalogEvent<T> : SimpleEvent
    {
        public ItemsMovedToCatalogEvent(object source, int catalogId, IEnumerable<int> items) : base(source)
        {
            CatalogId = catalogId;
            Items = items;
        }

        public int CatalogId { get; }

        public IEnumerable<int> Items { get; }
    }
}
