/*
 * Holds a third party in the V2 shape: role, share, role description, identification, addresses,
 * status, buyer key and a contact collection. It uses TDaneIdentyfikacyjneTrzeciPodmiotV2, AdresV2
 * and TStatusPodatnikaV2, so TrzeciPodmiot instances do not fit its properties without conversion.
 * Every member is an auto-property with no initializer, so all start null. None of the limits
 * quoted in the descriptions is enforced here.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    [System.ComponentModel.Description("Element Podmiot trzeci")]
    public partial class TrzeciPodmiotV2
    {
        [System.ComponentModel.Description(@"Rola podmiotu trzeciego")]
        public RolaPodmiotu3? Rola { get; set; }

        /// <summary>
        /// The remainder rule is the same as in TrzeciPodmiot. With shares of 25 and 25 the main
        /// buyer gets 50, and nothing here performs or checks that sum.
        /// </summary>
        [System.ComponentModel.Description(@"Procentowy udział dodatkowego nabywcy. Udziałem nabywcy wymienionego w sekcji Podmiot2 jest wówczas dopełnienie do 100% sumy udziałów dodatkowych nabywców.
W przypadku niewypełnienia pola przyjmuje się, że udziały występujących w fakturze nabywców są równe")]
        public decimal? ProcentowyUdzial { get; set; }

        [System.ComponentModel.Description(@"Dane identyfikacyjne podmiotu trzeciego")]
        public TDaneIdentyfikacyjneTrzeciPodmiotV2 DaneIdentyfikacyjne { get; set; }

        /// <summary>
        /// The 1 to 256 length is only description text. The setter accepts an empty string, null
        /// or a longer string, and it does not check that Rola selects the other-entity case.
        /// </summary>
        [System.ComponentModel.Description(@"Opis roli podmiotu - w przypadku wyboru roli jako Inny podmiot
Typ znakowy ograniczony do 256 znaków
Minimum length: 1.
Maximum length: 256.")]
        public string OpisRoliInnej { get; set; }

        [System.ComponentModel.Description(@"Kod (prefiks) podatnika VAT UE dla przypadków określonych w art. 97 ust. 10 pkt 2 i 3 ustawy oraz w przypadku, o którym mowa w art. 136 ust. 1 pkt 3 ustawy")]
        public PrefixPodatnika? PrefixPodatnika { get; set; }

        [System.ComponentModel.Description(@"Numer EORI podatnika towarów")]
        public string NrEori { get; set; }

        [System.ComponentModel.Description(@"Adres")]
        public AdresV2 Adres { get; set; }

        [System.ComponentModel.Description(@"Adres korespondencyjny")]
        public AdresV2 AdresKoresp { get; set; }

        [System.ComponentModel.Description(@"Numer klienta dla przypadków, w których podmiot wymieniony jako podmiot trzeci posługuje się nim w umowie lub zamówieniu")]
        public string NrKlienta { get; set; }

        [System.ComponentModel.Description(@"Status podatnika")]
        public TStatusPodatnikaV2 StatusPodatnika { get; set; }

        /// <summary>
        /// The buyer key is a free string with no uniqueness or format check.
        /// </summary>
        [System.ComponentModel.Description(@"Unikalny klucz powiązania danych nabywcy na fakturach korygujących, w przypadku gdy dane nabywcy na fakturze korygującej zmieniły się w stosunku do danych na fakturze korygowanej")]
        public string IdNabywcy { get; set; }

        [System.ComponentModel.Description(@"Dane kontaktowe")]
        public System.Collections.Generic.ICollection<TDaneKontaktoweV2> DaneKontaktowe { get; set; }
    }
}
