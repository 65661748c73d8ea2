/*
 * A base tracer that serializes writes to its listeners on theLock, waiting at most 200 ms. A
 * caller that cannot get the lock in time queues its event instead. The next caller that gets the
 * lock replays the queued events, tagged with their queueing time, before writing its own. The
 * constructor leaves a single monitor listener bound to this tracer, and more are added through
 * AttachTraceListener. MessageProcessed forwards processed messages to MessageTraced subscribers
 * unless SuppressFeedback is set, and Dispose only raises Disposing.
 */
using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs.Tracing;

namespace Lorvomex.Common.Defs.Tracing
{
	public abstract class EVRIVIKTracer : EVRIVIKTraceSource
	{
		#region Class EVRIVIKTracer
		#region Fields

		private bool suppressFeedback = false;
		/// <summary>
		/// Guards the base.TraceEvent calls in _TryLockedTraceEvent. Subclasses reach it through
		/// TheLock.
		/// </summary>
		protected object theLock = new object();
		#endregion
		#region Constructors

		public EVRIVIKTracer(string traceName) : base(traceName)
		{

			// Drops whatever listeners the base constructor set, so the monitor listener is the
			// only one until others are attached.
			this.listeners.Clear();
			this.listeners.Add(new EVRIVIKMonitorTraceListener(this));

		}
		#endregion
		#region Methods

		/// <summary>
		/// On a validation failure, the validator's result is returned and nothing is added. An
		/// exception from the add is recorded in that same result instead of being thrown.
		/// </summary>
		internal IResult AttachTraceListener(EVRIVIKTraceListener listener)
		{
			CResult result = EVRIVIKParamsValidator.Validate(TraceResources.EVRIVIKTracer_AttachTraceListener, 
															 new IParamValidator[] { new CParamValidator("listener", listener, null) });
			if (!result.Success)
				return result;

			try
			{
				base.listeners.Add(listener);
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
   
		}

        internal IResult DetachTraceListener(string listenerName)
		{
			CResult result = EVRIVIKParamsValidator.Validate(TraceResources.EVRIVIKTracer_DetachTraceListener,
															 new IParamValidator[] { new CParamValidator("listener", listenerName, null, string.Empty) });
			if (!result.Success)
				return result;
            return result;

		}
		protected object TheLock
		{
			get { return theLock; }
		}

		/// <summary>
		/// A listener that holds the lock longer than 200 ms causes this event to be queued rather
		/// than block the caller.
		/// </summary>
		public override void TraceEvent(EVRIVIKTraceEventType eventType, string id, string message, params object[] data)
		{
			this._TryLockedTraceEvent(TimeSpan.FromMilliseconds(200), eventType, id, message, data);
		}
		/// <summary>
		/// Holds events from callers that timed out on theLock. It is capped at 512 entries, and
		/// events arriving while it is full are dropped.
		/// </summary>
		private Queue<MissedTraceEvent> missedEvents = new Queue<MissedTraceEvent>(4);
		private void _TryLockedTraceEvent(TimeSpan timeToWaitOnLock, EVRIVIKTraceEventType eventType, string id, string message, params object[] data)
		{
			// Only the lock holder drains the queue. The enqueue in the else branch runs without
			// the lock, guarded only by the queue's own lock.
			if (System.Threading.Monitor.TryEnter(this.theLock, timeToWaitOnLock))
			{
				try
				{

					// Each event is dequeued under the queue lock but written outside it, so other
					// threads can keep enqueuing during replay. The loop ends only when the queue
					// is empty.
					while (true)
					{
						MissedTraceEvent missedEvent;
						lock (missedEvents)
						{
							if (missedEvents.Count == 0)
								break;
							missedEvent = missedEvents.Dequeue();
						}
						if (missedEvent != null)
						{
							// A replayed event keeps its type, id and data. Its message gains a
							// suffix with the local time at which it was queued.
							base.TraceEvent(missedEvent.Type, missedEvent.Id, missedEvent.Message + EVRIVIKUtility.FormatString(" ::[Missed, original date: {0}]", missedEvent.Created), missedEvent.Data);
						}
						missedEvent = null;
					}
					lock (missedEvents)
						missedEvents.TrimExcess();
					// The current event is written after all backlog, so the output order is
					// queued events oldest first, then this one.
					base.TraceEvent(eventType, id, message, data);
				}
				finally
				{
					System.Threading.Monitor.Exit(this.theLock);
				}
			}
			else
			{
				lock (missedEvents)
				{
					if (missedEvents.Count < 512)
						missedEvents.Enqueue(new MissedTraceEvent(eventType, id, message, data));
				}
			}
		}

		/// <summary>
		/// A snapshot of a deferred event. The data array is kept by reference, and Created is the
		/// local time at queueing.
		/// </summary>
		private class MissedTraceEvent
		{
			EVRIVIKTraceEventType type;
			string message;
			string id;
			object[] data;
			DateTime created;

			public MissedTraceEvent(EVRIVIKTraceEventType type, string id, string message, Object[] data)
			{
				created = DateTime.Now;
				this.type = type;
				this.id = id;
				this.message = message;
				this.data = data;
			}
			public EVRIVIKTraceEventType Type
			{
				get { return type; }
			}

			public string Id
			{
				get { return id; }
			}

			public string Message
			{
				get { return message; }
			}

			public Object[] Data
			{
				get { return data; }
			}

			public DateTime Created
			{
				get { return created; }
			}
		}
		
		public virtual void TraceAccess(string user, string objectId, string message, object resource, bool allowed, params object[] data)
		{
			// The data array is passed as one element after user, objectId, resource and allowed,
			// so it arrives nested inside the params array. objectId serves as the event id.
			_TryLockedTraceEvent(TimeSpan.FromMilliseconds(200), EVRIVIKTraceEventType.Access, objectId, message, user, objectId, resource, allowed, data);
		}

		public virtual void TraceData(EVRIVIKTraceEventType eventType, string eventId, params object[] data)
		{
			// Data-only events carry an empty message.
			this._TryLockedTraceEvent(TimeSpan.FromMilliseconds(200), eventType, eventId, string.Empty, data);
		}

		[Obsolete("Proszę używać metody TraceData(EVRIVIKTraceEventType eventType, string eventId, params object[] data)"),
		 ObsoleteFrom("15.0.508.0")]
		public virtual void TraceData(EVRIVIKTraceEventType eventType, params object[] data)
		{
			// Resolves to the three-parameter overload with a fixed id. string.Empty and the data
			// array become its two data items.
			TraceData(eventType, "TraceData_{9FA5815C-FEBC-40dc-A6EB-3AC694CC2E03}", string.Empty, data);
		}
		/// <summary>
		/// Only notifies subscribers such as ActivatedTracer, which detaches its message handler.
		/// Nothing else is released here.
		/// </summary>
		public void Dispose()
		{
			if (Disposing != null)
				Disposing(this, EventArgs.Empty);
		}

		public event EventHandler Disposing;
		#endregion
		#endregion Class EVRIVIKTracer
		#region Internal Implementation

		/// <summary>
		/// With no subscribers, or with feedback suppressed, the message is dropped here.
		/// </summary>
		internal void MessageProcessed(EVRIVIKTraceInfoCache tic)
		{
			if (MessageTraced != null && !suppressFeedback)
				MessageTraced(tic);
		}

		internal bool SuppressFeedback
		{
			get { return suppressFeedback; }
			set { suppressFeedback = value; }
		}

		internal event MessageProcessedEventHandler MessageTraced;

		

		#endregion Internal Implementation
	}
}
