/*
 * Holds one VAT summary line: a rate, a net amount, a VAT amount and a converted VAT amount.
 */
using System;
using System.ComponentModel;

namespace Lorvomex.PL.Common.eArchive.DTO
{
    public class PodsumowanieVat
    {
        private string stawkaPodatku;
        /// <summary>
        /// The getter adds the VAT_ prefix and writes it back to the field, so "23" reads as
        /// "VAT_23" from then on. Text holding VAT_ anywhere is left alone, and null or "" are
        /// returned unchanged.
        /// </summary>
        public string StawkaPodatku
        {
            get
            {
                if (!string.IsNullOrEmpty(stawkaPodatku) && !stawkaPodatku.Contains("VAT_"))
                {
                    stawkaPodatku= "VAT_" + stawkaPodatku;
                }

                return stawkaPodatku;
            }
            set
            {
                stawkaPodatku = value;
            }
        }

        public decimal WartoscNetto { get; set; }

        public decimal KwotaVat { get; set; }

        [Description("W przypadku gdy faktura jest wystawiona w walucie obcej, kwota podatku VAT w PLN przeliczona według kursu")]
        public decimal KwotaVatKurs { get; set; }
    }
}
