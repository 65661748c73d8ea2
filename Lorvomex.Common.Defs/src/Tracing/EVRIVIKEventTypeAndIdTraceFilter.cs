using System;
using System.Collections.Generic;

namespace Lorvomex.Common.Defs.Tracing
{
	/// <summary>
	/// Represents the trace filter object which filters out the traces of specified event types and ids.
	/// </summary>
	public class EVRIVIKEventTypeAndIdTraceFilter : EVRIVIKTraceFilter
	{
		private List<EVRIVIKTraceEventType> eventsTypes;
		private List<string> eventsIds;

		/// <summary>
		/// Initializes new instance of the <see cref="EVRIVIKEventTypeAndIdTraceFilter"/> class.
		/// </summary>
		/// <param name="eventType">One of the <see cref="EVRIVIKTraceEventType"/> values, which specifies the event type to be filtered out.</param>
		/// <param name="eventIds">Event identifiers of the messages to be filtered out.</param>
		public EVRIVIKEventTypeAndIdTraceFilter(EVRIVIKTraceEventType eventType, params string[] eventIds)
		{
			this.eventsTypes = new List<EVRIVIKTraceEventType>(new EVRIVIKTraceEventType[] { eventType });
			// Passing no ids gives an empty list, which matches any id, so every event of the
			// listed types is filtered out.
			this.eventsIds = new List<string>(eventIds);
		}

		/// <summary>
		/// Initializes new instance of the <see cref="EVRIVIKEventTypeAndIdTraceFilter"/> class.
		/// </summary>
		/// <param name="eventTypes">One or more of the <see cref="EVRIVIKTraceEventType"/> values, which specifies the event types to be filtered out.</param>
		/// <param name="eventIds">Event identifiers of the messages to be filtered out.</param>
		public EVRIVIKEventTypeAndIdTraceFilter(EVRIVIKTraceEventType[] eventTypes, params string[] eventIds)
		{
			this.eventsTypes = new List<EVRIVIKTraceEventType>(eventTypes);
			this.eventsIds = new List<string>(eventIds);
		}

		public override bool ShouldTrace(EVRIVIKTraceInfoCache cache)
		{
			// An event is suppressed only when it matches both lists, and an empty list matches
			// everything. With types {Error} and ids {"A"}, Error/"B" is traced and Error/"A" is
			// not. With both lists empty, nothing is traced.
			return (eventsTypes.Count != 0 && !eventsTypes.Contains(cache.EventType)) || (eventsIds.Count != 0 && !eventsIds.Contains(cache.EventId));
		}
	}
}
