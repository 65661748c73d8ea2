/*
 * Holds a third party on an invoice, with a role and an optional percentage share, plus the same
 * identification, address, contact and status properties as Podmiot. It uses the non-V2 nested
 * types. All properties are auto-properties with no initializer, and none is validated.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    [System.ComponentModel.Description("Podmiot trzeci widniejący na fakturze")]
    public partial class TrzeciPodmiot
    {
        /// <summary>
        /// Rola is nullable, and null means no role was set.
        /// </summary>
        [System.ComponentModel.Description(@"Rola podmiotu trzeciego")]
        public RolaPodmiotu3? Rola { get; set; }

        /// <summary>
        /// The description gives the main buyer the remainder to 100%. For example, extra buyers
        /// with 20 and 30 leave 50 for the main buyer, and null on all of them means equal shares.
        /// The class stores the value as given and computes, checks or normalises nothing, even
        /// values above 100 or below zero.
        /// </summary>
        [System.ComponentModel.Description(@"Procentowy udział dodatkowego nabywcy. Udziałem nabywcy wymienionego w sekcji Podmiot2 jest wówczas dopełnienie do 100% sumy udziałów dodatkowych nabywców.
W przypadku niewypełnienia pola przyjmuje się, że udziały występujących w fakturze nabywców są równe")]
        public decimal? ProcentowyUdzial { get; set; }

        [System.ComponentModel.Description(@"Kod (prefiks) podatnika VAT UE dla przypadków określonych w art. 97 ust. 10 pkt 2 i 3 ustawy oraz w przypadku, o którym mowa w art. 136 ust. 1 pkt 3 ustawy")]
        public PrefixPodatnika? PrefixPodatnika { get; set; }

        [System.ComponentModel.Description(@"Numer EORI podatnika towarów")]
        public string NrEori { get; set; }

        [System.ComponentModel.Description(@"Dane identyfikacyjne")]
        public TDaneIdentyfikacyjne DaneIdentyfikacyjne { get; set; }

        [System.ComponentModel.Description(@"Adres")]
        public Adres Adres { get; set; }

        [System.ComponentModel.Description(@"Adres korespondencyjny")]
        public Adres AdresKoresp { get; set; }

        [System.ComponentModel.Description(@"Adres email")]
        public string Email { get; set; }

        [System.ComponentModel.Description(@"Numer telefonu")]
        public string Telefon { get; set; }

        [System.ComponentModel.Description(@"Numer klienta dla przypadków, w których podmiot wymieniony jako podmiot trzeci posługuje się nim w umowie lub zamówieniu")]
        public string NrKlienta { get; set; }

        [System.ComponentModel.Description(@"Status podatnika")]
        public TStatusPodatnika StatusPodatnika { get; set; }
    }
}
