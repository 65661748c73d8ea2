/*
 * Routes publish and subscribe calls to up to three Prism event buses chosen by EventPubSubScope:
 * an inner bus on a private EventAggregator made for each root manager, an outer bus on the
 * aggregator passed to Create, and an optional owner bus made by ClaimOwnership. Clone makes a
 * manager that uses the same aggregators but tracks its own subscriptions, and records it in the
 * source so DisposeHierarchy can dispose the whole tree. Once a manager is disposed, publishing,
 * subscribing and unsubscribing do nothing and Clone returns null.
 */
using System;
using System.Collections.Generic;
using Prism.Events;

namespace PrilaDex.App.Interfaces.Services
{
    public class EventPubSubManager : IDisposable
    {
        private EventPubSubService inner_, owner_, outer_;

        /// <summary>
        /// Clones made from this manager, created lazily by Register and walked by
        /// DisposeHierarchy.
        /// </summary>
        private List<EventPubSubManager> cloned_ = null;

        #region Public

        public EventPubSubManager Clone()
        {
            if (disposed)
                return null;

            // Returns null for a disposed manager, so the result can be null.
            return new EventPubSubManager(this);
        }

        public static EventPubSubManager Create(IEventAggregator aggregator_)
        {
            return new EventPubSubManager(aggregator_);
        }

        public void ClaimOwnership()
        {
            // Throws InvalidOperationException whenever an owner bus exists, including one copied
            // from the source by Clone; clones made before the claim do not get the new bus.
            if (owner_ != null)
                throw new InvalidOperationException("Zagnieżdżone hierarchie nie są wspierane");
            owner_ = new EventPubSubService(new EventAggregator());
        }

        public void Publish<T>(T arg, EventPubSubScope scope = EventPubSubScope.Inner)
        {
            if (disposed)
                return;
            switch (scope)
            {
                case EventPubSubScope.Owner:
                    // With no owner bus the message is dropped silently.
                    owner_?.Publish<T>(arg);
                    break;
                case EventPubSubScope.Inner:
                    inner_.Publish<T>(arg);
                    break;
                case EventPubSubScope.Outer:
                    outer_.Publish<T>(arg);
                    break;
                // Undef publishes to both buses; a handler subscribed with Undef sits on both, so
                // it runs twice for such a message.
                case EventPubSubScope.Undef:
                    inner_.Publish<T>(arg);
                    outer_.Publish<T>(arg);
                    break;
                default:
                    return;
            }
        }

        public void Subscribe<T>(Action<T> action, EventPubSubScope scope = EventPubSubScope.Inner,
            ThreadOption threadOption = ThreadOption.PublisherThread,
            bool keepSubscriberReferenceAlive = false)
        {
            if (disposed)
                return;
            switch (scope)
            {
                case EventPubSubScope.Owner:
                    owner_?.Subscribe<T>(action, threadOption, keepSubscriberReferenceAlive);
                    break;
                case EventPubSubScope.Inner:
                    inner_.Subscribe<T>(action, threadOption, keepSubscriberReferenceAlive);
                    break;
                case EventPubSubScope.Outer:
                    outer_.Subscribe<T>(action, threadOption, keepSubscriberReferenceAlive);
                    break;
                case EventPubSubScope.Undef:
                    inner_.Subscribe<T>(action, threadOption, keepSubscriberReferenceAlive);
                    outer_.Subscribe<T>(action, threadOption, keepSubscriberReferenceAlive);
                    break;
                default:
                    return;
            }
        }

        public void Subscribe<T>(Action<T> action, Predicate<T> filter, EventPubSubScope scope = EventPubSubScope.Inner,
            ThreadOption threadOption = ThreadOption.PublisherThread,
            bool keepSubscriberReferenceAlive = false)
        {
            if (disposed)
                return;
            switch (scope)
            {
                case EventPubSubScope.Owner:
                    owner_?.Subscribe<T>(action, filter, threadOption, keepSubscriberReferenceAlive);
                    break;
                case EventPubSubScope.Inner:
                    inner_.Subscribe<T>(action, filter, threadOption, keepSubscriberReferenceAlive);
                    break;
                case EventPubSubScope.Outer:
                    outer_.Subscribe<T>(action, filter, threadOption, keepSubscriberReferenceAlive);
                    break;
                case EventPubSubScope.Undef:
                    inner_.Subscribe<T>(action, filter, threadOption, keepSubscriberReferenceAlive);
                    outer_.Subscribe<T>(action, filter, threadOption, keepSubscriberReferenceAlive);
                    break;
                default:
                    return;
            }
        }

        public void Unsubscribe()
        {
            if (disposed)
                return;
            // Removes only the handlers this manager registered; clones and other users of the
            // same aggregators keep theirs.
            owner_?.Unsubscribe();
            inner_.Unsubscribe();
            outer_.Unsubscribe();
        }

        #endregion

        #region Hierarchy maintenance

        private EventPubSubManager(IEventAggregator aggregator_)
        {
            // A fresh aggregator per root manager keeps inner messages among this manager and its
            // clones.
            inner_ = new EventPubSubService(new EventAggregator());
            outer_ = new EventPubSubService(aggregator_);
        }

        private EventPubSubManager(EventPubSubManager src)
        {
            if (src.disposed)
                return;
            // Each service clone shares the source's aggregator but starts with an empty
            // subscription list.
            owner_ = src.owner_?.Clone();
            inner_ = src.inner_.Clone();
            outer_ = src.outer_.Clone();
            // Registering makes this clone reachable from the source's DisposeHierarchy.
            src.Register(this);
        }

        private void Register(EventPubSubManager cloned)
        {
            if (cloned_ == null)
                cloned_ = new List<EventPubSubManager>();
            cloned_.Add(cloned);
        }

        public void DisposeHierarchy()
        {
            if (disposed)
                return;
            if (cloned_ != null)
            {
                // The list is detached before the loop and cleared after it, so this manager keeps
                // no references to its clones.
                var clones = cloned_;
                cloned_ = null;
                foreach (EventPubSubManager instance in clones)
                    instance.DisposeHierarchy();
                clones.Clear();
            }

            Dispose();
        }

        #endregion

        #region IDisposable Support

        private bool disposed = false;

        /// <summary>
        /// Whether the manager is disposed (it then publishes and subscribes nothing).
        /// </summary>
        public bool IsDisposed => disposed;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// EventPubSubService.Dispose only drops its tokens. Each bus is therefore unsubscribed first,
        /// which takes this manager's handlers off the shared aggregators.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;
            if (disposing)
            {
                owner_?.Unsubscribe();
                owner_?.Dispose();
                inner_.Unsubscribe();
                inner_.Dispose();
                outer_.Unsubscribe();
                outer_.Dispose();
            }
            // Dropping the services leaves the aggregators themselves untouched, so clones that
            // share them keep working.
            owner_ = null;
            inner_ = null;
            outer_ = null;
            disposed = true;
        }

        #endregion
    }
}
