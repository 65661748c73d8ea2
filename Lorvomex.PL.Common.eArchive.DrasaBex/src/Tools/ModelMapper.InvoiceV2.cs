/*
 * Converts GraphQL client results into eArchive DTOs: single and batch send responses, attachment
 * upload responses, error lists, and full V2 invoices with their parties, addresses, header and
 * annotations. The public invoice overload builds the DTO by handing each part to a private Map
 * overload, and C# picks that overload from the parameter's static type. Every overload shown
 * starts by turning a null source into a null result. It then copies a field only when the source
 * value is non-null, or for strings non-empty, so anything else keeps the DTO's default. All
 * methods are static, share no state and need no call order.
 */
#nullable disable
using Lorvomex.GraphQL.ClientApi;
using Lorvomex.PL.Common.eArchive.DTO;
using System;
using System.Collections.Generic;
using System.Linq;
using static Lorvomex.PL.Common.eArchive.DTO.AdnotacjeV2;
using static Lorvomex.PL.Common.eArchive.DTO.PodmiotV2Base;
using AddAttachmentResponseTypeBaseDTO = Lorvomex.PL.Common.eArchive.DTO.AddAttachmentResponseTypeBaseDTO;
using AdnotacjeV2 = Lorvomex.PL.Common.eArchive.DTO.AdnotacjeV2;
using AdresV2 = Lorvomex.PL.Common.eArchive.DTO.AdresV2;
using DodatkowyOpisPolaV2 = Lorvomex.PL.Common.eArchive.DTO.DodatkowyOpisPolaV2;
using FakturaV2 = Lorvomex.PL.Common.eArchive.DTO.FakturaV2;
using FakturaZaliczkowaV2 = Lorvomex.PL.Common.eArchive.DTO.FakturaZaliczkowaV2;
using InvoiceSendResponseTypeBaseDTO = Lorvomex.PL.Common.eArchive.DTO.InvoiceSendResponseTypeBaseDTO;
using NaglowekV2 = Lorvomex.PL.Common.eArchive.DTO.NaglowekV2;
using Podmiot = Lorvomex.PL.Common.eArchive.DTO.Podmiot;
using PodmiotV2 = Lorvomex.PL.Common.eArchive.DTO.PodmiotV2;
using TDaneIdentyfikacyjneV2 = Lorvomex.PL.Common.eArchive.DTO.PodmiotV2Base.TDaneIdentyfikacyjneV2;
using TDaneKontaktoweV2 = Lorvomex.PL.Common.eArchive.DTO.PodmiotV2Base.TDaneKontaktoweV2;
using TPowodZwolnieniaV2 = Lorvomex.PL.Common.eArchive.DTO.AdnotacjeV2.TPowodZwolnieniaV2;
using TStatusPodatnikaV2 = Lorvomex.PL.Common.eArchive.DTO.PodmiotV2Base.TStatusPodatnikaV2;
using ZakresDatV2 = Lorvomex.PL.Common.eArchive.DTO.ZakresDatV2;
using ZaliczkaCzesciowaV2 = Lorvomex.PL.Common.eArchive.DTO.ZaliczkaCzesciowaV2;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Tools;

public static partial class ModelMapper
{
    /// <summary>
    /// Maps a single-invoice send response. The only value carried over is the invoice number,
    /// which becomes InvoiceKsefId as text, and no Success flag is set here.
    /// </summary>
    public static InvoiceSendResponseTypeBaseDTO? Map(SendToEArchiveV2ResponseType? source)
    {
        if (source is null)
        {
            return null;
        }

        InvoiceSendResponseTypeBaseDTO epWyslaniaFaResponse = new InvoiceSendResponseTypeBaseDTO();
        // Numer is a nullable value type, so when it has no value InvoiceKsefId keeps whatever
        // default the DTO gives it.
        if (source.Numer.HasValue)
        {
            epWyslaniaFaResponse.InvoiceKsefId = source.Numer.Value.ToString();
        }


        return epWyslaniaFaResponse;
    }

    /// <summary>
    /// Maps an attachment upload response field by field. The Success flag is the one value derived
    /// here rather than copied.
    /// </summary>
    public static AddAttachmentResponseTypeBaseDTO? Map(AddAttachmentResponse? source)
    {
        if (source is null)
        {
            return null;
        }

        AddAttachmentResponseTypeBaseDTO result = new AddAttachmentResponseTypeBaseDTO();
        if (source.Id is not null)
        {
            result.Id = source.Id.Value;
        }

        if (source.CompanyId is not null)
        {
            result.CompanyId = source.CompanyId.Value;
        }

        if (source.CreatedBy is not null)
        {
            result.CreatedBy = source.CreatedBy.Value;
        }

        if (!string.IsNullOrEmpty(source.FileName))
        {
            result.FileName = source.FileName;
        }

        // Success depends only on CreatedAt. A response that carries an Id but no CreatedAt is
        // still reported as failed, and one with CreatedAt but no Id counts as a success.
        if (source.CreatedAt is not null)
        {
            result.CreatedAt = source.CreatedAt;
            result.Success = true;
        }
        else
        {
            result.Success = false;
        }


        if (source.IsPublic is not null)
        {
            result.IsPublic = source.IsPublic;
        }

        if (source.Size is not null)
        {
            result.Size = source.Size;
        }

        if (source.SourceId is not null)
        {
            result.SourceId = source.SourceId.Value;
        }

        return result;
    }

    /// <summary>
    /// Turns a batch send result into one DTO per success item and one per error item, with
    /// successes listed first. The caller's (document id, invoice number) pairs are used to attach
    /// a DocumentId to each entry by matching invoice numbers.
    /// </summary>
    public static List<InvoiceSendResponseTypeBaseDTO>? Map(SendToEArchiveBatchV2ResponseType? source, List<(int, string)>? idWithNumbersList)
    {
        if (source is null)
        {
            return null;
        }

        List<InvoiceSendResponseTypeBaseDTO> result = new List<InvoiceSendResponseTypeBaseDTO>();
        // Each success entry takes InvoiceKsefId from InvoiceId, or an empty string when InvoiceId
        // is null.
        foreach (var sItem in source.SuccessItems)
        {
            // DocumentId comes from the first pair whose number equals the invoice number. With
            // pairs [(7,"FV/1"),(9,"FV/2")], invoice "FV/2" gets 9. When nothing matches,
            // FirstOrDefault returns the default tuple (0, null), so DocumentId becomes 0. When
            // two pairs share a number, the first one wins.
            InvoiceSendResponseTypeBaseDTO response = new InvoiceSendResponseTypeBaseDTO
            {
                InvoiceKsefId = sItem.InvoiceId?.ToString() ?? "", InvoiceNumber = sItem.InvoiceNumber,
                DocumentId = idWithNumbersList.FirstOrDefault(x => x.Item2 == sItem.InvoiceNumber).Item1, Success = true
            };

            result.Add(response);
        }

        // Error entries always get an empty InvoiceKsefId and Success false, and the error texts
        // are gathered into Message.
        foreach (var sItem in source.ErrorItems)
        {
            InvoiceSendResponseTypeBaseDTO response = new InvoiceSendResponseTypeBaseDTO
            {
                InvoiceKsefId = "", InvoiceNumber = sItem.InvoiceNumber,
                DocumentId = idWithNumbersList.FirstOrDefault(x => x.Item2 == sItem.InvoiceNumber).Item1, Success = false
            };
            // Errors are joined with " ; ", so ["A","B"] gives "A ; B". IsNullOrEmpty also covers
            // the starting null Message. An empty first error therefore adds no leading separator:
            // ["","B"] gives "B".
            foreach (var error in sItem.Errors)
            {
                if (!string.IsNullOrEmpty(response.Message))
                {
                    response.Message += " ; ";
                }

                response.Message += error;
            }

            result.Add(response);
        }

        return result;
    }

    /// <summary>
    /// Builds one failed DTO for each pair of document and GraphQL error. For example, 2 documents
    /// and 3 errors give 6 entries, each document repeating every error message. An empty error
    /// collection gives an empty list. Null for either argument gives null, not an empty list.
    /// </summary>
    public static List<InvoiceSendResponseTypeBaseDTO>? Map(List<(int, string)>? documentNumbers, ICollection<GraphqlErrorObject>? errors)
    {
        if (documentNumbers is null || errors is null)
        {
            return null;
        }

        List<InvoiceSendResponseTypeBaseDTO> result = new List<InvoiceSendResponseTypeBaseDTO>();
        foreach (var d in documentNumbers)
        {
            foreach (var e in errors)
            {
                InvoiceSendResponseTypeBaseDTO response = new InvoiceSendResponseTypeBaseDTO
                {
                    InvoiceKsefId = "", InvoiceNumber = d.Item2, DocumentId = d.Item1, Message = e.Message, Success = false
                };
                result.Add(response);
            }
        }

        return result;
    }

    /// <summary>
    /// Builds the invoice DTO by mapping each section through the overload for its source type.
    /// Within the overloads shown, a null section stays null.
    /// </summary>
    public static FakturaV2? Map(Lorvomex.GraphQL.ClientApi.FakturaV2? source)
    {
        if (source is null)
        {
            return null;
        }

        FakturaV2 resultSource = new FakturaV2
        {
            Sprzedawca = Map(source.Sprzedawca), Nabywca = Map(source.Nabywca), TrzeciPodmiot = Map(source.TrzeciPodmiot),
            Naglowek = Map(source.Naglowek), Adnotacje = Map(source.Adnotacje), Korekta = Map(source.Korekta),
            PodsumowanieVat = Map(source.PodsumowanieVat), Wiersze = Map(source.Wiersze), Rozliczenie = Map(source.Rozliczenie),
            Platnosc = Map(source.Platnosc), WarunkiTransakcji = Map(source.WarunkiTransakcji), Zamowienie = Map(source.Zamowienie),
            Stopka = Map(source.Stopka)
        };
        
        return resultSource;
    }

    /// <summary>
    /// Maps a seller or buyer party. Nested address, status, contact and identification data go
    /// through their own overloads, so a missing sub-object becomes null.
    /// </summary>
    private static PodmiotV2? Map(Lorvomex.GraphQL.ClientApi.PodmiotV2? podmiot)
    {
        if (podmiot is null)
        {
            return null;
        }

        PodmiotV2 result = new PodmiotV2();
        // PrefixPodatnika is passed on as the ToString() text of the source value.
        if (podmiot.PrefixPodatnika is not null)
        {
            result.PrefixPodatnika = podmiot.PrefixPodatnika.ToString();
        }

        if (!string.IsNullOrEmpty(podmiot.NrEori))
        {
            result.NrEORI = podmiot.NrEori;
        }

        // Both the main and the correspondence address use the AdresV2 overload, which returns
        // null when the source address is absent.
        result.Adres = Map(podmiot.Adres);
        result.AdresKoresp = Map(podmiot.AdresKoresp);

        if (!string.IsNullOrEmpty(podmiot.NrKlienta))
        {
            result.NrKlienta = podmiot.NrKlienta;
        }

        result.StatusPodatnika = Map(podmiot.StatusPodatnika);

        if (!string.IsNullOrEmpty(podmiot.IdNabywcy))
        {
            result.IdNabywcy = podmiot.IdNabywcy;
        }

        result.DaneKontaktowe = Map(podmiot.DaneKontaktowe);
        result.DaneIdentyfikacyjne = Map(podmiot.DaneIdentyfikacyjne);

        return result;
    }

    /// <summary>
    /// Maps an address. The country code is the only value that gets rewritten, and the text lines
    /// and GLN are copied only when non-empty.
    /// </summary>
    private static AdresV2? Map(Lorvomex.GraphQL.ClientApi.AdresV2? adres)
    {
        if (adres is null)
        {
            return null;
        }

        AdresV2 result = new AdresV2();

        if (adres.KodKraju is not null)
        {
            // The country is stored as its ToString() text, except that "GR" is replaced by "EL".
            // Any other code, such as "PL", passes through unchanged.
            result.KodKraju = (adres.KodKraju.ToString() == "GR" ? "EL" : adres.KodKraju.ToString())!;
        }

        if (!string.IsNullOrEmpty(adres.AdresL1))
        {
            result.AdresL1 = adres.AdresL1!;
        }

        if (!string.IsNullOrEmpty(adres.AdresL2))
        {
            result.AdresL2 = adres.AdresL2!;
        }

        if (!string.IsNullOrEmpty(adres.Gln))
        {
            result.GLN = adres.Gln!;
        }

        return result;
    }

    /// <summary>
    /// Copies the four nullable status flags. A flag missing in the source keeps the DTO's default
    /// rather than being set to false explicitly.
    /// </summary>
    private static TStatusPodatnikaV2? Map(Lorvomex.GraphQL.ClientApi.TStatusPodatnikaV2? statusPodatnika)
    {
        if (statusPodatnika is null)
        {
            return null;
        }

        TStatusPodatnikaV2 result = new TStatusPodatnikaV2();

        if (statusPodatnika.WLikwidcji is not null)
        {
            result.WLikwidcji = statusPodatnika.WLikwidcji.Value;
        }

        if (statusPodatnika.WPostepowaniuRestr is not null)
        {
            result.WPostepowaniuRestr = statusPodatnika.WPostepowaniuRestr.Value;
        }

        if (statusPodatnika.WUpdalosci is not null)
        {
            result.WUpdalosci = statusPodatnika.WUpdalosci.Value;
        }

        if (statusPodatnika.WSpadku is not null)
        {
            result.WSpadku = statusPodatnika.WSpadku.Value;
        }

        return result;
    }

    /// <summary>
    /// Maps a contact list item by item. Null entries are dropped, so the result can be shorter
    /// than the input. An empty input gives an empty list, not null.
    /// </summary>
    private static List<TDaneKontaktoweV2>? Map(ICollection<Lorvomex.GraphQL.ClientApi.TDaneKontaktoweV2>? daneKontaktowe)
    {
        if (daneKontaktowe is null)
        {
            return null;
        }

        List<TDaneKontaktoweV2> result = new List<TDaneKontaktoweV2>();

        foreach (Lorvomex.GraphQL.ClientApi.TDaneKontaktoweV2 dk in daneKontaktowe)
        {
            TDaneKontaktoweV2? daneMap = Map(dk);
            if (daneMap is not null)
            {
                result.Add(daneMap);
            }
        }

        return result;
    }

    /// <summary>
    /// Maps one contact entry, keeping only a non-empty e-mail and phone. An entry with neither
    /// still produces an empty DTO rather than null, so the list overload keeps it.
    /// </summary>
    private static TDaneKontaktoweV2? Map(Lorvomex.GraphQL.ClientApi.TDaneKontaktoweV2? daneKontaktowe)
    {
        if (daneKontaktowe is null)
        {
            return null;
        }

        TDaneKontaktoweV2 result = new TDaneKontaktoweV2();

        if (!string.IsNullOrEmpty(daneKontaktowe.Email))
        {
            result.Email = daneKontaktowe.Email;
        }

        if (!string.IsNullOrEmpty(daneKontaktowe.Telefon))
        {
            result.Telefon = daneKontaktowe.Telefon;
        }

        return result;
    }

    /// <summary>
    /// Maps party identification data. The NIP, EU, foreign-id and no-id fields are copied
    /// independently, and nothing here checks which combination is present.
    /// </summary>
    private static TDaneIdentyfikacyjneV2? Map(Lorvomex.GraphQL.ClientApi.TDaneIdentyfikacyjneV2? daneIdentyfikacyjne)
    {
        if (daneIdentyfikacyjne is null)
        {
            return null;
        }

        TDaneIdentyfikacyjneV2 result = new TDaneIdentyfikacyjneV2();

        if (!string.IsNullOrEmpty(daneIdentyfikacyjne.Nip))
        {
            result.NIP = daneIdentyfikacyjne.Nip;
        }

        if (!string.IsNullOrEmpty(daneIdentyfikacyjne.PelnaNazwa))
        {
            result.PelnaNazwa = daneIdentyfikacyjne.PelnaNazwa;
        }


        // KodUe is stored as the ToString() text of the source value, with no GR to EL
        // substitution, unlike KodKraju below.
        if (daneIdentyfikacyjne.KodUe is not null)
        {
            result.KodUe = daneIdentyfikacyjne.KodUe.ToString();
        }

        if (!string.IsNullOrEmpty(daneIdentyfikacyjne.NrVatUe))
        {
            result.NrVatUe = daneIdentyfikacyjne.NrVatUe;
        }

        if (daneIdentyfikacyjne.KodKraju is not null)
        {
            // Same country rewrite as for addresses: "GR" becomes "EL", and every other code keeps
            // its ToString() text.
            result.KodKraju = (daneIdentyfikacyjne.KodKraju.ToString() == "GR" ? "EL" : daneIdentyfikacyjne.KodKraju.ToString())!;
        }

        if (!string.IsNullOrEmpty(daneIdentyfikacyjne.NrId))
        {
            result.NrId = daneIdentyfikacyjne.NrId;
        }

        if (daneIdentyfikacyjne.BrakId is not null)
        {
            // BrakId is checked only for null and is assigned as is.
            result.BrakId = daneIdentyfikacyjne.BrakId;
        }

        return result;
    }

    /// <summary>
    /// Maps the third-party list, dropping null entries in the same way as the contact list
    /// overload.
    /// </summary>
    private static List<Lorvomex.PL.Common.eArchive.DTO.TrzeciPodmiotV2>? Map(ICollection<Lorvomex.GraphQL.ClientApi.TrzeciPodmiotV2>? trzecieOsoby)
    {
        if (trzecieOsoby is null)
        {
            return null;
        }

        List<Lorvomex.PL.Common.eArchive.DTO.TrzeciPodmiotV2> result = new List<Lorvomex.PL.Common.eArchive.DTO.TrzeciPodmiotV2>();
        foreach (Lorvomex.GraphQL.ClientApi.TrzeciPodmiotV2 to in trzecieOsoby)
        {
            Lorvomex.PL.Common.eArchive.DTO.TrzeciPodmiotV2? tpMap = Map(to);
            if (tpMap is not null)
            {
                result.Add(tpMap);
            }
        }

        return result;
    }

    /// <summary>
    /// Mirrors the PodmiotV2 mapping and adds the role, percentage share and other-role
    /// description. Identification data goes through a separate overload that also carries IdWew.
    /// </summary>
    private static Lorvomex.PL.Common.eArchive.DTO.TrzeciPodmiotV2? Map(Lorvomex.GraphQL.ClientApi.TrzeciPodmiotV2? trzeciaOsoba)
    {
        if (trzeciaOsoba is null)
        {
            return null;
        }

        Lorvomex.PL.Common.eArchive.DTO.TrzeciPodmiotV2? result = new Lorvomex.PL.Common.eArchive.DTO.TrzeciPodmiotV2();
        if (trzeciaOsoba.PrefixPodatnika is not null)
        {
            result.PrefixPodatnika = trzeciaOsoba.PrefixPodatnika.ToString();
        }

        if (!string.IsNullOrEmpty(trzeciaOsoba.NrEori))
        {
            result.NrEORI = trzeciaOsoba.NrEori;
        }

        result.Adres = Map(trzeciaOsoba.Adres);
        result.AdresKoresp = Map(trzeciaOsoba.AdresKoresp);

        if (!string.IsNullOrEmpty(trzeciaOsoba.NrKlienta))
        {
            result.NrKlienta = trzeciaOsoba.NrKlienta;
        }

        result.StatusPodatnika = Map(trzeciaOsoba.StatusPodatnika);

        if (!string.IsNullOrEmpty(trzeciaOsoba.IdNabywcy))
        {
            result.IdNabywcy = trzeciaOsoba.IdNabywcy;
        }

        result.DaneKontaktowe = Map(trzeciaOsoba.DaneKontaktowe);

        if (trzeciaOsoba.Rola is not null)
        {
            // The role is converted by numeric value from the client enum to the DTO enum. The
            // result depends on both enums giving each member the same underlying number.
            result.Rola = (DTO.RolaPodmiotu3)trzeciaOsoba.Rola.Value;
        }

        if (trzeciaOsoba.ProcentowyUdzial is not null)
        {
            result.ProcentowyUdzial = trzeciaOsoba.ProcentowyUdzial;
        }
        
        if (!string.IsNullOrEmpty(trzeciaOsoba.OpisRoliInnej))
        {
            result.OpisRoliInnej = trzeciaOsoba.OpisRoliInnej;
        }

        // Overload resolution picks the third-party identification mapper here, from the static
        // type of DaneIdentyfikacyjne.
        result.DaneIdentyfikacyjne = Map(trzeciaOsoba.DaneIdentyfikacyjne);


        return result;
    }

    /// <summary>
    /// Same field rules as the party identification mapper, including the GR to EL rewrite, plus
    /// IdWew when it is non-empty.
    /// </summary>
    private static Lorvomex.PL.Common.eArchive.DTO.TrzeciPodmiotV2.TDaneIdentyfikacyjneTrzeciPodmiotV2? Map(
        Lorvomex.GraphQL.ClientApi.TDaneIdentyfikacyjneTrzeciPodmiotV2 daneIdentyfikacyjne)
    {
        if (daneIdentyfikacyjne is null)
        {
            return null;
        }

        var result = new Lorvomex.PL.Common.eArchive.DTO.TrzeciPodmiotV2.TDaneIdentyfikacyjneTrzeciPodmiotV2();

        if (!string.IsNullOrEmpty(daneIdentyfikacyjne.Nip))
        {
            result.NIP = daneIdentyfikacyjne.Nip;
        }

        if (!string.IsNullOrEmpty(daneIdentyfikacyjne.PelnaNazwa))
        {
            result.PelnaNazwa = daneIdentyfikacyjne.PelnaNazwa;
        }

        if (daneIdentyfikacyjne.KodUe is not null)
        {
            result.KodUe = daneIdentyfikacyjne.KodUe.ToString();
        }

        if (!string.IsNullOrEmpty(daneIdentyfikacyjne.NrVatUe))
        {
            result.NrVatUe = daneIdentyfikacyjne.NrVatUe;
        }

        if (daneIdentyfikacyjne.KodKraju is not null)
        {
            result.KodKraju = (daneIdentyfikacyjne.KodKraju.ToString() == "GR" ? "EL" : daneIdentyfikacyjne.KodKraju.ToString())!;
        }

        if (!string.IsNullOrEmpty(daneIdentyfikacyjne.NrId))
        {
            result.NrId = daneIdentyfikacyjne.NrId;
        }

        if (daneIdentyfikacyjne.BrakId is not null)
        {
            result.BrakId = daneIdentyfikacyjne.BrakId;
        }

        if (!string.IsNullOrEmpty(daneIdentyfikacyjne.IdWew))
        {
            result.IdWew = daneIdentyfikacyjne.IdWew;
        }

        return result;
    }

    /// <summary>
    /// Maps the invoice header. Scalar values are copied when present, and the period, advance
    /// invoices, extra descriptions and partial advances go through their own overloads.
    /// </summary>
    private static NaglowekV2 Map(Lorvomex.GraphQL.ClientApi.NaglowekV2 naglowek)
    {
        if (naglowek is null)
        {
            return null;
        }

        NaglowekV2 result = new NaglowekV2();
        if (naglowek.RodzajFaktury is not null)
        {
            result.RodzajFaktury = naglowek.RodzajFaktury.ToString();
        }

        if (naglowek.DataWystawienia is not null)
        {
            result.DataWystawienia = naglowek.DataWystawienia.Value;
        }

        if (naglowek.DataDostawy is not null)
        {
            result.DataDostawy = naglowek.DataDostawy.Value;
        }

        if (naglowek.KodWaluty is not null)
        {
            // The currency is the ToString() text of the source value in upper case. Other code
            // can therefore rely on an upper-case code whatever the casing of the client value.
            result.KodWaluty = naglowek.KodWaluty.ToString().ToUpper()!;
        }

        if (!string.IsNullOrEmpty(naglowek.MiejsceWystaw))
        {
            result.MiejsceWystaw = naglowek.MiejsceWystaw!;
        }

        if (!string.IsNullOrEmpty(naglowek.Numer))
        {
            result.Numer = naglowek.Numer!;
        }

        if (naglowek.Wz is not null)
        {
            // WZ receives a new list built by ToList, not the source collection itself.
            result.WZ = naglowek.Wz?.ToList();
        }


        if (naglowek.KwotaBrutto is not null)
        {
            result.KwotaBrutto = naglowek.KwotaBrutto.Value;
        }

        if (naglowek.Fp is not null)
        {
            result.FP = naglowek.Fp.Value;
        }
        
        if (naglowek.Tp is not null)
        {
            result.TP = naglowek.Tp.Value;
        }

        if (naglowek.ZwrotAkcyzy is not null)
        {
            result.ZwrotAkcyzy = naglowek.ZwrotAkcyzy.Value;
        }

        // OkresFaktury is null when the source period is absent, because the ZakresDatV2 overload
        // returns null for a null source.
        result.OkresFaktury = Map(naglowek.OkresFaktury);

        if (naglowek.KursWalutyZaliczka is not null)
        {
            result.KursWalutyZaliczka = naglowek.KursWalutyZaliczka.Value;
        }

        if (naglowek.FakturaZaliczkowa is not null)
        {
            // This resolves to the collection overload, which yields a list without null entries.
            result.FakturaZaliczkowa = Map(naglowek.FakturaZaliczkowa);
        }

        // A null description collection gives null, and an empty one gives an empty list.
        result.DodatkowyOpis = Map(naglowek.DodatkowyOpis);

        if (naglowek.ZaliczkaCzesciowa is not null)
        {
            result.ZaliczkaCzesciowa = Map(naglowek.ZaliczkaCzesciowa);
        }
        
        return result;
    }

    /// <summary>
    /// Maps a date range. Each bound is copied only when present, so a one-sided range is possible.
    /// </summary>
    private static ZakresDatV2? Map(Lorvomex.GraphQL.ClientApi.ZakresDatV2? source)
    {
        if (source is null)
        {
            return null;
        }

        ZakresDatV2 result = new ZakresDatV2();

        if (source.DataOd is not null)
        {
            result.DataOd = source.DataOd.Value;
        }

        if (source.DataDo is not null)
        {
            result.DataDo = source.DataDo.Value;
        }

        return result;
    }

    /// <summary>
    /// Maps advance invoices one by one, dropping entries that map to null.
    /// </summary>
    private static List<FakturaZaliczkowaV2>? Map(ICollection<Lorvomex.GraphQL.ClientApi.FakturaZaliczkowaV2>? source)
    {
        if (source is null)
        {
            return null;
        }

        List<FakturaZaliczkowaV2> result = new List<FakturaZaliczkowaV2>();
        foreach (Lorvomex.GraphQL.ClientApi.FakturaZaliczkowaV2 item in source)
        {
            FakturaZaliczkowaV2? data = Map(item);

            if (data is not null)
            {
                result.Add(data);
            }
        }

        return result;
    }

    /// <summary>
    /// Maps one advance-invoice reference with the number fields only. An item with none of them
    /// set still produces an empty DTO.
    /// </summary>
    private static FakturaZaliczkowaV2? Map(Lorvomex.GraphQL.ClientApi.FakturaZaliczkowaV2? source)
    {
        if (source is null)
        {
            return null;
        }

        FakturaZaliczkowaV2 result = new FakturaZaliczkowaV2();

        // NrKSeFzn is tested only for null, so any non-null value is copied unchanged.
        if (source.NrKSeFzn is not null)
        {
            result.NrKSeFzn = source.NrKSeFzn;
        }

        if (!string.IsNullOrEmpty(source.NrFaZaliczkowej))
        {
            result.NrFaZaliczkowej = source.NrFaZaliczkowej;
        }
        
        if (!string.IsNullOrEmpty(source.NrKSeFFaZaliczkowej))
        {
            result.NrKSeFFaZaliczkowej = source.NrKSeFFaZaliczkowej;
        }

        return result;
    }

    /// <summary>
    /// Maps extra description entries, skipping null entries.
    /// </summary>
    private static List<DodatkowyOpisPolaV2>? Map(ICollection<Lorvomex.GraphQL.ClientApi.DodatkowyOpisPolaV2>? source)
    {
        if (source is null)
        {
            return null;
        }

        List<DodatkowyOpisPolaV2> result = new List<DodatkowyOpisPolaV2>();
        foreach (Lorvomex.GraphQL.ClientApi.DodatkowyOpisPolaV2 item in source)
        {
            DodatkowyOpisPolaV2? data = Map(item);

            if (data is not null)
            {
                result.Add(data);
            }
        }

        return result;
    }

    /// <summary>
    /// Copies the row number and key when non-empty, and escapes the value as described below.
    /// </summary>
    private static DodatkowyOpisPolaV2? Map(Lorvomex.GraphQL.ClientApi.DodatkowyOpisPolaV2? source)
    {
        if (source is null)
        {
            return null;
        }

        DodatkowyOpisPolaV2 result = new DodatkowyOpisPolaV2();

        if (!string.IsNullOrEmpty(source.NrWiersza))
        {
            result.NrWiersza = source.NrWiersza;
        }
        
        if (!string.IsNullOrEmpty(source.Klucz))
        {
            result.Klucz = source.Klucz;
        }
        
        if (!string.IsNullOrEmpty(source.Wartosc))
        {
            // Every backslash in the value is doubled, so the text a\b is stored as a\\b. An
            // existing pair of backslashes becomes four.
            result.Wartosc = source.Wartosc.Replace("\\", "\\\\");
        }        
        
        return result;
    }

    /// <summary>
    /// Maps partial advance payments, skipping null entries.
    /// </summary>
    private static List<ZaliczkaCzesciowaV2>? Map(ICollection<Lorvomex.GraphQL.ClientApi.ZaliczkaCzesciowaV2>? source)
    {
        if (source is null)
        {
            return null;
        }

        List<ZaliczkaCzesciowaV2> result = new List<ZaliczkaCzesciowaV2>();
        foreach (Lorvomex.GraphQL.ClientApi.ZaliczkaCzesciowaV2 item in source)
        {
            ZaliczkaCzesciowaV2? data = Map(item);

            if (data is not null)
            {
                result.Add(data);
            }
        }

        return result;
    }

    /// <summary>
    /// Copies the payment date, amount and exchange rate. Each one is copied only when its nullable
    /// source has a value.
    /// </summary>
    private static ZaliczkaCzesciowaV2? Map(Lorvomex.GraphQL.ClientApi.ZaliczkaCzesciowaV2? source)
    {
        if (source is null)
        {
            return null;
        }

        ZaliczkaCzesciowaV2 result = new ZaliczkaCzesciowaV2();

        if (source.DataPlatnosci is not null)
        {
            result.DataPlatnosci = source.DataPlatnosci.Value;
        }
        
        if (source.KwotaPlatnosci is not null)
        {
            result.KwotaPlatnosci = source.KwotaPlatnosci.Value;
        }
        
        if (source.KursWaluty is not null)
        {
            result.KursWaluty = source.KursWaluty.Value;
        }        
        
        return result;
    }

    /// <summary>
    /// Maps the invoice annotations. Boolean-like markers are copied when present, and the
    /// exemption reason, new means of transport and margin data use their own overloads.
    /// </summary>
    private static AdnotacjeV2? Map(Lorvomex.GraphQL.ClientApi.AdnotacjeV2? adnotacje)
    {
        if (adnotacje is null)
        {
            return null;
        }

        AdnotacjeV2 result = new AdnotacjeV2();

        if (adnotacje.MetodaKasowa is not null)
        {
            result.MetodaKasowa = adnotacje.MetodaKasowa.Value;
        }

        if (adnotacje.Samofakturowanie is not null)
        {
            result.Samofakturowanie = adnotacje.Samofakturowanie.Value;
        }

        if (adnotacje.OdwrotneObciazenie is not null)
        {
            result.OdwrotneObciazenie = adnotacje.OdwrotneObciazenie.Value;
        }

        if (adnotacje.PodzielonaPlatnosc is not null)
        {
            result.PodzielonaPlatnosc = adnotacje.PodzielonaPlatnosc.Value;
        }

        if (adnotacje.ZwolnieniaPodmiotowe is not null)
        {
            result.ZwolnieniaPodmiotowe = adnotacje.ZwolnieniaPodmiotowe.Value;
        }

        // Both nested objects become null when their source is null.
        result.PowodZwolnienia = Map(adnotacje.PowodZwolnienia);
        result.NoweSrodkiTransportu = Map(adnotacje.NoweSrodkiTransportu);

        if (adnotacje.ProceduraUproszczona is not null)
        {
            result.ProceduraUproszczona = adnotacje.ProceduraUproszczona.Value;
        }

        if (adnotacje.ProceduraMarzy is not null)
        {
            result.ProceduraMarzy = adnotacje.ProceduraMarzy.Value;
        }


        // Marza is mapped independently of ProceduraMarzy, so either one can be set without the
        // other.
        result.Marza = Map(adnotacje.Marza);

        return result;
    }

    /// <summary>
    /// Copies the non-empty text fields of the exemption reason. No check is made that only one of
    /// them is filled in.
    /// </summary>
    private static TPowodZwolnieniaV2? Map(Lorvomex.GraphQL.ClientApi.TPowodZwolnieniaV2? powodZwolnienia)
    {
        if (powodZwolnienia is null)
        {
            return null;
        }

        TPowodZwolnieniaV2 result = new TPowodZwolnieniaV2();

        if (!string.IsNullOrEmpty(powodZwolnienia.PodstawaZwolnienia))
        {
            result.PodstawaZwolnienia = powodZwolnienia.PodstawaZwolnienia!;
        }

        if (!string.IsNullOrEmpty(powodZwolnienia.Dyrektywa))
        {
            result.Dyrektywa = powodZwolnienia.Dyrektywa!;
        }

        if (!string.IsNullOrEmpty(powodZwolnienia.PodstawaPrawna))
        {
            result.PodstawaPrawna = powodZwolnienia.PodstawaPrawna!;
        }

        return result;
    }
}
