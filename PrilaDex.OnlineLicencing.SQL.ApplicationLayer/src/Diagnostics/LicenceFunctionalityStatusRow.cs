using System;
using System.ComponentModel;

namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer.Diagnostics
{
    /// <summary>
    /// Wiersz tabeli
    /// </summary>
    [Serializable]
    public class LicenceFunctionalityStatusRow
    {
        /// <summary>
        /// Kod licencji
        /// </summary>
        [DisplayName("Kod licencji")]
        public string LicenceCode { get; set; }

        /// <summary>
        /// Numer licencji
        /// </summary>
        [DisplayName("Numer licencji")]
        public string LicenceNumber { get; set; }

		/// <summary>
        /// Nazwa funkcjonalności
        /// </summary>
        [DisplayName("Funkcjonalność")]
        public string FunctionalityName { get; set; }

        /// <summary>
        /// Kod funkcjonalności
        /// </summary>
        [DisplayName("Kod F.")]
        public string FunctionalityCode { get; set; }

        /// <summary>
        /// Dostępna funkcjonalność
        /// </summary>
        [DisplayName("Dostępna")]
        public bool FunctionalityAvailable { get; set; }

        /// <summary>
        /// Rejestrowana licencja
        /// </summary>
        [DisplayName("Zarejestrowane użycie")]
        public bool FunctionalityUseRegistered { get; set; }

        /// <summary>
        /// Statu uszywania funkcjonalności
        /// </summary>
        [DisplayName("W użyciu")]
        public bool FunctionalityUsed { get; set; }

        /// <summary>
        /// Status używania funkcjonalności
        /// </summary>
        [DisplayName("Status użycia")]
        public string FunctionalityUseStatus { get; set; }
    }
}
