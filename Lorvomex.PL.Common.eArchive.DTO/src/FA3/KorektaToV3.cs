/*
 * Correction data: the reason and type, the list of corrected invoices, the period or corrected
 * number, and seller and buyer objects of type Podmiot.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.PL.Common.eArchive.DTO.FA3
{
    public class KorektaToV3
    {
        public string PrzyczynaKorekty { get; set; }

        [Description("Typ skutku korekty w ewidencji")]
        public string TypKorekty { get; set; }

        /// <summary>
        /// One entry per corrected invoice. The list is not pre-created, so it stays null until
        /// set.
        /// </summary>
        public List<KorektaToV3.DaneFaKorygowanejToV3> FaKorygowana { get; set; }

        [Description("Dla faktury korygującej, o której mowa w art. 106j ust. 3 ustawy - okres, do którego odnosi się udzielany opust lub obniżka, w przypadku gdy podatnik udziela opustu lub obniżki ceny w odniesieniu do dostaw towarów lub usług dokonanych lub świadczonych na rzecz jednego odbiorcy w danym okresie")]
        public string OkresFaKorygowanej { get; set; }

        [Description("Poprawny numer faktury korygowanej w przypadku, gdy przyczyną korekty jest błędny numer faktury korygowanej.W polu NrFaKorygowanej należy wówczas wskazać ten błędny numer")]
        public string NrFaKorygowany { get; set; }

        public Podmiot Sprzedawca { get; set; }

        public Podmiot Nabywca { get; set; }

        public class DaneFaKorygowanejToV3
        {
            /// <summary>
            /// Non-nullable, so a date that is never set reads as DateTime.MinValue.
            /// KorektaV3.DaneFaKorygowanejV3 inherits these three fields unchanged.
            /// </summary>
            public DateTime DataWystFaKorygowanej { get; set; }

            public string NrFaKorygowanej { get; set; }

            public string NrKSeFFaKorygowanej { get; set; }
        }
    }
}
