/*
 * Settable data shape with three nested row types that are kept in lists. It validates nothing,
 * and each list stays null until it is assigned. The nested types also serve as base classes for
 * the matching nested types of PlatnoscV3, so a property added to one of them here appears there
 * as well.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.PL.Common.eArchive.DTO.FA3
{
	public class PlatnoscToV3
	{
		public bool Zaplacono { get; set; }

		public DateTime? DataZaplaty { get; set; }

		/// <summary>
		/// Stores the enum member's name as text, so FormaPlatnosci holds the name rather than the
		/// number. A value that matches no named member becomes its numeric string, for example
		/// "7".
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
		public List<TZaplataCzesciowaToV3>? ZaplataCzesciowa { get; set; }

		public List<TRachunekBankowyToV3>? RachunekBankowy { get; set; }
		public List<TTerminPlatnosciToV3>? TerminPlatnosci { get; set; }

		public class TTerminPlatnosciToV3
		{
			public DateTime? TerminPlatnosci { get; set; }

			public TTerminPlatnosciOpis? TerminPlatnosciOpis { get; set; }
		}

		public class TTerminPlatnosciOpis
		{
			public int? Ilosc { get; set; }
			public string? Jednostka { get; set; }
			public string? ZdarzeniePoczatkowe { get; set; }
		}

		public class TRachunekBankowyToV3
		{
			public string? NrRBPL { get; set; }
			public string? NrRBZagr { get; set; }
			public string? SWIFT { get; set; }

			public string? NazwaBanku { get; set; }
		}

		public class TZaplataCzesciowaToV3
		{
			public DateTime Data { get; set; }
			public decimal Kwota { get; set; }
		}
	}
}
