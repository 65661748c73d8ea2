// Stand-in for Prism: Prism.Events.EventBase, the subscriber list every event type shares.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Prism.Events
{
	public abstract class EventBase
	{
		private readonly List<IEventSubscription> _subscriptions = new List<IEventSubscription>();

		/// <summary>
		/// Set by the event aggregator; UIThread subscribers are posted to it.
		/// </summary>
		public SynchronizationContext SynchronizationContext { get; set; }

		internal SubscriptionToken AddSubscription<TPayload>(EventSubscription<TPayload> subscription)
		{
			subscription.SubscriptionToken = new SubscriptionToken(Unsubscribe);
			lock (_subscriptions)
			{
				_subscriptions.Add(subscription);
			}
			return subscription.SubscriptionToken;
		}

		/// <summary>
		/// Calls every live subscriber in subscription order. Subscribers whose target has been
		/// collected are removed first; the list is copied, so a subscriber may unsubscribe while
		/// it runs.
		/// </summary>
		internal void InternalPublish<TPayload>(TPayload payload)
		{
			var strategies = new List<Action<TPayload>>();
			lock (_subscriptions)
			{
				for (int i = _subscriptions.Count - 1; i >= 0; i--)
				{
					var subscription = _subscriptions[i] as EventSubscription<TPayload>;
					var strategy = subscription?.GetExecutionStrategy();
					if (strategy == null)
						_subscriptions.RemoveAt(i);
					else
						strategies.Insert(0, strategy);
				}
			}

			foreach (var strategy in strategies)
				strategy(payload);
		}

		public virtual void Unsubscribe(SubscriptionToken token)
		{
			lock (_subscriptions)
			{
				var subscription = _subscriptions.FirstOrDefault(s => Equals(s.SubscriptionToken, token));
				if (subscription != null)
					_subscriptions.Remove(subscription);
			}
		}
	}
}
