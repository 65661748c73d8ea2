/*
 * A sorted map from key to stack-controller entry that empties itself just before it is
 * serialized, so its entries are never written out.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lorvomex.Common.Defs
{
	[Serializable]
	internal class ContextStackControler : SortedDictionary<string, ContextStackControlerEl>
	{
		[OnSerializing]
		private void BeforeSerialization(StreamingContext context)
		{
			Clear();
		}
	}
}
