namespace Lorvomex.Common.Defs.Tracing
{
	/// <summary>
	/// Represents the class responsible for filtering tracing data traced from <see cref="EVRIVIKTraceSource">source</see> to <see cref="EVRIVIKTraceListener">listener</see>.
	/// </summary>
	public abstract class EVRIVIKTraceFilter
	{
		/// <summary>
		/// Tests if given trace information specified by <paramref name="cache"/> is to be traced.
		/// </summary>
		/// <param name="cache">Event cache being tested for filtering.</param>
		/// <returns><b>true</b>, if and only if the information specified by <paramref name="cache"/> is to be traced- otherwisely <b>false</b> is returned.</returns>
		public abstract bool ShouldTrace(EVRIVIKTraceInfoCache cache);
	}
}
