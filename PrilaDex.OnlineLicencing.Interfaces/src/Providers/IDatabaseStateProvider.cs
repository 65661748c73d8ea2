using System;

namespace PrilaDex.OnlineLicencing.Interfaces.Providers
{
    /// <summary>
    /// Dostawca stanu bazy danych firmy.
    /// </summary>
    public interface IDatabaseStateProvider
    {
        /// <summary>
        /// Zgłaszane po zamknięciu bazy danych.
        /// </summary>
        event EventHandler DatabaseClosed;

        /// <summary>
        /// Zgłaszane po otwarciu bazy danych.
        /// </summary>
        event EventHandler DatabaseOpened;

        /// <summary>
        /// Czy baza danych jest otwarta.
        /// </summary>
        bool IsDatabaseOpened { get; }

        /// <summary>
        /// Czy trwa przetwarzanie bazy danych.
        /// </summary>
        bool DatabaseProcessing { get; }
    }
}
