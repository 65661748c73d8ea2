/*
 * Stores identifiable objects in a DictionaryByIIdentifiers keyed by each object's own Id, so Add
 * and AddOrUpdate need only the object while lookups take an identifier.
 */
namespace Lorvomex.Common.Defs
{
	public class IIdentifiableCache<T> where T : IIdentifiable
	{
		protected DictionaryByIIdentifiers<T> cache = new DictionaryByIIdentifiers<T>();

		public void Add(T toCache)
		{
			cache.Add(toCache.Id, toCache);
		}

		public void Clear()
		{
			cache.Clear();
		}

		public bool Remove(IIdentifier id)
		{
			return cache.Remove(id);
		}

		public bool TryGetValue(IIdentifier id, out T cached)
		{
			return cache.TryGetValue(id, out cached);
		}

		public void AddOrUpdate(T toCache)
		{
			cache.AddOrUpdate(toCache.Id, toCache);
		}
	}
}
