/*
 * Keeps a context element's subscribers in a dictionary keyed by a hash of the handler's method,
 * its target and the owner's name, changing it only under the instance lock and raising
 * SubscribersChanged after each add, remove or clear. GetSubscribers returns a copied array,
 * optionally ordered by SubscribersByPriorityComparer.
 */
using System;
using System.Collections.Generic;

namespace Lorvomex.Common.Defs
{
    internal class SubscribersByPriorityComparer : IComparer<Subscriber>
    {
        #region IComparer<Subscriber> Members

        /// <summary>
        /// Orders by ascending Priority, then ascending Lifetime; equal on both gives 0, and
        /// List.Sort does not keep their order.
        /// </summary>
        public int Compare(Subscriber x, Subscriber y)
        {
            if (x.Priority > y.Priority)
                return 1;
            if (x.Priority < y.Priority)
                return -1;
            if (x.Lifetime > y.Lifetime)
                return 1;
            if (x.Lifetime < y.Lifetime)
                return -1;
            return 0;
        }

        #endregion
    }

    internal class ContextElementSubscribers : System.Collections.IEnumerable
    {
        /// <summary>
        /// Keyed by the hash from GetClientKey, so NoSorting returns subscribers in key order, not
        /// in the order they were added.
        /// </summary>
        SortedDictionary<int, Subscriber> subscribers = new SortedDictionary<int, Subscriber>();
        IContextElement ownerCE;
        #region Subscribers Events
        public event SubscribersChangedDelegate SubscribersChanged;

        protected virtual void OnSubscribersChanged(SubscribersChangeType changeType)
        {
            if (this.SubscribersChanged != null)
            {
                this.SubscribersChanged(this, changeType);
            }
        }
        #endregion

        public ContextElementSubscribers(IContextElement owner)
        {
            this.ownerCE = owner;
        }

        public int Count { get { lock (this) return this.subscribers.Count; } }

        public Subscriber this[ContextChangedEvHandler handler]
        {
            get
            {
                lock (this)
                {
                    Subscriber client;
                    if(this.subscribers.TryGetValue(GetClientKey(handler), out client))
                        return client;
                    return null;
                }
            }
        }

        private int GetClientKey(ContextChangedEvHandler handler)
        {
            lock (this)
            {
                // A static handler has no target, so only its method and the owner's name go into
                // the key.
                if (handler.Target != null)
                    return handler.Method.GetHashCode() ^ handler.Target.GetHashCode() ^ ownerCE.Owner.Name.GetHashCode();
                return handler.Method.GetHashCode() ^ ownerCE.Owner.Name.GetHashCode();
            }
        }

        public void AddSubscriber(Subscriber client)
        {
            lock (this)
            {
                int key = GetClientKey(client.ClientHandler);
                // A subscriber whose key is already present is ignored and no event is raised, so
                // two handlers with the same hash count as one.
                if (!this.subscribers.ContainsKey(key))
                {
                    this.subscribers.Add(key, client);
                    OnSubscribersChanged(SubscribersChangeType.Added);
                }
            }
        }

        public void Remove(ContextChangedEvHandler handler)
        {
            lock (this)
            {
                int key = GetClientKey(handler);
                if (this.subscribers.ContainsKey(key))
                {
                    this.subscribers.Remove(key);
                    OnSubscribersChanged(SubscribersChangeType.Removed);
                }
            }
        }

        #region IEnumerable Members

        public Subscriber[] GetSubscribers(SubscribersSortingMode sortMode)
        {
            lock (this)
            {
                List<Subscriber> subscribersList = new List<Subscriber>(this.subscribers.Values);
                switch (sortMode)
                {
                    case SubscribersSortingMode.NoSorting:
                        break;
                    case SubscribersSortingMode.ByPriority:
                        subscribersList.Sort(new SubscribersByPriorityComparer());
                        break;
                    default:
                        throw new ContextException("Not implemented 'SubscribersSortingMode' value.");
                }
                return subscribersList.ToArray();
            }
        }

        /// <summary>
        /// Yields key/value pairs, not Subscriber objects, and enumerates the live dictionary
        /// without taking the lock.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return this.subscribers.GetEnumerator();
        }

        #endregion

        internal void Clear()
        {
            lock (this)
            {
                foreach (KeyValuePair<int,Subscriber> p in subscribers)
                {
                    if (p.Value != null)
                    {
                        p.Value.Dispose();
                    }
                }
                this.subscribers.Clear();
                // Raised once for the whole clear, even when there were no subscribers.
                OnSubscribersChanged(SubscribersChangeType.Removed);
            }
        }
    }
}
