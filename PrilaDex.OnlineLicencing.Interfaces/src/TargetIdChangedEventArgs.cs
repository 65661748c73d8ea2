/*
 * Event data carrying the old and the new target id. Both are fixed when the object is created.
 */
using System;

namespace PrilaDex.OnlineLicencing.Interfaces
{
	public class TargetIdChangedEventArgs : EventArgs
	{
		public TargetIdChangedEventArgs(String oldTargetId, String newTargetId)
		{
			OldTargetId = oldTargetId;
			NewTargetId = newTargetId;
		}

		public String OldTargetId
		{ get; }

		public String NewTargetId
		{ get; }
	}
}
