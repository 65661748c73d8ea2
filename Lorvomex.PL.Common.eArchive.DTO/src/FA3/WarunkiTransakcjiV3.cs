/*
 * Nested data shape in which every property is nullable and every list stays null until assigned,
 * so readers must null-check each level. TransportV3 refers to types declared elsewhere
 * (PodmiotV3, AdresV3, RodzajTransportu, Ladunek). Nothing here checks that paired values, such as
 * a flag and its description text, are set together.
 */
using System;
using System.Collections.Generic;

namespace Lorvomex.PL.Common.eArchive.DTO.FA3
{
	public class WarunkiTransakcjiV3
	{
		public decimal? KursUmowny { get; set; }

		public bool? PodmiotPosredniczacy { get; set; }
		public string? WalutaUmowna { get; set; }
		public string? WarunkiDostawy { get; set; }
		public List<ZamowieniaV3>? Zamowienia { get; set; }
		public List<UmowyV3>? Umowy { get; set; }
		public List<TransportV3>? Transport { get; set; }
		public List<string>? NrPartiiTowaru { get; set; }

		public class ZamowieniaV3
		{
			public string? NrZamowienia { get; set; }
			public DateTime? DataZamowienia { get; set; }
		}

		public class UmowyV3
		{
			public string? NrUmowy { get; set; }
			public DateTime? DataUmowy { get; set; }
		}

		/// <summary>
		/// One entry of the Transport list. Each entry carries its own party, addresses, kind and
		/// start and end date-times, all optional, so a document can hold several independent
		/// entries.
		/// </summary>
		public class TransportV3
		{
			public PodmiotV3? Przewoznik { get; set; }

			public AdresV3? WysylkaZ { get; set; }
			public List<AdresV3>? WysylkaPrzez { get; set; }
			public AdresV3? WysylkaDo { get; set; }

			public RodzajTransportu? RodzajTransportu { get; set; }

			public bool? TransportInny { get; set; }
			public string? OpisInnegoTransportu { get; set; }
			public string? NrZleceniaTransportu { get; set; }
			public Ladunek? OpisLadunku { get; set; }
			public string? JednostkaOpakowania { get; set; }
			public bool? LadunekInny { get; set; }
			public string? OpisInnegoLadunku { get; set; }
			public DateTime? DataGodzRozpTransportu { get; set; }
			public DateTime? DataGodzZakTransportu { get; set; }
		}
	}
}
