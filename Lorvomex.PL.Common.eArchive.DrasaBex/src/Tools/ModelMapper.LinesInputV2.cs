/*
 * Converts V2 invoice DTOs into GraphQL client input objects as one part of the partial
 * ModelMapper class. The DTOs covered are margin flags, corrections, line items, payments, bank
 * accounts, discounts, orders, contracts and transaction terms. Each converter returns null for a
 * null source, builds a new input object and copies fields through QueryBuilderParameter casts,
 * calling other overloads for nested objects and lists. String fields are assigned only when
 * non-empty, and coded text values go through MapStringToEnum. List overloads return null for a
 * null list and drop elements whose mapping is null, so the output can be shorter than the input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvomex.GraphQL.ClientApi;
using Lorvomex.PL.Common.eArchive.DTO;
using DaneFaKorygowanej = Lorvomex.PL.Common.eArchive.DTO.Korekta.DaneFaKorygowanej;
using FormaPlatnosci = Lorvomex.GraphQL.ClientApi.FormaPlatnosci;
using OznaczenieProcedury = Lorvomex.GraphQL.ClientApi.OznaczenieProcedury;
using ProceduraVat = Lorvomex.GraphQL.ClientApi.ProceduraVat;
using TMarza = Lorvomex.PL.Common.eArchive.DTO.Adnotacje.TMarza;
using TRachunekBankowy = Lorvomex.PL.Common.eArchive.DTO.Platnosc.TRachunekBankowy;
using TypKorekty = Lorvomex.GraphQL.ClientApi.TypKorekty;
using Wiersz = Lorvomex.PL.Common.eArchive.DTO.Wiersz;
using KorektaV2 = Lorvomex.PL.Common.eArchive.DTO.KorektaV2;
using PlatnoscV2 = Lorvomex.PL.Common.eArchive.DTO.PlatnoscV2;
using TMarzaV2 = Lorvomex.PL.Common.eArchive.DTO.AdnotacjeV2.TMarzaV2;
using TRachunekBankowyV2 = Lorvomex.PL.Common.eArchive.DTO.PlatnoscV2.TRachunekBankowyV2;
using TSkontoV2 = Lorvomex.PL.Common.eArchive.DTO.PlatnoscV2.TSkontoV2;
using WarunkiTransakcjiV2 = Lorvomex.PL.Common.eArchive.DTO.WarunkiTransakcjiV2;
using WierszV2 = Lorvomex.PL.Common.eArchive.DTO.WierszV2;
using static Lorvomex.PL.Common.eArchive.DTO.Adnotacje;
using static Lorvomex.PL.Common.eArchive.DTO.AdnotacjeV2;
using static Lorvomex.PL.Common.eArchive.DTO.Korekta;
using static Lorvomex.PL.Common.eArchive.DTO.KorektaV2;
using static Lorvomex.PL.Common.eArchive.DTO.Platnosc;
using static Lorvomex.PL.Common.eArchive.DTO.PlatnoscV2;
using static Lorvomex.PL.Common.eArchive.DTO.WarunkiTransakcjiV2;
namespace Lorvomex.PL.Common.eArchive.DrasaBex.Tools;

public static partial class ModelMapper
{
	/// <summary>
	/// The four margin flags are nullable booleans, so they are copied as they are, nulls included,
	/// with no emptiness check.
	/// </summary>
	private static TMarzaV2Input Map(TMarzaV2 source)
	{
		if (source == null)
		{
			return null;
		}
		return new TMarzaV2Input
		{
			BiuroPodrozy = (QueryBuilderParameter<bool?>)source.BiuroPodrozy,
			TowarUzywany = (QueryBuilderParameter<bool?>)source.TowarUzywany,
			DzieloSztuki = (QueryBuilderParameter<bool?>)source.DzieloSztuki,
			Antyki = (QueryBuilderParameter<bool?>)source.Antyki
		};
	}

	private static KorektaV2Input Map(KorektaV2 source)
	{
		if (source == null)
		{
			return null;
		}
		// The two decimal amounts are copied even when null. The text fields below are set only
		// when they hold text, so a PrzyczynaKorekty of "" leaves the input's PrzyczynaKorekty
		// unassigned.
		KorektaV2Input korektaV2Input = new KorektaV2Input();
		korektaV2Input.KursWalutyKorektyFakturyZaliczkowej = (QueryBuilderParameter<decimal?>)source.KursWalutyKorektyFakturyZaliczkowej;
		korektaV2Input.KwotaPrzedKorektaFakturyZaliczkowej = (QueryBuilderParameter<decimal?>)source.KwotaPrzedKorektaFakturyZaliczkowej;
		if (!string.IsNullOrEmpty(source.PrzyczynaKorekty))
		{
			korektaV2Input.PrzyczynaKorekty = (QueryBuilderParameter<string>)source.PrzyczynaKorekty;
		}
		// TypKorekty arrives as text and is parsed into the client TypKorekty enum.
		korektaV2Input.TypKorekty = MapStringToEnum<TypKorekty>(source.TypKorekty);
		// Corrected-invoice data, seller and buyer are converted by the Map overloads that match
		// their types.
		korektaV2Input.FaKorygowana = Map(source.FaKorygowana);
		if (!string.IsNullOrEmpty(source.OkresFaKorygowanej))
		{
			korektaV2Input.OkresFaKorygowanej = (QueryBuilderParameter<string>)source.OkresFaKorygowanej;
		}
		if (!string.IsNullOrEmpty(source.NrFaKorygowany))
		{
			korektaV2Input.NrFaKorygowany = (QueryBuilderParameter<string>)source.NrFaKorygowany;
		}
		korektaV2Input.Sprzedawca = Map(source.Sprzedawca);
		korektaV2Input.Nabywca = Map(source.Nabywca);
		return korektaV2Input;
	}

	/// <summary>
	/// Keeps the source order but leaves out elements whose Map result is null, so a source of
	/// three items with one null yields a list of two. An empty source gives an empty list, not
	/// null.
	/// </summary>
	private static List<DaneFaKorygowanejInput> Map(List<DaneFaKorygowanejV2> source)
	{
		if (source == null)
		{
			return null;
		}
		List<DaneFaKorygowanejInput> list = new List<DaneFaKorygowanejInput>();
		foreach (DaneFaKorygowanejV2 item in source)
		{
			DaneFaKorygowanejInput daneFaKorygowanejInput = Map(item);
			if (daneFaKorygowanejInput != null)
			{
				list.Add(daneFaKorygowanejInput);
			}
		}
		return list;
	}

	/// <summary>
	/// Follows the same pattern for invoice rows: a null list gives null and rows mapping to null
	/// are skipped. Because of the skip, a row's index in the result can differ from its index in
	/// the source.
	/// </summary>
	private static List<WierszV2Input> Map(List<WierszV2> source)
	{
		if (source == null)
		{
			return null;
		}
		List<WierszV2Input> list = new List<WierszV2Input>();
		foreach (WierszV2 item in source)
		{
			WierszV2Input wierszV2Input = Map(item);
			if (wierszV2Input != null)
			{
				list.Add(wierszV2Input);
			}
		}
		return list;
	}

	/// <summary>
	/// Identifiers and descriptive text are copied only when non-empty. Amounts, dates and flags
	/// are copied even when null, and classification codes are parsed by MapStringToEnum.
	/// </summary>
	private static WierszV2Input Map(WierszV2 source)
	{
		if (source == null)
		{
			return null;
		}
		WierszV2Input wierszV2Input = new WierszV2Input();
		if (!string.IsNullOrEmpty(source.UnikalnyNumer))
		{
			wierszV2Input.UnikalnyNumer = (QueryBuilderParameter<string>)source.UnikalnyNumer;
		}
		// DataDostawy is cast directly, so a null delivery date is passed through the cast. The
		// order and contract dates in MapV2 are skipped when absent instead.
		wierszV2Input.DataDostawy = (QueryBuilderParameter<DateTime?>)source.DataDostawy;
		if (!string.IsNullOrEmpty(source.Nazwa))
		{
			wierszV2Input.Nazwa = (QueryBuilderParameter<string>)source.Nazwa;
		}
		if (!string.IsNullOrEmpty(source.GTIN))
		{
			wierszV2Input.Gtin = (QueryBuilderParameter<string>)source.GTIN;
		}
		if (!string.IsNullOrEmpty(source.PKWIU))
		{
			wierszV2Input.Pkwiu = (QueryBuilderParameter<string>)source.PKWIU;
		}
		if (!string.IsNullOrEmpty(source.CN))
		{
			wierszV2Input.Cn = (QueryBuilderParameter<string>)source.CN;
		}
		if (!string.IsNullOrEmpty(source.PKOB))
		{
			wierszV2Input.Pkob = (QueryBuilderParameter<string>)source.PKOB;
		}
		// GTU is parsed from text into the client Gtu enum.
		wierszV2Input.Gtu = MapStringToEnum<Gtu>(source.GTU);
		if (!string.IsNullOrEmpty(source.DodatkoweInfo))
		{
			wierszV2Input.DodatkoweInfo = (QueryBuilderParameter<string>)source.DodatkoweInfo;
		}
		if (!string.IsNullOrEmpty(source.JM))
		{
			wierszV2Input.Jm = (QueryBuilderParameter<string>)source.JM;
		}
		// Quantity, prices, discount and values are copied unchanged and nothing is recomputed
		// here. For example, WartoscNetto is not derived from Ilosc and CenaNetto.
		wierszV2Input.Ilosc = (QueryBuilderParameter<decimal?>)source.Ilosc;
		wierszV2Input.CenaNetto = (QueryBuilderParameter<decimal?>)source.CenaNetto;
		wierszV2Input.CenaBrutto = (QueryBuilderParameter<decimal?>)source.CenaBrutto;
		wierszV2Input.KwotaOpustu = (QueryBuilderParameter<decimal?>)source.KwotaOpustu;
		wierszV2Input.WartoscNetto = (QueryBuilderParameter<decimal?>)source.WartoscNetto;
		wierszV2Input.WartoscBrutto = (QueryBuilderParameter<decimal?>)source.WartoscBrutto;
		wierszV2Input.StawkaPodatku = MapStringToEnum<StawkaPodatku>(source.StawkaPodatku);
		// ProceduraVat is first turned into text with ToString, and that text is then parsed into
		// the client enum like the other coded fields.
		wierszV2Input.ProceduraVat = MapStringToEnum<ProceduraVat>(source.ProceduraVat.ToString());
		wierszV2Input.KwotaAkcyzy = (QueryBuilderParameter<decimal?>)source.KwotaAkcyzy;
		wierszV2Input.KursWaluty = (QueryBuilderParameter<decimal?>)source.KursWaluty;
		wierszV2Input.Procedura = MapStringToEnum<OznaczenieProcedury>(source.Procedura);
		wierszV2Input.StawkaOss = (QueryBuilderParameter<decimal?>)source.StawkaOSS;
		wierszV2Input.ZnacznikTowaruLubUslugi = (QueryBuilderParameter<bool?>)source.ZnacznikTowaruLubUslugi;
		wierszV2Input.WartoscVat = (QueryBuilderParameter<decimal?>)source.WartoscVat;
		wierszV2Input.StanPrzed = (QueryBuilderParameter<bool?>)source.StanPrzed;
		return wierszV2Input;
	}

	private static PlatnoscV2Input Map(PlatnoscV2 source)
	{
		if (source == null)
		{
			return null;
		}
		// The payment flags and DataZaplaty are copied even when null, and FormaPlatnosci is
		// parsed from text.
		PlatnoscV2Input platnoscV2Input = new PlatnoscV2Input();
		platnoscV2Input.ZnacznikZaplatyCzesciowej = (QueryBuilderParameter<bool?>)source.ZnacznikZaplatyCzesciowej;
		platnoscV2Input.Zaplacono = (QueryBuilderParameter<bool?>)source.Zaplacono;
		platnoscV2Input.DataZaplaty = (QueryBuilderParameter<DateTime?>)source.DataZaplaty;
		platnoscV2Input.FormaPlatnosci = MapStringToEnum<FormaPlatnosci>(source.FormaPlatnosci);
		platnoscV2Input.PlatnoscInna = (QueryBuilderParameter<bool?>)source.PlatnoscInna;
		if (!string.IsNullOrEmpty(source.OpisPlatnosci))
		{
			platnoscV2Input.OpisPlatnosci = (QueryBuilderParameter<string>)source.OpisPlatnosci;
		}
		// Each partial payment is cast to the Platnosc.TZaplataCzesciowa type so the list binds to
		// the Map overload for that element type. A null list stays null rather than becoming
		// empty.
		List<TZaplataCzesciowaV2> zaplataCzesciowa = source.ZaplataCzesciowa;
		platnoscV2Input.ZaplataCzesciowa = Map(zaplataCzesciowa != null ? zaplataCzesciowa.Select((TZaplataCzesciowaV2 pv) => (Lorvomex.PL.Common.eArchive.DTO.Platnosc.TZaplataCzesciowa)pv).ToList() : null);
		// The regular and the factor bank-account lists both go through the TRachunekBankowyV2
		// list overload, which skips entries that map to null.
		platnoscV2Input.RachunekBankowy = Map(source.RachunekBankowy);
		platnoscV2Input.RachunekBankowyFaktora = Map(source.RachunekBankowyFaktora);
		// The discount mapping result is wrapped into a QueryBuilderParameter by an explicit cast.
		platnoscV2Input.Skonto = (QueryBuilderParameter<TSkontoV2Input>)Map(source.Skonto);
		// Payment terms take the same cast-then-map path as the partial payments above.
		List<TTerminPlatnosciV2> terminPlatnosci = source.TerminPlatnosci;
		platnoscV2Input.TerminPlatnosci = Map(terminPlatnosci != null ? terminPlatnosci.Select((TTerminPlatnosciV2 pv) => (Lorvomex.PL.Common.eArchive.DTO.Platnosc.TTerminPlatnosci)pv).ToList() : null);
		return platnoscV2Input;
	}

	private static List<TRachunekBankowyV2Input> Map(List<TRachunekBankowyV2> source)
	{
		if (source == null)
		{
			return null;
		}
		// A null list gives null, an empty list gives an empty list, and accounts that map to null
		// are left out.
		List<TRachunekBankowyV2Input> list = new List<TRachunekBankowyV2Input>();
		foreach (TRachunekBankowyV2 item in source)
		{
			TRachunekBankowyV2Input tRachunekBankowyV2Input = Map(item);
			if (tRachunekBankowyV2Input != null)
			{
				list.Add(tRachunekBankowyV2Input);
			}
		}
		return list;
	}

	private static TRachunekBankowyV2Input Map(TRachunekBankowyV2 source)
	{
		if (source == null)
		{
			return null;
		}
		TRachunekBankowyV2Input tRachunekBankowyV2Input = new TRachunekBankowyV2Input();
		// RachunekWlasnyBanku is a nullable int copied as it is. Each text field is set only when
		// non-empty: the description, the domestic and foreign account numbers, SWIFT and the bank
		// name.
		tRachunekBankowyV2Input.RachunekWlasnyBanku = (QueryBuilderParameter<int?>)source.RachunekWlasnyBanku;
		if (!string.IsNullOrEmpty(source.OpisRachunku))
		{
			tRachunekBankowyV2Input.OpisRachunku = (QueryBuilderParameter<string>)source.OpisRachunku;
		}
		if (!string.IsNullOrEmpty(source.NrRBPL))
		{
			tRachunekBankowyV2Input.NrRbpl = (QueryBuilderParameter<string>)source.NrRBPL;
		}
		if (!string.IsNullOrEmpty(source.NrRBZagr))
		{
			tRachunekBankowyV2Input.NrRbZagr = (QueryBuilderParameter<string>)source.NrRBZagr;
		}
		if (!string.IsNullOrEmpty(source.SWIFT))
		{
			tRachunekBankowyV2Input.Swift = (QueryBuilderParameter<string>)source.SWIFT;
		}
		if (!string.IsNullOrEmpty(source.NazwaBanku))
		{
			tRachunekBankowyV2Input.NazwaBanku = (QueryBuilderParameter<string>)source.NazwaBanku;
		}
		return tRachunekBankowyV2Input;
	}

	private static TSkontoV2Input Map(TSkontoV2 source)
	{
		if (source == null)
		{
			return null;
		}
		// Both discount fields are text and are set only when non-empty. A discount with neither
		// field filled still yields an input object, just with nothing assigned, rather than null.
		TSkontoV2Input tSkontoV2Input = new TSkontoV2Input();
		if (!string.IsNullOrEmpty(source.WarunkiSkonta))
		{
			tSkontoV2Input.WarunkiSkonta = (QueryBuilderParameter<string>)source.WarunkiSkonta;
		}
		if (!string.IsNullOrEmpty(source.WysokoscSkonta))
		{
			tSkontoV2Input.WysokoscSkonta = (QueryBuilderParameter<string>)source.WysokoscSkonta;
		}
		return tSkontoV2Input;
	}

	private static TZamowienieInput MapV2(ZamowieniaV2 source)
	{
		if (source == null)
		{
			return null;
		}
		TZamowienieInput tZamowienieInput = new TZamowienieInput();
		if (!string.IsNullOrEmpty(source.NrZamowienia))
		{
			tZamowienieInput.NrZamowienia = (QueryBuilderParameter<string>)source.NrZamowienia;
		}
		// The order date is assigned only when it has a value, so a missing date leaves the input
		// property unassigned instead of setting it from null.
		if (source.DataZamowienia.HasValue)
		{
			tZamowienieInput.DataZamowienia = (QueryBuilderParameter<DateTime?>)source.DataZamowienia.Value;
		}
		return tZamowienieInput;
	}

	private static TUmowaInput MapV2(UmowyV2 source)
	{
		if (source == null)
		{
			return null;
		}
		TUmowaInput tUmowaInput = new TUmowaInput();
		if (!string.IsNullOrEmpty(source.NrUmowy))
		{
			tUmowaInput.NrUmowy = (QueryBuilderParameter<string>)source.NrUmowy;
		}
		// The contract date is set only when present, the same as the order date.
		if (source.DataUmowy.HasValue)
		{
			tUmowaInput.DataUmowy = (QueryBuilderParameter<DateTime?>)source.DataUmowy.Value;
		}
		return tUmowaInput;
	}

	private static List<TUmowaInput> MapV2(List<UmowyV2> source)
	{
		if (source == null)
		{
			return null;
		}
		// Contracts that map to null are skipped, and the remaining contracts keep their source
		// order.
		List<TUmowaInput> list = new List<TUmowaInput>();
		foreach (UmowyV2 item in source)
		{
			TUmowaInput tUmowaInput = MapV2(item);
			if (tUmowaInput != null)
			{
				list.Add(tUmowaInput);
			}
		}
		return list;
	}

	private static List<TZamowienieInput> MapV2(List<ZamowieniaV2> source)
	{
		if (source == null)
		{
			return null;
		}
		// Orders that map to null are skipped, and an empty source gives an empty list.
		List<TZamowienieInput> list = new List<TZamowienieInput>();
		foreach (ZamowieniaV2 item in source)
		{
			TZamowienieInput tZamowienieInput = MapV2(item);
			if (tZamowienieInput != null)
			{
				list.Add(tZamowienieInput);
			}
		}
		return list;
	}

	private static WarunkiTransakcjiV2Input MapV2(WarunkiTransakcjiV2 source)
	{
		if (source == null)
		{
			return null;
		}
		WarunkiTransakcjiV2Input warunkiTransakcjiV2Input = new WarunkiTransakcjiV2Input();
		// The contract exchange rate and the intermediary flag are copied even when null, and
		// WalutaUmowna is parsed into KodWaluty.
		warunkiTransakcjiV2Input.KursUmowny = (QueryBuilderParameter<decimal?>)source.KursUmowny;
		warunkiTransakcjiV2Input.PodmiotPosredniczacy = (QueryBuilderParameter<bool?>)source.PodmiotPosredniczacy;
		warunkiTransakcjiV2Input.WalutaUmowna = MapStringToEnum<KodWaluty>(source.WalutaUmowna);
		if (!string.IsNullOrEmpty(source.WarunkiDostawy))
		{
			warunkiTransakcjiV2Input.WarunkiDostawy = (QueryBuilderParameter<string>)source.WarunkiDostawy;
		}
		// Orders, contracts, transport and the batch-number field each go through the MapV2
		// overload that matches their type.
		warunkiTransakcjiV2Input.Zamowienia = MapV2(source.Zamowienia);
		warunkiTransakcjiV2Input.Umowy = MapV2(source.Umowy);
		warunkiTransakcjiV2Input.Transport = MapV2(source.Transport);
		warunkiTransakcjiV2Input.NrPartiiTowaru = MapV2(source.NrPartiiTowaru);
		return warunkiTransakcjiV2Input;
	}

	private static QueryBuilderParameter<ICollection<string>> MapV2(List<string> source)
	{
		if (source == null)
		{
			return null;
		}
		// Each string is passed through MapV2(string), and any string it turns into null is
		// dropped. On return, the list is converted implicitly to
		// QueryBuilderParameter<ICollection<string>>.
		List<string> list = new List<string>();
		// The explicit enumerator in a using block behaves like foreach and disposes the
		// enumerator when the loop ends.
		using (List<string>.Enumerator enumerator = source.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				string mapped = MapV2(enumerator.Current);
				if (mapped != null)
				{
					list.Add(mapped);
				}
			}
		}
		return list;
	}

	private static List<TTransportV2Input> MapV2(List<TransportV2> source)
	{
		if (source == null)
		{
			return null;
		}
		// Transport entries are converted by MapV2(TransportV2), and null results are left out of
		// the list.
		List<TTransportV2Input> list = new List<TTransportV2Input>();
		foreach (TransportV2 item in source)
		{
			TTransportV2Input tTransportV2Input = MapV2(item);
			if (tTransportV2Input != null)
			{
				list.Add(tTransportV2Input);
			}
		}
		return list;
	}
}
