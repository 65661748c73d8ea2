/*
 * Converts FA3 payment, transaction-terms, order and footer DTOs into GraphQL client input objects
 * as part of the static partial ModelMapper. Every method here returns null for null input. Each
 * list overload maps its elements through the matching single-item overload and drops null
 * results, so a null list yields null while an empty list yields an empty list. Strings are mostly
 * copied only when non-empty, leaving the input property unset. Textual codes become client enums
 * through MapStringToEnum, and the transaction-terms mapping ties the order, contract, transport
 * and batch-number overloads together.
 */
using System.Collections.Generic;
using Lorvomex.GraphQL.ClientApi;
using Lorvomex.PL.Common.eArchive.DTO.FA3;
using WarunkiTransakcjiV3 = Lorvomex.PL.Common.eArchive.DTO.FA3.WarunkiTransakcjiV3;
using ZamowienieV3 = Lorvomex.PL.Common.eArchive.DTO.FA3.ZamowienieV3;
using ZamowienieWierszV3 = Lorvomex.PL.Common.eArchive.DTO.FA3.ZamowienieV3.ZamowienieWierszV3;
using static Lorvomex.PL.Common.eArchive.DTO.FA3.PlatnoscToV3;
using static Lorvomex.PL.Common.eArchive.DTO.FA3.PlatnoscV3;
using static Lorvomex.PL.Common.eArchive.DTO.FA3.WarunkiTransakcjiV3;
using static Lorvomex.PL.Common.eArchive.DTO.FA3.ZamowienieV3;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Tools
{
  public static partial class ModelMapper
  {
    /// <summary>
    /// Date and amount are copied as they are, with no presence checks, so null values on the
    /// source pass through unchanged.
    /// </summary>
    private static TZaplataCzesciowaInput MapV3ToV2(TZaplataCzesciowaToV3 source)
    {
      if (source is null) return null;

      var zaplataCzesciowa = new TZaplataCzesciowaInput();
      zaplataCzesciowa.Data = source.Data;
      zaplataCzesciowa.Kwota = source.Kwota;
      return zaplataCzesciowa;
    }

    /// <summary>
    /// A null element maps to null in the single-item overload and is skipped, so a source of [a,
    /// null, b] yields a two-item list.
    /// </summary>
    private static List<TRachunekBankowyV2Input> MapV3ToV2(List<TRachunekBankowyV3> source)
    {
      if (source is null) return null;
      var rachunkiBankowe = new List<TRachunekBankowyV2Input>();
      foreach (var element in source)
      {
        var rachBank = MapV3ToV2(element);
        if(rachBank is not null)
        {
          rachunkiBankowe.Add(rachBank);
        }
      }
      return rachunkiBankowe;
    }

    /// <summary>
    /// RachunekWlasnyBanku is always copied. Each text field is set only when non-empty, so a
    /// source holding "" leaves that input property at its default instead of sending an empty
    /// string.
    /// </summary>
    private static TRachunekBankowyV2Input MapV3ToV2(TRachunekBankowyV3 source)
    {
      if (source is null) return null;
      var rachunekBankowyInput = new TRachunekBankowyV2Input();
      rachunekBankowyInput.RachunekWlasnyBanku = source.RachunekWlasnyBanku;
      if (!string.IsNullOrEmpty(source.OpisRachunku))
      {
        rachunekBankowyInput.OpisRachunku = source.OpisRachunku;
      }
      if (!string.IsNullOrEmpty(source.NrRBPL))
      {
        rachunekBankowyInput.NrRbpl = source.NrRBPL;
      }
      if (!string.IsNullOrEmpty(source.NrRBZagr))
      {
        rachunekBankowyInput.NrRbZagr = source.NrRBZagr;
      }
      if (!string.IsNullOrEmpty(source.SWIFT))
      {
        rachunekBankowyInput.Swift = source.SWIFT;
      }
      if (!string.IsNullOrEmpty(source.NazwaBanku))
      {
        rachunekBankowyInput.NazwaBanku = source.NazwaBanku;
      }
      return rachunekBankowyInput;
    }

    /// <summary>
    /// A non-null source with both discount strings empty still yields a non-null input object,
    /// just with neither property set.
    /// </summary>
    private static TSkontoV2Input MapV3ToV2(TSkontoV3 source)
    {
      if (source is null) return null;
      var sk = new TSkontoV2Input();
      if (!string.IsNullOrEmpty(source.WarunkiSkonta))
      {
        sk.WarunkiSkonta = source.WarunkiSkonta;
      }
      if (!string.IsNullOrEmpty(source.WysokoscSkonta))
      {
        sk.WysokoscSkonta = source.WysokoscSkonta;
      }
      return sk;
    }

    /// <summary>
    /// The order date is nullable on the source and is assigned through .Value only when present,
    /// so a missing date leaves the input property untouched.
    /// </summary>
    private static TZamowienieInput MapV3(ZamowieniaV3 source)
    {
      if (source is null) return null;
      var zamInput = new TZamowienieInput();
      if (!string.IsNullOrEmpty(source.NrZamowienia))
      {
        zamInput.NrZamowienia = source.NrZamowienia;
      }
      if (source.DataZamowienia.HasValue)
      {
        zamInput.DataZamowienia = source.DataZamowienia.Value;
      }
      return zamInput;
    }

    /// <summary>
    /// Same pattern as the order mapping: the contract number is kept only when non-empty, and the
    /// date only when it has a value.
    /// </summary>
    private static TUmowaInput MapV3(UmowyV3 source)
    {
      if (source is null) return null;
      var umInput = new TUmowaInput();
      if (!string.IsNullOrEmpty(source.NrUmowy))
      {
        umInput.NrUmowy = source.NrUmowy;
      }
      if (source.DataUmowy.HasValue)
      {
        umInput.DataUmowy = source.DataUmowy.Value;
      }
      return umInput;
    }

    /// <summary>
    /// Overload resolution picks this method or the order-list one by element type, so both lists
    /// are filtered the same way.
    /// </summary>
    private static List<TUmowaInput> MapV3(List<UmowyV3> source)
    {
      if (source is null) return null;
      var umowy = new List<TUmowaInput>();
      foreach (var element in source)
      {
        var umowa = MapV3(element);
        if (umowa is not null)
        {
          umowy.Add(umowa);
        }
      }
      return umowy;
    }

    private static List<TZamowienieInput> MapV3(List<ZamowieniaV3> source)
    {
      if (source is null) return null;
      var zamowienia = new List<TZamowienieInput>();
      foreach (var element in source)
      {
        var zamowienie = MapV3(element);
        if (zamowienie is not null)
        {
          zamowienia.Add(zamowienie);
        }
      }
      return zamowienia;
    }

    /// <summary>
    /// WalutaUmowna arrives as a string and becomes KodWalutyV3 through MapStringToEnum, which
    /// decides what happens to null or unrecognised codes. KursUmowny and PodmiotPosredniczacy are
    /// copied without checks.
    /// </summary>
    private static WarunkiTransakcjiV3Input MapV3(WarunkiTransakcjiV3 source)
    {
      if (source is null) return null;
      var v3Input = new WarunkiTransakcjiV3Input();
      v3Input.KursUmowny = source.KursUmowny;
      v3Input.PodmiotPosredniczacy = source.PodmiotPosredniczacy;
      v3Input.WalutaUmowna = MapStringToEnum<KodWalutyV3>(source.WalutaUmowna);
      if (!string.IsNullOrEmpty(source.WarunkiDostawy))
      {
        v3Input.WarunkiDostawy = source.WarunkiDostawy;
      }
      v3Input.Zamowienia = MapV3(source.Zamowienia);
      v3Input.Umowy = MapV3(source.Umowy);
      // Transport targets the V2 input type, so it goes through the MapV3ToV2 list overload rather
      // than a MapV3 one.
      v3Input.Transport = MapV3ToV2(source.Transport);
      // Batch numbers use the List<string> overload, which returns the query-builder parameter
      // form the client expects.
      v3Input.NrPartiiTowaru = MapV3(source.NrPartiiTowaru);
      return v3Input;
    }

    /// <summary>
    /// Each string is passed through MapV2, and entries for which it returns null are left out. The
    /// plain List&lt;string&gt; is returned directly and converted implicitly to
    /// QueryBuilderParameter, so a null source gives a null parameter.
    /// </summary>
    private static QueryBuilderParameter<ICollection<string>> MapV3(List<string> source)
    {
      if (source is null) return null;
      var numeryPartiiTowaru = new List<string>();
      foreach(var element in source)
      {
        var nrPartii = MapV2(element);
        if(nrPartii is not null)
        {
          numeryPartiiTowaru.Add(nrPartii);
        }
      }
      return numeryPartiiTowaru;
    }

    private static List<TTransportV2Input> MapV3ToV2(List<TransportV3> source)
    {
      if (source is null) return null;
      var transport = new List<TTransportV2Input>();
      foreach (var element in source)
      {
        var el = MapV3ToV2(element);
        if (el is not null)
        {
          transport.Add(el);
        }
      }
      return transport;
    }

    /// <summary>
    /// Carrier, ship-from and ship-to are mapped through other overloads of this class; they
    /// receive nulls as they are, and those overloads handle them.
    /// </summary>
    private static TTransportV2Input MapV3ToV2(TransportV3 s)
    {
      if (s is null) return null;
      var tFa3 = new TTransportV2Input();

      tFa3.Przewoznik = MapFromV3ToV2(s.Przewoznik);
      tFa3.WysylkaZ = MapV3ToV2(s.WysylkaZ);
      tFa3.WysylkaDo = MapV3ToV2(s.WysylkaDo);
      // The via-addresses list is assigned only if at least one address survived mapping. A source
      // list that is empty or all null leaves WysylkaPrzez unset instead of sending an empty list.
      if (s.WysylkaPrzez is not null)
      {
        var wysylka = new List<Lorvomex.GraphQL.ClientApi.AdresV2Input>();
        foreach (var wys in s.WysylkaPrzez)
        {
          var x = MapV3ToV2(wys);
          if (x is not null)
          {
            wysylka.Add(x);
          }
        }
        if (wysylka.Count > 0)
        {
          tFa3.WysylkaPrzez = wysylka;
        }
      }
      // Transport type and cargo description are nullable values converted by their ToString()
      // names into the client enums, so the conversion depends on matching member names. A missing
      // value maps to null.
      tFa3.RodzajTransportu = s.RodzajTransportu.HasValue ? MapStringToEnum<RodzajTransportu>(s.RodzajTransportu.Value.ToString()) : null;
      tFa3.OpisLadunku = s.OpisLadunku.HasValue ? MapStringToEnum<Lorvomex.GraphQL.ClientApi.Ladunek>(s.OpisLadunku.Value.ToString()) : null;
      tFa3.TransportInny = s.TransportInny;
      if (!string.IsNullOrEmpty(s.OpisInnegoTransportu))
      {
        tFa3.OpisInnegoTransportu = s.OpisInnegoTransportu;
      }
      if (!string.IsNullOrEmpty(s.NrZleceniaTransportu))
      {
        tFa3.NrZleceniaTransportu = s.NrZleceniaTransportu;
      }
      if (!string.IsNullOrEmpty(s.JednostkaOpakowania))
      {
        tFa3.JednostkaOpakowania = s.JednostkaOpakowania;
      }
      tFa3.LadunekInny = s.LadunekInny;
      if (!string.IsNullOrEmpty(s.OpisInnegoLadunku))
      {
        tFa3.OpisInnegoLadunku = s.OpisInnegoLadunku;
      }
      // Start and end timestamps of the transport are copied unchanged.
      tFa3.DataGodzRozpTransportu = s.DataGodzRozpTransportu;
      tFa3.DataGodzZakTransportu = s.DataGodzZakTransportu;
      return tFa3;
    }

    /// <summary>
    /// The order value is copied as it is, and the rows go through the list overload, which filters
    /// out null rows.
    /// </summary>
    private static ZamowienieV3Input Map(ZamowienieV3 source)
    {
      if(source is null) 
        return null;

      var zam = new ZamowienieV3Input();
      zam.Wartosc = source.Wartosc;
      zam.Wiersze = Map(source.Wiersze);
      return zam;
    }

    private static List<ZamowienieWierszV3Input> Map(List<ZamowienieWierszV3> source)
    {
      if(source is null)      
        return null;

      var wiersze = new List<ZamowienieWierszV3Input>();
      foreach(var el in source)
      {
        var zw = Map(el);
        if(zw is not null)
        {
          wiersze.Add(zw);
        }
      }
      return wiersze;
    }

    /// <summary>
    /// Identifier and classification strings (GTIN, PKWIU, CN, PKOB, unit and so on) are set only
    /// when non-empty. Numeric amounts, rates and flags are copied unchanged.
    /// </summary>
    private static ZamowienieWierszV3Input Map(ZamowienieWierszV3 source)
    {
      if (source is null) return null;
      var zw = new ZamowienieWierszV3Input();

      if (!string.IsNullOrEmpty(source.UnikalnyNumer))
      {
        zw.UnikalnyNumer = source.UnikalnyNumer;
      }
      zw.DataDostawy = source.DataDostawy;
      if (!string.IsNullOrEmpty(source.Nazwa))
      {
        zw.Nazwa = source.Nazwa;
      }
      if (!string.IsNullOrEmpty(source.GTIN))
      {
        zw.Gtin = source.GTIN;
      }
      if (!string.IsNullOrEmpty(source.PKWIU))
      {
        zw.Pkwiu = source.PKWIU;
      }
      if (!string.IsNullOrEmpty(source.CN))
      {
        zw.Cn = source.CN;
      }
      if (!string.IsNullOrEmpty(source.PKOB))
      {
        zw.Pkob = source.PKOB;
      }
      // GTU, tax rate and procedure codes are strings on the source and are turned into client
      // enums by MapStringToEnum.
      zw.Gtu = MapStringToEnum<Gtu>(source.GTU);
      if (!string.IsNullOrEmpty(source.DodatkoweInfo))
      {
        zw.DodatkoweInfo = source.DodatkoweInfo;
      }
      if (!string.IsNullOrEmpty(source.JM))
      {
        zw.Jm = source.JM;
      }
      zw.Ilosc = source.Ilosc;
      zw.CenaNetto = source.CenaNetto;
      zw.CenaBrutto = source.CenaBrutto;
      zw.KwotaOpustu = source.KwotaOpustu;
      zw.WartoscNetto = source.WartoscNetto;
      zw.WartoscBrutto = source.WartoscBrutto;
      zw.StawkaPodatku = MapStringToEnum<StawkaPodatkuV3>(source.StawkaPodatku);
      // ProceduraVat is not a string like its neighbours, so its ToString() text is what
      // MapStringToEnum receives.
      zw.ProceduraVat = MapStringToEnum<ProceduraVat>(source.ProceduraVat.ToString());
      zw.KwotaAkcyzy = source.KwotaAkcyzy;
      zw.KursWaluty = source.KursWaluty;
      zw.Procedura = MapStringToEnum<OznaczenieProcedury>(source.Procedura);
      zw.StawkaOss = source.StawkaOSS;
      zw.ZnacznikTowaruLubUslugi = source.ZnacznikTowaruLubUslugi;
      zw.WartoscVat = source.WartoscVat;
      zw.StanPrzed = source.StanPrzed;
      zw.ZnacznikZamowieniaTowaruLubUslugi = source.ZnacznikZamowieniaTowaruLubUslugi;
      zw.PodatekVatTaxFree = source.PodatekVatTaxFree;

      return zw;
    }

    /// <summary>
    /// Informacje is copied whenever it is not null, with no empty check, unlike the text fields
    /// elsewhere in this file.
    /// </summary>
    private static StopkaV2Input MapV3ToV2(StopkaV3 source)
    {
      if(source is null)
        return null;
      var stopkaInput = new StopkaV2Input();
      if(source.Informacje is not null)
        stopkaInput.Informacje = source.Informacje;
      stopkaInput.Rejestry = MapV3ToV2(source.Rejestry);
      return stopkaInput;
    }

    /// <summary>
    /// Registry entries that map to null are dropped, so the output can be shorter than the source
    /// list.
    /// </summary>
    private static List<StopkaRejestrV2Input> MapV3ToV2(List<StopkaRejestrV3> source)
    {
      if(source is null)
        return null;
      var rejestry = new List<StopkaRejestrV2Input>();
      foreach(var rej in source)
      {
        var el = MapV3ToV2(rej);
        if (el is not null)
          rejestry.Add(el);
      }
      return rejestry;
    }

    /// <summary>
    /// Full name, KRS, REGON and BDO are each set only when non-empty, so a registry entry with all
    /// of them blank still yields an empty input object rather than null.
    /// </summary>
    private static StopkaRejestrV2Input MapV3ToV2(StopkaRejestrV3 source)
    {
      if(source is null) 
        return null;
      var rejestr = new StopkaRejestrV2Input();
      if (!string.IsNullOrEmpty(source.PelnaNazwa))
      {
        rejestr.PelnaNazwa = source.PelnaNazwa;
      }
      if (!string.IsNullOrEmpty(source.KRS))
      {
        rejestr.Krs = source.KRS;
      }
      if (!string.IsNullOrEmpty(source.REGON))
      {
        rejestr.Regon = source.REGON;
      }
      if (!string.IsNullOrEmpty(source.BDO))
      {
        rejestr.Bdo = source.BDO;
      }
      return rejestr;
    }
  }
}
