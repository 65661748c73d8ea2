/*
 * Holds the V2 invoice header. It has the core fields of Naglowek plus a nullable ZwrotAkcyzy
 * flag, an invoice period, an advance exchange rate, and lists of advance invoices, numbered extra
 * descriptions and partial advances, whose element classes are defined below. KodWaluty is the
 * only member with logic: it maps empty text to null. Everything else is plain storage, and every
 * list stays null until it is assigned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.PL.Common.eArchive.DTO
{
    public class NaglowekV2
    {
        private string kodWaluty;
        public string RodzajFaktury { get; set; }

        public DateTime DataWystawienia { get; set; }

        public DateTime? DataDostawy { get; set; }

        public string KodWaluty
        {
            get
            {
                // Same rule as in Naglowek: "" reads back as null, and any non-empty value,
                // whitespace included, is returned as set.
                return !string.IsNullOrEmpty(kodWaluty) ? kodWaluty : null;
            }
            set
            {
                kodWaluty = value;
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

        /// <summary>
        /// Nullable, unlike FP and TP, so null can stand for a flag that was never given.
        /// </summary>
        public bool? ZwrotAkcyzy { get; set; }

        /// <summary>
        /// Both ends of the range are nullable, and nothing here checks that DataOd comes before
        /// DataDo.
        /// </summary>
        public ZakresDatV2 OkresFaktury { get; set; }

        public decimal? KursWalutyZaliczka { get; set; }

        public List<FakturaZaliczkowaV2> FakturaZaliczkowa { get; set; }

        /// <summary>
        /// Entries extend the key/value pair of DodatkowyOpisType with NrWiersza. NrWiersza is kept
        /// as text, so no numeric range is enforced on it.
        /// </summary>
        public List<DodatkowyOpisPolaV2> DodatkowyOpis { get; set; }

        public List<ZaliczkaCzesciowaV2> ZaliczkaCzesciowa { get; set; }

    }

    public class ZakresDatV2
    {
        public DateTime? DataOd { get; set; }

        public DateTime? DataDo { get; set; }

    }

    public class FakturaZaliczkowaV2
    {
        /// <summary>
        /// The three members are independent. Nothing in this class ties the flag to which of the
        /// two numbers is filled in.
        /// </summary>
        public bool? NrKSeFzn { get; set; }

        public string NrFaZaliczkowej { get; set; }

        public string NrKSeFFaZaliczkowej { get; set; }

    }

    public class DodatkowyOpisPolaV2
    {
        public string NrWiersza { get; set; }
        public string Klucz { get; set; }
        public string Wartosc { get; set; }
    }

    /// <summary>
    /// All three members are nullable, so an entry with only some of them set can be represented.
    /// </summary>
    public class ZaliczkaCzesciowaV2
    {
        public DateTime? DataPlatnosci { get; set; }

        public decimal? KwotaPlatnosci { get; set; }

        public decimal? KursWaluty { get; set; }

    }
}
