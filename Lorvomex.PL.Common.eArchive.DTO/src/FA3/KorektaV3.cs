/*
 * Correction model with the same fields as KorektaToV3, plus two nullable amounts for correcting
 * an advance invoice. It uses PodmiotV3 for seller and buyer in place of Podmiot.
 */
using Lorvomex.PL.Common.eArchive.DTO.FA3;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.PL.Common.eArchive.DTO.FA3
{
    public class KorektaV3
    {
        /// <summary>
        /// Both decimals are nullable, so null marks a value as not provided, as distinct from
        /// zero.
        /// </summary>
        public decimal? KursWalutyKorektyFakturyZaliczkowej { get; set; }

        public decimal? KwotaPrzedKorektaFakturyZaliczkowej { get; set; }

        public string PrzyczynaKorekty { get; set; }

        [Description("Typ skutku korekty w ewidencji")]
        public string TypKorekty { get; set; }

        /// <summary>
        /// Typed with the empty subclass below, so each item still exposes the date and the two
        /// number fields of DaneFaKorygowanejToV3. The list is null until assigned.
        /// </summary>
        public List<DaneFaKorygowanejV3> FaKorygowana { get; set; }

        [Description("Dla faktury korygującej, o której mowa w art. 106j ust. 3 ustawy - okres, do którego odnosi się udzielany opust lub obniżka, w przypadku gdy podatnik udziela opustu lub obniżki ceny w odniesieniu do dostaw towarów lub usług dokonanych lub świadczonych na rzecz jednego odbiorcy w danym okresie")]
        public string OkresFaKorygowanej { get; set; }

        [Description("Poprawny numer faktury korygowanej w przypadku, gdy przyczyną korekty jest błędny numer faktury korygowanej.W polu NrFaKorygowanej należy wówczas wskazać ten błędny numer")]
        public string NrFaKorygowany { get; set; }

        public PodmiotV3 Sprzedawca { get; set; }

        public PodmiotV3 Nabywca { get; set; }

        public class DaneFaKorygowanejV3 : KorektaToV3.DaneFaKorygowanejToV3
        {
        }
    }
}
