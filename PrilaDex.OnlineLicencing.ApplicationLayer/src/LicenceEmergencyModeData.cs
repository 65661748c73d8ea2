using System;
using System.Xml.Serialization;

namespace PrilaDex.OnlineLicencing.ApplicationLayer
{
    /// <summary>
    /// Dane trybu awaryjnego jednej licencji. Zapisywane jako XML (wersja modułu jako tekst,
    /// bo <see cref="Version"/> nie przechodzi przez XmlSerializer).
    /// </summary>
    public class LicenceEmergencyModeData
    {
        /// <summary>
        /// Konstruktor dla XmlSerializer.
        /// </summary>
        public LicenceEmergencyModeData()
        {
        }

        /// <summary>
        /// Nowe dane trybu awaryjnego są włączone.
        /// </summary>
        public LicenceEmergencyModeData(string licenceCode, Version moduleVersion, DateTime startDate)
        {
            LicenceCode = licenceCode;
            ModuleVersion = moduleVersion;
            StartDate = startDate;
            Enabled = true;
        }

        /// <summary>
        /// Kod licencji
        /// </summary>
        public string LicenceCode { get; set; }

        /// <summary>
        /// Wersja modułu, dla której włączono tryb awaryjny
        /// </summary>
        [XmlIgnore]
        public Version ModuleVersion { get; set; }

        /// <summary>
        /// Wersja modułu w postaci tekstu (dla XmlSerializer).
        /// </summary>
        [XmlElement("ModuleVersion")]
        public string ModuleVersionText
        {
            get { return ModuleVersion?.ToString(); }
            set { ModuleVersion = string.IsNullOrEmpty(value) ? null : Version.Parse(value); }
        }

        /// <summary>
        /// Data rozpoczęcia trybu awaryjnego
        /// </summary>
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Czy tryb awaryjny jest włączony
        /// </summary>
        public bool Enabled { get; set; }
    }
}
