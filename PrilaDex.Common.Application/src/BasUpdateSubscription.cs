/*
 * Keeps table change subscriptions keyed by their tokens. Each published notice goes to every
 * subscription whose table equals the notice's table name, ignoring case, and whose filter is null
 * or passes it. One lock guards the dictionary and the buffer. Subscriber actions run outside that
 * lock on a copied list, so an action may subscribe or unsubscribe without disturbing the dispatch
 * loop. While buffering is on, Publish only stores notices; switching it off replays them in
 * arrival order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Prism.Events;
using PrilaDex.App.Interfaces.BasUpdate;

namespace PrilaDex.Common.Application
{
    /// <summary>
    /// The application's table change notices: each subscriber gets the notices of its table
    /// (names are not case-sensitive) that pass its change type or filter; while buffering is on,
    /// notices wait and are handed on when it is switched off.
    /// </summary>
    public class BasUpdateSubscription : IBasUpdateSubscription
    {
        private class Subscription
        {
            public string Table;
            public Predicate<BasUpdateInfoEx> Filter;
            public Action<BasUpdateInfoEx> Action;
        }

        private readonly object sync = new object();
        private readonly Dictionary<SubscriptionToken, Subscription> subscriptions = new Dictionary<SubscriptionToken, Subscription>();
        private readonly List<BasUpdateInfoEx> buffer = new List<BasUpdateInfoEx>();

        public bool Buffering { get; private set; }

        public SubscriptionToken Subscribe(Action<BasUpdateInfoEx> action, string table)
        {
            return Subscribe(action, table, null);
        }

        public SubscriptionToken Subscribe(Action<BasUpdateInfoEx> action, string table, OperationType change)
        {
            return Subscribe(action, table, info => info.Operation == change);
        }

        public SubscriptionToken Subscribe(Action<BasUpdateInfoEx> action, string table, Predicate<BasUpdateInfoEx> filter)
        {
            if (action == null)
                throw new ArgumentNullException(nameof(action));
            // The token's own unsubscribe callback removes this entry, so disposing the token has
            // the same effect as UnSubscribe(token).
            var token = new SubscriptionToken(t => UnSubscribe(t));
            lock (sync)
                subscriptions[token] = new Subscription { Table = table, Filter = filter, Action = action };
            return token;
        }

        public bool UnSubscribe(SubscriptionToken token)
        {
            // A null token yields false rather than throwing, and so does a token that was already
            // removed.
            lock (sync)
                return token != null && subscriptions.Remove(token);
        }

        public void UnSubscribe()
        {
            lock (sync)
                subscriptions.Clear();
        }

        public bool IsRegistered(string table)
        {
            lock (sync)
                return subscriptions.Values.Any(s => string.Equals(s.Table, table, StringComparison.OrdinalIgnoreCase));
        }

        public void Publish(BasUpdateInfoEx info)
        {
            if (info == null)
                throw new ArgumentNullException(nameof(info));
            Subscription[] receivers;
            lock (sync)
            {
                if (Buffering)
                {
                    buffer.Add(info);
                    return;
                }
                // Receivers are copied while locked, so a subscription removed after this point
                // still gets this notice.
                receivers = subscriptions.Values.Where(s => string.Equals(s.Table, info.TableName, StringComparison.OrdinalIgnoreCase)).ToArray();
            }
            foreach (var receiver in receivers)
                if (receiver.Filter == null || receiver.Filter(info))
                    receiver.Action(info);
        }

        public void Publish(BasUpdateInfo info, BasUpdateData data = null)
        {
            Publish(new BasUpdateInfoEx(info, data));
        }

        /// <summary>
        /// A change made here: a local notice of the record.
        /// </summary>
        public void Publish(string table, int recordId, OperationType operation)
        {
            Publish(new BasUpdateInfo { TableName = table, RecordId = recordId, Operation = operation, isLocalChange = true });
        }

        /// <summary>
        /// One local notice for each record.
        /// </summary>
        public void Publish(string table, IList<int> recordIds, OperationType operation)
        {
            foreach (int recordId in recordIds)
                Publish(table, recordId, operation);
        }

        public void NotificationBuffering(bool start)
        {
            BasUpdateInfoEx[] waiting;
            lock (sync)
            {
                // Switching buffering on twice keeps the notices already waiting. Switching it off
                // takes and clears the buffer under the lock, then republishes outside it,
                // matching each notice against the subscriptions of that moment. If a subscriber
                // switches buffering back on during the replay, the remaining notices are buffered
                // again.
                Buffering = start;
                if (start)
                    return;
                waiting = buffer.ToArray();
                buffer.Clear();
            }
            foreach (var info in waiting)
                Publish(info);
        }
    }
}
