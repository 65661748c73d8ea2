/*
 * Holds one VAT summary entry: a rate with its net amount, tax amount and, for foreign currency,
 * the tax in PLN. All four values are nullable and independent, and nothing derives one from
 * another.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    [System.ComponentModel.Description("Podsumowanie VAT pozycji")]
    public partial class PodsumowanieVat
    {
        [System.ComponentModel.Description(@"Stawka podatku VAT")]
        public StawkaPodatku? StawkaPodatku { get; set; }

        [System.ComponentModel.Description(@"Wartość netto")]
        public decimal? WartoscNetto { get; set; }

        [System.ComponentModel.Description(@"Kwota VAT")]
        public decimal? KwotaVat { get; set; }

        /// <summary>
        /// KwotaVatKurs is not computed from KwotaVat and a rate. A caller must set it, and it
        /// stays null otherwise.
        /// </summary>
        [System.ComponentModel.Description(@"W przypadku gdy faktura jest wystawiona w walucie obcej, kwota podatku VAT w PLN przeliczona według kursu")]
        public decimal? KwotaVatKurs { get; set; }
    }
}
