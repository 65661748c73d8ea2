namespace Lorvomex.GraphQL.ClientApi
{
    using System.ComponentModel;

    /// <summary>
    /// Element Dane Kontaktowe
    /// </summary>
    [Description("Element Dane Kontaktowe")]
    public class TDaneKontaktoweV2
    {
        /// <summary>
        /// Adres email<br />Minimum length: 3.<br />Maximum length: 255.<br />Pattern: (.)+@(.)+.
        /// </summary>
        [Description("Adres e-mail\r\nMinimum length: 3.\r\nMaximum length: 255.\r\nPattern: (.)+@(.)+.")]
        public string Email { get; set; }

        /// <summary>
        /// Numer telefonu<br />Maximum length: 16.
        /// </summary>
        [Description("Numer telefonu\r\nMaximum length: 16.")]
        public string Telefon { get; set; }
    }
}
