namespace Lorvomex.GraphQL.ClientApi
{
    using System.ComponentModel;

    /// <summary>
    /// Element Faktura zaliczkowa
    /// </summary>
    [Description("Element Faktura zaliczkowa")]
    public class FakturaZaliczkowaV2
    {
        /// <summary>
        /// Znacznik faktury zaliczkowej wystawionej poza KSeF
        /// </summary>
        [Description("Znacznik faktury zaliczkowej wystawionej poza KSeF")]
        public bool? NrKSeFzn { get; set; }

        /// <summary>
        /// Numer faktury zaliczkowej wystawionej poza KSeF
        /// Pole obowiązkowe dla faktury wystawianej po wydaniu towaru lub wykonaniu usługi, o której mowa w art. 106f ust. 3 ustawy i ostatniej z faktur, o której mowa w art. 106f ust. 4 ustawy<br />Typ znakowy ograniczony do 256 znaków<br />Minimum length: 1.<br />Maximum length: 256.
        /// </summary>
        [Description("Numer faktury zaliczkowej wystawionej poza KSeF. Pole obowiązkowe dla faktury wystawianej po wydaniu towaru lub wykonaniu usługi, o której mowa w art. 106f ust. 3 ustawy i ostatniej z faktur, o której mowa w art. 106f ust. 4 ustawy.\r\nTyp znakowy ograniczony do 256 znaków.\r\nMinimum length: 1.\r\nMaximum length: 256.")]
        public string NrFaZaliczkowej { get; set; }

        /// <summary>
        /// Numer identyfikujący fakturę zaliczkową w KSeF.
        /// Pole obowiązkowe w przypadku, gdy faktura zaliczkowa była wystawiona za pomocą KSeF<br />Numer identyfikujący fakturę w Krajowym Systemie e-Faktur (KSeF).<br />Pattern: ([1-9]((\d[1-9])|([1-9]\d))\d{7}|M\d{9}|[A-Z]{3}\d{7})-(20[2-9][0-9]|2[1-9][0-9]{2}|[3-9][0-9]{3})(0[1-9]|1[0-2])(0[1-9]|[1-2][0-9]|3[0-1])-([0-9A-F]{6})-?([0-9A-F]{6})-([0-9A-F]{2}).
        /// </summary>
        [Description("Numer identyfikujący fakturę zaliczkową w KSeF. Pole obowiązkowe w przypadku, gdy faktura zaliczkowa była wystawiona za pomocą KSeF.\r\nNumer identyfikujący fakturę w Krajowym Systemie e-Faktur (KSeF).\r\nPattern: ([1-9]((\\d[1-9])|([1-9]\\d))\\d{7}|M\\d{9}|[A-Z]{3}\\d{7})-(20[2-9][0-9]|2[1-9][0-9]{2}|[3-9][0-9]{3})(0[1-9]|1[0-2])(0[1-9]|[1-2][0-9]|3[0-1])-([0-9A-F]{6})-?([0-9A-F]{6})-([0-9A-F]{2}).")]
        public string NrKSeFFaZaliczkowej { get; set; }
    }
}
