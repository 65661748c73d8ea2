/*
 * Holds the data of a correcting invoice as plain settable properties. These cover an exchange
 * rate and a pre-correction amount for an advance invoice, the reason and the type of the
 * correction, the list of corrected invoices, an alternative corrected number, and a seller and a
 * buyer. No member validates or computes anything, so every property reads null until it is
 * assigned.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.PL.Common.eArchive.DTO
{
    public class KorektaV2
    {
        /// <summary>
        /// Nullable, so an unset rate reads null rather than 0 and can be told apart from a real
        /// value.
        /// </summary>
        public decimal? KursWalutyKorektyFakturyZaliczkowej { get; set; }

        public decimal? KwotaPrzedKorektaFakturyZaliczkowej { get; set; }

        public string PrzyczynaKorekty { get; set; }
        [Description("Typ skutku korekty w ewidencji")]
        public string TypKorekty { get; set; }

        /// <summary>
        /// Not initialised, so it is null until a caller assigns a list. Each entry uses the V2
        /// subclass declared below.
        /// </summary>
        public List<DaneFaKorygowanejV2> FaKorygowana { get; set; }
        [Description("Dla faktury korygującej, o której mowa w art. 106j ust. 3 ustawy - okres, do którego odnosi się udzielany opust lub obniżka, w przypadku gdy podatnik udziela opustu lub obniżki ceny w odniesieniu do dostaw towarów lub usług dokonanych lub świadczonych na rzecz jednego odbiorcy w danym okresie")]
        public string OkresFaKorygowanej { get; set; }
		[Description("Poprawny numer faktury korygowanej w przypadku, gdy przyczyną korekty jest błędny numer faktury korygowanej." +
					 "W polu NrFaKorygowanej należy wówczas wskazać ten błędny numer")]
		public string NrFaKorygowany { get; set; }

        public PodmiotV2 Sprzedawca { get; set; }

        public PodmiotV2 Nabywca { get; set; }


        #region wewnetrzne klasy

        /// <summary>
        /// Adds no members, so instances carry exactly what the base type declares.
        /// </summary>
        public class DaneFaKorygowanejV2 : Korekta.DaneFaKorygowanej { }
		#endregion	
	}

}
