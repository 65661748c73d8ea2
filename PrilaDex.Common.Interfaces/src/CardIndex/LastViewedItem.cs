/*
 * Records when an item id was last viewed. The id is fixed after construction, the timestamp can
 * be updated, and the type is marked serializable.
 */
using System;

namespace PrilaDex.Common.Interfaces.CardIndex
{
	[Serializable]
	public class LastViewedItem
	{
		public int ItemId { get; }
		public DateTime LastViewedAt { get; set; }

		public LastViewedItem(int itemId, DateTime lastViewedAt)
		{
			ItemId = itemId;
			LastViewedAt = lastViewedAt;
		}
	}
}
