namespace Lorvomex.GraphQL.ClientApi
{
    using System.ComponentModel;

    /// <summary>
    /// Dane adresowe podmiotów wyszczególnionych na fakturze
    /// </summary>
    [Description("Dane adresowe podmiotów wyszczególnionych na fakturze")]
    public class AdresV2
    {
        /// <summary>
        /// Kod kraju
        /// </summary>
        [Description("Kod kraju")]
        public KodKraju? KodKraju { get; set; }

        /// <summary>
        /// Adres<br />Typ znakowy ograniczony do 512 znaków<br />Minimum length: 1.<br />Maximum length: 512.
        /// </summary>
        [Description("Adres [Address].\r\nTyp znakowy ograniczony do 512 znaków.\r\nMinimum length: 1.\r\nMaximum length: 512.")]
        public string AdresL1 { get; set; }

        /// <summary>
        /// Adres<br />Typ znakowy ograniczony do 512 znaków<br />Minimum length: 1.<br />Maximum length: 512.
        /// </summary>
        [Description("Adres [Address].\r\nTyp znakowy ograniczony do 512 znaków.\r\nMinimum length: 1.\r\nMaximum length: 512.")]
        public string AdresL2 { get; set; }

        /// <summary>
        /// Globalny numer lokalizacyjny
        /// </summary>
        [Description("Globalny numer lokalizacyjny")]
        public string Gln { get; set; }
    }
}
