/*
 * VAT summary line that holds a rate code together with net, VAT and converted VAT amounts.
 */
using System.ComponentModel;

namespace Lorvomex.PL.Common.eArchive.DTO.FA3
{
    public class PodsumowanieVatV3
    {

        private string stawkaPodatku;
        public string StawkaPodatku
        {
            get
            {
                // Reading the rate adds a "VAT_" prefix and writes the result back to the field.
                // For example, "23" becomes "VAT_23" and stays so on later reads, while "VAT_23",
                // null and "" are returned unchanged. The check uses Contains, so "VAT_" anywhere
                // in the value also skips the prefix.
                if (!string.IsNullOrEmpty(this.stawkaPodatku) && !this.stawkaPodatku.Contains("VAT_"))
                {
                    this.stawkaPodatku = "VAT_" + this.stawkaPodatku;
                }
                return this.stawkaPodatku;
            }
            set
            {
                this.stawkaPodatku = value;
            }
        }

        public decimal WartoscNetto { get; set; }

        public decimal KwotaVat { get; set; }

        [Description("W przypadku gdy faktura jest wystawiona w walucie obcej, kwota podatku VAT w PLN przeliczona według kursu")]
        public decimal KwotaVatKurs { get; set; }
    }
}
