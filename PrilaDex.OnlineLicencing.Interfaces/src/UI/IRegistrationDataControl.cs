using System;
using PrilaDex.OnlineLicencing.Interfaces.Events;

namespace PrilaDex.OnlineLicencing.Interfaces.UI
{
    /// <summary>
    /// Kontrolka danych rejestracji.
    /// </summary>
    public interface IRegistrationDataControl
    {
        /// <summary>
        /// Zgłaszane po zakończeniu kroku danych rejestracji.
        /// </summary>
        event EventHandler<ActionCompletedEventArgs> RegistrationDataCompleted;
    }
}
