using System;
using System.Collections.Generic;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.Interfaces.Enums;
using PrilaDex.OnlineLicencing.Interfaces.Events;

namespace PrilaDex.OnlineLicencing.Interfaces
{
    /// <summary>
    /// Zarządca licencji: pobiera, sprawdza i odświeża licencję oraz wysyła rejestrację.
    /// </summary>
    public interface ILicencingManager
    {
        /// <summary>
        /// Zgłaszane po zmianie licencji (nowa ważna licencja albo jej utrata).
        /// </summary>
        event EventHandler<LicenceChangedEventArgs> LicenceChanged;

        /// <summary>
        /// Zgłaszane, gdy w danych licencyjnych brak licencji dla wymaganych modułów.
        /// </summary>
        event EventHandler<MissingModuleLicenceEventArgs> ModuleLicenceMissing;

        /// <summary>
        /// Zgłaszane, gdy brak danych rejestracji.
        /// </summary>
        event EventHandler RegistrationDataMissing;

        /// <summary>
        /// Dane ostatniej rejestracji.
        /// </summary>
        RegistrationData CurrentRegistrationData { get; }

        /// <summary>
        /// Błędy walidacji bieżącej licencji.
        /// </summary>
        IEnumerable<ValidationError> LicenceValidationResult { get; }

        /// <summary>
        /// Tymczasowe dane rejestracji (do wysłania na serwer).
        /// </summary>
        RegistrationData TempRegistrationData { get; set; }

        /// <summary>
        /// Pobiera dostępne licencje.
        /// </summary>
        Licence[] GetAvailableLicences();

        /// <summary>
        /// Pobiera dostępne licencje z podanego źródła.
        /// </summary>
        Licence[] GetAvailableLicences(LicenceSource licenceSource);

        /// <summary>
        /// Pobiera dostępne licencje z podanego źródła, z walidacją każdej licencji albo bez niej.
        /// </summary>
        Licence[] GetAvailableLicences(LicenceSource licenceSource, bool validate);

        /// <summary>
        /// Zwraca wyliczoną datę ważności funkcjonalności licencji modułu.
        /// </summary>
        DateTime? GetCalculatedLicenceFunctionalityValidToDate(string moduleCode, string funcName);

        /// <summary>
        /// Zwraca wyliczoną datę ważności funkcjonalności licencji.
        /// </summary>
        DateTime? GetCalculatedLicenceFunctionalityValidToDate(Licence lic, string funcName);

        /// <summary>
        /// Pobiera dane licencyjne z podanego źródła.
        /// </summary>
        LicenceData GetLicenceData(LicenceSource licenceSource);

        /// <summary>
        /// Pobiera licencję na dany moduł.
        /// </summary>
        Licence GetModuleLicence(string moduleCode);

        /// <summary>
        /// Pobiera licencję na dany moduł, z walidacją albo bez niej.
        /// </summary>
        Licence GetModuleLicence(string moduleCode, bool validate);

        /// <summary>
        /// Zwraca błędy walidacji licencji wymaganych modułów. Kluczem jest kod modułu.
        /// </summary>
        Dictionary<string, List<ValidationError>> GetValidationErrorsForRequiredModuleLicences();

        /// <summary>
        /// Czy wysyłanie rejestracji jest dozwolone.
        /// </summary>
        bool IsSendingRegistrationAllowed();

        /// <summary>
        /// Czy wysyłanie rejestracji jest dozwolone; reason podaje powód odmowy.
        /// </summary>
        bool IsSendingRegistrationAllowed(out string reason);

        /// <summary>
        /// Odświeża licencję.
        /// </summary>
        void RefreshLicence();

        /// <summary>
        /// Wysyła podaną rejestrację.
        /// </summary>
        void SendRegistration(RegistrationData registrationData);

        /// <summary>
        /// Wysyła rejestrację, jeśli to możliwe.
        /// </summary>
        void SendRegistration();

        /// <summary>
        /// Ustawia kody wymaganych modułów i ich funkcjonalności.
        /// </summary>
        void SetRequiredModuleLicencesAndFunctionalitiesCodes(IDictionary<string, IList<string>> modulesAndFunctionalitiesCodes);
    }
}
