using System;
using System.Collections.Generic;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Informacje o bazie danych na serwerze (wynik polecenia GetServerDatabasesInformations):
    /// wersja systemu, typ bazy, wersje modułów i dane firmy.
    /// </summary>
    [Serializable]
    public class DatabaseInformations
    {
        /// <summary>
        /// Nazwa bazy danych.
        /// </summary>
        public string DatabaseName { get; set; }

        /// <summary>
        /// Typ bazy danych (SageDatabaseType).
        /// </summary>
        public string DatabaseType { get; set; }

        /// <summary>
        /// Wersja systemu zapisana w bazie danych.
        /// </summary>
        public Version SystemVersion { get; set; }

        /// <summary>
        /// Wersje modułów zapisane w bazie danych; null, gdy usługa wersji modułów nie jest zainstalowana.
        /// </summary>
        public List<CModuleDataBaseVersion> ModulesVersions { get; set; }

        /// <summary>
        /// NIP firmy.
        /// </summary>
        public string CompanyNIP { get; set; }

        /// <summary>
        /// Pełna nazwa firmy.
        /// </summary>
        public string CompanyFullName { get; set; }

        /// <summary>
        /// Identyfikator firmy w archiwum.
        /// </summary>
        public string ArchCompanyId { get; set; }

        /// <summary>
        /// Adres serwera Cloud Connector.
        /// </summary>
        public string CloudConnectorServerUrl { get; set; }
    }
}
