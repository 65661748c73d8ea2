/*
 * Holds taxpayer data in the V2 shape. Its identification, address and status use
 * TDaneIdentyfikacyjneV2, AdresV2 and TStatusPodatnikaV2, so Podmiot instances cannot be assigned
 * here without converting them. In place of Email and Telefon it keeps a collection of contact
 * entries. It also adds a buyer key for corrective invoices. All members start null and nothing is
 * validated.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    [System.ComponentModel.Description("Dane teleadresowe podatnika")]
    public partial class PodmiotV2
    {
        [System.ComponentModel.Description(@"Kod (prefiks) podatnika VAT UE dla przypadków określonych w art. 97 ust. 10 pkt 2 i 3 ustawy oraz w przypadku, o którym mowa w art. 136 ust. 1 pkt 3 ustawy")]
        public PrefixPodatnika? PrefixPodatnika { get; set; }

        [System.ComponentModel.Description(@"Numer EORI podatnika towarów")]
        public string NrEori { get; set; }

        [System.ComponentModel.Description(@"Dane identyfikacyjne")]
        public TDaneIdentyfikacyjneV2 DaneIdentyfikacyjne { get; set; }

        [System.ComponentModel.Description(@"Adres")]
        public AdresV2 Adres { get; set; }

        [System.ComponentModel.Description(@"Adres korespondencyjny")]
        public AdresV2 AdresKoresp { get; set; }

        [System.ComponentModel.Description(@"Numer klienta dla przypadków, w których podmiot wymieniony jako podmiot trzeci posługuje się nim w umowie lub zamówieniu")]
        public string NrKlienta { get; set; }

        [System.ComponentModel.Description(@"Status podatnika")]
        public TStatusPodatnikaV2 StatusPodatnika { get; set; }

        /// <summary>
        /// IdNabywcy is a plain string and nothing here checks that it is unique or that it matches
        /// a key on another invoice.
        /// </summary>
        [System.ComponentModel.Description(@"Unikalny klucz powiązania danych nabywcy na fakturach korygujących, w przypadku gdy dane nabywcy na fakturze korygującej zmieniły się w stosunku do danych na fakturze korygowanej")]
        public string IdNabywcy { get; set; }

        /// <summary>
        /// Contact entries are a collection, so one party may list several. The collection is null
        /// until assigned.
        /// </summary>
        [System.ComponentModel.Description(@"Dane kontaktowe")]
        public System.Collections.Generic.ICollection<TDaneKontaktoweV2> DaneKontaktowe { get; set; }
    }
}
