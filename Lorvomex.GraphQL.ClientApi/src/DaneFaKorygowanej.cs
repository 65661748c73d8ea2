using System;
using Lorvomex.GraphQL.ClientApi;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Reference to the invoice being corrected. It can hold the original issue date, the original
    /// invoice number and its KSeF number. NrKSeFFaKorygowanej applies only when the corrected
    /// invoice went through KSeF.
    /// </summary>
    [Description("Dane dotyczące faktury korygowanej")]
    public class DaneFaKorygowanej
    {
        /// <summary>
        /// Data wystawienia faktury, której dotyczy faktura korygująca
        /// </summary>
        [Description("Data wystawienia faktury, której dotyczy faktura korygująca")]
        public DateTime? DataWystFaKorygowanej { get; set; }

        /// <summary>
        /// Numer faktury korygowanej
        /// </summary>
        [Description("Numer faktury korygowanej")]
        public string NrFaKorygowanej { get; set; }

        /// <summary>
        /// Numer identyfikujący fakturę korygowaną w Krajowym Systemie e-Faktur (KSeF)
        /// </summary>
        [Description("Numer identyfikujący fakturę korygowaną w Krajowym Systemie e-Faktur (KSeF)")]
        public string NrKSeFFaKorygowanej { get; set; }
    }
}
