/*
 * Keeps the tokens from subscriptions made through an IEventPubSubSimpleService<T>, either built
 * from an aggregator or supplied by the caller, so all of them can be removed together by
 * Unsubscribe or Dispose.
 */
using System;
using Prism.Events;
using System.Collections.Generic;

namespace PrilaDex.App.Interfaces.Services
{
    public class EventSubscriptionHelper<T> : IEventSubscriptionHelper<T>, IDisposable
    {
        private IEventPubSubSimpleService<T> subscription_;
        private List<SubscriptionToken> tokens_;

        public EventSubscriptionHelper(IEventAggregator aggregator)
        {
            subscription_ = new EventPubSubSimpleService<T>(aggregator);
            tokens_ = new List<SubscriptionToken>();
        }

        public EventSubscriptionHelper(IEventPubSubSimpleService<T> subscription)
        {
            subscription_ = subscription;
            tokens_ = new List<SubscriptionToken>();
        }

        public void Subscribe(Action<T> action, ThreadOption threadOption = ThreadOption.PublisherThread)
        {
            if (subscription_ != null)
            {
                var token = subscription_.Subscribe(action, threadOption);
                RegisterToken(token);
            }
        }

        public void Subscribe(Action<T> action, Predicate<T> filter, ThreadOption threadOption = ThreadOption.PublisherThread)
        {

            if (subscription_ != null)
            {
                var token = subscription_.Subscribe(action, filter, threadOption);
                RegisterToken(token);
            }
        }

        public void Unsubscribe()
        {
            // Checking subscription_ first keeps tokens_, which Dispose sets to null, from being
            // read after disposal.
            if (subscription_ != null && 0 < tokens_.Count)
            {
                foreach (var token in tokens_)
                    subscription_.Unsubscribe(token);
                // Clearing after the loop means each token is passed to the service once.
                tokens_.Clear();
            }
        }

        private void RegisterToken(SubscriptionToken token)
        {
            // A null token is skipped rather than kept for a later Unsubscribe.
            if (token != null)
                tokens_.Add(token);
        }

        #region IDisposable Support

        private bool disposed = false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
                // Disposal unsubscribes first, so handlers do not outlive the helper; afterwards
                // Subscribe is ignored because the service is null.
                Unsubscribe();
            }

            subscription_ = null;
            tokens_ = null;

            disposed = true;
        }

        #endregion
    }
}
