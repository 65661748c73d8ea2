using System;

namespace PrilaDex.OnlineLicencing.Interfaces
{
    /// <summary>
    /// Dostawca stanu zalogowania użytkownika.
    /// </summary>
    public interface IUserStateProvider
    {
        /// <summary>
        /// Zgłaszane po utworzeniu bieżącego użytkownika.
        /// </summary>
        event EventHandler CurrentUserCreated;

        /// <summary>
        /// Zgłaszane przed zwolnieniem bieżącego użytkownika.
        /// </summary>
        event EventHandler CurrentUserDisposing;

        /// <summary>
        /// Zgłaszane po zalogowaniu użytkownika.
        /// </summary>
        event EventHandler<EventArgs> UserLoggedOn;

        /// <summary>
        /// Zgłaszane po wylogowaniu użytkownika.
        /// </summary>
        event EventHandler<EventArgs> UserLoggedOff;

        /// <summary>
        /// Identyfikator bieżącego użytkownika (większy od 0, gdy użytkownik jest zalogowany).
        /// </summary>
        int CurrentUserId { get; }
    }
}
