/*
 * Invoice header holding the kind, issue and delivery dates, currency, place, number, gross amount
 * and flags. It also holds the invoice period and lists of advance invoices, extra descriptions
 * and partial advances. The only logic is in KodWaluty, whose getter returns null for an empty
 * string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.PL.Common.eArchive.DTO.FA3
{
    public class NaglowekV3
    {

        public string RodzajFaktury { get; set; }

        public DateTime DataWystawienia { get; set; }

        /// <summary>
        /// Nullable, unlike DataWystawienia, which reads as DateTime.MinValue when never set.
        /// </summary>
        public DateTime? DataDostawy { get; set; }

        private string kodWaluty;
        public string KodWaluty
        {
            get
            {
                // For example, a stored "" reads as null, while "PLN" is returned as stored. The
                // field itself keeps whatever was set.
                if (!string.IsNullOrEmpty(this.kodWaluty))
                {
                    return this.kodWaluty;
                }
                return null;
            }
            set
            {
                this.kodWaluty = value;
            }
        }

        public string MiejsceWystaw { get; set; }

        public string Numer { get; set; }

        public List<string> WZ { get; set; }

        public decimal KwotaBrutto { get; set; }

        [Description("Faktura do paragonu")]
        public bool FP { get; set; }

        [Description("Istniejące powiązania między nabywcą a dokonującym dostawy towarów lub usługodawcą")]
        public bool TP { get; set; }

        public bool? ZwrotAkcyzy { get; set; }

        public ZakresDatV3 OkresFaktury { get; set; }

        public decimal? KursWalutyZaliczka { get; set; }

        public List<FakturaZaliczkowaV3> FakturaZaliczkowa { get; set; }

        public List<DodatkowyOpisPolaV3> DodatkowyOpis { get; set; }

        public List<ZaliczkaCzesciowaV3> ZaliczkaCzesciowa { get; set; }
    }
}
