using System.Diagnostics;

namespace Lorvomex.Common.Defs.Tracing
{
	/// <summary>
	/// Represents a wrapper class which converts .NET <seealso cref="System.Diagnostics.TraceFilter"/> into trace filter used by
	/// <seealso cref="EVRIVIKTraceFilter"/> objects.
	/// </summary>
	public sealed class EVRIVIKTraceDotNetFilterWrapper : EVRIVIKTraceFilter
	{
		TraceFilter tf;
		public EVRIVIKTraceDotNetFilterWrapper(TraceFilter netFilter) { this.tf = netFilter; }
		public override bool ShouldTrace(EVRIVIKTraceInfoCache cache)
		{
			// The event type is cast by numeric value. The integer id is always -1 and the
			// argument array is empty, so the wrapped filter never sees real values there.
			return tf.ShouldTrace(new TraceEventCache(), cache.Source, (TraceEventType)cache.EventType, -1, cache.Message, new object[] { }, null, cache.ExtraData);
		}
	}
}
