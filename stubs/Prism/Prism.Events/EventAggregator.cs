// Stand-in for Prism: Prism.Events.EventAggregator, which hands out one event instance per event type.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Prism.Events
{
	public class EventAggregator : IEventAggregator
	{
		private readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();

		/// <summary>
		/// The context of the thread that creates the aggregator (the UI thread in the
		/// application); UIThread subscribers are called through it.
		/// </summary>
		private readonly SynchronizationContext _synchronizationContext = SynchronizationContext.Current;

		public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
		{
			lock (_events)
			{
				if (!_events.TryGetValue(typeof(TEventType), out EventBase existing))
				{
					var newEvent = new TEventType();
					newEvent.SynchronizationContext = _synchronizationContext;
					_events[typeof(TEventType)] = newEvent;
					return newEvent;
				}

				return (TEventType)existing;
			}
		}
	}
}
