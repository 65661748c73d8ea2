namespace Lorvomex.Common.Defs.Tracing
{
	/// <summary>
	/// Represents a system filter object used by <see cref="EVRIVIKTraceSource">tracing sources</see>; it lets every event be traced.
	/// </summary>
	class EVRIVIKLockedAreasFilter : EVRIVIKTraceFilter
	{
		#region Class methods

		/// <summary>
		/// Determines whether a event is to be traced.
		/// </summary>
		/// <param name="cache">Event cache.</param>
		/// <returns>Always <b>true</b>.</returns>
		public override bool ShouldTrace(EVRIVIKTraceInfoCache cache)
		{
			// This filter never vetoes, so it has no effect on which events reach listeners.
			return true;
		}
		#endregion
	}
}
