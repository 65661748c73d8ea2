using System.Collections.Generic;
using System.Diagnostics;

namespace Lorvomex.Common.Defs.Tracing
{
	/// <summary>
	/// Represents the base class responsible for generating tracing information which is to be consumed by the respective <see cref="EVRIVIKTraceListener">listeners</see>.
	/// </summary>
	public abstract class EVRIVIKTraceSource
	{
		#region Private fields

		protected List<EVRIVIKTraceListener> listeners;
		private List<EVRIVIKTraceFilter> filters;
		private string name;

		#endregion

		#region Constructors and Instance Initializers/Finalizers

		/// <summary>
		/// Initializes new instance of the <see cref="EVRIVIKTraceSource"/> class.
		/// </summary>
		/// <param name="name">The name which will be used to identify this trace source within a message.</param>
		public EVRIVIKTraceSource(string name)
		{
			this.name = name;
			this.listeners = new List<EVRIVIKTraceListener>();
			this.filters = new List<EVRIVIKTraceFilter>();
			// The two system filters always come first, ahead of any added through
			// ApplyTraceFilters, and run in this order.
			this.filters.Add(new EVRIVIKLockedAreasFilter());
			this.filters.Add(new EVRIVIKDetailLevelsFilter());
		}

		#endregion

		#region Instance methods

		/// <summary>
		/// Primary method called to provide trace information.
		/// </summary>
		/// <param name="eventType">A less detailed description than the id parameter which identifies the category of the event being traced.</param>
		/// <param name="id">Identifier of the event being traced.</param>
		/// <param name="message">The tracing data message.</param>
		/// <param name="data">Extra optional data that goes along with <paramref name="message"/>.</param>
		public virtual void TraceEvent(EVRIVIKTraceEventType eventType, string id, string message, params object[] data)
		{
			this.TraceEvent(new EVRIVIKTraceInfoCache(this.Name, eventType, id, message, data));
		}

		/// <summary>
		/// Determines if the trace filter says that data cache should be traced.
		/// </summary>
		/// <param name="tic"><see cref="EVRIVIKTraceInfoCache"/> to be passed to each and every trace filter and checked.</param>
		/// <returns><b>true</b> if all filters approved <paramref name="tic">object</paramref> to be traced.</returns>
		private bool FiltersPassed(EVRIVIKTraceInfoCache tic)
		{
			// Every filter must approve. Evaluation stops at the first refusal, so later filters
			// are not consulted for that event.
			foreach (EVRIVIKTraceFilter filter in this.filters)
				if (!filter.ShouldTrace(tic))
					return false;
			return true;
		}

		/// <summary>
		/// Primary method called to provide trace information.
		/// </summary>
		/// <param name="tic">Cached trace data used by all the listeners.</param>
		internal void TraceEvent(EVRIVIKTraceInfoCache tic)
		{
			if (FiltersPassed(tic))
			{
				foreach (EVRIVIKTraceListener listener in this.listeners)
					listener.TraceEvent(tic);
				// Traced is set only when at least one listener received the event; with no
				// listeners it stays false. As a struct parameter, tic is this method's own copy.
				if (this.listeners.Count > 0) tic.Traced = true;
			}
		}

		/// <summary>
		/// Adds given <see cref="EVRIVIKTraceFilter">Trace Filters</see> to the filter collection.
		/// </summary>
		/// <param name="traceFilters">Collection of <see cref="EVRIVIKTraceFilter"/>s to be added to the internal filter collection.</param>
		public void ApplyTraceFilters(params EVRIVIKTraceFilter[] traceFilters)
		{
			// Duplicates are accepted and each is evaluated. A null array throws here, while a
			// null element throws later when events are filtered.
			this.filters.AddRange(traceFilters);
		}

		#endregion

		#region Public accessors

		/// <summary>
		/// Returns copy of filters attached to this trace source.
		/// </summary>
		public List<EVRIVIKTraceFilter> Filters
		{
			// The list is a copy, so adding or removing through it does not change this source,
			// but the filter objects themselves are shared.
			get { return new List<EVRIVIKTraceFilter>(filters); }
		}

		/// <summary>
		/// Returns the name of this trace source. The name is used within tracing messages to identify a <see cref="EVRIVIKTraceSource"/> which produced them.
		/// </summary>
		public string Name
		{
			get { return name; }
		}

		#endregion
	}
}
