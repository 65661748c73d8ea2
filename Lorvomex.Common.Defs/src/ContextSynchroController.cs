/*
 * A sorted map from element key to its synchro object. GetOrCreateSynchroObjectForKey returns the
 * existing object for a key, or creates, registers and returns a new one that points back to this
 * map.
 */
using System.Collections.Generic;

namespace Lorvomex.Common.Defs
{
	internal class ContextSynchroController : SortedDictionary<string, ContextElementSynchroObject>
	{
		internal ContextElementSynchroObject GetOrCreateSynchroObjectForKey(string key)
		{
			if (!TryGetValue(key, out ContextElementSynchroObject value))
			{
				base.Add(key, value = new ContextElementSynchroObject(this, key));
			}
			return value;
		}
	}
}
