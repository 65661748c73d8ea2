/*
 * Holds a total value and a list of rows. The row type extends WierszV3 with two extra fields and
 * a typed Copy. Wiersze starts as an empty list.
 */
using System.Collections.Generic;

namespace Lorvomex.PL.Common.eArchive.DTO.FA3
{
	public class ZamowienieV3
	{
		public decimal Wartosc { get; set; }
		public List<ZamowienieWierszV3> Wiersze { get; set; } = new List<ZamowienieWierszV3>();

		public class ZamowienieWierszV3 : WierszV3
		{
			public bool? ZnacznikZamowieniaTowaruLubUslugi { get; set; }
			public decimal? PodatekVatTaxFree { get; set; }

			/// <summary>
			/// Builds a new row by assigning each listed property from this one through its getter,
			/// including the two added here. Any property not named in this list keeps its default
			/// value in the copy.
			/// </summary>
			public ZamowienieWierszV3 Copy()
			{
				return new ZamowienieWierszV3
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
