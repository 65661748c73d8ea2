using System;

namespace PrilaDex.App.Interfaces
{
    /// <summary>
    /// An object that tracks whether it was changed since it was last saved.
    /// </summary>
    public interface IDirtyChecking
    {
        bool IsDirty { get; set; }

        /// <summary>
        /// Raised with the sender and the new value when IsDirty changes.
        /// </summary>
        event Action<object, bool> IsDirtyChanged;
    }
}
