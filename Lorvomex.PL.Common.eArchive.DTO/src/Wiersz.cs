/*
 * Models invoice lines. Wiersz holds product codes, quantity, prices, values and tax data.
 * WierszV2 adds ZnacznikTowaruLubUslugi, WartoscVat and StanPrzed, and ZamowienieWierszV2 extends
 * it for order lines. PKWIU and GTU turn empty text into null, and StawkaPodatku adds a VAT_
 * prefix when read. Each line class has a Copy method that builds a new object member by member
 * through these getters, so copies carry the normalised values. Zamowienie and ZamowienieV2 group
 * lines under a Wartosc total.
 */
using System;
using System.Collections.Generic;

namespace Lorvomex.PL.Common.eArchive.DTO
{
    public class Wiersz
    {
        public string UnikalnyNumer { get; set; }

        public DateTime? DataDostawy { get; set; }

        public string Nazwa { get; set; }


        public string GTIN { get; set; }


        private string pKWIU;
        /// <summary>
        /// Empty-to-null getter: "" reads as null, while whitespace and other text pass through.
        /// Copy reads through this getter, so a copy never holds an empty PKWIU.
        /// </summary>
        public string PKWIU
        {
            get
            {
                return !string.IsNullOrEmpty(pKWIU) ? pKWIU : null;
            }
            set
            {
                pKWIU = value;
            }
        }

        public string CN { get; set; }

        public string PKOB { get; set; }

        private string gtu;
        /// <summary>
        /// Same empty-to-null rule as PKWIU, and copies are affected in the same way.
        /// </summary>
        public string GTU
        {
            get
            {
                return !string.IsNullOrEmpty(gtu) ? gtu : null;
            }
            set
            {
                gtu = value;
            }
        }

        public string DodatkoweInfo { get; set; }

        public string JM { get; set; }

        /// <summary>
        /// All amounts are nullable and independent. Nothing here checks that WartoscNetto equals
        /// Ilosc times CenaNetto, or that the net and gross figures agree.
        /// </summary>
        public decimal? Ilosc { get; set; }

        public decimal? CenaNetto { get; set; }

        public decimal? CenaBrutto { get; set; }

        public decimal? KwotaOpustu { get; set; }

        public decimal? WartoscNetto { get; set; }

        public decimal? WartoscBrutto { get; set; }

        private string stawkaPodatku;
        /// <summary>
        /// Reading adds the VAT_ prefix and stores it back, so a line set to "8" reads "VAT_8" and
        /// keeps that value. Text containing VAT_ anywhere, null and "" are returned as they are.
        /// Copy reads this getter, so copying also prefixes the field of the source line.
        /// </summary>
        public string StawkaPodatku
        {
            get
            {
                if (!string.IsNullOrEmpty(stawkaPodatku) && !stawkaPodatku.Contains("VAT_"))
                {
                    stawkaPodatku = "VAT_" + stawkaPodatku;
                }

                return stawkaPodatku;
            }
            set
            {
                stawkaPodatku = value;
            }
        }

       
        public ProceduraVat? ProceduraVat { get; set; }

        public decimal? KwotaAkcyzy { get; set; }

        public decimal? KursWaluty { get; set; }

        public string Procedura { get; set; }
        public decimal? StawkaOSS { get; set; }

        /// <summary>
        /// Builds a new Wiersz and assigns every property listed here; a property added to Wiersz
        /// must also be added here, or copies lose it. All members are strings or value types, so
        /// the two objects share no mutable state. Example: with GTU set to "" and StawkaPodatku
        /// set to "23", the copy gets GTU null and StawkaPodatku "VAT_23", and the source field now
        /// holds "VAT_23" too.
        /// </summary>
        public Wiersz Copy()
        {

            return new Wiersz
            {
                KwotaAkcyzy = KwotaAkcyzy,
                ProceduraVat = this.ProceduraVat,
                StawkaPodatku = StawkaPodatku,
                WartoscBrutto = WartoscBrutto,
                WartoscNetto = WartoscNetto,
                KwotaOpustu = KwotaOpustu,
                CenaBrutto = CenaBrutto,
                CenaNetto = CenaNetto,
                Ilosc = Ilosc,
                JM = JM,
                DodatkoweInfo = DodatkoweInfo,
                GTU = GTU,
                PKOB = PKOB,
                CN = CN,
                PKWIU = PKWIU,
                GTIN = GTIN,
                Nazwa = Nazwa,
                DataDostawy = DataDostawy,
                UnikalnyNumer = UnikalnyNumer,
                KursWaluty = KursWaluty,
                Procedura = Procedura,
                StawkaOSS = StawkaOSS
            };

        }
    }
    /// <summary>
    /// Derives from Wiersz, so a WierszV2 can be used anywhere a Wiersz is expected.
    /// </summary>
    public class WierszV2 : Wiersz
    {
        public bool? ZnacznikTowaruLubUslugi { get; set; }
        /// <summary>
        /// Stored as given; not derived from WartoscNetto or the rate.
        /// </summary>
        public decimal? WartoscVat { get; set; }

        public bool? StanPrzed { get; set; }

        /// <summary>
        /// Hides Wiersz.Copy instead of overriding it. When called through a Wiersz-typed
        /// reference, the base method runs and returns a plain Wiersz without
        /// ZnacznikTowaruLubUslugi, WartoscVat and StanPrzed. It repeats all the base assignments,
        /// so a new Wiersz property must be added in all three Copy methods.
        /// </summary>
        public WierszV2 Copy()
        {
            return new WierszV2
            {
                KwotaAkcyzy = KwotaAkcyzy,
                ProceduraVat = this.ProceduraVat,
                StawkaPodatku = StawkaPodatku,
                WartoscBrutto = WartoscBrutto,
                WartoscNetto = WartoscNetto,
                KwotaOpustu = KwotaOpustu,
                CenaBrutto = CenaBrutto,
                CenaNetto = CenaNetto,
                Ilosc = Ilosc,
                JM = JM,
                DodatkoweInfo = DodatkoweInfo,
                GTU = GTU,
                PKOB = PKOB,
                CN = CN,
                PKWIU = PKWIU,
                GTIN = GTIN,
                Nazwa = Nazwa,
                DataDostawy = DataDostawy,
                UnikalnyNumer = UnikalnyNumer,
                KursWaluty = KursWaluty,
                Procedura = Procedura,
                StawkaOSS = StawkaOSS,
                ZnacznikTowaruLubUslugi = ZnacznikTowaruLubUslugi,
                WartoscVat = WartoscVat,
                StanPrzed = StanPrzed
            };
        }
    }

    /// <summary>
    /// Wartosc is stored separately and is not computed from the lines.
    /// </summary>
    public class Zamowienie
    {
        public decimal Wartosc { get; set; }

        /// <summary>
        /// Starts empty. The element type is Wiersz, so WierszV2 lines can be added too.
        /// </summary>
        public List<Wiersz> Wiersze { get; set; } = new List<Wiersz>();
    }

    public class ZamowienieV2
    {
        public decimal Wartosc { get; set; }

        /// <summary>
        /// Holds only the nested line type and starts as an empty list.
        /// </summary>
        public List<ZamowienieWierszV2> Wiersze { get; set; } = new List<ZamowienieWierszV2>();

        public class ZamowienieWierszV2 : WierszV2
        {
            public bool? ZnacznikZamowieniaTowaruLubUslugi { get; set; }

            public decimal? PodatekVatTaxFree { get; set; }

            /// <summary>
            /// Again hides the inherited Copy: called through a WierszV2 reference, it returns a
            /// WierszV2 without ZnacznikZamowieniaTowaruLubUslugi and PodatekVatTaxFree. Otherwise
            /// it copies every member of both base levels plus its own two, with the same getter
            /// effects as Wiersz.Copy.
            /// </summary>
            public ZamowienieWierszV2 Copy()
            {
                return new ZamowienieWierszV2
                {
                    KwotaAkcyzy = KwotaAkcyzy,
                    ProceduraVat = this.ProceduraVat,
                    StawkaPodatku = StawkaPodatku,
                    WartoscBrutto = WartoscBrutto,
                    WartoscNetto = WartoscNetto,
                    KwotaOpustu = KwotaOpustu,
                    CenaBrutto = CenaBrutto,
                    CenaNetto = CenaNetto,
                    Ilosc = Ilosc,
                    JM = JM,
                    DodatkoweInfo = DodatkoweInfo,
                    GTU = GTU,
                    PKOB = PKOB,
                    CN = CN,
                    PKWIU = PKWIU,
                    GTIN = GTIN,
                    Nazwa = Nazwa,
                    DataDostawy = DataDostawy,
                    UnikalnyNumer = UnikalnyNumer,
                    KursWaluty = KursWaluty,
                    Procedura = Procedura,
                    StawkaOSS = StawkaOSS,
                    ZnacznikTowaruLubUslugi = ZnacznikTowaruLubUslugi,
                    WartoscVat = WartoscVat,
                    StanPrzed = StanPrzed,
                    ZnacznikZamowieniaTowaruLubUslugi = ZnacznikZamowieniaTowaruLubUslugi,
                    PodatekVatTaxFree = PodatekVatTaxFree
                };
             }
        }
    }
}
