using System;
using System.Collections.Generic;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.Interfaces.Exceptions;

namespace PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces
{
    /// <summary>
    /// Usługa trybu awaryjnego licencji (czasowa praca modułu w wersji spoza zakresu licencji).
    /// </summary>
    public interface ILicencesEmergencyModeService
    {
        /// <summary>
        /// Liczba dni pozostałych do końca trybu awaryjnego.
        /// </summary>
        int EmergencyDaysLeft { get; }

        /// <summary>
        /// Błędy odczytu danych trybu awaryjnego.
        /// </summary>
        List<LicencingEmergencyModeException> ReadExceptions { get; }

        /// <summary>
        /// Włącza tryb awaryjny licencji; zwraca, czy tryb jest włączony.
        /// </summary>
        bool EnableEmergencyMode(string licenceCode, Version moduleVersion);

        /// <summary>
        /// Wyłącza tryb awaryjny licencji.
        /// </summary>
        void DisableEmergencyMode(string licenceCode);

        /// <summary>
        /// Informacje o licencjach z włączonym trybem awaryjnym.
        /// </summary>
        List<LicenceEmergencyModeInfo> GetEmergencyModeEnabledLicencesInfos();

        /// <summary>
        /// Informacje o wszystkich licencjach w danych trybu awaryjnego.
        /// </summary>
        List<LicenceEmergencyModeInfo> GetEmergencyModeLicencesInfos();

        /// <summary>
        /// Czy tryb awaryjny licencji jest włączony.
        /// </summary>
        bool IsEmergencyModeEnabled(string licenceCode);

        /// <summary>
        /// Czy tryb awaryjny jest włączony dla którejkolwiek licencji.
        /// </summary>
        bool IsEmergencyModeEnabled();
    }
}
