using System;
using PrilaDex.OnlineLicencing.Interfaces.Events;

namespace PrilaDex.OnlineLicencing.Interfaces.UI
{
    /// <summary>
    /// Kontrolka rejestracji licencji.
    /// </summary>
    public interface IRegistrationControl
    {
        /// <summary>
        /// Czy ukryć opcje licencji zewnętrznej.
        /// </summary>
        bool HideExternalLicenceOptions { get; set; }

        /// <summary>
        /// Czy pokazać TargetId.
        /// </summary>
        bool ShowTargetID { get; set; }

        /// <summary>
        /// Zgłaszane po zakończeniu rejestracji.
        /// </summary>
        event EventHandler<ActionCompletedEventArgs> RegistrationCompleted;
    }
}
