/*
 * Converts the eArchive DTO parts of an invoice (correction data, parties, addresses, header,
 * payments and VAT summaries) into the GraphQL client input types. Each Map overload is picked by
 * the static type of its argument, so mapping one object walks down through the overloads for its
 * nested members. Every overload returns null for a null source, so a missing branch stays missing
 * in the output. Text fields that name dictionary entries are parsed case-insensitively into
 * client enums: an unknown value throws MapperException, and a null or empty one leaves the enum
 * null. The methods keep no state and can be called in any order.
 */
using Lorvomex.GraphQL.ClientApi;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DrasaBex.Exceptions;
using System;
using System.Collections.Generic;
using FormaPlatnosci = Lorvomex.GraphQL.ClientApi.FormaPlatnosci;
using RodzajFaktury = Lorvomex.GraphQL.ClientApi.RodzajFaktury;
using TypKorekty = Lorvomex.GraphQL.ClientApi.TypKorekty;
using Adres = Lorvomex.PL.Common.eArchive.DTO.Adres;
using Naglowek = Lorvomex.PL.Common.eArchive.DTO.Naglowek;
using PodsumowanieVat = Lorvomex.PL.Common.eArchive.DTO.PodsumowanieVat;
using KorektaType = Lorvomex.PL.Common.eArchive.DTO.Korekta;
using PlatnoscType = Lorvomex.PL.Common.eArchive.DTO.Platnosc;
using PodmiotType = Lorvomex.PL.Common.eArchive.DTO.Podmiot;
using TStatusPodatnikaType = Lorvomex.PL.Common.eArchive.DTO.Podmiot.TStatusPodatnika;
using TDaneIdentyfikacyjneType = Lorvomex.PL.Common.eArchive.DTO.Podmiot.TDaneIdentyfikacyjne;
using TRachunekBankowyType = Lorvomex.PL.Common.eArchive.DTO.Platnosc.TRachunekBankowy;
using TTerminPlatnosciType = Lorvomex.PL.Common.eArchive.DTO.Platnosc.TTerminPlatnosci;
using TZaplataCzesciowaType = Lorvomex.PL.Common.eArchive.DTO.Platnosc.TZaplataCzesciowa;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Tools
{
    public static partial class ModelMapper
    {
        /// <summary>
        /// Builds the correction input by delegating the corrected-invoice data, buyer and seller
        /// to their own overloads and copying number, period and reason as they are. The correction
        /// type is parsed last, so an invalid type throws after the nested parties have already
        /// been mapped, and no partial object is returned.
        /// </summary>
        private static KorektaInput Map(KorektaType source)
        {
            if (source == null) { return null; }

            var output = new KorektaInput
            {
                FaKorygowana = Map(source.FaKorygowana),
                Nabywca = Map(source.Nabywca),
                NrFaKorygowany = source.NrFaKorygowany,
                OkresFaKorygowanej = source.OkresFaKorygowanej,
                PrzyczynaKorekty = source.PrzyczynaKorekty,
                Sprzedawca = Map(source.Sprzedawca)
            };

            if (!string.IsNullOrEmpty(source.TypKorekty))
            {
                // The true argument makes the match case-insensitive, so "abc" and "ABC" both
                // select a member named ABC. Enum.TryParse also accepts a numeric string, which
                // succeeds without matching a name.
                if (Enum.TryParse(source.TypKorekty, true, out TypKorekty typKorekty))
                {
                    output.TypKorekty = typKorekty;
                }
                else
                {
                    // Stops the whole mapping instead of sending a correction with no type; the
                    // message quotes the rejected text.
                    throw new MapperException($"Nie można przekształcić '{source.TypKorekty}' na jeden z elementów słownika TypKorekty, ponieważ taka wartość nie istnieje.");
                }
            }
            else
            {
                // Null and empty text are treated alike: both give a correction without a type and
                // no error.
                output.TypKorekty = null;
            }

            return output;
        }

        /// <summary>
        /// Returns null for a null sequence but an empty list for an empty one. Entries that map to
        /// null are skipped rather than kept as holes, so three items with a null in the middle
        /// give a two-element list.
        /// </summary>
        private static List<DaneFaKorygowanejInput> Map(IEnumerable<KorektaType.DaneFaKorygowanej> source)
        {
            if (source == null) { return null; }

            var output = new List<DaneFaKorygowanejInput>();

            foreach (var item in source)
            {
                var add = Map(item);
                if (add != null) { output.Add(add); }
            }

            return output;
        }

        /// <summary>
        /// Copies only the values that are present. An empty number string is left unset rather
        /// than sent as "", so the output shows the same thing for null and for empty.
        /// </summary>
        private static DaneFaKorygowanejInput Map(KorektaType.DaneFaKorygowanej source)
        {
            if (source == null) { return null; }

            var output = new DaneFaKorygowanejInput();

            if (source.DataWystFaKorygowanej != null) { output.DataWystFaKorygowanej = source.DataWystFaKorygowanej; }
            if (!string.IsNullOrEmpty(source.NrFaKorygowanej)) { output.NrFaKorygowanej = source.NrFaKorygowanej; }
            if (!string.IsNullOrEmpty(source.NrKSeFFaKorygowanej)) { output.NrKSeFFaKorygowanej = source.NrKSeFFaKorygowanej; }

            return output;
        }

        /// <summary>
        /// Builds the party input with both addresses and the identification data mapped through
        /// their own overloads. Contact and customer fields are copied only when non-empty, and the
        /// taxpayer prefix goes through the same parse-or-throw rule as the other dictionary
        /// fields.
        /// </summary>
        private static PodmiotInput Map(PodmiotType source)
        {
            if (source == null) { return null; }

            var output = new PodmiotInput
            {
                Adres = Map(source.Adres),
                AdresKoresp = Map(source.AdresKoresp),
                DaneIdentyfikacyjne = Map(source.DaneIdentyfikacyjne),
            };

            if (!string.IsNullOrEmpty(source.Email)) { output.Email = source.Email; }
            if (!string.IsNullOrEmpty(source.NrEORI)) { output.NrEori = source.NrEORI; }
            if (!string.IsNullOrEmpty(source.NrKlienta)) { output.NrKlienta = source.NrKlienta; }
            if (!string.IsNullOrEmpty(source.PrefixPodatnika))
            {
                // Case-insensitive match against the client PrefixPodatnika members; text that
                // names no member falls through to the exception.
                if (Enum.TryParse(source.PrefixPodatnika, true, out PrefixPodatnika prefixPodatnika))
                {
                    output.PrefixPodatnika = prefixPodatnika;
                }
                else
                {
                    throw new MapperException($"Nie można przekształcić '{source.PrefixPodatnika}' na jeden z elementów słownika PrefixPodatnika, ponieważ taka wartość nie istnieje.");
                }
            }
            else
            {
                output.PrefixPodatnika = null;
            }
            // Status is mapped after the prefix, so a bad prefix throws before the status is read.
            output.StatusPodatnika = Map(source.StatusPodatnika);
            if (!string.IsNullOrEmpty(source.Telefon)) { output.Telefon = source.Telefon; }

            return output;
        }

        /// <summary>
        /// Each of the five identification fields is copied only when it holds text, so a person
        /// with just a name and surname yields an input with NIP, full name and PESEL unset.
        /// </summary>
        private static TDaneIdentyfikacyjneInput Map(TDaneIdentyfikacyjneType source)
        {
            if (source == null) { return null; }

            var output = new TDaneIdentyfikacyjneInput();

            if (!string.IsNullOrEmpty(source.ImiePierwsze)) { output.ImiePierwsze = source.ImiePierwsze; }
            if (!string.IsNullOrEmpty(source.Nazwisko)) { output.Nazwisko = source.Nazwisko; }
            if (!string.IsNullOrEmpty(source.NIP)) { output.Nip = source.NIP; }
            if (!string.IsNullOrEmpty(source.PelnaNazwa)) { output.PelnaNazwa = source.PelnaNazwa; }
            if (!string.IsNullOrEmpty(source.Pesel)) { output.Pesel = source.Pesel; }

            return output;
        }

        /// <summary>
        /// The four status flags are copied directly with no presence checks, because they are
        /// plain values rather than optional strings.
        /// </summary>
        private static TStatusPodatnikaInput Map(TStatusPodatnikaType source)
        {
            if (source == null) { return null; }

            return new TStatusPodatnikaInput
            {
                WLikwidcji = source.WLikwidcji,
                WPostepowaniuRestr = source.WPostepowaniuRestr,
                WSpadku = source.WSpadku,
                WUpdalosci = source.WUpdalosci
            };
        }

        /// <summary>
        /// Copies every address text field only when non-empty. The country code is the single
        /// dictionary field here: "pl" and "PL" select the same member, and a code with no matching
        /// member throws.
        /// </summary>
        private static AdresInput Map(Adres source)
        {
            if (source == null) { return null; }

            var output = new AdresInput();

            if (!string.IsNullOrEmpty(source.GLN)) { output.Gln = source.GLN; }
            if (!string.IsNullOrEmpty(source.Gmina)) { output.Gmina = source.Gmina; }
            if (!string.IsNullOrEmpty(source.KodKraju))
            {
                if (Enum.TryParse(source.KodKraju, true, out KodKraju kodKraju))
                {
                    output.KodKraju = kodKraju;
                }
                else
                {
                    // Throwing here aborts the enclosing party or header mapping too, since
                    // nothing catches MapperException on the way up.
                    throw new MapperException($"Nie można przekształcić '{source.KodKraju}' na jeden z elementów słownika KodKraju, ponieważ taka wartość nie istnieje.");
                }
            }
            else
            {
                output.KodKraju = null;
            }

            if (!string.IsNullOrEmpty(source.KodPocztowy)) { output.KodPocztowy = source.KodPocztowy; }
            if (!string.IsNullOrEmpty(source.Miejscowosc)) { output.Miejscowosc = source.Miejscowosc; }
            if (!string.IsNullOrEmpty(source.NrDomu)) { output.NrDomu = source.NrDomu; }
            if (!string.IsNullOrEmpty(source.NrLokalu)) { output.NrLokalu = source.NrLokalu; }
            if (!string.IsNullOrEmpty(source.Poczta)) { output.Poczta = source.Poczta; }
            if (!string.IsNullOrEmpty(source.Powiat)) { output.Powiat = source.Powiat; }
            if (!string.IsNullOrEmpty(source.Ulica)) { output.Ulica = source.Ulica; }
            if (!string.IsNullOrEmpty(source.Wojewodztwo)) { output.Wojewodztwo = source.Wojewodztwo; }

            return output;
        }

        /// <summary>
        /// Maps the invoice header. Dates and optional numbers are copied only when present, the
        /// currency and invoice kind go through the parse-or-throw rule, and the additional
        /// description becomes a list of key/value pairs.
        /// </summary>
        private static NaglowekInput Map(Naglowek source)
        {
            if (source == null) { return null; }

            var output = new NaglowekInput();

            // A null delivery date is set to null explicitly, while a null issue date below leaves
            // the output's initial value untouched.
            if (source.DataDostawy != null) { output.DataDostawy = source.DataDostawy; } else { output.DataDostawy = null; }
            if (source.DataWystawienia != null) { output.DataWystawienia = source.DataWystawienia; }
            output.DodatkowyOpis = Map(source.DodatkowyOpis);
            // FP, TP and the gross amount are copied without any check, so whatever the source
            // holds, null included, reaches the output.
            output.Fp = source.FP;
            if (!string.IsNullOrEmpty(source.KodWaluty))
            {
                // A currency code with no matching member throws, so no header goes out with a
                // silently dropped currency.
                if (Enum.TryParse(source.KodWaluty, true, out KodWaluty kodWaluty))
                {
                    output.KodWaluty = kodWaluty;
                }
                else
                {
                    throw new MapperException($"Nie można przekształcić '{source.KodWaluty}' na jeden z elementów słownika KodWaluty, ponieważ taka wartość nie istnieje.");
                }
            }
            else
            {
                output.KodWaluty = null;
            }
            output.KwotaBrutto = source.KwotaBrutto;
            if (!string.IsNullOrEmpty(source.MiejsceWystaw)) { output.MiejsceWystaw = source.MiejsceWystaw; }
            if (source.NrFaZaliczkowej != null) { output.NrFaZaliczkowej = source.NrFaZaliczkowej; }
            if (!string.IsNullOrEmpty(source.Numer)) { output.Numer = source.Numer; }
            if (!string.IsNullOrEmpty(source.RodzajFaktury))
            {
                // The invoice kind uses the same case-insensitive match; null or empty text leaves
                // the kind null instead of failing.
                if (Enum.TryParse(source.RodzajFaktury, true, out RodzajFaktury rodzajFaktury))
                {
                    output.RodzajFaktury = rodzajFaktury;
                }
                else
                {
                    throw new MapperException($"Nie można przekształcić '{source.RodzajFaktury}' na jeden z elementów słownika RodzajFaktury, ponieważ taka wartość nie istnieje.");
                }
            }
            else
            {
                output.RodzajFaktury = null;
            }
            output.Tp = source.TP;
            if (source.WZ != null) { output.Wz = source.WZ; }

            return output;
        }

        /// <summary>
        /// Turns the additional-description collection into client key/value pairs. A null
        /// collection gives null, an empty one gives an empty list, and null entries are dropped.
        /// </summary>
        private static List<KeyValuePairOfStringAndStringInput> Map(ICollection<DodatkowyOpisType> source)
        {
            if (source == null) { return null; }

            var output = new List<KeyValuePairOfStringAndStringInput>();

            foreach (var item in source)
            {
                var add = Map(item);
                if (add != null) { output.Add(add); }
            }

            return output;
        }

        /// <summary>
        /// A pair with an empty key or value leaves that side unset. An entry with both sides empty
        /// still yields a pair object, so it is not filtered out by the list overload.
        /// </summary>
        private static KeyValuePairOfStringAndStringInput Map(DodatkowyOpisType source)
        {
            if (source == null) { return null; }

            var output = new KeyValuePairOfStringAndStringInput();

            if (!string.IsNullOrEmpty(source.Key)) { output.Key = source.Key; }
            if (!string.IsNullOrEmpty(source.Value)) { output.Value = source.Value; }

            return output;
        }

        /// <summary>
        /// Maps one payment. The payment date is set to null explicitly when missing, the payment
        /// form is parsed into the client enum, and bank accounts, due dates and partial payments
        /// are converted by their collection overloads.
        /// </summary>
        private static PlatnoscInput Map(PlatnoscType source)
        {
            if (source == null) { return null; }

            var output = new PlatnoscInput();
            if (source.DataZaplaty != null) { output.DataZaplaty = source.DataZaplaty; } else { output.DataZaplaty = null; }

            if (!string.IsNullOrEmpty(source.FormaPlatnosci))
            {
                if (Enum.TryParse(source.FormaPlatnosci, true, out FormaPlatnosci formaPlatnosci))
                {
                    output.FormaPlatnosci = formaPlatnosci;
                }
                else
                {
                    throw new MapperException($"Nie można przekształcić '{source.FormaPlatnosci}' na jeden z elementów słownika FormaPlatnosci, ponieważ taka wartość nie istnieje.");
                }
            }
            else
            {
                output.FormaPlatnosci = null;
            }
            if (!string.IsNullOrEmpty(source.OpisPlatnosci)) { output.OpisPlatnosci = source.OpisPlatnosci; }
            // The other-payment flag and the paid flag are copied as they are, with no presence
            // check.
            output.PlatnoscInna = source.PlatnoscInna;
            output.RachunekBankowy = Map(source.RachunekBankowy);
            output.TerminPlatnosci = Map(source.TerminPlatnosci);
            output.Zaplacono = source.Zaplacono;
            output.ZaplataCzesciowa = Map(source.ZaplataCzesciowa);

            return output;
        }

        /// <summary>
        /// Same list rule as the other collections: null stays null, empty stays empty, and null
        /// accounts are skipped.
        /// </summary>
        private static List<TRachunekBankowyInput> Map(ICollection<TRachunekBankowyType> source)
        {
            if (source == null) { return null; }

            var output = new List<TRachunekBankowyInput>();

            foreach (var item in source)
            {
                var add = Map(item);
                if (add != null) { output.Add(add); }
            }

            return output;
        }

        /// <summary>
        /// Domestic and foreign account numbers, bank name and SWIFT code are each copied only when
        /// non-empty, so an account with only a domestic number leaves the rest unset.
        /// </summary>
        private static TRachunekBankowyInput Map(TRachunekBankowyType source)
        {
            if (source == null) { return null; }

            var output = new TRachunekBankowyInput();

            if (!string.IsNullOrEmpty(source.NazwaBanku)) { output.NazwaBanku = source.NazwaBanku; }
            if (!string.IsNullOrEmpty(source.NrRBPL)) { output.NrRbpl = source.NrRBPL; }
            if (!string.IsNullOrEmpty(source.NrRBZagr)) { output.NrRbZagr = source.NrRBZagr; }
            if (!string.IsNullOrEmpty(source.SWIFT)) { output.Swift = source.SWIFT; }

            return output;
        }

        /// <summary>
        /// Converts due dates one by one; a null entry is left out instead of producing an empty
        /// due date.
        /// </summary>
        private static List<TTerminPlatnosciInput> Map(ICollection<TTerminPlatnosciType> source)
        {
            if (source == null) { return null; }

            var output = new List<TTerminPlatnosciInput>();

            foreach (var item in source)
            {
                var add = Map(item);
                if (add != null) { output.Add(add); }
            }

            return output;
        }

        /// <summary>
        /// The due date is copied only when present and its description only when it holds text, so
        /// an entry may carry either one, both or neither.
        /// </summary>
        private static TTerminPlatnosciInput Map(TTerminPlatnosciType source)
        {
            if (source == null) { return null; }

            var output = new TTerminPlatnosciInput();

            if (source.TerminPlatnosci != null) { output.TerminPlatnosci = source.TerminPlatnosci; }
            if (!string.IsNullOrEmpty(source.TerminPlatnosciOpis)) { output.TerminPlatnosciOpis = source.TerminPlatnosciOpis; }

            return output;
        }

        /// <summary>
        /// Converts partial payments one by one and drops null entries, which keeps the output list
        /// free of null items.
        /// </summary>
        private static List<TZaplataCzesciowaInput> Map(ICollection<TZaplataCzesciowaType> source)
        {
            if (source == null) { return null; }

            var output = new List<TZaplataCzesciowaInput>();

            foreach (var item in source)
            {
                var add = Map(item);
                if (add != null) { output.Add(add); }
            }

            return output;
        }

        /// <summary>
        /// The amount is always copied, while the date is copied only when non-null.
        /// </summary>
        private static TZaplataCzesciowaInput Map(TZaplataCzesciowaType source)
        {
            if (source == null) { return null; }

            var output = new TZaplataCzesciowaInput();

            if (source.Data != null) { output.Data = source.Data; }
            output.Kwota = source.Kwota;

            return output;
        }

        /// <summary>
        /// Maps each VAT summary through the single-summary overload. Null summaries and null
        /// results are skipped, and a null collection gives null rather than an empty list.
        /// </summary>
        private static List<PodsumowanieVatInput> Map(ICollection<PodsumowanieVat> source)
        {
            if (source == null) { return null; }

            var output = new List<PodsumowanieVatInput>();

            foreach (var item in source)
            {
                var add = Map(item);
                if (add != null) { output.Add(add); }
            }

            return output;
        }
    }
}
