namespace Lorvomex.Common.Defs.Tracing
{
	/// <summary>
	/// Represents a system filter object used by <see cref="EVRIVIKTraceSource">tracing sources</see> to determine if given
	/// event is to be traced in accordance to whether event type details level is locked or not.
	/// </summary>
	class EVRIVIKDetailLevelsFilter : EVRIVIKTraceFilter
	{
		#region Class methods

		/// <summary>
		/// Determines whether a event is to be traced.
		/// </summary>
		/// <param name="cache">Event cache.</param>
		/// <returns><b>true</b>, if event specified by <paramref name="cache">event cache</paramref> is to be traced; otherwise <b>false</b>.</returns>
		public override bool ShouldTrace(EVRIVIKTraceInfoCache cache)
		{
            // This filter holds no state of its own; the whole decision is delegated, so every
            // source carrying it shares that outcome.
            return FTracingManager.ShouldTrace(cache);
		}
		#endregion
	}
}
