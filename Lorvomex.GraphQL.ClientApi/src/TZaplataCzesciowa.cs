using System;
using Lorvomex.GraphQL.ClientApi;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// One partial payment. More than one partial payment is allowed only for payments made after
    /// delivery but before the invoice is issued. Date, amount and payment form are each nullable.
    /// </summary>
    [Description("Możliwość wystąpienia więcej niż jednej zapłaty częściowej w fakturze może wystąpić wyłącznie w przypadku płatności dokonywanych po dostawie towarów lub wykonaniu usług,\r\na przed wystawieniem faktury, z wyjątkiem przypadków, gdy otrzymanie płatności nie skutkuje obowiązkiem wystawienia faktury")]
    public class TZaplataCzesciowa
    {
        /// <summary>
        /// Data zapłaty częściowej, jeśli do wystawienia faktury płatność częściowa została dokonana
        /// </summary>
        [Description("Data zapłaty częściowej, jeśli do wystawienia faktury płatność częściowa została dokonana")]
        public DateTime? Data { get; set; }

        /// <summary>
        /// Kwota zapłaty częściowej
        /// </summary>
        [Description("Kwota zapłaty częściowej")]
        public decimal? Kwota { get; set; }

        /// <summary>
        /// Forma płatności
        /// </summary>
        [Description("Forma płatności")]
        public FormaPlatnosci? FormaPlatnosci { get; set; }
    }
}
