using System;
using System.Collections.Generic;
using Prism.Events;

namespace PrilaDex.App.Interfaces.BasUpdate
{
    /// <summary>
    /// Subscribes through a shared IBasUpdateSubscription and keeps the tokens of its own
    /// subscriptions, so UnSubscribe and Dispose remove only those. After Dispose every call does
    /// nothing.
    /// </summary>
    public class BasUpdateHelper : IBasUpdateHelper
    {
        private List<SubscriptionToken> tokens_ = new List<SubscriptionToken>();

        public BasUpdateHelper(IBasUpdateSubscription subscription)
        {
            Subscription = subscription;
        }

        public IBasUpdateSubscription Subscription { get; private set; }

        public void Subscribe(Action<BasUpdateInfoEx> action, string table)
        {
            if (Subscription != null)
                Register(Subscription.Subscribe(action, table));
        }

        public void Subscribe(Action<BasUpdateInfoEx> action, string table, OperationType change)
        {
            if (Subscription != null)
                Register(Subscription.Subscribe(action, table, change));
        }

        public void Subscribe(Action<BasUpdateInfoEx> action, string table, Predicate<BasUpdateInfoEx> filter)
        {
            if (Subscription != null)
                Register(Subscription.Subscribe(action, table, filter));
        }

        public void UnSubscribe()
        {
            if (Subscription == null || tokens_ == null)
                return;
            foreach (var token in tokens_)
                Subscription.UnSubscribe(token);
            tokens_.Clear();
        }

        public void Publish(BasUpdateInfoEx info)
        {
            Subscription?.Publish(info);
        }

        public void Publish(BasUpdateInfo info, BasUpdateData data = null)
        {
            Subscription?.Publish(info, data);
        }

        public void Publish(string table, int recordId, OperationType operation)
        {
            Subscription?.Publish(table, recordId, operation);
        }

        public void Publish(string table, IList<int> recordIds, OperationType operation)
        {
            Subscription?.Publish(table, recordIds, operation);
        }

        /// <summary>
        /// Only while the subscription buffers notices: a Reload notice for the table is queued
        /// with them, so the caller may drop the notice at hand and is told again once buffering
        /// ends. Returns false when nothing was postponed.
        /// </summary>
        public bool PostponeNotification(string table)
        {
            if (Subscription == null || !Subscription.Buffering)
                return false;

            Subscription.Publish(table, 0, OperationType.Reload);
            return true;
        }

        private void Register(SubscriptionToken token)
        {
            if (token != null)
                tokens_?.Add(token);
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
                UnSubscribe();

            tokens_ = null;
            Subscription = null;
            disposed = true;
        }

        #endregion
    }
}
