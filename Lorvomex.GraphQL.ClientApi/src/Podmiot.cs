/*
 * Holds the contact and identification data of a taxpayer taking part in an invoice. It uses the
 * non-V2 nested types TDaneIdentyfikacyjne, Adres and TStatusPodatnika. All members are
 * auto-properties with no initializer, so every one starts null and no value is checked.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    [System.ComponentModel.Description("Dane teleadresowe podatnika")]
    public partial class Podmiot
    {
        [System.ComponentModel.Description(@"Kod (prefiks) podatnika VAT UE dla przypadków określonych w art. 97 ust. 10 pkt 2 i 3 ustawy oraz w przypadku, o którym mowa w art. 136 ust. 1 pkt 3 ustawy")]
        public PrefixPodatnika? PrefixPodatnika { get; set; }

        [System.ComponentModel.Description(@"Numer EORI podatnika towarów")]
        public string NrEori { get; set; }

        [System.ComponentModel.Description(@"Dane identyfikacyjne")]
        public TDaneIdentyfikacyjne DaneIdentyfikacyjne { get; set; }

        /// <summary>
        /// Adres and AdresKoresp share the Adres type, so a caller who wants the same address in
        /// both must assign it to both.
        /// </summary>
        [System.ComponentModel.Description(@"Adres")]
        public Adres Adres { get; set; }

        [System.ComponentModel.Description(@"Adres korespondencyjny")]
        public Adres AdresKoresp { get; set; }

        /// <summary>
        /// Email and Telefon are single plain strings here with no format check, unlike the contact
        /// collection that PodmiotV2 uses.
        /// </summary>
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
