/*
 * Typed publish-subscribe over Prism events. Subscriptions, optionally filtered by a predicate,
 * run on the publisher's thread unless another ThreadOption is passed, and they return tokens for
 * Unsubscribe.
 */
using Prism.Events;
using System;

namespace PrilaDex.App.Interfaces.Services
{
    public interface IEventPubSubSimpleService<T>
    {
        void Publish(T arg);
        SubscriptionToken Subscribe(Action<T> action, ThreadOption threadOption = ThreadOption.PublisherThread);
        SubscriptionToken Subscribe(Action<T> action, Predicate<T> filter, ThreadOption threadOption = ThreadOption.PublisherThread);
        void Unsubscribe(SubscriptionToken token);
    }
}
