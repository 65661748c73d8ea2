using System;

namespace PrilaDex.Common.Interfaces.DynamicDialogs
{
    /// <summary>
    /// Klasa argumentów zmiany paska postępu
    /// </summary>
    public class ProgressChangeRequestedEventArgs : EventArgs
    {
        /// <summary>
        /// Czy zastosować ciągły tryb paska postępu
        /// </summary>
        public bool IndeterminateRequested { get; }

        /// <summary>
        /// Zażądana wartość paska postępu
        /// </summary>
        public int ValueRequested { get; }

        /// <summary>
        /// Asks for a set value with the continuous mode turned off.
        /// </summary>
        public ProgressChangeRequestedEventArgs(int valueRequested) : this(valueRequested, false) { }

        /// <summary>
        /// Asks for the continuous mode; ValueRequested is then always 0.
        /// </summary>
        public ProgressChangeRequestedEventArgs(bool indeterminateRequested) : this(0, indeterminateRequested) { }

        /// <summary>
        /// Private, so a caller can ask for a value or for the continuous mode, but not both.
        /// </summary>
        private ProgressChangeRequestedEventArgs(int valueRequested, bool indeterminateRequested)
        {
            ValueRequested = valueRequested;
            IndeterminateRequested = indeterminateRequested;
        }
    }
}
