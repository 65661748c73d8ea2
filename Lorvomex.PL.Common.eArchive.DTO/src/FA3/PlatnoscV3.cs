/*
 * Wider counterpart of PlatnoscToV3. It repeats that class's members instead of inheriting from
 * it, and adds ZnacznikZaplatyCzesciowej, RachunekBankowyFaktora and Skonto. Because the two outer
 * classes are unrelated, a PlatnoscV3 can't be passed where a PlatnoscToV3 is expected. Its nested
 * row types do derive from PlatnoscToV3's nested types, so a change there reaches both shapes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.PL.Common.eArchive.DTO.FA3
{
	public class PlatnoscV3
	{
		public ZnacznikZaplatyCzesciowej? ZnacznikZaplatyCzesciowej { get; set; }
		public bool Zaplacono { get; set; }

		public DateTime? DataZaplaty { get; set; }

		/// <summary>
		/// Same conversion as in PlatnoscToV3: the enum member name is stored as text, and a value
		/// with no named member is stored as its number.
		/// </summary>
		public void SetFormaPlatnosci(FormaPlatnosci formaPlatnosci)
		{
			FormaPlatnosci = formaPlatnosci.ToString();
		}

		public string? FormaPlatnosci { get; set; }

		[Description("Znacznik innej formy płatności: inna forma płatności")]
		public bool PlatnoscInna { get; set; } = false;

		[Description("Doprecyzowanie innej formy płatnośc")]
		public string? OpisPlatnosci { get; set; }


		[Description("Możliwość wystąpienia więcej niż jednej zapłaty częściowej w fakturze może wystąpić wyłącznie w przypadku płatności dokonywanych po dostawie towarów lub wykonaniu usług, a przed wystawieniem faktury, z wyjątkiem przypadków, gdy otrzymanie płatności nie skutkuje obowiązkiem wystawienia faktury")]
		public List<TZaplataCzesciowaV3>? ZaplataCzesciowa { get; set; }

		public List<TRachunekBankowyV3>? RachunekBankowy { get; set; }

		/// <summary>
		/// Uses the same row type as RachunekBankowy, so both lists share one shape, including the
		/// two fields TRachunekBankowyV3 adds.
		/// </summary>
		public List<TRachunekBankowyV3>? RachunekBankowyFaktora { get; set; }

		public TSkontoV3? Skonto { get; set; }

		public List<TTerminPlatnosciV3>? TerminPlatnosci { get; set; }

		public class TTerminPlatnosciV3 : PlatnoscToV3.TTerminPlatnosciToV3
		{
		}

		public class TRachunekBankowyV3 : PlatnoscToV3.TRachunekBankowyToV3
		{
			public int? RachunekWlasnyBanku { get; set; }
			public string? OpisRachunku { get; set; }
		}

		public class TZaplataCzesciowaV3 : PlatnoscToV3.TZaplataCzesciowaToV3
		{ }

		public class TSkontoV3
		{
			public string? WarunkiSkonta { get; set; }

			public string? WysokoscSkonta { get; set; }
		}
	}
}
