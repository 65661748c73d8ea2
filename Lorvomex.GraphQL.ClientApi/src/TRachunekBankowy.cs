using Lorvomex.GraphQL.ClientApi;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Bank account for payment. NrRbpl holds a Polish NRB number and NrRbZagr a foreign account
    /// number. Swift and the bank name are optional free text.
    /// </summary>
    [Description("Dane dotyczące rachunku bankowego")]
    public class TRachunekBankowy
    {
        /// <summary>
        /// Pełny numer rachunku w standardzie NRB
        /// </summary>
        [Description("Pełny numer rachunku w standardzie NRB")]
        public string NrRbpl { get; set; }

        /// <summary>
        /// Pełny numer rachunku zagranicznego
        /// </summary>
        [Description("Pełny numer rachunku zagranicznego")]
        public string NrRbZagr { get; set; }

        /// <summary>
        /// Kod SWIFT banku
        /// </summary>
        [Description("Kod SWIFT banku")]
        public string Swift { get; set; }

        /// <summary>
        /// Nazwa banku
        /// </summary>
        [Description("Nazwa banku")]
        public string NazwaBanku { get; set; }
    }
}
