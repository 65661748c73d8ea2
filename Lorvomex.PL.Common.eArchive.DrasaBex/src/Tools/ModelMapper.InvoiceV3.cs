/*
 * Converts an FA(3) invoice from the GraphQL client model into the local FA(3) DTO, using one
 * private MapToV3 overload per part, chosen by the part's cloud type. The top-level Map calls each
 * overload once and filters null items out of the lists itself, so the VAT summary and line
 * overloads, which have no null check of their own, get only non-null items from it. Nullable
 * flags become false, nullable amounts become 0, and cloud enums become strings through ToString.
 */
using System.Collections.Generic;
using System.Linq;
using Api = Lorvomex.GraphQL.ClientApi;
using Lorvomex.PL.Common.eArchive.DTO.FA3;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Tools
{
	public static partial class ModelMapper
	{
		/// <summary>
		/// Maps an FA(3) invoice read from the cloud model (KsefInvoiceConvertService fills it from an
		/// imported XML) to the internal model: the parties, the header, the annotations, the VAT
		/// summary, the lines and the payment. Enum values become their member names, the form the
		/// internal model keeps and the mapping back (Map(FakturaV3)) parses; GR becomes EL as in the
		/// FA(2) mapping.
		/// </summary>
		public static FakturaV3 Map(Api.FakturaV3 source)
		{
			if (source == null) return null;

			// A missing VAT summary or line list becomes an empty list, not null. Null items are
			// dropped before mapping, because the per-item overloads would dereference a null
			// item.
			return new FakturaV3
			{
				Sprzedawca = MapToV3(source.Sprzedawca),
				Nabywca = MapToV3(source.Nabywca),
				Naglowek = MapToV3(source.Naglowek),
				Adnotacje = MapToV3(source.Adnotacje),
				PodsumowanieVat = source.PodsumowanieVat?.Where(x => x != null).Select(MapToV3).ToList() ?? new List<PodsumowanieVatV3>(),
				Wiersze = source.Wiersze?.Where(x => x != null).Select(MapToV3).ToList() ?? new List<WierszV3>(),
				Platnosc = MapToV3(source.Platnosc),
			};
		}

		/// <summary>
		/// Only JST, GV, the address, and the NIP and full name of the identification data are
		/// carried over. No other member of the cloud party is read here.
		/// </summary>
		private static PodmiotV3 MapToV3(Api.PodmiotV3 source)
		{
			if (source == null) return null;

			var result = new PodmiotV3
			{
				JST = source.Jst,
				GV = source.Gv,
				Adres = MapToV3(source.Adres),
			};

			if (source.DaneIdentyfikacyjne != null)
			{
				result.DaneIdentyfikacyjne = new PodmiotV3Base.TDaneIdentyfikacyjneV3
				{
					NIP = source.DaneIdentyfikacyjne.Nip,
					PelnaNazwa = source.DaneIdentyfikacyjne.PelnaNazwa,
				};
			}

			return result;
		}

		/// <summary>
		/// Unlike MapFromV2ToV3(AdresV2), empty address lines and GLN are copied as they are. The
		/// country goes through ToString, so a GR member gives "EL", DE gives "DE", and a missing
		/// country stays null.
		/// </summary>
		private static AdresV3 MapToV3(Api.AdresV2 source)
		{
			if (source == null) return null;

			var kraj = source.KodKraju?.ToString();
			return new AdresV3
			{
				KodKraju = kraj == "GR" ? "EL" : kraj,
				AdresL1 = source.AdresL1,
				AdresL2 = source.AdresL2,
				GLN = source.Gln,
			};
		}

		/// <summary>
		/// A missing issue date becomes DateTime.MinValue and a missing gross amount becomes 0,
		/// because these are assigned from non-nullable defaults here. Missing FP and TP read as
		/// false.
		/// </summary>
		private static NaglowekV3 MapToV3(Api.NaglowekV3 source)
		{
			if (source == null) return null;

			return new NaglowekV3
			{
				RodzajFaktury = source.RodzajFaktury?.ToString(),
				KodWaluty = source.KodWaluty?.ToString(),
				DataWystawienia = source.DataWystawienia ?? default,
				DataDostawy = source.DataDostawy,
				MiejsceWystaw = source.MiejsceWystaw,
				Numer = source.Numer,
				KwotaBrutto = source.KwotaBrutto ?? 0m,
				FP = source.Fp ?? false,
				TP = source.Tp ?? false,
				ZwrotAkcyzy = source.ZwrotAkcyzy,
			};
		}

		private static AdnotacjeV3 MapToV3(Api.AdnotacjeV2 source)
		{
			if (source == null) return null;

			var result = new AdnotacjeV3
			{
				MetodaKasowa = source.MetodaKasowa ?? false,
				Samofakturowanie = source.Samofakturowanie ?? false,
				OdwrotneObciazenie = source.OdwrotneObciazenie ?? false,
				PodzielonaPlatnosc = source.PodzielonaPlatnosc ?? false,
				ZwolnieniaPodmiotowe = source.ZwolnieniaPodmiotowe ?? false,
				ProceduraUproszczona = source.ProceduraUproszczona ?? false,
				ProceduraMarzy = source.ProceduraMarzy ?? false,
			};

			// The exemption reason is created only when the source has one, so an invoice without
			// it keeps PowodZwolnienia unset.
			if (source.PowodZwolnienia != null)
			{
				result.PowodZwolnienia = new AdnotacjeV3.TPowodZwolnieniaV3
				{
					PodstawaZwolnienia = source.PowodZwolnienia.PodstawaZwolnienia,
					Dyrektywa = source.PowodZwolnienia.Dyrektywa,
					PodstawaPrawna = source.PowodZwolnienia.PodstawaPrawna,
				};
			}

			return result;
		}

		/// <summary>
		/// There is no null check; this relies on the caller's filter. Each of the three missing
		/// amounts becomes 0, so a row carrying only a rate maps to a rate with zero amounts.
		/// </summary>
		private static PodsumowanieVatV3 MapToV3(Api.PodsumowanieVatV3 source)
		{
			return new PodsumowanieVatV3
			{
				StawkaPodatku = source.StawkaPodatku?.ToString(),
				WartoscNetto = source.WartoscNetto ?? 0m,
				KwotaVat = source.KwotaVat ?? 0m,
				KwotaVatKurs = source.KwotaVatKurs ?? 0m,
			};
		}

		/// <summary>
		/// There is no null check; this relies on the caller's filter. Quantities, prices and
		/// values are copied as they are, with no zero defaults, unlike the summary rows.
		/// </summary>
		private static WierszV3 MapToV3(Api.WierszV3 source)
		{
			return new WierszV3
			{
				UnikalnyNumer = source.UnikalnyNumer,
				DataDostawy = source.DataDostawy,
				Nazwa = source.Nazwa,
				JM = source.Jm,
				Ilosc = source.Ilosc,
				CenaNetto = source.CenaNetto,
				CenaBrutto = source.CenaBrutto,
				WartoscNetto = source.WartoscNetto,
				WartoscBrutto = source.WartoscBrutto,
				StawkaPodatku = source.StawkaPodatku?.ToString(),
				StawkaOSS = source.StawkaOss,
				WartoscVat = source.WartoscVat,
				ZnacznikTowaruLubUslugi = source.ZnacznikTowaruLubUslugi,
				StanPrzed = source.StanPrzed,
			};
		}

		/// <summary>
		/// A missing due-date list stays null here, unlike the invoice-level lists, which become
		/// empty. Only the date of each due term is taken, not its description.
		/// </summary>
		private static PlatnoscV3 MapToV3(Api.PlatnoscV3 source)
		{
			if (source == null) return null;

			return new PlatnoscV3
			{
				Zaplacono = source.Zaplacono ?? false,
				DataZaplaty = source.DataZaplaty,
				FormaPlatnosci = source.FormaPlatnosci?.ToString(),
				PlatnoscInna = source.PlatnoscInna ?? false,
				OpisPlatnosci = source.OpisPlatnosci,
				TerminPlatnosci = source.TerminPlatnosci?
					.Where(x => x != null)
					.Select(x => new PlatnoscV3.TTerminPlatnosciV3 { TerminPlatnosci = x.TerminPlatnosci })
					.ToList(),
			};
		}
	}
}
