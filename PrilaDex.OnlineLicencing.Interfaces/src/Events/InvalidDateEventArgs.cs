using System;

namespace PrilaDex.OnlineLicencing.Interfaces.Events
{
    /// <summary>
    /// Event arguments used for checking date values based on device internal clock
    /// </summary>
    public class InvalidDateEventArgs : EventArgs
    {
        /// <summary>
        /// Konstruktor argumentów
        /// </summary>
        /// <param name="errorCode">Kod błędu.</param>
        /// <param name="details">Szczegó³y wyj¹tku.</param>
        public InvalidDateEventArgs(string errorCode, string details)
        {
            // Both values are stored as given, and either may be null.
            this.Details = details;
            this.ErrorCode = errorCode;
        }

        /// <summary>
        /// Szczegó³y wyj¹tku gdy nie uda³o siê uzyskaæ daty z serwera licencyjnego i sprawdzenia daty niezale¿nie od czasu systemowego.
        /// </summary>
        public string Details
        {
            get;
        }

        /// <summary>
        /// Get-only, so no handler can change the error code seen by handlers that run after it.
        /// </summary>
        public string ErrorCode { get; }
    }
}
