/*
 * Converts between the eArchive DTO invoice model and the types of the generated GraphQL client,
 * in both directions. Outgoing, the public Map takes a DTO FakturaV2 and builds a FakturaV2Input
 * by handing each section to the Map or MapV2 overload that matches its type. Those overloads then
 * descend into parties, identification data, addresses and contact lists. Incoming, the client's
 * transaction-terms, transport, order, order-row and footer types are turned back into DTO
 * objects. Each Map and MapV2 overload returns null for a null source, collection overloads drop
 * items that map to null, and most optional values are copied only when present, so absent data
 * leaves the target property at its default. Text bound for client enums goes through
 * MapStringToEnum, which throws MapperException on unknown text.
 */
namespace Lorvomex.PL.Common.eArchive.DrasaBex.Tools
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Lorvomex.GraphQL.ClientApi;
    using Lorvomex.PL.Common.eArchive.DTO;
    using Lorvomex.PL.Common.eArchive.DrasaBex.Exceptions;

    /// <summary>
    /// Mapper modelu DTO eArchive do modelu automatycznie wygenerowanego przez setup GraphQL Client API
    /// </summary>
    public static partial class ModelMapper
    {
        /// <summary>
        /// Maps a transport collection item by item. A null source gives null, and an empty source
        /// gives an empty list. Items whose single mapping returns null are dropped, so the result
        /// may be shorter than the input; for example, three items with one null give a list of
        /// two.
        /// </summary>
        static List<Lorvomex.PL.Common.eArchive.DTO.WarunkiTransakcjiV2.TransportV2> MapV2(ICollection<Lorvomex.GraphQL.ClientApi.TTransportV2> source)
        {
            if ( source == null )
            {
                return null;
            }

            List<Lorvomex.PL.Common.eArchive.DTO.WarunkiTransakcjiV2.TransportV2> target = new List<Lorvomex.PL.Common.eArchive.DTO.WarunkiTransakcjiV2.TransportV2>();

            foreach ( var item in source )
            {
                Lorvomex.PL.Common.eArchive.DTO.WarunkiTransakcjiV2.TransportV2 target2 = MapV2(item);

                if ( target2 != null )
                {
                    target.Add(target2);
                }
            }

            return target;
        }
        /// <summary>
        /// Builds one DTO transport. The carrier and the ship-from and ship-to addresses are always
        /// passed to their Map overloads, while the remaining fields are copied only when the
        /// source carries a value.
        /// </summary>
        static Lorvomex.PL.Common.eArchive.DTO.WarunkiTransakcjiV2.TransportV2 MapV2(Lorvomex.GraphQL.ClientApi.TTransportV2 source)
        {
            if ( source == null )
            {
                return null;
            }

            Lorvomex.PL.Common.eArchive.DTO.WarunkiTransakcjiV2.TransportV2 target = new Lorvomex.PL.Common.eArchive.DTO.WarunkiTransakcjiV2.TransportV2();
            target.Przewoznik = Map(source.Przewoznik);
            target.WysylkaZ = Map(source.WysylkaZ);
            target.WysylkaDo = Map(source.WysylkaDo);
            // Intermediate addresses are collected first and assigned only if at least one maps to
            // a non-null result. An all-null or empty source list therefore leaves WysylkaPrzez
            // unset rather than empty.
            if ( source.WysylkaPrzez != null )
            {
                var adresy = new List<Lorvomex.PL.Common.eArchive.DTO.AdresV2>();
                foreach ( var adresV2 in source.WysylkaPrzez )
                {
                    var adres = Map(adresV2);
                    if ( adres != null )
                    {
                        adresy.Add(adres);
                    }
                }

                if ( adresy.Count > 0 )
                {
                    target.WysylkaPrzez = adresy;
                }
            }

            if ( source.RodzajTransportu != null )
            {
                // The explicit cast converts between the client and DTO enum types by underlying
                // number, not by member name. Both enums must keep matching numeric values for the
                // mapping to stay correct.
                target.RodzajTransportu = (Lorvomex.PL.Common.eArchive.DTO.RodzajTransportu)source.RodzajTransportu;
            }

            if ( source.TransportInny != null )
            {
                target.TransportInny = source.TransportInny;
            }

            // Strings are copied only when non-empty, so an empty string from the client is
            // treated the same as a missing one.
            if ( !String.IsNullOrEmpty(source.OpisInnegoTransportu) )
            {
                target.OpisInnegoTransportu = source.OpisInnegoTransportu;
            }

            if ( !String.IsNullOrEmpty(source.NrZleceniaTransportu) )
            {
                target.NrZleceniaTransportu = source.NrZleceniaTransportu;
            }

            if ( source.OpisLadunku != null )
            {
                // Like the transport kind, the cargo description is converted by numeric value
                // between the two enum types.
                target.OpisLadunku = (Lorvomex.PL.Common.eArchive.DTO.Ladunek)source.OpisLadunku;
            }

            if ( !String.IsNullOrEmpty(source.JednostkaOpakowania) )
            {
                target.JednostkaOpakowania = source.JednostkaOpakowania;
            }

            if ( source.LadunekInny != null )
            {
                target.LadunekInny = source.LadunekInny;
            }

            if ( !String.IsNullOrEmpty(source.OpisInnegoLadunku) )
            {
                target.OpisInnegoLadunku = source.OpisInnegoLadunku;
            }

            if ( source.DataGodzRozpTransportu != null )
            {
                target.DataGodzRozpTransportu = source.DataGodzRozpTransportu;
            }

            if ( source.DataGodzZakTransportu != null )
            {
                target.DataGodzZakTransportu = source.DataGodzZakTransportu;
            }

            return target;
        }

        /// <summary>
        /// Maps transaction terms from the client type to the DTO. Scalar fields are copied when
        /// present, and each nested collection is mapped only when it has at least one element.
        /// </summary>
        static Lorvomex.PL.Common.eArchive.DTO.WarunkiTransakcjiV2 Map(Lorvomex.GraphQL.ClientApi.WarunkiTransakcjiV2 source)
        {
            if ( source == null )
            {
                return null;
            }

            Lorvomex.PL.Common.eArchive.DTO.WarunkiTransakcjiV2 target = new Lorvomex.PL.Common.eArchive.DTO.WarunkiTransakcjiV2();
            if ( source.KursUmowny != null )
            {
                target.KursUmowny = source.KursUmowny;
            }

            if ( source.PodmiotPosredniczacy != null )
            {
                target.PodmiotPosredniczacy = source.PodmiotPosredniczacy;
            }

            if ( source.WalutaUmowna != null )
            {
                // ToString turns the client value into its text form, because the DTO keeps the
                // currency as a string.
                target.WalutaUmowna = source.WalutaUmowna.ToString();
            }

            if ( !String.IsNullOrEmpty(source.WarunkiDostawy) )
            {
                target.WarunkiDostawy = source.WarunkiDostawy;
            }

            // The '?.Any() == true' test is false both for null and for an empty collection. In
            // either case the DTO property is left unset instead of receiving an empty list.
            if ( source.Zamowienia?.Any() == true )
            {
                target.Zamowienia = MapV2(source.Zamowienia);
            }

            if ( source.Umowy?.Any() == true )
            {
                target.Umowy = MapV2(source.Umowy);
            }

            if ( source.Transport?.Any() == true )
            {
                target.Transport = MapV2(source.Transport);
            }

            if ( source.NrPartiiTowaru?.Any() == true )
            {
                target.NrPartiiTowaru = MapV2(source.NrPartiiTowaru);
            }

            return target;
        }

        /// <summary>
        /// Maps an order. Wartosc is unwrapped from its nullable form only when present. Wiersze is
        /// always passed on, so a null row collection yields null and an empty one yields an empty
        /// list.
        /// </summary>
        static Lorvomex.PL.Common.eArchive.DTO.ZamowienieV2 Map(Lorvomex.GraphQL.ClientApi.ZamowienieV2 source)
        {
            if ( source == null )
            {
                return null;
            }

            Lorvomex.PL.Common.eArchive.DTO.ZamowienieV2 target = new Lorvomex.PL.Common.eArchive.DTO.ZamowienieV2();
            if ( source.Wartosc != null )
            {
                target.Wartosc = source.Wartosc.Value;
            }

            target.Wiersze = Map(source.Wiersze);

            return target;
        }

        /// <summary>
        /// Same collection pattern as for transports: null in gives null out, and rows that map to
        /// null are skipped.
        /// </summary>
        static List<Lorvomex.PL.Common.eArchive.DTO.ZamowienieV2.ZamowienieWierszV2> Map(ICollection<Lorvomex.GraphQL.ClientApi.ZamowienieWierszV2> source)
        {
            if ( source == null )
            {
                return null;
            }

            List<Lorvomex.PL.Common.eArchive.DTO.ZamowienieV2.ZamowienieWierszV2> target = new List<Lorvomex.PL.Common.eArchive.DTO.ZamowienieV2.ZamowienieWierszV2>();

            foreach ( var item in source )
            {
                Lorvomex.PL.Common.eArchive.DTO.ZamowienieV2.ZamowienieWierszV2 target2 = Map(item);

                if ( target2 != null )
                {
                    target.Add(target2);
                }
            }

            return target;
        }
        /// <summary>
        /// Maps one order row field by field. Strings need to be non-empty, and nullable numbers
        /// are unwrapped with .Value only after the null check, so that .Value is never read on an
        /// empty value.
        /// </summary>
        static Lorvomex.PL.Common.eArchive.DTO.ZamowienieV2.ZamowienieWierszV2 Map(Lorvomex.GraphQL.ClientApi.ZamowienieWierszV2 source)
        {
            if ( source == null )
            {
                return null;
            }

            Lorvomex.PL.Common.eArchive.DTO.ZamowienieV2.ZamowienieWierszV2 target = new Lorvomex.PL.Common.eArchive.DTO.ZamowienieV2.ZamowienieWierszV2();
            if ( !String.IsNullOrEmpty(source.UnikalnyNumer) )
            {
                target.UnikalnyNumer = source.UnikalnyNumer;
            }

            if ( source.DataDostawy != null )
            {
                target.DataDostawy = source.DataDostawy;
            }

            if ( !String.IsNullOrEmpty(source.Nazwa) )
            {
                target.Nazwa = source.Nazwa;
            }

            if ( !String.IsNullOrEmpty(source.Gtin) )
            {
                target.GTIN = source.Gtin;
            }

            if ( !String.IsNullOrEmpty(source.Pkwiu) )
            {
                target.PKWIU = source.Pkwiu;
            }

            if ( !String.IsNullOrEmpty(source.Cn) )
            {
                target.CN = source.Cn;
            }

            if ( !String.IsNullOrEmpty(source.Pkob) )
            {
                target.PKOB = source.Pkob;
            }

            if ( source.Gtu != null )
            {
                // The DTO stores this value as text, so it is converted with ToString; the same
                // holds for StawkaPodatku and Procedura below.
                target.GTU = source.Gtu.ToString();
            }

            if ( !String.IsNullOrEmpty(source.DodatkoweInfo) )
            {
                target.DodatkoweInfo = source.DodatkoweInfo;
            }

            if ( !String.IsNullOrEmpty(source.Jm) )
            {
                target.JM = source.Jm;
            }

            if ( source.Ilosc != null )
            {
                target.Ilosc = source.Ilosc.Value;
            }

            if ( source.CenaNetto != null )
            {
                target.CenaNetto = source.CenaNetto.Value;
            }

            if ( source.CenaBrutto != null )
            {
                target.CenaBrutto = source.CenaBrutto.Value;
            }

            if ( source.KwotaOpustu != null )
            {
                target.KwotaOpustu = source.KwotaOpustu.Value;
            }

            if ( source.WartoscNetto != null )
            {
                target.WartoscNetto = source.WartoscNetto.Value;
            }

            if ( source.WartoscBrutto != null )
            {
                target.WartoscBrutto = source.WartoscBrutto.Value;
            }

            if ( source.StawkaPodatku != null )
            {
                target.StawkaPodatku = source.StawkaPodatku.ToString();
            }

            if ( source.ProceduraVat != null )
            {
                // Casts the client value to the nullable DTO type.
                target.ProceduraVat = source.ProceduraVat == null ? null : (Lorvomex.PL.Common.eArchive.DTO.ProceduraVat?)source.ProceduraVat;
            }

            if ( source.KwotaAkcyzy != null )
            {
                target.KwotaAkcyzy = source.KwotaAkcyzy.Value;
            }

            if ( source.KursWaluty != null )
            {
                target.KursWaluty = source.KursWaluty.Value;
            }

            if ( source.ZnacznikTowaruLubUslugi != null )
            {
                target.ZnacznikTowaruLubUslugi = source.ZnacznikTowaruLubUslugi;
            }

            if ( source.WartoscVat != null )
            {
                target.WartoscVat = source.WartoscVat;
            }

            if ( source.StanPrzed != null )
            {
                target.StanPrzed = source.StanPrzed;
            }

            if ( source.Procedura != null )
            {
                target.Procedura = source.Procedura.ToString();
            }

            if ( source.StawkaOss != null )
            {
                target.StawkaOSS = source.StawkaOss.Value;
            }

            if ( source.ZnacznikZamowieniaTowaruLubUslugi != null )
            {
                target.ZnacznikZamowieniaTowaruLubUslugi = source.ZnacznikZamowieniaTowaruLubUslugi;
            }

            if ( source.PodatekVatTaxFree != null )
            {
                target.PodatekVatTaxFree = source.PodatekVatTaxFree.Value;
            }

            return target;
        }

        /// <summary>
        /// Maps the footer. Informacje is copied into a new List with ToList, so the DTO does not
        /// share the client's collection instance.
        /// </summary>
        static Lorvomex.PL.Common.eArchive.DTO.StopkaV2 Map(Lorvomex.GraphQL.ClientApi.StopkaV2 source)
        {
            if ( source == null )
            {
                return null;
            }

            Lorvomex.PL.Common.eArchive.DTO.StopkaV2 target = new Lorvomex.PL.Common.eArchive.DTO.StopkaV2();
            if ( source.Informacje != null )
            {
                target.Informacje = source.Informacje.ToList();
            }

            if ( source.Rejestry != null )
            {
                target.Rejestry = Map(source.Rejestry);
            }

            return target;
        }

        /// <summary>
        /// Same collection pattern for footer registry entries: null gives null, and null items are
        /// dropped.
        /// </summary>
        static List<Lorvomex.PL.Common.eArchive.DTO.StopkaRejestrV2> Map(ICollection<Lorvomex.GraphQL.ClientApi.StopkaRejestrV2> source)
        {
            if ( source == null )
            {
                return null;
            }

            List<Lorvomex.PL.Common.eArchive.DTO.StopkaRejestrV2> target = new List<Lorvomex.PL.Common.eArchive.DTO.StopkaRejestrV2>();

            foreach ( var item in source )
            {
                Lorvomex.PL.Common.eArchive.DTO.StopkaRejestrV2 target2 = Map(item);

                if ( target2 != null )
                {
                    target.Add(target2);
                }
            }

            return target;
        }
        /// <summary>
        /// Copies the four registry identifiers, each only when non-empty.
        /// </summary>
        static Lorvomex.PL.Common.eArchive.DTO.StopkaRejestrV2 Map(Lorvomex.GraphQL.ClientApi.StopkaRejestrV2 source)
        {
            if ( source == null )
            {
                return null;
            }

            Lorvomex.PL.Common.eArchive.DTO.StopkaRejestrV2 target = new Lorvomex.PL.Common.eArchive.DTO.StopkaRejestrV2();
            if ( !String.IsNullOrEmpty(source.PelnaNazwa) )
            {
                target.PelnaNazwa = source.PelnaNazwa;
            }

            if ( !String.IsNullOrEmpty(source.Krs) )
            {
                target.KRS = source.Krs;
            }

            if ( !String.IsNullOrEmpty(source.Regon) )
            {
                target.REGON = source.Regon;
            }

            if ( !String.IsNullOrEmpty(source.Bdo) )
            {
                target.BDO = source.Bdo;
            }

            return target;
        }

        /// <summary>
        /// Mapuje model DTO FakturaV2 na odpowiadający mu model dla klienta Cloud API
        /// </summary>
        /// <param name="source">Model DTO eArchive</param>
        /// <returns>Model klienta Cloud API</returns>
        /// <exception cref="MapperException">Wyjątek rzucany przy niepowodzeniu mapowania</exception>
        public static Lorvomex.GraphQL.ClientApi.FakturaV2Input Map(Lorvomex.PL.Common.eArchive.DTO.FakturaV2 source)
        {
            // Entry point of the DTO-to-client direction. A null invoice gives null.
            // MapperException thrown while converting text to an enum anywhere below propagates
            // out of this call, and no partly built result is returned.
            if ( source == null )
            {
                return null;
            }

            Lorvomex.GraphQL.ClientApi.FakturaV2Input target = new Lorvomex.GraphQL.ClientApi.FakturaV2Input();

            // Each section goes to the overload chosen by its compile-time type, so changing a DTO
            // property type can silently route it to a different mapper.
            target.Sprzedawca = Map(source.Sprzedawca);
            target.Nabywca = Map(source.Nabywca);
            target.TrzeciPodmiot = Map(source.TrzeciPodmiot);
            target.Naglowek = Map(source.Naglowek);
            target.Adnotacje = Map(source.Adnotacje);
            target.Korekta = Map(source.Korekta);
            target.PodsumowanieVat = Map(source.PodsumowanieVat);
            target.Wiersze = Map(source.Wiersze);
            target.Rozliczenie = Map(source.Rozliczenie);
            target.Platnosc = Map(source.Platnosc);
            target.WarunkiTransakcji = MapV2(source.WarunkiTransakcji);
            target.Zamowienie = Map(source.Zamowienie);
            target.Stopka = Map(source.Stopka);

            return target;
        }

        /// <summary>
        /// Converts optional text to a nullable enum. Null or empty text gives null. Otherwise
        /// Enum.TryParse runs with ignoreCase set to true, so text that differs from a member name
        /// only in letter case still matches that member. Enum.TryParse also accepts numeric text,
        /// so a string like "5" parses even if no member has that value. Any other unmatched text
        /// throws MapperException, which names the text and the enum type.
        /// </summary>
        static T? MapStringToEnum<T>(string value) where T : struct
        {
            if ( !string.IsNullOrEmpty(value) )
            {
                if ( Enum.TryParse(value, true, out T result) )
                {
                    return result;
                }
                else
                {
                    throw new MapperException($"Nie można przekształcić '{value}' na jeden z elementów słownika {typeof(T).Name}, ponieważ taka wartość nie istnieje.");
                }
            }

            return null;
        }

        /// <summary>
        /// Maps a party to the client input. PrefixPodatnika is parsed from text, so an unknown
        /// prefix aborts the whole invoice mapping with MapperException. Nested data goes through
        /// its own Map overloads.
        /// </summary>
        static Lorvomex.GraphQL.ClientApi.PodmiotV2Input Map(Lorvomex.PL.Common.eArchive.DTO.PodmiotV2 source)
        {
            if ( source == null )
            {
                return null;
            }
            Lorvomex.GraphQL.ClientApi.PodmiotV2Input target = new Lorvomex.GraphQL.ClientApi.PodmiotV2Input();

            target.PrefixPodatnika = MapStringToEnum<Lorvomex.GraphQL.ClientApi.PrefixPodatnika>(source.PrefixPodatnika);
            if ( !String.IsNullOrEmpty(source.NrEORI) )
            {
                target.NrEori = source.NrEORI;
            }

            target.DaneIdentyfikacyjne = Map(source.DaneIdentyfikacyjne);
            target.Adres = Map(source.Adres);
            target.AdresKoresp = Map(source.AdresKoresp);

            if ( !String.IsNullOrEmpty(source.NrKlienta) )
            {
                target.NrKlienta = source.NrKlienta;
            }
            target.StatusPodatnika = Map(source.StatusPodatnika);
            if ( !String.IsNullOrEmpty(source.IdNabywcy) )
            {
                target.IdNabywcy = source.IdNabywcy;
            }

            target.DaneKontaktowe = Map(source.DaneKontaktowe);

            return target;
        }

        /// <summary>
        /// Maps a party's identification data. Text fields are copied when non-empty, the EU code
        /// is parsed as a PrefixPodatnika, and BrakId is copied as is with no check.
        /// </summary>
        static Lorvomex.GraphQL.ClientApi.TDaneIdentyfikacyjneV2Input Map(PodmiotV2Base.TDaneIdentyfikacyjneV2 source)
        {
            if(source == null)
            {
                return null;
            }

            Lorvomex.GraphQL.ClientApi.TDaneIdentyfikacyjneV2Input target = new Lorvomex.GraphQL.ClientApi.TDaneIdentyfikacyjneV2Input();

            if ( !String.IsNullOrEmpty(source.NIP) )
            {
                target.Nip = source.NIP;
            }

            if ( !String.IsNullOrEmpty(source.PelnaNazwa) )
            {
                target.PelnaNazwa = source.PelnaNazwa;
            }

            target.KodUe = MapStringToEnum<Lorvomex.GraphQL.ClientApi.PrefixPodatnika>(source.KodUe);
            if ( !String.IsNullOrEmpty(source.NrVatUe) )
            {
                target.NrVatUe = source.NrVatUe;
            }

            // Tracing this: "EL" becomes "GR" before parsing, any other value passes through
            // unchanged, and null or empty then becomes null in MapStringToEnum.
            var kodKraju = source.KodKraju == "EL" ? "GR" : source.KodKraju; //Zgodnie z dokumentacja KSeF powinno sie ustawic "GR", ale w schemacie API pojawiala sie wartosc "EL".
            target.KodKraju = MapStringToEnum<Lorvomex.GraphQL.ClientApi.KodKraju>(kodKraju);

            if ( !String.IsNullOrEmpty(source.NrId) )
            {
                target.NrId = source.NrId;
            }

            target.BrakId = source.BrakId;

            return target;
        }

        /// <summary>
        /// Maps an address to the client input. The country code gets the same "EL" substitution
        /// and enum parsing as in the identification data. The address lines and GLN are copied
        /// only when non-empty.
        /// </summary>
        static Lorvomex.GraphQL.ClientApi.AdresV2Input Map(Lorvomex.PL.Common.eArchive.DTO.AdresV2 source)
        {
            if ( source == null )
            {
                return null;
            }

            Lorvomex.GraphQL.ClientApi.AdresV2Input target = new Lorvomex.GraphQL.ClientApi.AdresV2Input();

            var kodKraju = source.KodKraju == "EL" ? "GR" : source.KodKraju; //Zgodnie z dokumentacja KSeF powinno sie ustawic "GR", ale w schemacie API pojawiala sie wartosc "EL".
            // An unrecognised country code throws MapperException here rather than leaving
            // KodKraju empty.
            target.KodKraju = MapStringToEnum<Lorvomex.GraphQL.ClientApi.KodKraju>(kodKraju);

            if ( !String.IsNullOrEmpty(source.AdresL1) )
            {
                target.AdresL1 = source.AdresL1;
            }

            if ( !String.IsNullOrEmpty(source.AdresL2) )
            {
                target.AdresL2 = source.AdresL2;
            }

            if ( !String.IsNullOrEmpty(source.GLN) )
            {
                target.Gln = source.GLN;
            }

            return target;
        }

        /// <summary>
        /// Copies the four taxpayer-status values directly, with no null filtering, because the
        /// object initializer assigns all of them at once.
        /// </summary>
        static Lorvomex.GraphQL.ClientApi.TStatusPodatnikaV2Input Map(PodmiotV2Base.TStatusPodatnikaV2 source)
        {
            if ( source == null )
            {
                return null;
            }

            return new Lorvomex.GraphQL.ClientApi.TStatusPodatnikaV2Input
            {
                WLikwidcji = source.WLikwidcji,
                WPostepowaniuRestr = source.WPostepowaniuRestr,
                WSpadku = source.WSpadku,
                WUpdalosci = source.WUpdalosci
            };
        }

        /// <summary>
        /// Maps a party's contact entries with the same collection pattern: a null list gives null,
        /// and entries whose mapping returns null are skipped.
        /// </summary>
        static List<Lorvomex.GraphQL.ClientApi.TDaneKontaktoweV2Input> Map(List<PodmiotV2Base.TDaneKontaktoweV2> source)
        {
            if ( source == null )
            {
                return null;
            }

            List<Lorvomex.GraphQL.ClientApi.TDaneKontaktoweV2Input> target = new List<Lorvomex.GraphQL.ClientApi.TDaneKontaktoweV2Input>();

            foreach ( var item in source )
            {
                Lorvomex.GraphQL.ClientApi.TDaneKontaktoweV2Input target2 = Map(item);

                if ( target2 != null )
                {
                    target.Add(target2);
                }
            }

            return target;
        }
    }
}
