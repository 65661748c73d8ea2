using Lorvomex.GraphQL.ClientApi;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DrasaBex.Exceptions;
using System.Collections.Generic;
using OznaczenieProcedury = Lorvomex.GraphQL.ClientApi.OznaczenieProcedury;
using Podmiot = Lorvomex.PL.Common.eArchive.DTO.Podmiot;
using PodsumowanieVat = Lorvomex.PL.Common.eArchive.DTO.PodsumowanieVat;
using Rozliczenie = Lorvomex.PL.Common.eArchive.DTO.Rozliczenie;
using Stopka = Lorvomex.PL.Common.eArchive.DTO.Stopka;
using TrzeciPodmiot = Lorvomex.PL.Common.eArchive.DTO.TrzeciPodmiot;
using WarunkiTransakcji = Lorvomex.PL.Common.eArchive.DTO.WarunkiTransakcji;
using Wiersz = Lorvomex.PL.Common.eArchive.DTO.Wiersz;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Tools
{
    /// <summary>
    /// Klasa zawierająca metody do mapowania modeli między warstwami.
    /// </summary>
    public static partial class ModelMapper
    {
        /// <summary>
        /// Mapuje obiekt <see cref="PodsumowanieVat"/> na obiekt <see cref="PodsumowanieVatInput"/>.
        /// </summary>
        /// <param name="source">Źródłowy obiekt <see cref="PodsumowanieVat"/> do mapowania.</param>
        /// <returns>Obiekt <see cref="PodsumowanieVatInput"/> na podstawie danych z <paramref name="source"/>.</returns>
        /// <exception cref="MapperException">Jeżeli coś poszło źle w trakcie mapowania, wyrzucany jest taki błąd.</exception>
        private static PodsumowanieVatInput Map(PodsumowanieVat source)
        {
            // Each single-object mapper returns null for a null source, and the list mappers rely
            // on this to drop such items.
            if (source == null)
                return null;

            PodsumowanieVatInput destination = new PodsumowanieVatInput();

            destination.KwotaVat = source.KwotaVat;
            destination.KwotaVatKurs = source.KwotaVatKurs;
            // An empty string counts as absent and gives a null rate, the same as null; only
            // non-empty text that is not a StawkaPodatku member stops the whole mapping.
            if (!string.IsNullOrEmpty(source.StawkaPodatku))
            {
                StawkaPodatku stawkaPodatku;
                // TryParse ignores case here, so "a" and "A" give the same member. It also accepts
                // a numeric string, and a number with no defined member still parses, so such text
                // never reaches the MapperException below.
                if (System.Enum.TryParse(source.StawkaPodatku, true, out stawkaPodatku))
                    destination.StawkaPodatku = stawkaPodatku;
                else
                    throw new MapperException("Nie można przekształcić '" + source.StawkaPodatku + "' na jeden z elementów słownika StawkaPodatku, ponieważ taka wartość nie istnieje.");
            }
            else
                destination.StawkaPodatku = null;
            destination.WartoscNetto = source.WartoscNetto;

            return destination;
        }

        /// <summary>
        /// Mapuje obiekt <see cref="Rozliczenie"/> na obiekt <see cref="RozliczenieInput"/>.
        /// </summary>
        /// <param name="source">Źródłowy obiekt <see cref="Rozliczenie"/> do mapowania.</param>
        /// <returns>Obiekt <see cref="RozliczenieInput"/> na podstawie danych z <paramref name="source"/>.</returns>
        /// <exception cref="MapperException">Jeżeli coś poszło źle w trakcie mapowania, wyrzucany jest taki błąd.</exception>
        private static RozliczenieInput Map(Rozliczenie source)
        {
            if (source == null)
                return null;

            RozliczenieInput destination = new RozliczenieInput();

            // Charges and deductions are mapped separately; either may be null on its own while
            // the other holds items.
            destination.Obciazenia = Map(source.Obciazenia);
            destination.Odliczenia = Map(source.Odliczenia);

            return destination;
        }

        /// <summary>
        /// Mapuje obiekt <see cref="ICollection{Obciazenie}"/> na obiekt <see cref="List{ObciazenieInput}"/>.
        /// </summary>
        /// <param name="source">Źródłowy obiekt <see cref="ICollection{Obciazenie}"/> do mapowania.</param>
        /// <returns>Obiekt <see cref="ICollection{Obciazenie}"/> na podstawie danych z <paramref name="source"/>.</returns>
        /// <exception cref="MapperException">Jeżeli coś poszło źle w trakcie mapowania, wyrzucany jest taki błąd.</exception>
        private static List<ObciazenieInput> Map(ICollection<Rozliczenie.Obciazenie> source)
        {
            if (source == null)
                return null;

            // The list mappers return null for a null source but an empty list for an empty one,
            // so the service can tell a missing collection from an empty one. Null items are
            // dropped, so the result may be shorter than the source.
            List<ObciazenieInput> destination = new List<ObciazenieInput>();

            // The first item whose mapping throws stops the loop, and no partial list is returned.
            foreach (Rozliczenie.Obciazenie item in source)
            {
                ObciazenieInput mapped = Map(item);
                if (mapped != null)
                    destination.Add(mapped);
            }

            return destination;
        }

        /// <summary>
        /// Mapuje obiekt <see cref="Rozliczenie.Obciazenie"/> na obiekt <see cref="ObciazenieInput"/>.
        /// </summary>
        /// <param name="source">Źródłowy obiekt <see cref="Rozliczenie.Obciazenie"/> do mapowania.</param>
        /// <returns>Obiekt <see cref="ObciazenieInput"/> na podstawie danych z <paramref name="source"/>.</returns>
        /// <exception cref="MapperException">Jeżeli coś poszło źle w trakcie mapowania, wyrzucany jest taki błąd.</exception>
        private static ObciazenieInput Map(Rozliczenie.Obciazenie source)
        {
            if (source == null)
                return null;

            ObciazenieInput destination = new ObciazenieInput();

            destination.KwotaObciazenia = source.KwotaObciazenia;
            // An empty reason is not copied and stays at the input's default, so empty and missing
            // are sent the same way.
            if (!string.IsNullOrEmpty(source.PowodObciazenia))
                destination.PowodObciazenia = source.PowodObciazenia;

            return destination;
        }

        /// <summary>
        /// Mapuje obiekt <see cref="ICollection{Odliczenie}"/> na obiekt <see cref="List{OdliczenieInput}"/>.
        /// </summary>
        /// <param name="source">Źródłowy obiekt <see cref="ICollection{Odliczenie}"/> do mapowania.</param>
        /// <returns>Obiekt <see cref="ICollection{Odliczenie}"/> na podstawie danych z <paramref name="source"/>.</returns>
        /// <exception cref="MapperException">Jeżeli coś poszło źle w trakcie mapowania, wyrzucany jest taki błąd.</exception>
        private static List<OdliczenieInput> Map(ICollection<Rozliczenie.Odliczenie> source)
        {
            if (source == null)
                return null;

            // The same rules as for charges apply here: null gives null, empty gives an empty
            // list, and null items are skipped.
            List<OdliczenieInput> destination = new List<OdliczenieInput>();

            foreach (Rozliczenie.Odliczenie item in source)
            {
                OdliczenieInput mapped = Map(item);
                if (mapped != null)
                    destination.Add(mapped);
            }

            return destination;
        }

        /// <summary>
        /// Mapuje obiekt <see cref="Rozliczenie.Odliczenie"/> na obiekt <see cref="OdliczenieInput"/>.
        /// </summary>
        /// <param name="source">Źródłowy obiekt <see cref="Rozliczenie.Odliczenie"/> do mapowania.</param>
        /// <returns>Obiekt <see cref="OdliczenieInput"/> na podstawie danych z <paramref name="source"/>.</returns>
        /// <exception cref="MapperException">Jeżeli coś poszło źle w trakcie mapowania, wyrzucany jest taki błąd.</exception>
        private static OdliczenieInput Map(Rozliczenie.Odliczenie source)
        {
            if (source == null)
                return null;

            OdliczenieInput destination = new OdliczenieInput();

            destination.KwotaOdliczenia = source.KwotaOdliczenia;
            // As with charges, an empty deduction reason is left unset rather than sent as an
            // empty string.
            if (!string.IsNullOrEmpty(source.PowodOdliczenia))
                destination.PowodOdliczenia = source.PowodOdliczenia;

            return destination;
        }

        /// <summary>
        /// Mapuje obiekt <see cref="Stopka"/> na obiekt <see cref="StopkaInput"/>.
        /// </summary>
        /// <param name="source">Źródłowy obiekt <see cref="Stopka"/> do mapowania.</param>
        /// <returns>Obiekt <see cref="StopkaInput"/> na podstawie danych z <paramref name="source"/>.</returns>
        /// <exception cref="MapperException">Jeżeli coś poszło źle w trakcie mapowania, wyrzucany jest taki błąd.</exception>
        private static StopkaInput Map(Stopka source)
        {
            if (source == null)
                return null;

            StopkaInput destination = new StopkaInput();

            if (!string.IsNullOrEmpty(source.BDO))
                destination.Bdo = source.BDO;
            // Informacje is copied whenever it is not null, so an empty collection is still sent;
            // the text fields below skip empty strings and leave the destination at its default.
            if (source.Informacje != null)
                destination.Informacje = source.Informacje;
            if (!string.IsNullOrEmpty(source.KRS))
                destination.Krs = source.KRS;
            if (!string.IsNullOrEmpty(source.PelnaNazwa))
                destination.PelnaNazwa = source.PelnaNazwa;
            if (!string.IsNullOrEmpty(source.REGON))
                destination.Regon = source.REGON;

            return destination;
        }

        /// <summary>
        /// Mapuje obiekt <see cref="ICollection{TrzeciPodmiot}"/> na obiekt <see cref="List{TrzeciPodmiotInput}"/>.
        /// </summary>
        /// <param name="source">Źródłowy obiekt <see cref="ICollection{TrzeciPodmiot}"/> do mapowania.</param>
        /// <returns>Obiekt <see cref="ICollection{TrzeciPodmiot}"/> na podstawie danych z <paramref name="source"/>.</returns>
        /// <exception cref="MapperException">Jeżeli coś poszło źle w trakcie mapowania, wyrzucany jest taki błąd.</exception>
        private static List<TrzeciPodmiotInput> Map(ICollection<TrzeciPodmiot> source)
        {
            if (source == null)
                return null;

            List<TrzeciPodmiotInput> destination = new List<TrzeciPodmiotInput>();

            foreach (TrzeciPodmiot item in source)
            {
                TrzeciPodmiotInput mapped = Map(item);
                if (mapped != null)
                    destination.Add(mapped);
            }

            return destination;
        }

        /// <summary>
        /// Mapuje obiekt <see cref="TrzeciPodmiot"/> na obiekt <see cref="TrzeciPodmiotInput"/>.
        /// </summary>
        /// <param name="source">Źródłowy obiekt <see cref="TrzeciPodmiot"/> do mapowania.</param>
        /// <returns>Obiekt <see cref="TrzeciPodmiotInput"/> na podstawie danych z <paramref name="source"/>.</returns>
        /// <exception cref="MapperException">Jeżeli coś poszło źle w trakcie mapowania, wyrzucany jest taki błąd.</exception>
        private static TrzeciPodmiotInput Map(TrzeciPodmiot source)
        {
            if (source == null)
                return null;

            TrzeciPodmiotInput destination = new TrzeciPodmiotInput();

            // Every inherited field is read through a cast to Podmiot, so TrzeciPodmiot must keep
            // deriving from Podmiot. The address, identification and status overloads called here
            // are defined in another part of this partial class.
            destination.Adres = Map(source.Adres);
            destination.AdresKoresp = Map(source.AdresKoresp);
            destination.DaneIdentyfikacyjne = Map(source.DaneIdentyfikacyjne);
            if (!string.IsNullOrEmpty(source.Email))
                destination.Email = source.Email;
            if (!string.IsNullOrEmpty(source.NrEORI))
                destination.NrEori = source.NrEORI;
            if (!string.IsNullOrEmpty(source.NrKlienta))
                destination.NrKlienta = source.NrKlienta;
            if (!string.IsNullOrEmpty(source.PrefixPodatnika))
            {
                PrefixPodatnika prefixPodatnika;
                // PrefixPodatnika follows the same rule as the other dictionaries: empty or null
                // gives null, and unknown non-empty text throws, which aborts mapping of the whole
                // collection this third party belongs to.
                if (System.Enum.TryParse(source.PrefixPodatnika, true, out prefixPodatnika))
                    destination.PrefixPodatnika = prefixPodatnika;
                else
                    throw new MapperException("Nie można przekształcić '" + source.PrefixPodatnika + "' na jeden z elementów słownika PrefixPodatnika, ponieważ taka wartość nie istnieje.");
            }
            else
                destination.PrefixPodatnika = null;
            destination.StatusPodatnika = Map(source.StatusPodatnika);
            if (!string.IsNullOrEmpty(source.Telefon))
                destination.Telefon = source.Telefon;

            // ProcentowyUdzial and Rola belong to TrzeciPodmiot itself and are copied as they are,
            // including null.
            destination.ProcentowyUdzial = source.ProcentowyUdzial;
            destination.Rola = (Lorvomex.GraphQL.ClientApi.RolaPodmiotu3?)source.Rola;

            return destination;
        }

        /// <summary>
        /// Mapuje obiekt <see cref="WarunkiTransakcji"/> na obiekt <see cref="WarunkiTransakcjiInput"/>.
        /// </summary>
        /// <param name="source">Źródłowy obiekt <see cref="WarunkiTransakcji"/> do mapowania.</param>
        /// <returns>Obiekt <see cref="WarunkiTransakcjiInput"/> na podstawie danych z <paramref name="source"/>.</returns>
        /// <exception cref="MapperException">Jeżeli coś poszło źle w trakcie mapowania, wyrzucany jest taki błąd.</exception>
        private static WarunkiTransakcjiInput Map(WarunkiTransakcji source)
        {
            if (source == null)
                return null;

            WarunkiTransakcjiInput destination = new WarunkiTransakcjiInput();

            // NrPartiiTowaru is tested only for null, so an empty collection passes through, while
            // WarunkiDostawy skips empty text.
            if (source.NrPartiiTowaru != null)
                destination.NrPartiiTowaru = source.NrPartiiTowaru;
            // The transport, contract and order lists keep the null-or-empty difference of their
            // source collections.
            destination.Transport = Map(source.Transport);
            destination.Umowy = Map(source.Umowy);
            if (!string.IsNullOrEmpty(source.WarunkiDostawy))
                destination.WarunkiDostawy = source.WarunkiDostawy;
            destination.Zamowienia = Map(source.Zamowienia);

            return destination;
        }

        /// <summary>
        /// Mapuje obiekt <see cref="ICollection{TTransport}"/> na obiekt <see cref="List{TTransportInput}"/>.
        /// </summary>
        /// <param name="source">Źródłowy obiekt <see cref="ICollection{TTransport}"/> do mapowania.</param>
        /// <returns>Obiekt <see cref="ICollection{TTransport}"/> na podstawie danych z <paramref name="source"/>.</returns>
        /// <exception cref="MapperException">Jeżeli coś poszło źle w trakcie mapowania, wyrzucany jest taki błąd.</exception>
        private static List<TTransportInput> Map(ICollection<WarunkiTransakcji.TTransport> source)
        {
            if (source == null)
                return null;

            List<TTransportInput> destination = new List<TTransportInput>();

            foreach (WarunkiTransakcji.TTransport item in source)
            {
                TTransportInput mapped = Map(item);
                if (mapped != null)
                    destination.Add(mapped);
            }

            return destination;
        }

        /// <summary>
        /// Mapuje obiekt <see cref="WarunkiTransakcji.TTransport"/> na obiekt <see cref="TTransportInput"/>.
        /// </summary>
        /// <param name="source">Źródłowy obiekt <see cref="WarunkiTransakcji.TTransport"/> do mapowania.</param>
        /// <returns>Obiekt <see cref="TTransportInput"/> na podstawie danych z <paramref name="source"/>.</returns>
        /// <exception cref="MapperException">Jeżeli coś poszło źle w trakcie mapowania, wyrzucany jest taki błąd.</exception>
        private static TTransportInput Map(WarunkiTransakcji.TTransport source)
        {
            if (source == null)
                return null;

            TTransportInput destination = new TTransportInput();

            // The dates are copied only when present, so the default stays on the input when they
            // are absent.
            if (source.DataGodzRozpTransportu != null)
                destination.DataGodzRozpTransportu = source.DataGodzRozpTransportu;
            if (source.DataGodzZakTransportu != null)
                destination.DataGodzZakTransportu = source.DataGodzZakTransportu;
            if (!string.IsNullOrEmpty(source.JednostkaOpakowania))
                destination.JednostkaOpakowania = source.JednostkaOpakowania;

            // LadunekInny, OpisLadunku, RodzajTransportu and TransportInny are copied without a
            // check, null included, unlike the description strings which drop empty text.
            destination.LadunekInny = source.LadunekInny;
            if (!string.IsNullOrEmpty(source.NrZleceniaTransportu))
                destination.NrZleceniaTransportu = source.NrZleceniaTransportu;
            if (!string.IsNullOrEmpty(source.OpisInnegoLadunku))
                destination.OpisInnegoLadunku = source.OpisInnegoLadunku;
            if (!string.IsNullOrEmpty(source.OpisInnegoTransportu))
                destination.OpisInnegoTransportu = source.OpisInnegoTransportu;

            destination.OpisLadunku = (Lorvomex.GraphQL.ClientApi.Ladunek?)source.OpisLadunku;
            // Carrier and shipping points go to overloads defined in another part of this partial
            // class; a null there gives a null field.
            destination.Przewoznik = Map(source.Przewoznik);
            destination.RodzajTransportu = (Lorvomex.GraphQL.ClientApi.RodzajTransportu?)source.RodzajTransportu;
            destination.TransportInny = source.TransportInny;
            destination.WysylkaDo = Map(source.WysylkaDo);
            destination.WysylkaPrzez = Map(source.WysylkaPrzez);
            destination.WysylkaZ = Map(source.WysylkaZ);

            return destination;
        }

        /// <summary>
        /// Mapuje obiekt <see cref="ICollection{TUmowa}"/> na obiekt <see cref="List{TUmowaInput}"/>.
        /// </summary>
        /// <param name="source">Źródłowy obiekt <see cref="ICollection{TUmowa}"/> do mapowania.</param>
        /// <returns>Obiekt <see cref="ICollection{TUmowa}"/> na podstawie danych z <paramref name="source"/>.</returns>
        /// <exception cref="MapperException">Jeżeli coś poszło źle w trakcie mapowania, wyrzucany jest taki błąd.</exception>
        private static List<TUmowaInput> Map(ICollection<WarunkiTransakcji.TUmowa> source)
        {
            if (source == null)
                return null;

            List<TUmowaInput> destination = new List<TUmowaInput>();

            foreach (WarunkiTransakcji.TUmowa item in source)
            {
                TUmowaInput mapped = Map(item);
                if (mapped != null)
                    destination.Add(mapped);
            }

            return destination;
        }

        /// <summary>
        /// Mapuje obiekt <see cref="WarunkiTransakcji.TUmowa"/> na obiekt <see cref="TUmowaInput"/>.
        /// </summary>
        /// <param name="source">Źródłowy obiekt <see cref="WarunkiTransakcji.TUmowa"/> do mapowania.</param>
        /// <returns>Obiekt <see cref="TUmowaInput"/> na podstawie danych z <paramref name="source"/>.</returns>
        /// <exception cref="MapperException">Jeżeli coś poszło źle w trakcie mapowania, wyrzucany jest taki błąd.</exception>
        private static TUmowaInput Map(WarunkiTransakcji.TUmowa source)
        {
            if (source == null)
                return null;

            TUmowaInput destination = new TUmowaInput();

            // A contract with neither date nor number still maps to an empty input object and is
            // kept in the list.
            if (source.DataUmowy != null)
                destination.DataUmowy = source.DataUmowy;
            if (!string.IsNullOrEmpty(source.NrUmowy))
                destination.NrUmowy = source.NrUmowy;

            return destination;
        }

        /// <summary>
        /// Mapuje obiekt <see cref="ICollection{TZamowienie}"/> na obiekt <see cref="List{TZamowienieInput}"/>.
        /// </summary>
        /// <param name="source">Źródłowy obiekt <see cref="ICollection{TZamowienie}"/> do mapowania.</param>
        /// <returns>Obiekt <see cref="ICollection{TZamowienie}"/> na podstawie danych z <paramref name="source"/>.</returns>
        /// <exception cref="MapperException">Jeżeli coś poszło źle w trakcie mapowania, wyrzucany jest taki błąd.</exception>
        private static List<TZamowienieInput> Map(ICollection<WarunkiTransakcji.TZamowienie> source)
        {
            if (source == null)
                return null;

            List<TZamowienieInput> destination = new List<TZamowienieInput>();

            foreach (WarunkiTransakcji.TZamowienie item in source)
            {
                TZamowienieInput mapped = Map(item);
                if (mapped != null)
                    destination.Add(mapped);
            }

            return destination;
        }

        /// <summary>
        /// Mapuje obiekt <see cref="WarunkiTransakcji.TZamowienie"/> na obiekt <see cref="TZamowienieInput"/>.
        /// </summary>
        /// <param name="source">Źródłowy obiekt <see cref="WarunkiTransakcji.TZamowienie"/> do mapowania.</param>
        /// <returns>Obiekt <see cref="TZamowienieInput"/> na podstawie danych z <paramref name="source"/>.</returns>
        /// <exception cref="MapperException">Jeżeli coś poszło źle w trakcie mapowania, wyrzucany jest taki błąd.</exception>
        private static TZamowienieInput Map(WarunkiTransakcji.TZamowienie source)
        {
            if (source == null)
                return null;

            TZamowienieInput destination = new TZamowienieInput();

            // An order with neither date nor number gives an empty input object, which is kept
            // because only null results are dropped.
            if (source.DataZamowienia != null)
                destination.DataZamowienia = source.DataZamowienia;
            if (!string.IsNullOrEmpty(source.NrZamowienia))
                destination.NrZamowienia = source.NrZamowienia;

            return destination;
        }

        /// <summary>
        /// Mapuje obiekt <see cref="ICollection{Wiersz}"/> na obiekt <see cref="List{WierszInput}"/>.
        /// </summary>
        /// <param name="source">Źródłowy obiekt <see cref="ICollection{Wiersz}"/> do mapowania.</param>
        /// <returns>Obiekt <see cref="ICollection{Wiersz}"/> na podstawie danych z <paramref name="source"/>.</returns>
        /// <exception cref="MapperException">Jeżeli coś poszło źle w trakcie mapowania, wyrzucany jest taki błąd.</exception>
        private static List<WierszInput> Map(ICollection<Wiersz> source)
        {
            if (source == null)
                return null;

            List<WierszInput> destination = new List<WierszInput>();

            foreach (Wiersz item in source)
            {
                // Invoice lines keep their source order, because items are appended in the order
                // they are enumerated.
                WierszInput mapped = Map(item);
                if (mapped != null)
                    destination.Add(mapped);
            }

            return destination;
        }

        /// <summary>
        /// Mapuje obiekt <see cref="Wiersz"/> na obiekt <see cref="WierszInput"/>.
        /// </summary>
        /// <param name="source">Źródłowy obiekt <see cref="Wiersz"/> do mapowania.</param>
        /// <returns>Obiekt <see cref="WierszInput"/> na podstawie danych z <paramref name="source"/>.</returns>
        /// <exception cref="MapperException">Jeżeli coś poszło źle w trakcie mapowania, wyrzucany jest taki błąd.</exception>
        private static WierszInput Map(Wiersz source)
        {
            if (source == null)
                return null;

            WierszInput destination = new WierszInput();

            // Amounts, quantity, exchange rate, excise and discount are copied without a check, so
            // null and zero pass through unchanged.
            destination.CenaBrutto = source.CenaBrutto;
            destination.CenaNetto = source.CenaNetto;

            if (!string.IsNullOrEmpty(source.CN))
                destination.Cn = source.CN;
            // Only the value of the nullable date is copied; a missing delivery date stays null on
            // the input.
            if (source.DataDostawy != null)
                destination.DataDostawy = source.DataDostawy.Value;
            else
                destination.DataDostawy = null;
            if (!string.IsNullOrEmpty(source.DodatkoweInfo))
                destination.DodatkoweInfo = source.DodatkoweInfo;

            if (!string.IsNullOrEmpty(source.GTIN))
                destination.Gtin = source.GTIN;

            // GTU text is checked against the Gtu dictionary; unknown non-empty text stops the
            // mapping of the whole invoice line list with a Polish message.
            if (!string.IsNullOrEmpty(source.GTU))
            {
                Gtu gtu;
                if (System.Enum.TryParse(source.GTU, true, out gtu))
                    destination.Gtu = gtu;
                else
                    throw new MapperException("Nie można przekształcić '" + source.GTU + "' na jeden z elementów słownika Gtu, ponieważ taka wartość nie istnieje.");
            }
            else
                destination.Gtu = null;

            destination.Ilosc = source.Ilosc;

            if (!string.IsNullOrEmpty(source.JM))
                destination.Jm = source.JM;

            destination.KursWaluty = source.KursWaluty;
            destination.KwotaAkcyzy = source.KwotaAkcyzy;
            destination.KwotaOpustu = source.KwotaOpustu;

            if (!string.IsNullOrEmpty(source.Nazwa))
                destination.Nazwa = source.Nazwa;
            if (!string.IsNullOrEmpty(source.PKOB))
                destination.Pkob = source.PKOB;
            if (!string.IsNullOrEmpty(source.PKWIU))
                destination.Pkwiu = source.PKWIU;

            // Procedura is checked against OznaczenieProcedury; empty means no procedure, and
            // unknown text throws MapperException.
            if (!string.IsNullOrEmpty(source.Procedura))
            {
                OznaczenieProcedury procedura;
                if (System.Enum.TryParse(source.Procedura, true, out procedura))
                    destination.Procedura = procedura;
                else
                    throw new MapperException("Nie można przekształcić '" + source.Procedura + "' na jeden z elementów słownika OznaczenieProcedury, ponieważ taka wartość nie istnieje.");
            }
            else
                destination.Procedura = null;
            // Unlike the string dictionaries above, this value is converted through its name, so a
            // name with no match in the client enum makes Enum.Parse throw ArgumentException, not
            // MapperException, and callers catching only MapperException will not see it.
            destination.ProceduraVat = source.ProceduraVat == null ? null : (Lorvomex.GraphQL.ClientApi.ProceduraVat?)System.Enum.Parse(typeof(Lorvomex.GraphQL.ClientApi.ProceduraVat), source.ProceduraVat.ToString(), true);

            // StawkaOss is copied as given; only StawkaPodatku is checked against the dictionary.
            destination.StawkaOss = source.StawkaOSS;
            // The line's own tax rate uses the same check as the VAT summary, so one bad rate on a
            // single line fails the whole line collection.
            if (!string.IsNullOrEmpty(source.StawkaPodatku))
            {
                StawkaPodatku stawkaPodatku;
                if (System.Enum.TryParse(source.StawkaPodatku, true, out stawkaPodatku))
                    destination.StawkaPodatku = stawkaPodatku;
                else
                    throw new MapperException("Nie można przekształcić '" + source.StawkaPodatku + "' na jeden z elementów słownika StawkaPodatku, ponieważ taka wartość nie istnieje.");
            }
            else
                destination.StawkaPodatku = null;

            // An empty unique number is left unset rather than sent.
            if (!string.IsNullOrEmpty(source.UnikalnyNumer))
                destination.UnikalnyNumer = source.UnikalnyNumer;

            destination.WartoscBrutto = source.WartoscBrutto;
            destination.WartoscNetto = source.WartoscNetto;

            return destination;
        }
    }
}
