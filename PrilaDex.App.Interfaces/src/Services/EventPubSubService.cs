/*
 * Wraps one Prism IEventAggregator and records each subscription it makes, together with the
 * PubSubEvent<T> it came from, so Unsubscribe removes only handlers added through this instance.
 * Clone gives a second recorder over the same aggregator. Dispose forgets the records and the
 * aggregator, after which publishing and subscribing do nothing.
 */
using System;
using System.Collections.Generic;
using Prism.Events;

namespace PrilaDex.App.Interfaces.Services
{
   public class EventPubSubService : IDisposable
    {
        #region Publish/Subscribe

        IEventAggregator aggregator_;

        List<Subscription> subscriptions_;

        public EventPubSubService(IEventAggregator aggregator)
        {
            aggregator_ = aggregator;
        }
        
        /// <summary>
        /// The clone starts with no subscriptions, and Unsubscribe on either instance leaves the
        /// other's handlers in place.
        /// </summary>
        public EventPubSubService Clone()
        {
            return new EventPubSubService(aggregator_);
        }

        public void Publish<T>(T arg)
        {
            if (null != aggregator_)
            {
                // GetEvent returns the aggregator's single PubSubEvent<T> for T, so publishers and
                // subscribers meet by message type alone.
                var _event = aggregator_.GetEvent<PubSubEvent<T>>();
                _event.Publish(arg);
            }
        }

        public void Subscribe<T>(Action<T> action,
            ThreadOption threadOption = ThreadOption.PublisherThread,
            bool keepSubscriberReferenceAlive = false)
        {
            if (null != aggregator_)
            {
                var _event = aggregator_.GetEvent<PubSubEvent<T>>();
                // With keepSubscriberReferenceAlive false, Prism holds the handler weakly, so it
                // stops firing once its target is collected; PublisherThread runs it synchronously
                // on the publishing thread.
                var token = _event.Subscribe(action, threadOption, keepSubscriberReferenceAlive);
                Register(token, _event);
            }
        }

        public void Subscribe<T>(Action<T> action, Predicate<T> filter,
            ThreadOption threadOption = ThreadOption.PublisherThread,
            bool keepSubscriberReferenceAlive = false)
        {
            if (null != aggregator_)
            {
                var _event = aggregator_.GetEvent<PubSubEvent<T>>();
                // The filter goes last in Prism's Subscribe, and the handler runs only for
                // messages it accepts.
                var token = _event.Subscribe(action, threadOption, keepSubscriberReferenceAlive, filter);
                Register(token, _event);
            }
        }

        public void Unsubscribe()
        {
            if (subscriptions_ != null && 0 < subscriptions_.Count)
            {
                foreach (var subscr in subscriptions_)
                    subscr.Unsubscribe();
                // Cleared after the loop, so a second call finds no records.
                subscriptions_.Clear();
            }
        }

        #endregion

        #region Private

        void Register(SubscriptionToken token, EventBase eventBase)
        {
            if (token != null && eventBase != null)
            {
                if (subscriptions_ == null)
                    subscriptions_ = new List<Subscription>();
                subscriptions_.Add(new Subscription(token, eventBase));
            }
        }

        private class Subscription : IDisposable
        {
            private SubscriptionToken Token { get; set; }

            private EventBase Event { get; set; }

            public Subscription(SubscriptionToken t, EventBase e)
            {
                Token = t;
                Event = e;
            }

            public void Unsubscribe()
            {
                // The fields are nulled after the first call, so repeating Unsubscribe cannot
                // remove the token twice.
                if (Event != null && Token != null)
                {
                    Event.Unsubscribe(Token);
                    Event = null;
                    Token = null;
                }
            }

            public void Dispose()
            {
                // Only forgets the token; the handler stays on the event.
                Event = null;
                Token = null;
            }
        }

        #endregion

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
                // Disposing without a prior Unsubscribe leaves the handlers on the aggregator
                // while the records that could remove them are lost.
                if (subscriptions_ != null && 0 < subscriptions_.Count)
                {
                    foreach (var subscr in subscriptions_)
                        subscr.Dispose();
                    subscriptions_.Clear();
                }
            }

            aggregator_ = null;
            subscriptions_ = null;

            disposed = true;
        }

        #endregion
    }
}
