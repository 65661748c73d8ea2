/*
 * Converts V3 invoice DTOs into GraphQL client input objects: third parties, header data, date
 * ranges, advance invoices, extra description rows, partial advances, annotations and new means of
 * transport. Each converter returns null for a null source and otherwise builds a fresh input
 * object. It copies scalars directly, turns code strings into client enums through
 * MapStringToEnum, and assigns optional strings just when they are non-empty. Nested parts are
 * handed to the MapV3ToV2 overload whose parameter matches the part's static type, so one header
 * or third-party call fans out recursively. List overloads feed each element through the
 * single-item overload.
 */
using System;
using System.Collections.Generic;
using Lorvomex.PL.Common.eArchive.DTO.FA3;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Tools
{
  public static partial class ModelMapper
  {
    /// <summary>
    /// Builds a third-party input. Rola is passed to the enum parser in its ToString form, so the
    /// target enum is matched by that text rather than by numeric value.
    /// </summary>
    private static Lorvomex.GraphQL.ClientApi.TrzeciPodmiotV3Input Map(TrzeciPodmiotV3 source)
    {
      if (source == null)
        return null;

      var result = new Lorvomex.GraphQL.ClientApi.TrzeciPodmiotV3Input();

      result.Rola = MapStringToEnum<Lorvomex.GraphQL.ClientApi.RolaPodmiotu3V3>(source.Rola.ToString());
      result.ProcentowyUdzial = source.ProcentowyUdzial;
      
      // Null and "" both skip the assignment, leaving the target property at its default; the same
      // guard pattern recurs for every optional string in this file.
      if(!string.IsNullOrEmpty(source.OpisRoliInnej))
        result.OpisRoliInnej = source.OpisRoliInnej;
      // Overload resolution picks the identification-data converter below, because the argument is
      // typed TrzeciPodmiotV3.TDaneIdentyfikacyjneTrzeciPodmiotV3.
      result.DaneIdentyfikacyjne = MapV3ToV2(source.DaneIdentyfikacyjne);

      result.PrefixPodatnika = MapStringToEnum<Lorvomex.GraphQL.ClientApi.PrefixPodatnika>(source.PrefixPodatnika);
      
      if(!string.IsNullOrEmpty(source.NrEORI))
        result.NrEori = source.NrEORI;
      result.Adres = MapV3ToV2(source.Adres);
      result.AdresKoresp = MapV3ToV2(source.AdresKoresp);
      
      if(!string.IsNullOrEmpty(source.NrKlienta))
        result.NrKlienta = source.NrKlienta;
      result.StatusPodatnika = MapV3ToV2(source.StatusPodatnika);
      
      if(!string.IsNullOrEmpty(source.IdNabywcy))
        result.IdNabywcy = source.IdNabywcy;
      result.DaneKontaktowe = MapV3ToV2(source.DaneKontaktowe);

      return result;
    }

    /// <summary>
    /// Converts a third party's identification data into the V2 client shape. String identifiers
    /// are guarded individually, so any combination of them may be left unset.
    /// </summary>
    private static Lorvomex.GraphQL.ClientApi.TDaneIdentyfikacyjneTrzeciPodmiotV2Input MapV3ToV2(TrzeciPodmiotV3.TDaneIdentyfikacyjneTrzeciPodmiotV3 source)
    {
      if (source == null)
        return null;

      var result = new Lorvomex.GraphQL.ClientApi.TDaneIdentyfikacyjneTrzeciPodmiotV2Input();

      
      
      
      if(!string.IsNullOrEmpty(source.NIP))
        result.Nip = source.NIP;
      
      if(!string.IsNullOrEmpty(source.PelnaNazwa))
        result.PelnaNazwa = source.PelnaNazwa;
      // KodUe goes straight to the parser with no code substitution, unlike KodKraju below.
      result.KodUe = MapStringToEnum<Lorvomex.GraphQL.ClientApi.PrefixPodatnika>(source.KodUe);
      
      if(!string.IsNullOrEmpty(source.NrVatUe))
        result.NrVatUe = source.NrVatUe;
      // The country code "EL" is rewritten to "GR" before enum parsing; any other value, including
      // null, passes through unchanged. Example: KodKraju "EL" yields the enum parsed from "GR",
      // while "DE" stays "DE".
      var kodKraju = source.KodKraju == "EL" ? "GR" : source.KodKraju;
      result.KodKraju = MapStringToEnum<Lorvomex.GraphQL.ClientApi.KodKraju>(kodKraju);
      
      if(!string.IsNullOrEmpty(source.NrId))
        result.NrId = source.NrId;
      // BrakId is copied without a guard, so whatever value the source holds reaches the target.
      result.BrakId = source.BrakId;
      if(!string.IsNullOrEmpty(source.IdWew))
        result.IdWew = source.IdWew;

      return result;
    }

    /// <summary>
    /// Builds the header input, mixing direct copies, enum parsing for invoice type and currency,
    /// and nested conversions for the period, advance invoices, description rows and partial
    /// advances.
    /// </summary>
    private static Lorvomex.GraphQL.ClientApi.NaglowekV3Input Map(NaglowekV3 source)
    {
      if (source == null)
        return null;

      var result = new Lorvomex.GraphQL.ClientApi.NaglowekV3Input();

      result.RodzajFaktury = MapStringToEnum<Lorvomex.GraphQL.ClientApi.RodzajFaktury>(source.RodzajFaktury);
      // The cast gives the value the DateTime? type expected by the target property.
      result.DataWystawienia = (DateTime?)source.DataWystawienia;
      result.DataDostawy = source.DataDostawy;
      result.KodWaluty = MapStringToEnum<Lorvomex.GraphQL.ClientApi.KodWalutyV3>(source.KodWaluty);
      
      if(!string.IsNullOrEmpty(source.MiejsceWystaw))
        result.MiejsceWystaw = source.MiejsceWystaw;
      
      if(!string.IsNullOrEmpty(source.Numer))
        result.Numer = source.Numer;
      // A null WZ leaves the target's default in place instead of assigning null explicitly.
      if (source.WZ != null)
        result.Wz = source.WZ;
      result.KwotaBrutto = source.KwotaBrutto;
      result.Fp = source.FP;
      result.Tp = source.TP;
      result.ZwrotAkcyzy = source.ZwrotAkcyzy;
      // Each of these four lines resolves to a different MapV3ToV2 overload by argument type: date
      // range, advance-invoice list, description list and partial-advance list.
      result.OkresFaktury = MapV3ToV2(source.OkresFaktury);
      result.KursWalutyZaliczka = source.KursWalutyZaliczka;
      result.FakturaZaliczkowa = MapV3ToV2(source.FakturaZaliczkowa);
      result.DodatkowyOpis = MapV3ToV2(source.DodatkowyOpis);
      result.ZaliczkaCzesciowa = MapV3ToV2(source.ZaliczkaCzesciowa);

      return result;
    }

    /// <summary>
    /// Copies both range bounds as they are; nothing checks that DataOd comes before DataDo.
    /// </summary>
    private static Lorvomex.GraphQL.ClientApi.ZakresDatV2Input MapV3ToV2(ZakresDatV3 source)
    {
      if (source == null)
        return null;

      var result = new Lorvomex.GraphQL.ClientApi.ZakresDatV2Input
      {
        DataOd = source.DataOd,
        DataDo = source.DataDo
      };

      return result;
    }

    /// <summary>
    /// A null list yields null, an empty list yields an empty list, and null elements are dropped
    /// because the item converter returns null for them. Example: [a, null, b] produces a
    /// two-element list.
    /// </summary>
    private static List<Lorvomex.GraphQL.ClientApi.FakturaZaliczkowaV2Input> MapV3ToV2(List<FakturaZaliczkowaV3> source)
    {

      if (source == null)
        return null;

      var result = new List<Lorvomex.GraphQL.ClientApi.FakturaZaliczkowaV2Input>();

      foreach (var item in source)
      {
        var converted = MapV3ToV2(item);
        if (converted != null)
          result.Add(converted);
      }

      return result;
    }

    /// <summary>
    /// Maps one advance-invoice reference.
    /// </summary>
    private static Lorvomex.GraphQL.ClientApi.FakturaZaliczkowaV2Input MapV3ToV2(FakturaZaliczkowaV3 source)
    {
      if (source == null)
        return null;

      var result = new Lorvomex.GraphQL.ClientApi.FakturaZaliczkowaV2Input();

      // NrKSeFzn is copied unconditionally, while the two number strings below are set just when
      // non-empty.
      result.NrKSeFzn = source.NrKSeFzn;
      if(!string.IsNullOrEmpty(source.NrFaZaliczkowej))
        result.NrFaZaliczkowej = source.NrFaZaliczkowej;
      if(!string.IsNullOrEmpty(source.NrKSeFFaZaliczkowej))
        result.NrKSeFFaZaliczkowej = source.NrKSeFFaZaliczkowej;

      return result;
    }


    /// <summary>
    /// Same null, empty and null-element handling as the advance-invoice list converter.
    /// </summary>
    private static List<Lorvomex.GraphQL.ClientApi.DodatkowyOpisPolaV2Input> MapV3ToV2(List<DodatkowyOpisPolaV3> source)
    {

      if (source == null)
        return null;

      var result = new List<Lorvomex.GraphQL.ClientApi.DodatkowyOpisPolaV2Input>();

      foreach (var item in source)
      {
        var converted = MapV3ToV2(item);
        if (converted != null)
          result.Add(converted);
      }

      return result;
    }

    /// <summary>
    /// Maps one extra description row, with its key, value and row number.
    /// </summary>
    private static Lorvomex.GraphQL.ClientApi.DodatkowyOpisPolaV2Input MapV3ToV2(DodatkowyOpisPolaV3 source)
    {
      if (source == null)
        return null;

      var result = new Lorvomex.GraphQL.ClientApi.DodatkowyOpisPolaV2Input();


      if(!string.IsNullOrEmpty(source.NrWiersza))
        result.NrWiersza = source.NrWiersza;

      
      if(!string.IsNullOrEmpty(source.Klucz))
        result.Klucz = source.Klucz;
      
      // Every backslash in Wartosc is doubled, e.g. a\b becomes a\\b; this is the one value in the
      // file altered this way, and Klucz and NrWiersza pass through unescaped.
      if(!string.IsNullOrEmpty(source.Wartosc))
        result.Wartosc = source.Wartosc.Replace("\\", "\\\\");

      return result;
    }





    /// <summary>
    /// Same list rules as above: null stays null and null elements are skipped.
    /// </summary>
    private static List<Lorvomex.GraphQL.ClientApi.ZaliczkaCzesciowaV2Input> MapV3ToV2(List<ZaliczkaCzesciowaV3> source)
    {

      if (source == null)
        return null;

      var result = new List<Lorvomex.GraphQL.ClientApi.ZaliczkaCzesciowaV2Input>();

      foreach (var item in source)
      {
        var converted = MapV3ToV2(item);
        if (converted != null)
          result.Add(converted);
      }

      return result;
    }

    private static Lorvomex.GraphQL.ClientApi.ZaliczkaCzesciowaV2Input MapV3ToV2(ZaliczkaCzesciowaV3 source)
    {
      if (source == null)
        return null;

      // Payment date, amount and exchange rate are copied as they are, with no range or sign
      // checks.
      var result = new Lorvomex.GraphQL.ClientApi.ZaliczkaCzesciowaV2Input
      {
        DataPlatnosci = source.DataPlatnosci,
        KwotaPlatnosci = source.KwotaPlatnosci,
        KursWaluty = source.KursWaluty
      };

      return result;
    }

    /// <summary>
    /// Annotation flags are copied directly. The exemption reason, new-transport data and margin
    /// parts go through their own overloads, each returning null when its source part is null.
    /// </summary>
    private static Lorvomex.GraphQL.ClientApi.AdnotacjeV2Input MapV3ToV2(AdnotacjeV3 source)
    {
      if (source == null)
        return null;

      var result = new Lorvomex.GraphQL.ClientApi.AdnotacjeV2Input
      {
        MetodaKasowa = source.MetodaKasowa,
        Samofakturowanie = source.Samofakturowanie,
        OdwrotneObciazenie = source.OdwrotneObciazenie,
        PodzielonaPlatnosc = source.PodzielonaPlatnosc,
        ZwolnieniaPodmiotowe = source.ZwolnieniaPodmiotowe,
        PowodZwolnienia = MapV3ToV2(source.PowodZwolnienia),
        NoweSrodkiTransportu = MapV3ToV2(source.NoweSrodkiTransportu),
        ProceduraUproszczona = source.ProceduraUproszczona,
        ProceduraMarzy = source.ProceduraMarzy,
        Marza = MapV3ToV2(source.Marza)
      };

      return result;
    }
    /// <summary>
    /// Each legal-basis string is set just when non-empty, so an all-empty source yields an object
    /// with every field at its default.
    /// </summary>
    private static Lorvomex.GraphQL.ClientApi.TPowodZwolnieniaV2Input MapV3ToV2(AdnotacjeV3.TPowodZwolnieniaV3 source)
    {
      if (source == null)
        return null;

      var result = new Lorvomex.GraphQL.ClientApi.TPowodZwolnieniaV2Input();

      if(!string.IsNullOrEmpty(source.Dyrektywa))
        result.Dyrektywa = source.Dyrektywa;
      
      if(!string.IsNullOrEmpty(source.PodstawaPrawna))
        result.PodstawaPrawna = source.PodstawaPrawna;
      
      if(!string.IsNullOrEmpty(source.PodstawaZwolnienia))
        result.PodstawaZwolnienia = source.PodstawaZwolnienia;

      return result;
    }

    /// <summary>
    /// Copies the two delivery flags and converts the nested vehicle list through the list overload
    /// below.
    /// </summary>
    private static Lorvomex.GraphQL.ClientApi.DostawaNowychSrodkowTransportuV2Input MapV3ToV2(AdnotacjeV3.DostawaNowychSrodkowTransportuV3 source)
    {
      if (source == null)
        return null;

      var result = new Lorvomex.GraphQL.ClientApi.DostawaNowychSrodkowTransportuV2Input
      {
        DostawaNowegoSrodkaTransportu = source.DostawaNowegoSrodkaTransportu,
        WywozNowegSrodkaTransportu = source.WywozNowegSrodkaTransportu,
        NoweSrodkiTransportu = MapV3ToV2(source.NoweSrodkiTransportu)
      };

      return result;
    }

    /// <summary>
    /// Null list gives null, and null vehicles are filtered out of the result.
    /// </summary>
    private static List<Lorvomex.GraphQL.ClientApi.TNowySrodekTransportuV2Input> MapV3ToV2(List<AdnotacjeV3.TNowySrodekTransportuV3> source)
    {

      if (source == null)
        return null;

      var result = new List<Lorvomex.GraphQL.ClientApi.TNowySrodekTransportuV2Input>();

      foreach (var item in source)
      {
        var converted = MapV3ToV2(item);
        if (converted != null)
          result.Add(converted);
      }

      return result;
    }

    /// <summary>
    /// Copies one vehicle's details field by field. Aircraft, vessel and land-vehicle strings are
    /// each guarded, so only the populated ones appear on the target.
    /// </summary>
    private static Lorvomex.GraphQL.ClientApi.TNowySrodekTransportuV2Input MapV3ToV2(AdnotacjeV3.TNowySrodekTransportuV3 source)
    {
      if (source == null)
        return null;

      var result = new Lorvomex.GraphQL.ClientApi.TNowySrodekTransportuV2Input();

      if(!string.IsNullOrEmpty(source.StatekPowietrznyLiczbaUzytychGodzinRoboczych))
        result.StatekPowietrznyLiczbaUzytychGodzinRoboczych = source.StatekPowietrznyLiczbaUzytychGodzinRoboczych;
      
      if(!string.IsNullOrEmpty(source.JednostkaPlywajacaNumerKadluba))
        result.JednostkaPlywajacaNumerKadluba = source.JednostkaPlywajacaNumerKadluba;
      
      if(!string.IsNullOrEmpty(source.JednostkaPlywajacaLiczbaUzytychGodzinRoboczych))
        result.JednostkaPlywajacaLiczbaUzytychGodzinRoboczych = source.JednostkaPlywajacaLiczbaUzytychGodzinRoboczych;
      
      if(!string.IsNullOrEmpty(source.NowySrodekTransportuRokProdukcji))
        result.NowySrodekTransportuRokProdukcji = source.NowySrodekTransportuRokProdukcji;
      
      if(!string.IsNullOrEmpty(source.NowySrodekTransportuNumerRejestracyjny))
        result.NowySrodekTransportuNumerRejestracyjny = source.NowySrodekTransportuNumerRejestracyjny;
      
      if(!string.IsNullOrEmpty(source.NowySrodekTransportuMarka))
        result.NowySrodekTransportuMarka = source.NowySrodekTransportuMarka;
      
      if(!string.IsNullOrEmpty(source.NowySrodekTransportuModel))
        result.NowySrodekTransportuModel = source.NowySrodekTransportuModel;
      
      if(!string.IsNullOrEmpty(source.NowySrodekTransportuKolor))
        result.NowySrodekTransportuKolor = source.NowySrodekTransportuKolor;
      
      if(!string.IsNullOrEmpty(source.PojazdLadowyTyp))
        result.PojazdLadowyTyp = source.PojazdLadowyTyp;
      
      if(!string.IsNullOrEmpty(source.PojazdLadowyNumerRamy))
        result.PojazdLadowyNumerRamy = source.PojazdLadowyNumerRamy;
      
      if(!string.IsNullOrEmpty(source.PojazdLadowyNumerPodwozia))
        result.PojazdLadowyNumerPodwozia = source.PojazdLadowyNumerPodwozia;
      
      if(!string.IsNullOrEmpty(source.PojazdLadowyNumerNadwozia))
        result.PojazdLadowyNumerNadwozia = source.PojazdLadowyNumerNadwozia;
      
      if(!string.IsNullOrEmpty(source.PojazdLadowyNumerVin))
        result.PojazdLadowyNumerVin = source.PojazdLadowyNumerVin;
      
      if(!string.IsNullOrEmpty(source.PojazdLadowyPrzebieg))
        result.PojazdLadowyPrzebieg = source.PojazdLadowyPrzebieg;
      // DataDopuszczenia is the one unguarded field here and is always copied, even when the
      // source value is null.
      result.DataDopuszczenia = source.DataDopuszczenia;
      
      if(!string.IsNullOrEmpty(source.StatekPowietrznyNumerFabryczny))
        result.StatekPowietrznyNumerFabryczny = source.StatekPowietrznyNumerFabryczny;
      
      if(!string.IsNullOrEmpty(source.NumerWierszaFaktury))
        result.NumerWierszaFaktury = source.NumerWierszaFaktury;

      return result;
    }
  }
}
