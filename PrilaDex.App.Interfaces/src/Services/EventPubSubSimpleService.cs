/*
 * Lets callers publish and subscribe to values of T without declaring an event class. Each call
 * fetches the aggregator's PubSubEvent<T>, which Prism keeps one of per event type. As a result,
 * all services sharing an aggregator and T share subscribers.
 */
using System;

using Prism.Events;

namespace PrilaDex.App.Interfaces.Services
{
    public class EventPubSubSimpleService<T> : IEventPubSubSimpleService<T>
    {
        private IEventAggregator aggregator_;
        public EventPubSubSimpleService(IEventAggregator aggregator)
        {
            aggregator_ = aggregator;
        }

        private PubSubEvent<T> Event => aggregator_.GetEvent<PubSubEvent<T>>();

        public void Publish(T arg)
        {
            Event.Publish(arg);
        }

        public SubscriptionToken Subscribe(Action<T> action, ThreadOption threadOption = ThreadOption.PublisherThread)
        {
            // keepSubscriberReferenceAlive is true, so the handler is held strongly until
            // Unsubscribe is called with its token.
            return Event.Subscribe(action, threadOption, true);
        }

        public SubscriptionToken Subscribe(Action<T> action, Predicate<T> filter, ThreadOption threadOption = ThreadOption.PublisherThread)
        {
            return Event.Subscribe(action, threadOption, true, filter);
        }

        public void Unsubscribe(SubscriptionToken token)
        {
            Event.Unsubscribe(token);
        }
    }
}
