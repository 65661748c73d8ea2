// Stand-in for Prism: Prism.Events.PubSubEvent<TPayload>, an event that carries one payload type from
// publishers to subscribers.
using System;

namespace Prism.Events
{
	public class PubSubEvent<TPayload> : EventBase
	{
		public SubscriptionToken Subscribe(Action<TPayload> action)
		{
			return Subscribe(action, ThreadOption.PublisherThread);
		}

		public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption)
		{
			return Subscribe(action, threadOption, false);
		}

		public SubscriptionToken Subscribe(Action<TPayload> action, bool keepSubscriberReferenceAlive)
		{
			return Subscribe(action, ThreadOption.PublisherThread, keepSubscriberReferenceAlive);
		}

		public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive)
		{
			return Subscribe(action, threadOption, keepSubscriberReferenceAlive, null);
		}

		/// <summary>
		/// Unless keepSubscriberReferenceAlive is set, the action and the filter are held weakly,
		/// so the subscription ends when the subscriber is collected. The action runs only for
		/// payloads the filter accepts.
		/// </summary>
		public virtual SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive, Predicate<TPayload> filter)
		{
			var actionReference = new DelegateReference(action, keepSubscriberReferenceAlive);
			var filterReference = filter != null
				? new DelegateReference(filter, keepSubscriberReferenceAlive)
				: new DelegateReference(new Predicate<TPayload>(_ => true), true);

			if (threadOption == ThreadOption.UIThread && SynchronizationContext == null)
				throw new InvalidOperationException("To use the UIThread option for subscribing, the EventAggregator must be constructed on the UI thread.");

			return AddSubscription(new EventSubscription<TPayload>(actionReference, filterReference, threadOption, SynchronizationContext));
		}

		public virtual void Publish(TPayload payload)
		{
			InternalPublish(payload);
		}
	}
}
