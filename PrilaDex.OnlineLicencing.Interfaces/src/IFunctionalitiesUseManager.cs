using System;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.Interfaces.Events;

namespace PrilaDex.OnlineLicencing.Interfaces
{
    /// <summary>
    /// Zarządca użycia funkcjonalności modułów (z limitami jednoczesnych użytkowników).
    /// </summary>
    public interface IFunctionalitiesUseManager
    {
        /// <summary>
        /// Zgłaszane dla używanych funkcjonalności, których termin ważności wkrótce minie.
        /// </summary>
        event EventHandler<FunctionalitiesUseEventArgs> FunctionalitiesUseExpiringSoon;

        /// <summary>
        /// Zgłaszane po zmianie stanu użycia funkcjonalności.
        /// </summary>
        event EventHandler<FunctionalitiesUseEventArgs> FunctionalitiesUseStateChanged;

        /// <summary>
        /// Zwraca stan użycia funkcjonalności modułu.
        /// </summary>
        FunctionalityUseState GetFunctionalityUseState(string moduleCode, string functionalityCode);

        /// <summary>
        /// Zwraca opis stanu użycia funkcjonalności modułu.
        /// </summary>
        string GetModuleFunctionalityUseStatusMessage(string moduleCode, string functionalityCode);

        /// <summary>
        /// Czy funkcjonalność modułu jest używana.
        /// </summary>
        bool IsModuleFunctionalityInUse(string moduleCode, string functionalityCode);

        /// <summary>
        /// Czy użycie funkcjonalności modułu zostało zarejestrowane.
        /// </summary>
        bool IsModuleFunctionalityRegistered(string moduleCode, string functionalityCode);

        /// <summary>
        /// Rejestruje użycie funkcjonalności modułu.
        /// </summary>
        void RegisterModuleFunctionalityUse(string moduleCode, string functionalityCode);

        /// <summary>
        /// Wyrejestrowuje użycie funkcjonalności modułu.
        /// </summary>
        void UnregisterModuleFunctionalityUse(string moduleCode, string functionalityCode);

        /// <summary>
        /// Używa funkcjonalności modułu (rejestruje ją, jeśli nie była zarejestrowana).
        /// </summary>
        void UseModuleFunctionality(string moduleCode, string functionalityCode);
    }
}
