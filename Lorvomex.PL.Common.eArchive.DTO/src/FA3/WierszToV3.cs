/*
 * Row data shape whose getters normalize values on read. PKWIU and GTU report an empty string as
 * null, and StawkaPodatku gains a "VAT_" prefix. Copy builds a new row through those getters, so
 * the copy holds the normalized values rather than the raw ones.
 */
using System;

namespace Lorvomex.PL.Common.eArchive.DTO.FA3
{
	public class WierszToV3
	{
		/// <summary>
		/// The backing fields keep the raw assigned values. Only the getters normalize, so what a
		/// reader sees can differ from what was set.
		/// </summary>
		private string? gtu;
		private string? pKWIU;
		private string? stawkaPodatku;

		public string UnikalnyNumer { get; set; } = null!;
		public DateTime? DataDostawy { get; set; }
		public string? Nazwa { get; set; }
		public string? GTIN { get; set; }
		public string? PKWIU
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

		public string? CN { get; set; }
		public string? PKOB { get; set; }
		public string? GTU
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
		public string? DodatkoweInfo { get; set; }
		public string? JM { get; set; }
		public decimal? Ilosc { get; set; }
		public decimal? CenaNetto { get; set; }
		public decimal? CenaBrutto { get; set; }
		public decimal? KwotaOpustu { get; set; }
		public decimal? WartoscNetto { get; set; }
		public decimal? WartoscBrutto { get; set; }
		/// <summary>
		/// Reading also writes the result back into the field. "23" becomes "VAT_23"; "VAT_23",
		/// null and "" stay as they are. Contains matches anywhere in the text, so "xVAT_1" is left
		/// without a prefix.
		/// </summary>
		public string? StawkaPodatku
		{
			get
			{
				if (!string.IsNullOrEmpty(stawkaPodatku))
				{
					if (!stawkaPodatku.Contains("VAT_"))
					{
						stawkaPodatku = "VAT_" + stawkaPodatku;
					}
				}
				return stawkaPodatku;
			}
			set => stawkaPodatku = value;
		}

		public ProceduraVat? ProceduraVat { get; set; }
		public decimal? KwotaAkcyzy { get; set; }
		public decimal? KursWaluty { get; set; }
		public string? Procedura { get; set; }

		public decimal? StawkaOSS { get; set; }

		/// <summary>
		/// Copies all 22 properties, so a property added to the class needs a line here too.
		/// Reading StawkaPodatku during the copy also prefixes the source's own field.
		/// </summary>
		public WierszToV3 Copy()
		{
			return new WierszToV3
			{
				KwotaAkcyzy = KwotaAkcyzy,
				ProceduraVat = ProceduraVat,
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
}
