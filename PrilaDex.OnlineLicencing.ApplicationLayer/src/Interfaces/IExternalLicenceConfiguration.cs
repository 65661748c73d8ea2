using PrilaDex.OnlineLicencing.Interfaces.Enums;

namespace PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces
{
    /// <summary>
    /// Konfiguracja licencji zewnętrznej (wspólnej bazy z licencjami) i źródeł licencji modułów.
    /// </summary>
    public interface IExternalLicenceConfiguration
    {
        /// <summary>
        /// Czy włączona jest licencja zewnętrzna.
        /// </summary>
        bool IsExternalLicence { get; }

        /// <summary>
        /// Czy licencja zewnętrzna była włączona na początku pracy (wartość początkowa konfiguracji).
        /// </summary>
        bool IsInitialExternalLicence { get; }

        /// <summary>
        /// Serwer bazy z licencją zewnętrzną.
        /// </summary>
        string ExternalLicenceServer { get; }

        /// <summary>
        /// Baza z licencją zewnętrzną.
        /// </summary>
        string ExternalLicenceDatabase { get; }

        /// <summary>
        /// Serwer bazy z licencją zewnętrzną (wartość początkowa konfiguracji).
        /// </summary>
        string InitialExternalLicenceServer { get; }

        /// <summary>
        /// Baza z licencją zewnętrzną (wartość początkowa konfiguracji).
        /// </summary>
        string InitialExternalLicenceDatabase { get; }

        /// <summary>
        /// Włącza albo wyłącza licencję zewnętrzną.
        /// </summary>
        void SetIsExternalLicence(bool isExternalLicence);

        /// <summary>
        /// Ustawia serwer i bazę z licencją zewnętrzną.
        /// </summary>
        void SetExternalLicenceServerAndDatabase(string server, string database);

        /// <summary>
        /// Zwraca źródło licencji modułu.
        /// </summary>
        LicenceSource GetLicenceSource(string moduleCode);

        /// <summary>
        /// Zwraca źródło licencji modułu według początkowej konfiguracji.
        /// </summary>
        LicenceSource GetInitialLicenceSource(string moduleCode);

        /// <summary>
        /// Ustawia źródło licencji modułu.
        /// </summary>
        void SetLicenceSourceConfiguration(string moduleCode, LicenceSource? licenceSource);

        /// <summary>
        /// Usuwa ustawienia źródeł licencji modułów.
        /// </summary>
        void ClearLicenceSourceConfiguration();
    }
}
