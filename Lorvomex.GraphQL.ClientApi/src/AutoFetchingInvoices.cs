using System;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Usługa automatycznego pobierania faktur z KSeF
    /// </summary>
    [Description("Usługa automatycznego pobierania faktur z KSeF")]
    public class AutoFetchingInvoices
    {
        /// <summary>
        /// Stan usługi automatycznego pobierania faktur
        /// </summary>
        [Description("Stan usługi automatycznego pobierania faktur")]
        public bool? Status{ get; set; }

        /// <summary>
        /// Stan pobierania faktur sprzedażowych
        /// </summary>
        [Description("Stan pobierania faktur sprzedażowych")]
        public bool? InternalEnabled{ get; set; }

        /// <summary>
        /// Stan pobierania faktur zakupowych
        /// </summary>
        [Description("Stan pobierania faktur zakupowych")]
        public bool? ExternalEnabled{ get; set; }

        /// <summary>
        /// Stan pobierania faktur od trzeciego podmiotu
        /// </summary>
        [Description("Stan pobierania faktur od trzeciego podmiotu")]
        public bool? ThirdSubjectEnabled{ get; set; }

        /// <summary>
        /// Typ pobierania
        /// </summary>
        [Description("Typ pobierania")]
        public global::Lorvomex.GraphQL.ClientApi.KSeFAutomaticOperationType? Type{ get; set; }

        /// <summary>
        /// Czas w minutach
        /// </summary>
        [Description("Czas w minutach")]
        public int? Minutes{ get; set; }

        /// <summary>
        /// Adres email użytkownika który ostatni modyfikował działanie usługi
        /// </summary>
        [Description("Adres email użytkownika który ostatni modyfikował działanie usługi")]
        public string LastModifiedBy{ get; set; }

        /// <summary>
        /// Data ostatniej modyfikacji
        /// </summary>
        [Description("Data ostatniej modyfikacji")]
        public System.DateTime? LastModifiedDate{ get; set; }

        /// <summary>
        /// Faktury wcześniejsze niż ustawiona data nie będą pobierane
        /// </summary>
        [Description("Faktury wcześniejsze niż ustawiona data nie będą pobierane")]
        public System.DateTime? DownloadLimitDate{ get; set; }

        /// <summary>
        /// Dzień wykonania pobierania (dla WeeklyInterval: 0-6, dla MonthlyInterval: 1-31)
        /// </summary>
        [Description("Dzień wykonania pobierania (dla WeeklyInterval: 0-6, dla MonthlyInterval: 1-31)")]
        public int? Day{ get; set; }
    }
}
