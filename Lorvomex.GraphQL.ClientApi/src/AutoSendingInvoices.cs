using System;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Usługa automatycznego wysyłania faktur do KSeF
    /// </summary>
    [Description("Usługa automatycznego wysyłania faktur do KSeF")]
    public class AutoSendingInvoices
    {
        /// <summary>
        /// Stan usługi automatycznego pobierania faktur
        /// </summary>
        [Description("Stan usługi automatycznego pobierania faktur")]
        public bool? Status{ get; set; }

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
        /// Typ wysyłki
        /// </summary>
        [Description("Typ wysyłki")]
        public global::Lorvomex.GraphQL.ClientApi.KSeFAutomaticOperationType? Type{ get; set; }

        /// <summary>
        /// Czas w minutach
        /// </summary>
        [Description("Czas w minutach")]
        public int? Minutes{ get; set; }

        /// <summary>
        /// Dzień wykonania wysyłki (dla WeeklyInterval: 0-6, dla MonthlyInterval: 1-31)
        /// </summary>
        [Description("Dzień wykonania wysyłki (dla WeeklyInterval: 0-6, dla MonthlyInterval: 1-31)")]
        public int? Day{ get; set; }
    }
}
