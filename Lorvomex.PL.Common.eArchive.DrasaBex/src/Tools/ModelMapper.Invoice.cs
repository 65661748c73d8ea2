/*
 * Converts objects returned by the GraphQL client API into the eArchive DTOs used by the rest of
 * the code, and maps one CX enum the other way for outgoing calls. Each public entry point returns
 * null for a null source. Otherwise it builds the target by calling the private Map overloads,
 * which are chosen by parameter type, so a whole invoice tree (annotations, correction, parties,
 * header, payment, VAT summary) is walked from the root down. Collection overloads skip null items
 * and return null, not an empty list, for a null input. Scalar fields are copied only when a
 * nullable has a value or a string is non-empty; otherwise the target keeps its own default.
 */
using Lorvomex.GraphQL.ClientApi;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Tools;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DrasaBex.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using EnvironmentType = Lorvomex.GraphQL.ClientApi.EnvironmentType;
using TypKorekty = Lorvomex.GraphQL.ClientApi.TypKorekty;
using Faktura = Lorvomex.PL.Common.eArchive.DTO.Faktura;
using Adnotacje = Lorvomex.PL.Common.eArchive.DTO.Adnotacje;
using Korekta = Lorvomex.PL.Common.eArchive.DTO.Korekta;
using Podmiot = Lorvomex.PL.Common.eArchive.DTO.Podmiot;
using Naglowek = Lorvomex.PL.Common.eArchive.DTO.Naglowek;
using Platnosc = Lorvomex.PL.Common.eArchive.DTO.Platnosc;
using PodsumowanieVat = Lorvomex.PL.Common.eArchive.DTO.PodsumowanieVat;
using TenantStatus = Lorvomex.GraphQL.ClientApi.TenantStatus;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Tools
{
  /// <summary>
  /// Mapper. Converting CX DTO objects to graph QL library proxy objects for remote calls
  /// </summary>
  public static partial class ModelMapper
  {
    /// <summary>
    /// Map graph QL defintion object to CX DTO
    /// </summary>
    public static CardIndexInvoiceDTO MapCX(InvoiceDto source, BitEnumValuesResult systemEnumResult)
    {
      // A null invoice gives a null row rather than an empty one, so callers mapping many results
      // must handle null entries.
      if (source == null)
      {
        return null;
      }

      // Each enum field is translated through EnumMapperHelper from its raw GraphQL value before
      // the DTO is built, so the object initializer below only assigns ready values.
      var schemaVersion = EnumMapperHelper.MapSchemaVersion(source.SchemaVersion);
      // The DownloadedBit flags are turned into module names using the system enum lookup passed
      // in by the caller. The same bits can therefore decode to different names if that lookup
      // differs.
      var decodedValue = KSeFDtoValuesTranslator.DecodeModulesBitFlagsToNames(source.DownloadedBit, systemEnumResult);
      // The same flags are also kept as a number. GetValueOrDefault in the initializer turns a
      // missing value into 0 before the cast to int.
      var encodedValues = KSeFDtoValuesTranslator.GetValueLong(source.DownloadedBit);
      var invoiceType = EnumMapperHelper.MapDocumentType(source.DocumentType);
      var invoiceBound = EnumMapperHelper.MapInvoiceBound(source.InvoiceBound);

      var status = EnumMapperHelper.MapKSeFStatus(source.KSeFStatus);
      var invoicePostingStatus = EnumMapperHelper.MapInvoicePostingStatus(source.InvoicePostingStatus);

      // Guid falls back to Guid.Empty when the source has no Id. SelfInvoicing becomes the literal
      // Tak only when the flag is true, and an empty string when it is false or null.
      var cxRow = new CardIndexInvoiceDTO
        {
          Guid = source.Id ?? Guid.Empty,
          SchemaVersion = schemaVersion,
          DownloadedByModulesBits = (int)encodedValues.GetValueOrDefault(),
          DownloadedByModules = decodedValue,
          DocumentNumber = source.Number,
          DocumentType = invoiceType,
          DocumentBound = invoiceBound,
          IssuerName = source.IssuerName,
          IssuerNIP = source.IssuerNip,
          RecipientName = source.RecipientName,
          RecipientNIP = source.RecipientNip,
          ValueGross = source.GrossValue,
          IssueDate = source.DateOfIssue,
          IssueDateKSeF = source.KsefDate,
          DocumentNumberKSeF = source.KsefNumber,
          StatusKSeF = status,
          StatusErrorDescriptionKSeF = source.KSeFStatusErrorDescription,
          InvoicePostingStatus = invoicePostingStatus,
          RegistrationNumber = source.RegistrationNumber,
          Currency = source.Currency,
          NetValue = source.NetValue,
          VatValue = source.VatValue,
          SelfInvoicing = (source.SelfInvoicing ?? false) ? "Tak" : ""
       
        };

      return cxRow;
    }

    /// <summary>
    /// Map from graph QL lib type to CX DTO
    /// </summary>
    public static InvoiceSendResponseTypeBaseDTO Map(SendToEArchiveResponseType source)
    {
      // A null response maps to null. Any other response always yields an object, even when no
      // number came back.
      if (source == null)
      {
        return null;
      }

      var response = new InvoiceSendResponseTypeBaseDTO();

      // InvoiceKsefId stays unset when Numer has no value; otherwise the number is stored in its
      // string form.
      if (source.Numer.HasValue)
      {
        response.InvoiceKsefId = source.Numer.Value.ToString();
      }

      // note results from service can be null - its not an error, fine to return a null response
      return response;
    }

    /// <summary>
    /// Map graph QL lib type to CX DTO
    /// </summary>
    public static CreateCompanyResponseTypeBaseDTO MapToCreate(this Company source)
    {
      if (source == null)
      {
        return null;
      }

      var response = new CreateCompanyResponseTypeBaseDTO();
      // A missing Id becomes Guid.Empty rather than null, so callers cannot tell a missing id from
      // an empty one.
      response.Id = source.Id.HasValue ? source.Id.Value : Guid.Empty;
      // Name and Identifier are copied only when non-empty, so an empty string from the service
      // leaves the DTO property at its default.
      if ( !string.IsNullOrEmpty(source.Name) )
      {
        response.Name = source.Name;
      }
      if ( !string.IsNullOrEmpty(source.Identifier) )
      {
        response.Identifier = source.Identifier;
      }
      // IdentifierType is mapped by member name. A value with no matching CX member makes the
      // private Map throw MapperException, which is not caught here and reaches the caller of
      // MapToCreate.
      if ( source.IdentifierType.HasValue )
      {
        response.IdentifierType = Map(source.IdentifierType.Value);
      }

      // A tenant object is always attached, even when the company has no TenantId; its Id is then
      // Guid.Empty.
      var tenant = new CreateCompanyResponseTenantTypeBaseDTO();
      tenant.Id = source.TenantId.HasValue ? source.TenantId.Value : Guid.Empty;
      response.Tenant = tenant;

      return response;
    }

    private static IdentifierTypeEnum Map(IdentifierType source)
    {
      // Matches by member name, ignoring case: a client member named Abc would map to a CX member
      // named ABC. When nothing matches, the MapperException carries the text "source" from
      // nameof, not the failing value.
      if (Enum.TryParse(source.ToString(), true, out IdentifierTypeEnum result) )
      {
        return result;
      }

      throw new MapperException(nameof(source));
    }

    private static string Map(EnvironmentStatus source)
    {
      // Returns the member name as text, so renaming a member in the client library changes the
      // string stored in the DTO.
      return source.ToString();
    }

    private static string Map(EnvironmentType source)
    {
      // Same name-as-text rule as the EnvironmentStatus overload.
      return source.ToString();
    }

    /// <summary>
    /// Map CX enum to graph QL enum for remote calls
    /// </summary>
    public static Lorvomex.GraphQL.ClientApi.LorvomexSystem Map(LorvomexSystemEnumType source)
    {
      // Common and any value not listed both map to Common. A CX member added later therefore
      // becomes Common until it gets its own case.
      switch(source)
      {
        case LorvomexSystemEnumType.eArchiveCX:
          return Lorvomex.GraphQL.ClientApi.LorvomexSystem.EArchiveCX;
        case LorvomexSystemEnumType.YMD:
          return Lorvomex.GraphQL.ClientApi.LorvomexSystem.Ymd;
        case LorvomexSystemEnumType.Common:
        default:
          return Lorvomex.GraphQL.ClientApi.LorvomexSystem.Common;
      }
    }

    private static Lorvomex.PL.Common.eArchive.DTO.TenantStatus Map(TenantStatus source)
    {
      // Unlike the system mapping above, an unlisted status does not fall back to a default. It
      // throws MapperException with the member name in the message.
      switch (source)
      {
        case TenantStatus.PENDING_APPROVAL:
          return DTO.TenantStatus.PENDING_APPROVAL;
        case TenantStatus.REJECTED:
          return DTO.TenantStatus.REJECTED;
        case TenantStatus.TO_DELETE:
          return DTO.TenantStatus.TO_DELETE;
        case TenantStatus.DEACTIVATED:
          return DTO.TenantStatus.DEACTIVATED;
        case TenantStatus.ACTIVE:
          return DTO.TenantStatus.ACTIVE;
        case TenantStatus.NotExist:
          return DTO.TenantStatus.NotExist;
        default:
          throw new MapperException($"TenantStatus \"{source.ToString()}\" not mapped");

      }
    }

    private static string Map(TypKorekty source)
    {
      // TypKorekty is kept as its member name, as used for Korekta.TypKorekty below.
      return source.ToString();
    }

    /// <summary>
    /// Mapping from graph QL definition to real object
    /// used in remote calls definitions 
    /// </summary>
    public static Faktura Map(Lorvomex.GraphQL.ClientApi.Faktura source)
    {
      if (source == null)
      {
        return null;
      }

      // Each invoice section goes through the Map overload for its type. The overloads defined
      // here return null for a null section, so a partly filled invoice maps to a partly filled
      // Faktura instead of failing.
      return new Faktura {
        Adnotacje = Map(source.Adnotacje),
        Korekta = Map(source.Korekta),
        Nabywca = Map(source.Nabywca),
        Naglowek = Map(source.Naglowek),
        Platnosc = Map(source.Platnosc),
        PodsumowanieVat = Map(source.PodsumowanieVat),
        Rozliczenie = Map(source.Rozliczenie),
        Sprzedawca = Map(source.Sprzedawca),
        Stopka = Map(source.Stopka),
        TrzeciPodmiot = Map(source.TrzeciPodmiot),
        WarunkiTransakcji = Map(source.WarunkiTransakcji),
        Wiersze = Map(source.Wiersze),
        Zamowienie = Map(source.Zamowienie)
      };
    }

    private static Adnotacje Map(Lorvomex.GraphQL.ClientApi.Adnotacje source)
    {
      if (source == null)
      {
        return null;
      }

      // Nested Marza, PowodZwolnienia and SrodekTrwalyInfo are mapped by their own overloads and
      // may come back null. Each boolean-style flag is copied only when present, so absent flags
      // keep the Adnotacje defaults.
      var result = new Adnotacje();
      result.Marza = Map(source.Marza);
      if (source.MetodaKasowa.HasValue)
      {
        result.MetodaKasowa = source.MetodaKasowa.Value;
      }
      if (source.OdwrotneObciazenie.HasValue)
      {
        result.OdwrotneObciazenie = source.OdwrotneObciazenie.Value;
      }
      if (source.PodzielonaPlatnosc.HasValue)
      {
        result.PodzielonaPlatnosc = source.PodzielonaPlatnosc.Value;
      }
      result.PowodZwolnienia = Map(source.PowodZwolnienia);
      if (source.ProceduraMarzy.HasValue)
      {
        result.ProceduraMarzy = source.ProceduraMarzy.Value;
      }
      if (source.ProceduraUproszczona.HasValue)
      {
        result.ProceduraUproszczona = source.ProceduraUproszczona.Value;
      }
      if (source.Samofakturowanie.HasValue)
      {
        result.Samofakturowanie = source.Samofakturowanie.Value;
      }
      if (source.SrodekTrwaly.HasValue)
      {
        result.SrodekTrwaly = source.SrodekTrwaly.Value;
      }
      result.SrodekTrwalyInfo = Map(source.SrodekTrwalyInfo);
      if (source.ZwolnieniaPodmiotowe.HasValue)
      {
        result.ZwolnieniaPodmiotowe = source.ZwolnieniaPodmiotowe.Value;
      }

      return result;
    }

    private static Adnotacje.TMarza Map(Lorvomex.GraphQL.ClientApi.TMarza source)
    {
      if (source == null)
      {
        return null;
      }

      // Each of the four flags is copied only when present. A source with every flag absent still
      // yields an empty TMarza, not null.
      var result = new Adnotacje.TMarza();
      if (source.Antyki.HasValue)
      {
        result.Antyki = source.Antyki.Value;
      }
      if (source.BiuroPodrozy.HasValue)
      {
        result.BiuroPodrozy = source.BiuroPodrozy.Value;
      }
      if (source.DzieloSztuki.HasValue)
      {
        result.DzieloSztuki = source.DzieloSztuki.Value;
      }
      if (source.TowarUzywany.HasValue)
      {
        result.TowarUzywany = source.TowarUzywany.Value;
      }
      return result;
    }

    private static Adnotacje.TPowodZwolnienia Map(Lorvomex.GraphQL.ClientApi.TPowodZwolnienia source)
    {
      if (source == null)
      {
        return null;
      }

      // An empty string in the source leaves the target property at its default, the same as a
      // null one.
      var result = new Adnotacje.TPowodZwolnienia();
      if (!string.IsNullOrEmpty(source.Dyrektywa))
      {
        result.Dyrektywa = source.Dyrektywa;
      }
      if (!string.IsNullOrEmpty(source.PodstawaPrawna))
      {
        result.PodstawaPrawna = source.PodstawaPrawna;
      }
      if (!string.IsNullOrEmpty(source.PodstawaZwolnienia))
      {
        result.PodstawaZwolnienia = source.PodstawaZwolnienia;
      }
      return result;
    }

    private static Adnotacje.TSrodekTrwaly Map(Lorvomex.GraphQL.ClientApi.TSrodekTrwaly source)
    {
      if (source == null)
      {
        return null;
      }

      // When DataDopuszczenia is absent the result is an empty TSrodekTrwaly. The object is
      // non-null whenever the source is.
      var result = new Adnotacje.TSrodekTrwaly();
      if (source.DataDopuszczenia.HasValue)
      {
        result.DataDopuszczenia = source.DataDopuszczenia.Value;
      }
      return result;
    }

    private static Korekta Map(Lorvomex.GraphQL.ClientApi.Korekta source)
    {
      if (source == null)
      {
        return null;
      }

      var result = new Korekta();
      // FaKorygowana is a sequence and goes through the list overload, so null entries are
      // dropped. Nabywca and Sprzedawca go through the overloads for their own types.
      result.FaKorygowana = Map(source.FaKorygowana);
      result.Nabywca = Map(source.Nabywca);
      // These three strings are copied as they are, including empty ones. This differs from most
      // string fields in this mapper, which are copied only when non-empty.
      result.NrFaKorygowany = source.NrFaKorygowany;
      result.OkresFaKorygowanej = source.OkresFaKorygowanej;
      result.PrzyczynaKorekty = source.PrzyczynaKorekty;
      result.Sprzedawca = Map(source.Sprzedawca);
      if (source.TypKorekty.HasValue)
      {
        // The correction type is stored as its enum member name via the TypKorekty overload.
        result.TypKorekty = Map(source.TypKorekty.Value);
      }
      return result;
    }

    private static List<Korekta.DaneFaKorygowanej> Map(IEnumerable<Lorvomex.GraphQL.ClientApi.DaneFaKorygowanej> source)
    {
      if (source == null)
      {
        return null;
      }
      // A null source gives null and an empty source gives an empty list. Null items are skipped:
      // three items with one null yield a list of two, in source order.
      List<Korekta.DaneFaKorygowanej> result = new List<Korekta.DaneFaKorygowanej>();
      foreach (var item in source)
      {
        var mappedItem = Map(item);
        if (mappedItem != null)
        {
          result.Add(mappedItem);
        }
      }

      return result;
    }

    private static Korekta.DaneFaKorygowanej Map(Lorvomex.GraphQL.ClientApi.DaneFaKorygowanej source)
    {
      if (source == null)
      {
        return null;
      }

      // The date is copied only when present, and each invoice number only when non-empty, so the
      // result may hold just one of the identifiers.
      var result = new Korekta.DaneFaKorygowanej();
      if (source.DataWystFaKorygowanej.HasValue)
      {
        result.DataWystFaKorygowanej = source.DataWystFaKorygowanej.Value;
      }
      if (!string.IsNullOrEmpty(source.NrFaKorygowanej))
      {
        result.NrFaKorygowanej = source.NrFaKorygowanej;
      }
      if (!string.IsNullOrEmpty(source.NrKSeFFaKorygowanej))
      {
        result.NrKSeFFaKorygowanej = source.NrKSeFFaKorygowanej;
      }
      return result;
    }

    private static Podmiot Map(Lorvomex.GraphQL.ClientApi.Podmiot source)
    {
      if (source == null)
      {
        return null;
      }

      // Both addresses and the identity data are mapped by their own overloads and may each be
      // null independently.
      var result = new Podmiot();
      result.Adres = Map(source.Adres);
      result.AdresKoresp = Map(source.AdresKoresp);
      result.DaneIdentyfikacyjne = Map(source.DaneIdentyfikacyjne);
      if (!string.IsNullOrEmpty(source.Email))
      {
        result.Email = source.Email;
      }
      if (!string.IsNullOrEmpty(source.NrEori))
      {
        result.NrEORI = source.NrEori;
      }
      if (!string.IsNullOrEmpty(source.NrKlienta))
      {
        result.NrKlienta = source.NrKlienta;
      }
      // ToString on the nullable enum gives the member name. A missing prefix is set to null
      // explicitly rather than left at a default.
      result.PrefixPodatnika = source.PrefixPodatnika.HasValue ? source.PrefixPodatnika.ToString() : null;
      // StatusPodatnika comes back null when the source has no status object.
      result.StatusPodatnika = Map(source.StatusPodatnika);
      if (!string.IsNullOrEmpty(source.Telefon))
      {
        result.Telefon = source.Telefon;
      }

      return result;
    }

    private static Podmiot.TDaneIdentyfikacyjne Map(Lorvomex.GraphQL.ClientApi.TDaneIdentyfikacyjne source)
    {
      if (source == null)
      {
        return null;
      }

      // Each identity string is copied only when non-empty. A source with every field empty still
      // gives a non-null object with nothing set.
      var result = new Podmiot.TDaneIdentyfikacyjne();
      if (!string.IsNullOrEmpty(source.ImiePierwsze))
      {
        result.ImiePierwsze = source.ImiePierwsze;
      }
      if (!string.IsNullOrEmpty(source.Nazwisko))
      {
        result.Nazwisko = source.Nazwisko;
      }
      if (!string.IsNullOrEmpty(source.Nip))
      {
        result.NIP = source.Nip;
      }
      if (!string.IsNullOrEmpty(source.PelnaNazwa))
      {
        result.PelnaNazwa = source.PelnaNazwa;
      }
      if (!string.IsNullOrEmpty(source.Pesel))
      {
        result.Pesel = source.Pesel;
      }
      return result;
    }

    private static Podmiot.TStatusPodatnika Map(Lorvomex.GraphQL.ClientApi.TStatusPodatnika source)
    {
      if (source == null)
      {
        return null;
      }

      // Each of the four status flags is copied only when present, so the result may carry any
      // subset of them.
      var result = new Podmiot.TStatusPodatnika();
      if (source.WLikwidcji.HasValue)
      {
        result.WLikwidcji = source.WLikwidcji.Value;
      }
      if (source.WPostepowaniuRestr.HasValue)
      {
        result.WPostepowaniuRestr = source.WPostepowaniuRestr.Value;
      }
      if (source.WSpadku.HasValue)
      {
        result.WSpadku = source.WSpadku.Value;
      }
      if (source.WUpdalosci.HasValue)
      {
        result.WUpdalosci = source.WUpdalosci.Value;
      }
      return result;
    }

    private static Lorvomex.PL.Common.eArchive.DTO.Adres Map(Lorvomex.GraphQL.ClientApi.Adres source)
    {
      if (source == null)
      {
        return null;
      }

      var result = new Lorvomex.PL.Common.eArchive.DTO.Adres();
      if (!string.IsNullOrEmpty(source.Gln))
      {
        result.GLN = source.Gln;
      }
      if (!string.IsNullOrEmpty(source.Gmina))
      {
        result.Gmina = source.Gmina;
      }
      // KodKraju is the enum member name, or null when absent. The other address strings are
      // copied only when non-empty.
      result.KodKraju = source.KodKraju.HasValue ? source.KodKraju.ToString() : null;
      if (!string.IsNullOrEmpty(source.KodPocztowy))
      {
        result.KodPocztowy = source.KodPocztowy;
      }
      if (!string.IsNullOrEmpty(source.Miejscowosc))
      {
        result.Miejscowosc = source.Miejscowosc;
      }
      if (!string.IsNullOrEmpty(source.NrDomu))
      {
        result.NrDomu = source.NrDomu;
      }
      if (!string.IsNullOrEmpty(source.NrLokalu))
      {
        result.NrLokalu = source.NrLokalu;
      }
      if (!string.IsNullOrEmpty(source.Poczta))
      {
        result.Poczta = source.Poczta;
      }
      if (!string.IsNullOrEmpty(source.Powiat))
      {
        result.Powiat = source.Powiat;
      }
      if (!string.IsNullOrEmpty(source.Ulica))
      {
        result.Ulica = source.Ulica;
      }
      if (!string.IsNullOrEmpty(source.Wojewodztwo))
      {
        result.Wojewodztwo = source.Wojewodztwo;
      }
      return result;
    }

    private static Naglowek Map(Lorvomex.GraphQL.ClientApi.Naglowek source)
    {
      if (source == null)
      {
        return null;
      }

      var result = new Naglowek();
      // DataDostawy is assigned in both branches, so a missing delivery date sets the property to
      // null. DataWystawienia, by contrast, is set only when present and otherwise keeps the
      // Naglowek default.
      result.DataDostawy = source.DataDostawy != null ? source.DataDostawy.Value : null;

      if (source.DataWystawienia != null)
      {
        result.DataWystawienia = source.DataWystawienia.Value;
      }
      // The additional-description pairs become DodatkowyOpisType entries through the list
      // overload, keeping their order.
      result.DodatkowyOpis = Map(source.DodatkowyOpis);
      if (source.Fp.HasValue)
      {
        result.FP = source.Fp.Value;
      }
      if (source.KodWaluty.HasValue)
      {
        result.KodWaluty = source.KodWaluty.ToString().ToUpper();//.ToUpper()) hack is workaround for incorrect serializer
      }
      if (source.KwotaBrutto.HasValue)
      {
        result.KwotaBrutto = source.KwotaBrutto.Value;
      }
      if (!string.IsNullOrEmpty(source.MiejsceWystaw))
      {
        result.MiejsceWystaw = source.MiejsceWystaw;
      }
      if (source.NrFaZaliczkowej != null)
      {
        // ToList copies the numbers into a new list, so later changes to the source collection do
        // not reach the DTO.
        result.NrFaZaliczkowej = source.NrFaZaliczkowej.ToList();
      }
      if (!string.IsNullOrEmpty(source.Numer))
      {
        result.Numer = source.Numer;
      }
      if (source.RodzajFaktury.HasValue)
      {
        // The invoice kind is stored as its enum member name.
        result.RodzajFaktury = source.RodzajFaktury.ToString();
      }
      if (source.Tp.HasValue)
      {
        result.TP = source.Tp.Value;
      }
      if (source.Wz != null)
      {
        // As with NrFaZaliczkowej, a new list is built and a null source leaves WZ unset.
        result.WZ = source.Wz.ToList();
      }
      return result;
    }

    private static List<DodatkowyOpisType> Map(ICollection<KeyValuePairOfStringAndString> source)
    {
      if (source == null)
      {
        return null;
      }
      // Same list rules as the other collection overloads: null gives null, and null pairs are
      // skipped.
      List<DodatkowyOpisType> result = new List<DodatkowyOpisType>();
      foreach (var item in source)
      {
        var mappedItem = Map(item);
        if (mappedItem != null)
        {
          result.Add(mappedItem);
        }
      }

      return result;
    }

    private static DodatkowyOpisType Map(KeyValuePairOfStringAndString source)
    {
      if (source == null)
      {
        return null;
      }

      // A pair whose key and value are both empty still yields an entry with both unset, and the
      // list overload keeps it.
      var result = new DodatkowyOpisType();
      if (!string.IsNullOrEmpty(source.Key))
      {
        result.Key = source.Key;
      }
      if (!string.IsNullOrEmpty(source.Value))
      {
        result.Value = source.Value;
      }

      return result;
    }

    private static Platnosc Map(Lorvomex.GraphQL.ClientApi.Platnosc source)
    {
      if (source == null)
      {
        return null;
      }

      var result = new Platnosc();
      // As with DataDostawy, DataZaplaty is always assigned, becoming null when the source has no
      // date.
      result.DataZaplaty = source.DataZaplaty != null ? source.DataZaplaty.Value : null;
      if (source.FormaPlatnosci.HasValue)
      {
        // The payment form is stored as its enum member name.
        result.FormaPlatnosci = source.FormaPlatnosci.ToString();
      }
      if (!string.IsNullOrEmpty(source.OpisPlatnosci))
      {
        result.OpisPlatnosci = source.OpisPlatnosci;
      }
      if (source.PlatnoscInna.HasValue)
      {
        result.PlatnoscInna = source.PlatnoscInna.Value;
      }
      // Bank accounts, payment terms and partial payments are collections and each goes through
      // its list overload. A null collection stays null.
      result.RachunekBankowy = Map(source.RachunekBankowy);
      result.TerminPlatnosci = Map(source.TerminPlatnosci);
      if (source.Zaplacono.HasValue)
      {
        result.Zaplacono = source.Zaplacono.Value;
      }
      result.ZaplataCzesciowa = Map(source.ZaplataCzesciowa);
      return result;
    }

    private static List<Platnosc.TRachunekBankowy> Map(ICollection<Lorvomex.GraphQL.ClientApi.TRachunekBankowy> source)
    {
      if (source == null)
      {
        return null;
      }
      // Null accounts are dropped; an empty input yields an empty list.
      List<Platnosc.TRachunekBankowy> result = new List<Platnosc.TRachunekBankowy>();
      foreach (var item in source)
      {
        var mappedItem = Map(item);
        if (mappedItem != null)
        {
          result.Add(mappedItem);
        }
      }

      return result;
    }

    private static Platnosc.TRachunekBankowy Map(Lorvomex.GraphQL.ClientApi.TRachunekBankowy source)
    {
      if (source == null)
      {
        return null;
      }

      // Each account string, including the bank name and SWIFT code, is copied only when
      // non-empty.
      var result = new Platnosc.TRachunekBankowy();
      if (!string.IsNullOrEmpty(source.NazwaBanku))
      {
        result.NazwaBanku = source.NazwaBanku;
      }
      if (!string.IsNullOrEmpty(source.NrRbpl))
      {
        result.NrRBPL = source.NrRbpl;
      }
      if (!string.IsNullOrEmpty(source.NrRbZagr))
      {
        result.NrRBZagr = source.NrRbZagr;
      }
      if (!string.IsNullOrEmpty(source.Swift))
      {
        result.SWIFT = source.Swift;
      }
      return result;
    }


    private static List<Platnosc.TTerminPlatnosci> Map(ICollection<Lorvomex.GraphQL.ClientApi.TTerminPlatnosci> source)
    {
      if (source == null)
      {
        return null;
      }
      // Null terms are dropped and order is kept.
      List<Platnosc.TTerminPlatnosci> result = new List<Platnosc.TTerminPlatnosci>();
      foreach (var item in source)
      {
        var mappedItem = Map(item);
        if (mappedItem != null)
        {
          result.Add(mappedItem);
        }
      }

      return result;
    }

    private static Platnosc.TTerminPlatnosci Map(Lorvomex.GraphQL.ClientApi.TTerminPlatnosci source)
    {
      if (source == null)
      {
        return null;
      }

      // The term date and its description are independent: either may be set without the other.
      var result = new Platnosc.TTerminPlatnosci();
      if (source.TerminPlatnosci.HasValue)
      {
        result.TerminPlatnosci = source.TerminPlatnosci.Value;
      }
      if (!string.IsNullOrEmpty(source.TerminPlatnosciOpis))
      {
        result.TerminPlatnosciOpis = source.TerminPlatnosciOpis;
      }
      return result;
    }


    private static List<Platnosc.TZaplataCzesciowa> Map(ICollection<Lorvomex.GraphQL.ClientApi.TZaplataCzesciowa> source)
    {
      if (source == null)
      {
        return null;
      }
      // Null partial payments are dropped and order is kept.
      List<Platnosc.TZaplataCzesciowa> result = new List<Platnosc.TZaplataCzesciowa>();
      foreach (var item in source)
      {
        var mappedItem = Map(item);
        if (mappedItem != null)
        {
          result.Add(mappedItem);
        }
      }

      return result;
    }

    private static Platnosc.TZaplataCzesciowa Map(Lorvomex.GraphQL.ClientApi.TZaplataCzesciowa source)
    {
      if (source == null)
      {
        return null;
      }

      // Date and amount are copied only when present, so an entry can carry an amount with no date
      // or the other way round.
      var result = new Platnosc.TZaplataCzesciowa();
      if (source.Data.HasValue)
      {
        result.Data = source.Data.Value;
      }
      if (source.Kwota.HasValue)
      {
        result.Kwota = source.Kwota.Value;
      }
      return result;
    }


    private static List<PodsumowanieVat> Map(ICollection<Lorvomex.GraphQL.ClientApi.PodsumowanieVat> source)
    {
      if (source == null)
      {
        return null;
      }
      // One entry per non-null VAT summary row, in source order.
      List<PodsumowanieVat> result = new List<PodsumowanieVat>();
      foreach (var item in source)
      {
        var mappedItem = Map(item);
        if (mappedItem != null)
        {
          result.Add(mappedItem);
        }
      }

      return result;
    }

    private static Lorvomex.PL.Common.eArchive.DTO.PodsumowanieVat Map(Lorvomex.GraphQL.ClientApi.PodsumowanieVat source)
    {
      if (source == null)
      {
        return null;
      }

      // StawkaPodatku is stored as the enum member name. The VAT amount, the converted VAT amount
      // and the net value are copied only when present.
      var result = new PodsumowanieVat();
      if (source.KwotaVat.HasValue)
      {
        result.KwotaVat = source.KwotaVat.Value;
      }
      if (source.KwotaVatKurs.HasValue)
      {
        result.KwotaVatKurs = source.KwotaVatKurs.Value;
      }
      if (source.StawkaPodatku.HasValue)
      {
        result.StawkaPodatku = source.StawkaPodatku.ToString();
      }
      if (source.WartoscNetto.HasValue)
      {
        result.WartoscNetto = source.WartoscNetto.Value;
      }
      return result;
    }
  }
}
