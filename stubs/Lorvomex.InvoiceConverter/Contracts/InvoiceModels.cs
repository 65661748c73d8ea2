// Stand-in for the domain invoice model of Lorvomex.Events.Contracts (no registry serves it): the parts of
// FakturaV2 (schema FA(2), 12648) and FakturaV3 (schema FA(3), 13775) that the invoice XML carries. The
// property names are those of the cloud client's models (Lorvomex.GraphQL.ClientApi), which are copied into
// these by a JSON round-trip; members the XML does not carry are not held.
using System;
using System.Collections.Generic;

namespace Lorvomex.Events.Contracts.EArchive.Models
{
    public enum RodzajFaktury
    {
        VAT, KOR, ZAL, ROZ, UPR, KOR_ZAL, KOR_ROZ
    }

    public class Adres
    {
        public KodKraju? KodKraju { get; set; }
        public string AdresL1 { get; set; }
        public string AdresL2 { get; set; }
    }

    public class DaneIdentyfikacyjne
    {
        public string Nip { get; set; }
        public string PelnaNazwa { get; set; }
        public bool? BrakId { get; set; }
    }

    public class Podmiot
    {
        public bool? Jst { get; set; }
        public bool? Gv { get; set; }
        public DaneIdentyfikacyjne DaneIdentyfikacyjne { get; set; }
        public Adres Adres { get; set; }
    }

    public class PowodZwolnienia
    {
        public string PodstawaZwolnienia { get; set; }
        public string Dyrektywa { get; set; }
        public string PodstawaPrawna { get; set; }
    }

    public class Adnotacje
    {
        public bool? MetodaKasowa { get; set; }
        public bool? Samofakturowanie { get; set; }
        public bool? OdwrotneObciazenie { get; set; }
        public bool? PodzielonaPlatnosc { get; set; }
        public bool? ZwolnieniaPodmiotowe { get; set; }
        public PowodZwolnienia PowodZwolnienia { get; set; }
        public bool? ProceduraUproszczona { get; set; }
        public bool? ProceduraMarzy { get; set; }
    }

    public class Naglowek<TKodWaluty> where TKodWaluty : struct
    {
        public TKodWaluty? KodWaluty { get; set; }
        public RodzajFaktury? RodzajFaktury { get; set; }
        public DateTime? DataWystawienia { get; set; }
        public DateTime? DataDostawy { get; set; }
        public string MiejsceWystaw { get; set; }
        public string Numer { get; set; }
        public decimal? KwotaBrutto { get; set; }
    }

    public class Wiersz<TStawka> where TStawka : struct
    {
        public long? Lp { get; set; }
        public string Nazwa { get; set; }
        public string Jm { get; set; }
        public decimal? Ilosc { get; set; }
        public decimal? CenaNetto { get; set; }
        public decimal? WartoscNetto { get; set; }
        public TStawka? StawkaPodatku { get; set; }
    }

    public class PodsumowanieVat<TStawka> where TStawka : struct
    {
        public TStawka? StawkaPodatku { get; set; }
        public decimal? WartoscNetto { get; set; }
        public decimal? KwotaVat { get; set; }
        public decimal? KwotaVatKurs { get; set; }
    }

    public class TTerminPlatnosci
    {
        public DateTime? TerminPlatnosci { get; set; }
    }

    public class Platnosc<TForma> where TForma : struct
    {
        public bool? Zaplacono { get; set; }
        public DateTime? DataZaplaty { get; set; }
        public TForma? FormaPlatnosci { get; set; }
        public List<TTerminPlatnosci> TerminPlatnosci { get; set; }
    }

    /// <summary>The invoice of one schema version, over that version's code lists.</summary>
    public class Faktura<TKodWaluty, TStawka, TForma>
        where TKodWaluty : struct where TStawka : struct where TForma : struct
    {
        public string WersjaDto { get; set; }
        public Podmiot Sprzedawca { get; set; }
        public Podmiot Nabywca { get; set; }
        public Naglowek<TKodWaluty> Naglowek { get; set; }
        public Adnotacje Adnotacje { get; set; }
        public List<PodsumowanieVat<TStawka>> PodsumowanieVat { get; set; }
        public List<Wiersz<TStawka>> Wiersze { get; set; }
        public Platnosc<TForma> Platnosc { get; set; }
    }
}

namespace Lorvomex.Events.Contracts.EArchive.Models.InvoiceV2
{
    /// <summary>Payment forms numbered from 0 (the schema codes them 1 to 7).</summary>
    public enum FormaPlatnosci
    {
        Gotowka, Karta, Bon, Czek, Kredyt, Przelew, Mobilna
    }

    public class FakturaV2 : Faktura<KodWaluty, StawkaPodatku, FormaPlatnosci>
    {
    }
}

namespace Lorvomex.Events.Contracts.EArchive.Models.InvoiceV3
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    /// <summary>
    /// Payment forms numbered as the schema codes them (FA(3) has no "unknown" form), one above the
    /// cloud client's numbering: they are written to JSON by name, and read by name or number.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum FormaPlatnosci
    {
        Gotowka = 1, Karta, Bon, Czek, Kredyt, Przelew, Mobilna
    }

    public class FakturaV3 : Faktura<KodWalutyV3, StawkaPodatkuV3, FormaPlatnosci>
    {
    }
}
