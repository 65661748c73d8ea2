namespace PrilaDex.OnlineLicencing.Interfaces.Entities
{
    /// <summary>
    /// Describes the running application. ApplicationVersion is kept as text rather than a Version,
    /// so nothing here parses or compares it.
    /// </summary>
    public class ApplicationInfo
    {
        #region Properties

        /// <summary>
        /// Kod aplikacji
        /// </summary>
        public string ApplicationCode { get; set; }

        /// <summary>
        /// Kod linii produkcyjnej
        /// </summary>
        public string ApplicationLine { get; set; }

        /// <summary>
        /// Nazwa aplikacji
        /// </summary>
        public string ApplicationName { get; set; }

        /// <summary>
        /// Wersja aktualnie zainstalowanej aplikacji
        /// </summary>
        public string ApplicationVersion { get; set; }
        #endregion
    }
}
