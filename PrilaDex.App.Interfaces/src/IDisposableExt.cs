using System;

namespace PrilaDex.App.Interfaces
{
    /// <summary>
    /// Disposable object that tells whether it is being or has been disposed, and when.
    /// </summary>
    public interface IDisposableExt : IDisposable
    {
        /// <summary>
        /// True from the start of disposing.
        /// </summary>
        bool IsDisposing { get; }

        /// <summary>
        /// True once disposed.
        /// </summary>
        bool IsDisposed { get; }

        /// <summary>
        /// Raised when the object has been disposed.
        /// </summary>
        event EventHandler Disposed;
    }
}
