/*
 * Caches values under two keys at once, a positive integer id and a non-empty Guid taken from the
 * same IIdentifier, so a value can be found by either one. Every public method except Clear
 * rejects an identifier that CIdentifier.IsNullOrEmpty flags, and all of them work under one
 * shared lock so the two maps are changed together.
 */
using System;
using System.Collections.Generic;

namespace Lorvomex.Common.Defs
{
	public class DictionaryByIIdentifiers<T>
	{
		private Dictionary<int, T> identsCacheByInt = new Dictionary<int, T>();

		private Dictionary<Guid, T> identsCacheByGuid = new Dictionary<Guid, T>();

		private object obj = new object();

		private const string exmsg = "Parametr 'id' nie może być null lub pusty";

		public void Clear()
		{
			lock (obj)
			{
				identsCacheByInt.Clear();
				identsCacheByGuid.Clear();
			}
		}

		public void Add(IIdentifier id, T ident)
		{
			if (CIdentifier.IsNullOrEmpty(id))
			{
				throw new ArgumentException(exmsg);
			}
			lock (obj)
			{
				// Keys of zero or less and Guid.Empty are not stored, and an existing key keeps
				// its first value, so Add never overwrites.
				if (id.IntId > 0 && !identsCacheByInt.ContainsKey(id.IntId))
				{
					identsCacheByInt.Add(id.IntId, ident);
				}
				if (id.GuidId != Guid.Empty && !identsCacheByGuid.ContainsKey(id.GuidId))
				{
					identsCacheByGuid.Add(id.GuidId, ident);
				}
			}
		}

		public void AddOrUpdate(IIdentifier id, T ident)
		{
			if (CIdentifier.IsNullOrEmpty(id))
			{
				throw new ArgumentException(exmsg);
			}
			lock (obj)
			{
				if (id.IntId > 0)
				{
					if (!identsCacheByInt.ContainsKey(id.IntId))
					{
						// Add takes the same lock again, which Monitor allows on the thread that
						// already owns it.
						Add(id, ident);
					}
					else
					{
						identsCacheByInt[id.IntId] = ident;
					}
				}
				if (id.GuidId != Guid.Empty)
				{
					if (!identsCacheByGuid.ContainsKey(id.GuidId))
					{
						identsCacheByGuid.Add(id.GuidId, ident);
					}
					else
					{
						identsCacheByGuid[id.GuidId] = ident;
					}
				}
			}
		}

		public bool Remove(IIdentifier id)
		{
			if (CIdentifier.IsNullOrEmpty(id))
			{
				throw new ArgumentException(exmsg);
			}
			bool result = false;
			lock (obj)
			{
				// Both removals run, and the result is true if either map held its key.
				result = identsCacheByInt.Remove(id.IntId);
				result |= identsCacheByGuid.Remove(id.GuidId);
			}
			return result;
		}

		public bool TryGetValue(IIdentifier id, out T ident)
		{
			if (CIdentifier.IsNullOrEmpty(id))
			{
				throw new ArgumentException(exmsg);
			}
			ident = default(T);
			lock (obj)
			{
				if (id.IntId > 0)
				{
					identsCacheByInt.TryGetValue(id.IntId, out ident);
				}
				// The Guid map is searched only when the integer lookup found nothing or was
				// skipped because IntId was not positive.
				if (ident == null && id.GuidId != Guid.Empty)
				{
					identsCacheByGuid.TryGetValue(id.GuidId, out ident);
				}
				return ident != null;
			}
		}
	}
}
