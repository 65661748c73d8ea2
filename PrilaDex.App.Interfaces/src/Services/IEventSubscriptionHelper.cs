/*
 * A disposable holder of typed Prism subscriptions. Subscribe returns no token, so removal goes
 * through the parameterless Unsubscribe. Handlers default to the publisher's thread.
 */
using Prism.Events;
using System;

namespace PrilaDex.App.Interfaces.Services
{
    public interface IEventSubscriptionHelper<T> : IDisposable
    {
        void Subscribe(Action<T> action, ThreadOption threadOption = ThreadOption.PublisherThread);
        void Subscribe(Action<T> action, Predicate<T> filter, ThreadOption threadOption = ThreadOption.PublisherThread);
        void Unsubscribe();
    }
}
