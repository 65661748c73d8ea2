namespace Lorvomex.GraphQL.ClientApi
{
    using System.ComponentModel;

    /// <summary>
    /// Dane identyfikacyjne podatnika
    /// </summary>
    [Description("Dane identyfikacyjne podatnika")]
    public class TDaneIdentyfikacyjneV2
    {
        /// <summary>
        /// Numer NIP
        /// </summary>
        [Description("Numer NIP")]
        public string Nip { get; set; }

        /// <summary>
        /// Imię i nazwisko lub nazwa<br />Typ znakowy ograniczony do 512 znaków<br />Minimum length: 1.<br />Maximum length: 512.
        /// </summary>
        [Description("Imię i nazwisko lub nazwa\r\nTyp znakowy ograniczony do 512 znaków\r\nMinimum length: 1.\r\nMaximum length: 512.")]
        public string PelnaNazwa { get; set; }

        /// <summary>
        /// Kod (prefiks) nabywcy VAT UE, o którym mowa w art. 106e ust. 1 pkt 24 ustawy
        /// oraz w przypadku, o którym mowa w art. 136 ust. 1 pkt 4 ustawy
        /// </summary>
        [Description("Kod (prefiks) nabywcy VAT UE, o którym mowa w art. 106e ust. 1 pkt 24 ustawy oraz w przypadku, o którym mowa w art. 136 ust. 1 pkt 4 ustawy")]
        public PrefixPodatnika? KodUe { get; set; }

        /// <summary>
        /// Numer Identyfikacyjny VAT kontrahenta UE<br />Pattern: (\d|[A-Z]|\+|\*){1,12}.
        /// </summary>
        [Description("Numer Identyfikacyjny VAT kontrahenta UE\r\nPattern: (\\d|[A-Z]|\\+|\\*){1,12}.")]
        public string NrVatUe { get; set; }

        /// <summary>
        /// Kod kraju nadania identyfikatora podatkowego
        /// </summary>
        [Description("Kod kraju nadania identyfikatora podatkowego")]
        public KodKraju? KodKraju { get; set; }

        /// <summary>
        /// Identyfikator podatkowy inny<br />Pattern: [a-zA-Z0-9]{1,50}.
        /// </summary>
        [Description("Identyfikator podatkowy inny\r\nPattern: [a-zA-Z0-9]{1,50}.")]
        public string NrId { get; set; }

        /// <summary>
        /// Podmiot nie posiada identyfikatora podatkowego lub identyfikator nie występuje na fakturze: 1- tak
        /// </summary>
        [Description("Podmiot nie posiada identyfikatora podatkowego lub identyfikator nie występuje na fakturze: 1- tak")]
        public bool? BrakId { get; set; }
    }
}
