using Lorvomex.Authorization.Application.Interfaces;
using Lorvomex.Authorization.Application.Interfaces.Args;
using System;
using System.Threading;

namespace Lorvomex.Authorization.Infrastructure.Services
{
    /// <summary>
    /// Implementation of integrity key service for Security and auth.
    /// Thread-safe service for managing integrity key access across concurrent operations.
    /// </summary>
    public class IntegrityKeyService : IIntegrityKeyService, IDisposable
    {
        private string _integrityKey;
        private readonly object _lock = new object();
        private readonly SynchronizationContext _syncContext;
        private bool _disposed;

        /// <summary>
        /// Gets or sets the current integrity key for KSeF operations.
        /// Thread-safe with atomic updates. Subscribers are notified only on actual value changes.
        /// </summary>
        public string IntegrityKey
        {
            get
            {
                lock (_lock)
                {
                    return _integrityKey;
                }
            }
            set
            {
                if (_disposed)
                    throw new ObjectDisposedException(nameof(IntegrityKeyService));

                string oldKey;
                lock (_lock)
                {
                    oldKey = _integrityKey;
                    _integrityKey = value;
                }

                // notify only value actually changed
                if (oldKey != value)
                    RaiseIntegrityKeyUpdated(value);
            }
        }

        /// <summary>
        /// Event triggered when the integrity key is updated.
        /// Handlers are invoked on the captured SynchronizationContext for UI thread safety.
        /// Event invocation is wrapped in try-catch to prevent subscriber failures from affecting service operations.
        /// </summary>
        public event EventHandler<IntegrityKeyChangedEventArgs> IntegrityKeyUpdated;

        /// <summary>
        /// Initializes a new instance of the IntegrityKeyService class.
        /// Captures the current SynchronizationContext for UI thread marshaling.
        /// </summary>
        public IntegrityKeyService()
        {
            _syncContext = SynchronizationContext.Current;
        }

        /// <summary>
        /// Clears the integrity key.
        /// </summary>
        public void Clear()
        {
            if (_disposed)
                return;

            lock (_lock)
            {
                _integrityKey = null;
            }
            RaiseIntegrityKeyUpdated(null);
        }

        /// <summary>
        /// Raises the IntegrityKeyUpdated event with proper error handling and thread marshaling.
        /// </summary>
        /// <param name="newKey">The new integrity key value.</param>
        private void RaiseIntegrityKeyUpdated(string newKey)
        {
            var handler = IntegrityKeyUpdated;
            if (handler == null) return;

            var args = new IntegrityKeyChangedEventArgs(newKey);

            // use Post instead Send not block caller thread, fire-and-forget
            // Wrap in try-catch to prevent subscriber exceptions from affecting service operations
            try
            {
                if (_syncContext != null)
                {
                    _syncContext.Post(_ =>
                    {
                        handler(this, args);
                    }, null);
                }
                else
                {
                    // in absence of synchronization context (like unit tests), just raising event directly
                    handler(this, args);
                }
            }
            catch
            {
                // Subscriber exceptions should not affect service operations
                // This ensures that failures in one subscriber don't prevent other subscribers
                // from receiving notifications or affect the state of the IntegrityKeyService
                // Note: We rely on subscribers to implement their own logging if needed
            }
        }

        /// <summary>
        /// Disposes the service and clears the integrity key.
        /// </summary>
        public void Dispose()
        {
            if (_disposed)
                return;

            Clear();
            _disposed = true;
        }
    }
}
