/*
 * Holds an authorised entity shown on an invoice. It has the same identification, address, contact
 * and status properties as Podmiot, plus a role. This declaration names no base type and shares no
 * members with Podmiot, so moving data between the two is done property by property. Every
 * property is an auto-property with no initializer and starts null.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    [System.ComponentModel.Description("Podmiot upoważniony widniejący na fakturze")]
    public partial class PodmiotUpowazniony
    {
        /// <summary>
        /// Rola is nullable, so an entity with no role set keeps null rather than the first value
        /// of RolaPodmiotuUpowaznionego.
        /// </summary>
        [System.ComponentModel.Description(@"Rola podmiotu")]
        public RolaPodmiotuUpowaznionego? Rola { get; set; }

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
