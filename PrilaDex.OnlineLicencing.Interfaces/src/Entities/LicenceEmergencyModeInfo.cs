using System;

namespace PrilaDex.OnlineLicencing.Interfaces.Entities
{
    /// <summary>
    /// Emergency-mode details for one licence.
    /// </summary>
    public class LicenceEmergencyModeInfo
    {
        /// <summary>
        /// Number licencji
        /// </summary>
        public string LicenceCode { get; set; }

        /// <summary>
        /// Wersja modułu
        /// </summary>
        public Version ModuleVersion { get; set; }

        /// <summary>
        /// Pozosta³a liczba dni
        /// </summary>
        public int  DaysLeft { get; set; }

        /// <summary>
        /// Czy zewnêtrzna licencja
        /// </summary>
        public bool External { get; set; }

        /// <summary>
        /// Data uruchomienia
        /// </summary>
        public DateTime StartDate { get; set; }

        /// <summary>
        /// External is not a constructor parameter, so it stays false unless the caller sets it
        /// afterwards.
        /// </summary>
        public LicenceEmergencyModeInfo(string licenceCode, Version moduleVersion, DateTime startDate, int daysLeft)
        {
            this.LicenceCode = licenceCode;
            this.ModuleVersion = moduleVersion;
            this.StartDate = startDate;
            this.DaysLeft = daysLeft;
        }
    }
}
