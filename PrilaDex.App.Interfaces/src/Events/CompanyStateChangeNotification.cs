/*
 * Wraps an EventSubscriptionHelper for CompanyStateChange so callers can add handlers, optionally
 * filtered, and remove all of them at once through Unsubscribe or Dispose.
 */
using System;
using Prism.Events;
using PrilaDex.App.Interfaces.Services;

namespace PrilaDex.App.Interfaces.Events
{
    public class CompanyStateChangeNotification : IDisposable
    {
        private EventSubscriptionHelper<CompanyStateChange> service_;

        public CompanyStateChangeNotification(IEventAggregator aggregator)
        {
            service_ = new EventSubscriptionHelper<CompanyStateChange>(aggregator);
        }

        public void Subscribe(Action<CompanyStateChange> action, ThreadOption threadOption = ThreadOption.PublisherThread)
        {
            // After Dispose the helper reference is null, so later Subscribe and Unsubscribe calls
            // are silently ignored.
            service_?.Subscribe(action, threadOption);
        }

        public void Subscribe(Action<CompanyStateChange> action, Predicate<CompanyStateChange> filter, ThreadOption threadOption = ThreadOption.PublisherThread)
        {
            service_?.Subscribe(action, filter, threadOption);
        }

        public void Unsubscribe()
        {
            service_?.Unsubscribe();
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
                // The helper's Dispose unsubscribes each token it still holds; a second Dispose
                // returns early above.
                service_.Dispose();
            }

            // Cleared even when disposing is false, which also turns the null-conditional calls
            // above into no-ops.
            service_ = null;

            disposed = true;
        }

        #endregion

    }
}
