/*
 * Converts GraphQL client-API invoice parts into the FA3 DTO shapes: transport items, margin
 * flags, corrections, VAT summaries, invoice lines, settlements and payments. Each list overload
 * returns null for a null source, otherwise runs every element through its single-item overload
 * and adds only non-null results, so a null list stays null and an empty list becomes an empty
 * list. Each single-item overload returns null for null input, otherwise builds a new target and
 * copies fields one at a time, skipping empty strings and nullables without a value. The
 * correction and payment mappers call the list and item overloads for their nested parts, and C#
 * overload resolution on the parameter type picks which same-named method runs.
 */
using System.Collections.Generic;
using System.Linq;
using Lorvomex.GraphQL.ClientApi;
using Lorvomex.PL.Common.eArchive.DTO.FA3;
using static Lorvomex.PL.Common.eArchive.DTO.FA3.AdnotacjeToV3;
using static Lorvomex.PL.Common.eArchive.DTO.FA3.AdnotacjeV3;
using static Lorvomex.PL.Common.eArchive.DTO.FA3.KorektaToV3;
using static Lorvomex.PL.Common.eArchive.DTO.FA3.PlatnoscToV3;
using PodsumowanieVatV3 = Lorvomex.PL.Common.eArchive.DTO.FA3.PodsumowanieVatV3;
using WierszV3 = Lorvomex.PL.Common.eArchive.DTO.FA3.WierszV3;
using PlatnoscV3 = Lorvomex.PL.Common.eArchive.DTO.FA3.PlatnoscV3;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Tools
{
    public static partial class ModelMapper
    {
        /// <summary>
        /// Maps a list of V2 transport entries. The item overload returns null only for a null
        /// element, so null elements are dropped and the result can be shorter than the source:
        /// three entries with one null give two results.
        /// </summary>
        private static List<TNowySrodekTransportuV3> MapFromV2ToV3(ICollection<TNowySrodekTransportuV2> source)
        {
            if (source == null)
            {
                return null;
            }

            var mapped = new List<TNowySrodekTransportuV3>();
            foreach (var item in source)
            {
                // Resolves to the single-item overload below because the element type is
                // TNowySrodekTransportuV2.
                var res = MapFromV2ToV3(item);
                if (res != null)
                {
                    mapped.Add(res);
                }
            }

            return mapped;
        }
        /// <summary>
        /// Copies every transport field by name. Strings go through IsNullOrEmpty guards, so "" in
        /// the source leaves the target property at the value a new TNowySrodekTransportuV3 starts
        /// with, while a whitespace-only string such as " " is still copied.
        /// </summary>
        private static TNowySrodekTransportuV3 MapFromV2ToV3(TNowySrodekTransportuV2 source)
        {
            if (source == null)
                return null;

            var result = new TNowySrodekTransportuV3();

            if (!string.IsNullOrEmpty(source.StatekPowietrznyLiczbaUzytychGodzinRoboczych))
            {
                result.StatekPowietrznyLiczbaUzytychGodzinRoboczych = source.StatekPowietrznyLiczbaUzytychGodzinRoboczych;
            }

            if (!string.IsNullOrEmpty(source.JednostkaPlywajacaNumerKadluba))
            {
                result.JednostkaPlywajacaNumerKadluba = source.JednostkaPlywajacaNumerKadluba;
            }

            if (!string.IsNullOrEmpty(source.JednostkaPlywajacaLiczbaUzytychGodzinRoboczych))
            {
                result.JednostkaPlywajacaLiczbaUzytychGodzinRoboczych = source.JednostkaPlywajacaLiczbaUzytychGodzinRoboczych;
            }

            if (!string.IsNullOrEmpty(source.NowySrodekTransportuRokProdukcji))
            {
                result.NowySrodekTransportuRokProdukcji = source.NowySrodekTransportuRokProdukcji;
            }

            if (!string.IsNullOrEmpty(source.NowySrodekTransportuNumerRejestracyjny))
            {
                result.NowySrodekTransportuNumerRejestracyjny = source.NowySrodekTransportuNumerRejestracyjny;
            }

            if (!string.IsNullOrEmpty(source.NowySrodekTransportuMarka))
            {
                result.NowySrodekTransportuMarka = source.NowySrodekTransportuMarka;
            }

            if (!string.IsNullOrEmpty(source.NowySrodekTransportuModel))
            {
                result.NowySrodekTransportuModel = source.NowySrodekTransportuModel;
            }

            if (!string.IsNullOrEmpty(source.NowySrodekTransportuKolor))
            {
                result.NowySrodekTransportuKolor = source.NowySrodekTransportuKolor;
            }

            if (!string.IsNullOrEmpty(source.PojazdLadowyTyp))
            {
                result.PojazdLadowyTyp = source.PojazdLadowyTyp;
            }

            if (!string.IsNullOrEmpty(source.PojazdLadowyNumerRamy))
            {
                result.PojazdLadowyNumerRamy = source.PojazdLadowyNumerRamy;
            }

            if (!string.IsNullOrEmpty(source.PojazdLadowyNumerPodwozia))
            {
                result.PojazdLadowyNumerPodwozia = source.PojazdLadowyNumerPodwozia;
            }

            if (!string.IsNullOrEmpty(source.PojazdLadowyNumerNadwozia))
            {
                result.PojazdLadowyNumerNadwozia = source.PojazdLadowyNumerNadwozia;
            }

            if (!string.IsNullOrEmpty(source.PojazdLadowyNumerVin))
            {
                result.PojazdLadowyNumerVin = source.PojazdLadowyNumerVin;
            }

            if (!string.IsNullOrEmpty(source.PojazdLadowyPrzebieg))
            {
                result.PojazdLadowyPrzebieg = source.PojazdLadowyPrzebieg;
            }

            // The date is assigned as a nullable without unwrapping, so the guard only skips a
            // no-value assignment and the result matches copying it directly.
            if (source.DataDopuszczenia.HasValue)
            {
                result.DataDopuszczenia = source.DataDopuszczenia;
            }

            if (!string.IsNullOrEmpty(source.StatekPowietrznyNumerFabryczny))
            {
                result.StatekPowietrznyNumerFabryczny = source.StatekPowietrznyNumerFabryczny;
            }

            if (!string.IsNullOrEmpty(source.NumerWierszaFaktury))
            {
                result.NumerWierszaFaktury = source.NumerWierszaFaktury;
            }

            return result;
        }
        /// <summary>
        /// Copies the four margin flags only when the source nullable has a value. For BiuroPodrozy
        /// = true and the other three null, the result has BiuroPodrozy true and the others left at
        /// their initial values.
        /// </summary>
        private static TMarzaV3 MapFromV2ToV3(TMarzaV2 source)
        {
            if (source == null)
                return null;

            var result = new TMarzaV3();

            if (source.BiuroPodrozy.HasValue)
            {
                result.BiuroPodrozy = source.BiuroPodrozy.Value;
            }
            if (source.TowarUzywany.HasValue)
            {
                result.TowarUzywany = source.TowarUzywany.Value;
            }
            if (source.DzieloSztuki.HasValue)
            {
                result.DzieloSztuki = source.DzieloSztuki.Value;
            }
            if (source.Antyki.HasValue)
            {
                result.Antyki = source.Antyki.Value;
            }

            return result;
        }
        /// <summary>
        /// Builds a correction from scalar fields plus nested corrected-invoice data, seller and
        /// buyer. The nested parts are assigned without guards, so whatever their mappers return,
        /// null included, goes into the result.
        /// </summary>
        private static KorektaV3 MapFromV2ToV3(KorektaV2 source)
        {
            if (source == null)
                return null;

            var result = new KorektaV3();
            if (source.KursWalutyKorektyFakturyZaliczkowej.HasValue)
            {
                // The exchange rate and the pre-correction amount are assigned as nullables
                // without unwrapping. The HasValue checks only skip assignments that would copy no
                // value.
                result.KursWalutyKorektyFakturyZaliczkowej = source.KursWalutyKorektyFakturyZaliczkowej;
            }

            if (source.KwotaPrzedKorektaFakturyZaliczkowej.HasValue)
            {
                result.KwotaPrzedKorektaFakturyZaliczkowej = source.KwotaPrzedKorektaFakturyZaliczkowej;
            }

            if (source.TypKorekty.HasValue)
            {
                // Nullable<T>.ToString on an enum value gives the member name, so the correction
                // type reaches the DTO as text rather than a number.
                result.TypKorekty = source.TypKorekty.ToString();
            }

            // A null source list yields null here, while an empty list yields an empty list. The
            // two cases stay distinct in the result.
            result.FaKorygowana = MapV2FromV2ToV3(source.FaKorygowana);

            if (!string.IsNullOrEmpty(source.OkresFaKorygowanej))
            {
                result.OkresFaKorygowanej = source.OkresFaKorygowanej;
            }

            if (!string.IsNullOrEmpty(source.NrFaKorygowany))
            {
                result.NrFaKorygowany = source.NrFaKorygowany;
            }

            if (!string.IsNullOrEmpty(source.PrzyczynaKorekty))
            {
                result.PrzyczynaKorekty = source.PrzyczynaKorekty;
            }

            // The seller and buyer overloads are chosen by the static types of these properties.
            result.Sprzedawca = MapFromV2ToV3(source.Sprzedawca);

            result.Nabywca = MapFromV2ToV3(source.Nabywca);

            return result;
        }
        /// <summary>
        /// The MapV2 name keeps this list overload apart from the MapFromV2ToV3 overloads. It
        /// filters out null results in the same way as the other list mappers.
        /// </summary>
        private static List<KorektaV3.DaneFaKorygowanejV3> MapV2FromV2ToV3(ICollection<DaneFaKorygowanej> source)
        {
            if (source == null)
            {
                return null;
            }

            var mapped = new List<KorektaV3.DaneFaKorygowanejV3>();
            foreach (var item in source)
            {
                var res = MapV2FromV2ToV3(item);
                if (res != null)
                {
                    mapped.Add(res);
                }
            }

            return mapped;
        }
        /// <summary>
        /// Copies the corrected invoice's issue date, number and KSeF number. The date is unwrapped
        /// with .Value because the target holds a non-nullable value or accepts the unwrapped one.
        /// </summary>
        private static KorektaV3.DaneFaKorygowanejV3 MapV2FromV2ToV3(DaneFaKorygowanej source)
        {
            if (source == null)
                return null;

            var result = new KorektaV3.DaneFaKorygowanejV3();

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

        /// <summary>
        /// The source type is written fully qualified because the alias at the top of the file
        /// points PodsumowanieVatV3 at the DTO type of the same name.
        /// </summary>
        private static List<PodsumowanieVatV3> Map(ICollection<Lorvomex.GraphQL.ClientApi.PodsumowanieVatV3> source)
        {
            if (source == null)
            {
                return null;
            }

            var mapped = new List<PodsumowanieVatV3>();
            foreach (var item in source)
            {
                var res = Map(item);
                if (res != null)
                {
                    mapped.Add(res);
                }
            }

            return mapped;
        }
        /// <summary>
        /// Maps one VAT summary row. The amounts are unwrapped only when present, and the tax rate
        /// is turned into text.
        /// </summary>
        private static PodsumowanieVatV3 Map(Lorvomex.GraphQL.ClientApi.PodsumowanieVatV3 source)
        {
            if (source == null)
                return null;

            var result = new PodsumowanieVatV3();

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
                // StawkaPodatku becomes its ToString text. For an enum that is the member name, so
                // any downstream check on the DTO must expect that form.
                result.StawkaPodatku = source.StawkaPodatku.ToString();
            }

            if (source.WartoscNetto.HasValue)
            {
                result.WartoscNetto = source.WartoscNetto.Value;
            }

            return result;
        }
        /// <summary>
        /// Invoice lines are sorted by Lp before mapping, so the output order follows line numbers
        /// and not source order. OrderBy is a stable sort, so lines with equal Lp keep their source
        /// order. ToList fixes the sorted sequence before the loop.
        /// </summary>
        private static List<WierszV3> Map(ICollection<Lorvomex.GraphQL.ClientApi.WierszV3> source)
        {
            if (source == null)
            {
                return null;
            }

            var mapped = new List<WierszV3>();
            foreach (var item in source.OrderBy(x => x.Lp).ToList())
            {
                var res = Map(item);
                if (res != null)
                {
                    mapped.Add(res);
                }
            }

            return mapped;
        }
        /// <summary>
        /// Copies each invoice-line field under its DTO name (Gtin to GTIN, Pkwiu to PKWIU, Cn to
        /// CN, Pkob to PKOB, Jm to JM). Strings are skipped when empty, and nullables are unwrapped
        /// only when they have a value.
        /// </summary>
        private static WierszV3 Map(Lorvomex.GraphQL.ClientApi.WierszV3 source)
        {
            if (source == null)
                return null;

            var result = new WierszV3();

            if (!string.IsNullOrEmpty(source.UnikalnyNumer))
            {
                result.UnikalnyNumer = source.UnikalnyNumer;
            }

            if (source.DataDostawy != null)
            {
                result.DataDostawy = source.DataDostawy.Value;
            }

            if (!string.IsNullOrEmpty(source.Nazwa))
            {
                result.Nazwa = source.Nazwa;
            }

            if (!string.IsNullOrEmpty(source.Gtin))
            {
                result.GTIN = source.Gtin;
            }

            if (!string.IsNullOrEmpty(source.Pkwiu))
            {
                result.PKWIU = source.Pkwiu;
            }

            if (!string.IsNullOrEmpty(source.Cn))
            {
                result.CN = source.Cn;
            }

            if (!string.IsNullOrEmpty(source.Pkob))
            {
                result.PKOB = source.Pkob;
            }

            // The GTU code, tax rate and procedure are turned into text with ToString, while the
            // amounts are unwrapped to numbers.
            if (source.Gtu != null)
            {
                result.GTU = source.Gtu.ToString();
            }

            if (!string.IsNullOrEmpty(source.DodatkoweInfo))
            {
                result.DodatkoweInfo = source.DodatkoweInfo;
            }

            if (!string.IsNullOrEmpty(source.Jm))
            {
                result.JM = source.Jm;
            }

            if (source.Ilosc != null)
            {
                result.Ilosc = source.Ilosc.Value;
            }

            if (source.CenaNetto != null)
            {
                result.CenaNetto = source.CenaNetto.Value;
            }

            if (source.CenaBrutto != null)
            {
                result.CenaBrutto = source.CenaBrutto.Value;
            }

            if (source.KwotaOpustu != null)
            {
                result.KwotaOpustu = source.KwotaOpustu.Value;
            }

            if (source.WartoscNetto != null)
            {
                result.WartoscNetto = source.WartoscNetto.Value;
            }

            if (source.WartoscBrutto != null)
            {
                result.WartoscBrutto = source.WartoscBrutto.Value;
            }

            if (source.StawkaPodatku != null)
            {
                result.StawkaPodatku = source.StawkaPodatku.ToString();
            }

            if (source.ProceduraVat != null)
            {
                // An enum-to-enum cast converts by numeric value, not by name. The client
                // ProceduraVat and DTO.ProceduraVat must keep matching underlying numbers, or
                // lines get a different procedure without any error.
                result.ProceduraVat = (DTO.ProceduraVat?)source.ProceduraVat.Value;
            }

            if (source.KwotaAkcyzy != null)
            {
                result.KwotaAkcyzy = source.KwotaAkcyzy.Value;
            }

            if (source.KursWaluty != null)
            {
                result.KursWaluty = source.KursWaluty.Value;
            }

            // These three fields are assigned from the source as they are, without .Value, so the
            // target properties take the source types directly.
            if (source.ZnacznikTowaruLubUslugi != null)
            {
                result.ZnacznikTowaruLubUslugi = source.ZnacznikTowaruLubUslugi;
            }

            if (source.WartoscVat != null)
            {
                result.WartoscVat = source.WartoscVat;
            }

            if (source.StanPrzed != null)
            {
                result.StanPrzed = source.StanPrzed;
            }

            if (source.Procedura != null)
            {
                result.Procedura = source.Procedura.ToString();
            }

            // The OSS rate is unwrapped and stored as a number, unlike StawkaPodatku, which is
            // stored as text.
            if (source.StawkaOss != null)
            {
                result.StawkaOSS = source.StawkaOss.Value;
            }

            return result;
        }
        /// <summary>
        /// Builds a settlement from its charges and deductions lists. The settlement is always
        /// created for a non-null source, even when both lists are null and so stay null in the
        /// result.
        /// </summary>
        private static RozliczenieV3 MapFromV2ToV3(Lorvomex.GraphQL.ClientApi.Rozliczenie source)
        {
            if (source == null)
                return null;
            return new RozliczenieV3()
            {
                Obciazenia = MapFromV2ToV3(source.Obciazenia),
                Odliczenia = MapFromV2ToV3(source.Odliczenia)
            };
        }
        /// <summary>
        /// Maps the charges list. Null elements are dropped, as in the other list overloads.
        /// </summary>
        private static List<RozliczenieV3.ObciazenieV3> MapFromV2ToV3(ICollection<Lorvomex.GraphQL.ClientApi.Obciazenie> source)
        {
            if (source == null)
            {
                return null;
            }

            var mapped = new List<RozliczenieV3.ObciazenieV3>();
            foreach (var item in source)
            {
                var res = MapFromV2ToV3(item);
                if (res != null)
                {
                    mapped.Add(res);
                }
            }

            return mapped;
        }
        /// <summary>
        /// Copies a charge's amount when present and its reason when not empty.
        /// </summary>
        private static RozliczenieV3.ObciazenieV3 MapFromV2ToV3(Lorvomex.GraphQL.ClientApi.Obciazenie source)
        {
            if (source == null)
                return null;

            var result = new RozliczenieV3.ObciazenieV3();

            if (source.KwotaObciazenia != null)
            {
                result.KwotaObciazenia = source.KwotaObciazenia.Value;
            }

            if (!string.IsNullOrEmpty(source.PowodObciazenia))
            {
                result.PowodObciazenia = source.PowodObciazenia;
            }

            return result;
        }
        /// <summary>
        /// Maps the deductions list. Null elements are dropped in the same way.
        /// </summary>
        private static List<RozliczenieV3.OdliczenieV3> MapFromV2ToV3(ICollection<Lorvomex.GraphQL.ClientApi.Odliczenie> source)
        {
            if (source == null)
            {
                return null;
            }

            var mapped = new List<RozliczenieV3.OdliczenieV3>();
            foreach (var item in source)
            {
                var res = MapFromV2ToV3(item);
                if (res != null)
                {
                    mapped.Add(res);
                }
            }

            return mapped;
        }
        /// <summary>
        /// Copies a deduction's amount when present and its reason when not empty.
        /// </summary>
        private static RozliczenieV3.OdliczenieV3 MapFromV2ToV3(Lorvomex.GraphQL.ClientApi.Odliczenie source)
        {
            if (source == null)
                return null;

            var result = new RozliczenieV3.OdliczenieV3();

            if (source.KwotaOdliczenia != null)
            {
                result.KwotaOdliczenia = source.KwotaOdliczenia.Value;
            }

            if (!string.IsNullOrEmpty(source.PowodOdliczenia))
            {
                result.PowodOdliczenia = source.PowodOdliczenia;
            }

            return result;
        }
        /// <summary>
        /// Maps payment data: scalar fields first, then the nested partial payments, bank accounts,
        /// discount and payment terms, which are assigned even when they map to null.
        /// </summary>
        private static PlatnoscV3 Map(Lorvomex.GraphQL.ClientApi.PlatnoscV3 source)
        {
            if (source == null)
                return null;

            var result = new PlatnoscV3();

            if (source.ZnacznikZaplatyCzesciowej != null)
            {
                // The nullable bool becomes the DTO enum: true gives ZaplataCzesciowa, false gives
                // ZaplaconoCaloscWRatach, and null leaves the property unset.
                result.ZnacznikZaplatyCzesciowej = source.ZnacznikZaplatyCzesciowej.Value ? DTO.ZnacznikZaplatyCzesciowej.ZaplataCzesciowa : DTO.ZnacznikZaplatyCzesciowej.ZaplaconoCaloscWRatach;
            }

            if (source.Zaplacono != null)
            {
                result.Zaplacono = source.Zaplacono.Value;
            }

            if (source.DataZaplaty != null)
            {
                result.DataZaplaty = source.DataZaplaty.Value;
            }

            if (source.FormaPlatnosci != null)
            {
                // The payment form is converted to its ToString text. PlatnoscInna is unwrapped as
                // a plain value.
                result.FormaPlatnosci = source.FormaPlatnosci.ToString();
            }

            if (source.PlatnoscInna != null)
            {
                result.PlatnoscInna = source.PlatnoscInna.Value;
            }

            if (!string.IsNullOrEmpty(source.OpisPlatnosci))
            {
                result.OpisPlatnosci = source.OpisPlatnosci;
            }

            // The partial payments use the MapV2 list overload because TZaplataCzesciowa has no V2
            // suffix to separate it by name.
            result.ZaplataCzesciowa = MapV2FromV2ToV3(source.ZaplataCzesciowa);

            // The own account and the factor's account share one TRachunekBankowyV2 list mapper,
            // so both lists follow the same null and empty rules.
            result.RachunekBankowy = MapFromV2ToV3(source.RachunekBankowy);

            result.RachunekBankowyFaktora = MapFromV2ToV3(source.RachunekBankowyFaktora);

            result.Skonto = MapFromV2ToV3(source.Skonto);

            // Payment terms go through MapV3, selected by the type of TerminPlatnosci.
            result.TerminPlatnosci = MapV3(source.TerminPlatnosci);

            return result;
        }
        /// <summary>
        /// Maps partial payments and drops null elements. A null source gives null.
        /// </summary>
        private static List<PlatnoscV3.TZaplataCzesciowaV3> MapV2FromV2ToV3(ICollection<TZaplataCzesciowa> source)
        {
            if (source == null)
            {
                return null;
            }

            var mapped = new List<PlatnoscV3.TZaplataCzesciowaV3>();
            foreach (var item in source)
            {
                var res = MapV2FromV2ToV3(item);
                if (res != null)
                {
                    mapped.Add(res);
                }
            }

            return mapped;
        }
        /// <summary>
        /// Copies a partial payment's date and amount only when each has a value.
        /// </summary>
        private static PlatnoscV3.TZaplataCzesciowaV3 MapV2FromV2ToV3(TZaplataCzesciowa source)
        {
            if (source == null)
                return null;

            var result = new PlatnoscV3.TZaplataCzesciowaV3();

            if (source.Data != null)
            {
                result.Data = source.Data.Value;
            }
            if (source.Kwota != null)
            {
                result.Kwota = source.Kwota.Value;
            }
            return result;
        }
        /// <summary>
        /// Maps bank accounts and drops null elements. A null source gives null.
        /// </summary>
        private static List<PlatnoscV3.TRachunekBankowyV3> MapFromV2ToV3(ICollection<TRachunekBankowyV2> source)
        {
            if (source == null)
            {
                return null;
            }

            var mapped = new List<PlatnoscV3.TRachunekBankowyV3>();
            foreach (var item in source)
            {
                var res = MapFromV2ToV3(item);
                if (res != null)
                {
                    mapped.Add(res);
                }
            }

            return mapped;
        }
        /// <summary>
        /// Copies one bank account. The Polish and foreign account numbers, SWIFT and bank name are
        /// each copied only when not empty.
        /// </summary>
        private static PlatnoscV3.TRachunekBankowyV3 MapFromV2ToV3(TRachunekBankowyV2 source)
        {
            if (source == null)
                return null;

            var result = new PlatnoscV3.TRachunekBankowyV3();

            // This flag is copied without a guard, so its value passes through as it is, null
            // included if the types allow it.
            result.RachunekWlasnyBanku = source.RachunekWlasnyBanku;
            if (!string.IsNullOrEmpty(source.OpisRachunku))
            {
                result.OpisRachunku = source.OpisRachunku;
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
            if (!string.IsNullOrEmpty(source.NazwaBanku))
            {
                result.NazwaBanku = source.NazwaBanku;
            }

            return result;
        }
    }
}
