/*
 * Maps invoice parts in three directions: from the cloud V2 types into the local FA(3) party and
 * address and the local V2 DTOs; from local V2 DTOs into the cloud input types; and from FA(3)
 * payment parts into the PlatnoscToV3 types. Each overload maps one part and calls the overload
 * matching the type of each nested part, so a whole party, header or payment is built by this
 * recursion. Enum values go out as member names through ToString and come back through
 * MapStringToEnum. The only exception shown is the role of a third party, which is cast. Country
 * codes are rewritten between "GR" and "EL" in both directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvomex.GraphQL.ClientApi;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DTO.FA3;
using ClientApi = Lorvomex.GraphQL.ClientApi;
using PlatnoscV3 = Lorvomex.PL.Common.eArchive.DTO.FA3.PlatnoscV3;
using PodmiotV3 = Lorvomex.PL.Common.eArchive.DTO.FA3.PodmiotV3;
using PodmiotV2Base = Lorvomex.PL.Common.eArchive.DTO.PodmiotV2Base;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Tools
{
    /// <summary>
    /// The overloads the other ModelMapper pieces call. Written from
    /// their callers and after the neighbouring overloads (same null-in, null-out rule, empty strings
    /// left unset, "GR" written as "EL" in country codes, list items that map to null skipped).
    /// </summary>
    public static partial class ModelMapper
    {
        #region cloud model (V2) to local model

        /// <summary>
        /// Builds an FA(3) party from a V2 cloud party. Optional strings are set only when
        /// non-empty, so the local model keeps null rather than "" for them. The prefix is the enum
        /// member name.
        /// </summary>
        private static PodmiotV3 MapFromV2ToV3(ClientApi.PodmiotV2 source)
        {
            if (source == null) return null;

            var target = new PodmiotV3();
            if (source.PrefixPodatnika != null) target.PrefixPodatnika = source.PrefixPodatnika.ToString();
            if (!string.IsNullOrEmpty(source.NrEori)) target.NrEORI = source.NrEori;
            target.Adres = MapFromV2ToV3(source.Adres);
            target.AdresKoresp = MapFromV2ToV3(source.AdresKoresp);
            if (!string.IsNullOrEmpty(source.NrKlienta)) target.NrKlienta = source.NrKlienta;
            if (source.StatusPodatnika != null)
            {
                // Each missing status flag reads as false, so a status object with no flags set
                // still maps to an object with four false flags.
                target.StatusPodatnika = new PodmiotToV3.TStatusPodatnikaV3
                {
                    WLikwidcji = source.StatusPodatnika.WLikwidcji ?? false,
                    WPostepowaniuRestr = source.StatusPodatnika.WPostepowaniuRestr ?? false,
                    WUpdalosci = source.StatusPodatnika.WUpdalosci ?? false,
                    WSpadku = source.StatusPodatnika.WSpadku ?? false
                };
            }
            if (!string.IsNullOrEmpty(source.IdNabywcy)) target.IdNabywcy = source.IdNabywcy;
            // Contact entries keep their order, and null entries are dropped. The email and phone
            // of each entry are copied even when empty, unlike the other optional strings of this
            // method.
            if (source.DaneKontaktowe != null)
            {
                target.DaneKontaktowe = source.DaneKontaktowe
                    .Where(x => x != null)
                    .Select(x => new PodmiotV3Base.TDaneKontaktoweV3 { Email = x.Email, Telefon = x.Telefon })
                    .ToList();
            }
            // Each identification field is set only when present. BrakId is always copied. The
            // country code "GR" becomes "EL", and any other code is kept as its member name.
            if (source.DaneIdentyfikacyjne != null)
            {
                var dane = source.DaneIdentyfikacyjne;
                var daneV3 = new PodmiotV3Base.TDaneIdentyfikacyjneV3();
                if (!string.IsNullOrEmpty(dane.Nip)) daneV3.NIP = dane.Nip;
                if (!string.IsNullOrEmpty(dane.PelnaNazwa)) daneV3.PelnaNazwa = dane.PelnaNazwa;
                if (dane.KodUe != null) daneV3.KodUe = dane.KodUe.ToString();
                if (!string.IsNullOrEmpty(dane.NrVatUe)) daneV3.NrVatUe = dane.NrVatUe;
                if (dane.KodKraju != null) daneV3.KodKraju = dane.KodKraju.ToString() == "GR" ? "EL" : dane.KodKraju.ToString();
                if (!string.IsNullOrEmpty(dane.NrId)) daneV3.NrId = dane.NrId;
                daneV3.BrakId = dane.BrakId;
                target.DaneIdentyfikacyjne = daneV3;
            }

            return target;
        }

        /// <summary>
        /// Builds an FA(3) address from a V2 address. An address whose every field is empty still
        /// maps to a non-null AdresV3 with all fields unset.
        /// </summary>
        private static AdresV3 MapFromV2ToV3(ClientApi.AdresV2 source)
        {
            if (source == null) return null;

            var target = new AdresV3();
            if (source.KodKraju != null) target.KodKraju = source.KodKraju.ToString() == "GR" ? "EL" : source.KodKraju.ToString();
            if (!string.IsNullOrEmpty(source.AdresL1)) target.AdresL1 = source.AdresL1;
            if (!string.IsNullOrEmpty(source.AdresL2)) target.AdresL2 = source.AdresL2;
            if (!string.IsNullOrEmpty(source.Gln)) target.GLN = source.Gln;
            return target;
        }

        /// <summary>
        /// Maps a correction. The two advance-invoice amounts are copied as they are, and the
        /// correction type becomes its member name. The corrected-invoice list is created only when
        /// the source list exists, so an empty source list gives an empty list and a missing one
        /// gives null.
        /// </summary>
        private static DTO.KorektaV2 Map(ClientApi.KorektaV2 source)
        {
            if (source == null) return null;

            var result = new DTO.KorektaV2();
            result.KursWalutyKorektyFakturyZaliczkowej = source.KursWalutyKorektyFakturyZaliczkowej;
            result.KwotaPrzedKorektaFakturyZaliczkowej = source.KwotaPrzedKorektaFakturyZaliczkowej;
            if (!string.IsNullOrEmpty(source.PrzyczynaKorekty)) result.PrzyczynaKorekty = source.PrzyczynaKorekty;
            if (source.TypKorekty.HasValue) result.TypKorekty = source.TypKorekty.Value.ToString();
            if (source.FaKorygowana != null)
            {
                result.FaKorygowana = new List<DTO.KorektaV2.DaneFaKorygowanejV2>();
                foreach (var item in source.FaKorygowana)
                {
                    if (item == null) continue;
                    var dane = new DTO.KorektaV2.DaneFaKorygowanejV2();
                    // A missing issue date of a corrected invoice leaves the DTO's own default in
                    // place instead of writing one.
                    if (item.DataWystFaKorygowanej.HasValue) dane.DataWystFaKorygowanej = item.DataWystFaKorygowanej.Value;
                    if (!string.IsNullOrEmpty(item.NrFaKorygowanej)) dane.NrFaKorygowanej = item.NrFaKorygowanej;
                    if (!string.IsNullOrEmpty(item.NrKSeFFaKorygowanej)) dane.NrKSeFFaKorygowanej = item.NrKSeFFaKorygowanej;
                    result.FaKorygowana.Add(dane);
                }
            }
            if (!string.IsNullOrEmpty(source.OkresFaKorygowanej)) result.OkresFaKorygowanej = source.OkresFaKorygowanej;
            if (!string.IsNullOrEmpty(source.NrFaKorygowany)) result.NrFaKorygowany = source.NrFaKorygowany;
            // The corrected seller and buyer go through the Map overloads picked by their cloud
            // types.
            result.Sprzedawca = Map(source.Sprzedawca);
            result.Nabywca = Map(source.Nabywca);
            return result;
        }

        /// <summary>
        /// A missing line list gives null, not an empty list. Each line is mapped one by one and
        /// lines that map to null are left out, so [a, null, b] yields two rows in the same order.
        /// </summary>
        private static List<DTO.WierszV2> Map(ICollection<ClientApi.WierszV2> source)
        {
            if (source == null) return null;

            var result = new List<DTO.WierszV2>();
            foreach (var item in source)
            {
                var wiersz = Map(item);
                if (wiersz != null) result.Add(wiersz);
            }
            return result;
        }

        /// <summary>
        /// Numeric fields such as quantity, prices, values, excise and the exchange rate are copied
        /// without defaults. Code fields like GTIN, PKWiU, CN and PKOB are set only when non-empty.
        /// Enum-valued fields are written as member names.
        /// </summary>
        private static DTO.WierszV2 Map(ClientApi.WierszV2 source)
        {
            if (source == null) return null;

            var result = new DTO.WierszV2();
            result.StanPrzed = source.StanPrzed;
            result.WartoscVat = source.WartoscVat;
            result.ZnacznikTowaruLubUslugi = source.ZnacznikTowaruLubUslugi;
            if (!string.IsNullOrEmpty(source.UnikalnyNumer)) result.UnikalnyNumer = source.UnikalnyNumer;
            result.DataDostawy = source.DataDostawy;
            if (!string.IsNullOrEmpty(source.Nazwa)) result.Nazwa = source.Nazwa;
            if (!string.IsNullOrEmpty(source.Gtin)) result.GTIN = source.Gtin;
            if (!string.IsNullOrEmpty(source.Pkwiu)) result.PKWIU = source.Pkwiu;
            if (!string.IsNullOrEmpty(source.Cn)) result.CN = source.Cn;
            if (!string.IsNullOrEmpty(source.Pkob)) result.PKOB = source.Pkob;
            if (source.Gtu.HasValue) result.GTU = source.Gtu.Value.ToString();
            if (!string.IsNullOrEmpty(source.DodatkoweInfo)) result.DodatkoweInfo = source.DodatkoweInfo;
            if (!string.IsNullOrEmpty(source.Jm)) result.JM = source.Jm;
            result.Ilosc = source.Ilosc;
            result.CenaNetto = source.CenaNetto;
            result.CenaBrutto = source.CenaBrutto;
            result.KwotaOpustu = source.KwotaOpustu;
            result.WartoscNetto = source.WartoscNetto;
            result.WartoscBrutto = source.WartoscBrutto;
            if (source.StawkaPodatku.HasValue) result.StawkaPodatku = source.StawkaPodatku.Value.ToString();
            // The VAT procedure crosses enums by member name: the cloud value's name is converted
            // into DTO.ProceduraVat, so the two enums are matched by name rather than by number.
            if (source.ProceduraVat.HasValue) result.ProceduraVat = MapStringToEnum<DTO.ProceduraVat>(source.ProceduraVat.Value.ToString());
            result.KwotaAkcyzy = source.KwotaAkcyzy;
            result.KursWaluty = source.KursWaluty;
            if (source.Procedura.HasValue) result.Procedura = source.Procedura.Value.ToString();
            result.StawkaOSS = source.StawkaOss;
            return result;
        }

        /// <summary>
        /// Maps a V2 payment. The partial-payment marker, the paid flag and the other-payment flag
        /// read false when missing. The payment form becomes its member name.
        /// </summary>
        private static DTO.PlatnoscV2 Map(ClientApi.PlatnoscV2 source)
        {
            if (source == null) return null;

            var result = new DTO.PlatnoscV2();
            result.ZnacznikZaplatyCzesciowej = source.ZnacznikZaplatyCzesciowej ?? false;
            result.Zaplacono = source.Zaplacono ?? false;
            result.DataZaplaty = source.DataZaplaty;
            if (source.FormaPlatnosci.HasValue) result.FormaPlatnosci = source.FormaPlatnosci.Value.ToString();
            result.PlatnoscInna = source.PlatnoscInna ?? false;
            if (!string.IsNullOrEmpty(source.OpisPlatnosci)) result.OpisPlatnosci = source.OpisPlatnosci;
            if (source.ZaplataCzesciowa != null)
            {
                // Null partial payments are dropped. A missing date becomes DateTime.MinValue and
                // a missing amount becomes 0, so an entry with neither maps to a zero payment.
                result.ZaplataCzesciowa = source.ZaplataCzesciowa
                    .Where(x => x != null)
                    .Select(x => new DTO.PlatnoscV2.TZaplataCzesciowaV2 { Data = x.Data ?? default(DateTime), Kwota = x.Kwota ?? 0m })
                    .ToList();
            }
            result.RachunekBankowy = MapRachunkiV2(source.RachunekBankowy);
            result.RachunekBankowyFaktora = MapRachunkiV2(source.RachunekBankowyFaktora);
            // A discount object is created whenever the source has one, even if both of its texts
            // are empty. In that case both stay unset.
            if (source.Skonto != null)
            {
                result.Skonto = new DTO.PlatnoscV2.TSkontoV2();
                if (!string.IsNullOrEmpty(source.Skonto.WarunkiSkonta)) result.Skonto.WarunkiSkonta = source.Skonto.WarunkiSkonta;
                if (!string.IsNullOrEmpty(source.Skonto.WysokoscSkonta)) result.Skonto.WysokoscSkonta = source.Skonto.WysokoscSkonta;
            }
            if (source.TerminPlatnosci != null)
            {
                // A missing due date becomes DateTime.MinValue, while the description is copied as
                // it is, so a term carrying only a description still keeps it.
                result.TerminPlatnosci = source.TerminPlatnosci
                    .Where(x => x != null)
                    .Select(x => new DTO.PlatnoscV2.TTerminPlatnosciV2 { TerminPlatnosci = x.TerminPlatnosci ?? default(DateTime), TerminPlatnosciOpis = x.TerminPlatnosciOpis })
                    .ToList();
            }
            return result;
        }

        /// <summary>
        /// Shared by the payer's and the factor's bank accounts. A missing list gives null, null
        /// accounts are skipped, and the own-bank-account flag is copied without a default.
        /// </summary>
        private static List<DTO.PlatnoscV2.TRachunekBankowyV2> MapRachunkiV2(ICollection<ClientApi.TRachunekBankowyV2> source)
        {
            if (source == null) return null;

            var result = new List<DTO.PlatnoscV2.TRachunekBankowyV2>();
            foreach (var item in source)
            {
                if (item == null) continue;
                var rachunek = new DTO.PlatnoscV2.TRachunekBankowyV2();
                rachunek.RachunekWlasnyBanku = item.RachunekWlasnyBanku;
                if (!string.IsNullOrEmpty(item.OpisRachunku)) rachunek.OpisRachunku = item.OpisRachunku;
                if (!string.IsNullOrEmpty(item.NrRbpl)) rachunek.NrRBPL = item.NrRbpl;
                if (!string.IsNullOrEmpty(item.NrRbZagr)) rachunek.NrRBZagr = item.NrRbZagr;
                if (!string.IsNullOrEmpty(item.Swift)) rachunek.SWIFT = item.Swift;
                if (!string.IsNullOrEmpty(item.NazwaBanku)) rachunek.NazwaBanku = item.NazwaBanku;
                result.Add(rachunek);
            }
            return result;
        }

        /// <summary>
        /// Copies every vehicle, vessel and aircraft field as it is, with no empty-string check. A
        /// missing vehicle list leaves the DTO list null, while an empty one gives an empty list.
        /// </summary>
        private static DTO.AdnotacjeV2.DostawaNowychSrodkowTransportuV2 Map(ClientApi.DostawaNowychSrodkowTransportuV2 source)
        {
            if (source == null) return null;

            var result = new DTO.AdnotacjeV2.DostawaNowychSrodkowTransportuV2();
            result.DostawaNowegoSrodkaTransportu = source.DostawaNowegoSrodkaTransportu;
            result.WywozNowegSrodkaTransportu = source.WywozNowegSrodkaTransportu;
            if (source.NoweSrodkiTransportu != null)
            {
                result.NoweSrodkiTransportu = new List<DTO.AdnotacjeV2.TNowySrodekTransportuV2>();
                foreach (var item in source.NoweSrodkiTransportu)
                {
                    if (item == null) continue;
                    result.NoweSrodkiTransportu.Add(new DTO.AdnotacjeV2.TNowySrodekTransportuV2
                    {
                        DataDopuszczenia = item.DataDopuszczenia,
                        PojazdLadowyPrzebieg = item.PojazdLadowyPrzebieg,
                        PojazdLadowyNumerVin = item.PojazdLadowyNumerVin,
                        PojazdLadowyNumerNadwozia = item.PojazdLadowyNumerNadwozia,
                        PojazdLadowyNumerPodwozia = item.PojazdLadowyNumerPodwozia,
                        PojazdLadowyNumerRamy = item.PojazdLadowyNumerRamy,
                        PojazdLadowyTyp = item.PojazdLadowyTyp,
                        NowySrodekTransportuKolor = item.NowySrodekTransportuKolor,
                        NowySrodekTransportuModel = item.NowySrodekTransportuModel,
                        NowySrodekTransportuMarka = item.NowySrodekTransportuMarka,
                        NowySrodekTransportuNumerRejestracyjny = item.NowySrodekTransportuNumerRejestracyjny,
                        NowySrodekTransportuRokProdukcji = item.NowySrodekTransportuRokProdukcji,
                        JednostkaPlywajacaLiczbaUzytychGodzinRoboczych = item.JednostkaPlywajacaLiczbaUzytychGodzinRoboczych,
                        JednostkaPlywajacaNumerKadluba = item.JednostkaPlywajacaNumerKadluba,
                        StatekPowietrznyLiczbaUzytychGodzinRoboczych = item.StatekPowietrznyLiczbaUzytychGodzinRoboczych,
                        StatekPowietrznyNumerFabryczny = item.StatekPowietrznyNumerFabryczny,
                        NumerWierszaFaktury = item.NumerWierszaFaktury
                    });
                }
            }
            return result;
        }

        /// <summary>
        /// Any missing margin flag reads as false.
        /// </summary>
        private static DTO.AdnotacjeV2.TMarzaV2 Map(ClientApi.TMarzaV2 source)
        {
            if (source == null) return null;

            return new DTO.AdnotacjeV2.TMarzaV2
            {
                BiuroPodrozy = source.BiuroPodrozy ?? false,
                TowarUzywany = source.TowarUzywany ?? false,
                DzieloSztuki = source.DzieloSztuki ?? false,
                Antyki = source.Antyki ?? false
            };
        }

        /// <summary>
        /// Orders and contracts keep their number and date as they are. Only null entries are
        /// dropped, so an entry with an empty number stays in the list.
        /// </summary>
        private static List<DTO.WarunkiTransakcjiV2.ZamowieniaV2> MapV2(ICollection<ClientApi.TZamowienie> source)
        {
            if (source == null) return null;

            return source.Where(x => x != null)
                .Select(x => new DTO.WarunkiTransakcjiV2.ZamowieniaV2 { NrZamowienia = x.NrZamowienia, DataZamowienia = x.DataZamowienia })
                .ToList();
        }

        private static List<DTO.WarunkiTransakcjiV2.UmowyV2> MapV2(ICollection<ClientApi.TUmowa> source)
        {
            if (source == null) return null;

            return source.Where(x => x != null)
                .Select(x => new DTO.WarunkiTransakcjiV2.UmowyV2 { NrUmowy = x.NrUmowy, DataUmowy = x.DataUmowy })
                .ToList();
        }

        /// <summary>
        /// Each string goes through MapV2(string) and the nulls are then removed, so ["A", "",
        /// null, "B"] gives ["A", "B"].
        /// </summary>
        private static List<string> MapV2(ICollection<string> source)
        {
            if (source == null) return null;

            return source.Select(MapV2).Where(x => x != null).ToList();
        }

        /// <summary>
        /// A batch number: an empty one counts as not given.
        /// </summary>
        private static string MapV2(string source)
        {
            return string.IsNullOrEmpty(source) ? null : source;
        }

        #endregion

        #region local model to cloud input (V2)

        /// <summary>
        /// A null input list gives null. Third parties that map to null are left out, and the order
        /// of the others is kept.
        /// </summary>
        private static List<TrzeciPodmiotV2Input> Map(List<DTO.TrzeciPodmiotV2> source)
        {
            if (source == null) return null;

            var result = new List<TrzeciPodmiotV2Input>();
            foreach (var item in source)
            {
                var podmiot = MapToInput(item);
                if (podmiot != null) result.Add(podmiot);
            }
            return result;
        }

        private static TrzeciPodmiotV2Input MapToInput(DTO.TrzeciPodmiotV2 source)
        {
            if (source == null) return null;

            var target = new TrzeciPodmiotV2Input();
            // The role is a plain cast, which keeps the underlying number. This mapping is by
            // numeric value, not by member name like the MapStringToEnum calls around it.
            target.Rola = (ClientApi.RolaPodmiotu3?)source.Rola;
            target.ProcentowyUdzial = source.ProcentowyUdzial;
            if (!string.IsNullOrEmpty(source.OpisRoliInnej)) target.OpisRoliInnej = source.OpisRoliInnej;
            if (source.DaneIdentyfikacyjne != null)
            {
                var dane = source.DaneIdentyfikacyjne;
                var daneInput = new TDaneIdentyfikacyjneTrzeciPodmiotV2Input();
                if (!string.IsNullOrEmpty(dane.NIP)) daneInput.Nip = dane.NIP;
                if (!string.IsNullOrEmpty(dane.PelnaNazwa)) daneInput.PelnaNazwa = dane.PelnaNazwa;
                // The EU code and the prefix below are parsed from their stored member names. What
                // an unknown or empty name gives is up to MapStringToEnum.
                daneInput.KodUe = MapStringToEnum<ClientApi.PrefixPodatnika>(dane.KodUe);
                if (!string.IsNullOrEmpty(dane.NrVatUe)) daneInput.NrVatUe = dane.NrVatUe;
                // This reverses the inbound rewrite: a stored "EL" is parsed as "GR", and any
                // other code is parsed as it is.
                daneInput.KodKraju = MapStringToEnum<ClientApi.KodKraju>(dane.KodKraju == "EL" ? "GR" : dane.KodKraju);
                if (!string.IsNullOrEmpty(dane.NrId)) daneInput.NrId = dane.NrId;
                daneInput.BrakId = dane.BrakId;
                if (!string.IsNullOrEmpty(dane.IdWew)) daneInput.IdWew = dane.IdWew;
                target.DaneIdentyfikacyjne = daneInput;
            }
            target.PrefixPodatnika = MapStringToEnum<ClientApi.PrefixPodatnika>(source.PrefixPodatnika);
            if (!string.IsNullOrEmpty(source.NrEORI)) target.NrEori = source.NrEORI;
            target.Adres = Map(source.Adres);
            target.AdresKoresp = Map(source.AdresKoresp);
            if (!string.IsNullOrEmpty(source.NrKlienta)) target.NrKlienta = source.NrKlienta;
            target.StatusPodatnika = Map(source.StatusPodatnika);
            if (!string.IsNullOrEmpty(source.IdNabywcy)) target.IdNabywcy = source.IdNabywcy;
            target.DaneKontaktowe = Map(source.DaneKontaktowe);
            return target;
        }

        /// <summary>
        /// Builds the cloud header input. The invoice kind and currency are parsed from their
        /// names. The issue date is cast to nullable, so it is always sent, even when it holds the
        /// DTO's default.
        /// </summary>
        private static NaglowekV2Input Map(DTO.NaglowekV2 source)
        {
            if (source == null) return null;

            var result = new NaglowekV2Input();
            result.RodzajFaktury = MapStringToEnum<ClientApi.RodzajFaktury>(source.RodzajFaktury);
            result.DataWystawienia = (DateTime?)source.DataWystawienia;
            result.DataDostawy = source.DataDostawy;
            result.KodWaluty = MapStringToEnum<ClientApi.KodWaluty>(source.KodWaluty);
            if (!string.IsNullOrEmpty(source.MiejsceWystaw)) result.MiejsceWystaw = source.MiejsceWystaw;
            if (!string.IsNullOrEmpty(source.Numer)) result.Numer = source.Numer;
            if (source.WZ != null) result.Wz = source.WZ;
            result.KwotaBrutto = source.KwotaBrutto;
            result.Fp = source.FP;
            result.Tp = source.TP;
            result.ZwrotAkcyzy = source.ZwrotAkcyzy;
            // The invoice period is sent only when the DTO has one, with both bounds copied as
            // they are.
            if (source.OkresFaktury != null)
            {
                result.OkresFaktury = new ZakresDatV2Input { DataOd = source.OkresFaktury.DataOd, DataDo = source.OkresFaktury.DataDo };
            }
            result.KursWalutyZaliczka = source.KursWalutyZaliczka;
            if (source.FakturaZaliczkowa != null)
            {
                // Advance-invoice references skip null entries. The KSeF marker is copied without
                // a check, while the two numbers are set only when non-empty.
                result.FakturaZaliczkowa = source.FakturaZaliczkowa.Where(x => x != null).Select(x =>
                {
                    var faktura = new FakturaZaliczkowaV2Input();
                    faktura.NrKSeFzn = x.NrKSeFzn;
                    if (!string.IsNullOrEmpty(x.NrFaZaliczkowej)) faktura.NrFaZaliczkowej = x.NrFaZaliczkowej;
                    if (!string.IsNullOrEmpty(x.NrKSeFFaZaliczkowej)) faktura.NrKSeFFaZaliczkowej = x.NrKSeFFaZaliczkowej;
                    return faktura;
                }).ToList();
            }
            if (source.DodatkowyOpis != null)
            {
                // Each extra description keeps its entry even when all three texts are empty,
                // because only null entries are filtered out.
                result.DodatkowyOpis = source.DodatkowyOpis.Where(x => x != null).Select(x =>
                {
                    var opis = new DodatkowyOpisPolaV2Input();
                    if (!string.IsNullOrEmpty(x.NrWiersza)) opis.NrWiersza = x.NrWiersza;
                    if (!string.IsNullOrEmpty(x.Klucz)) opis.Klucz = x.Klucz;
                    if (!string.IsNullOrEmpty(x.Wartosc)) opis.Wartosc = x.Wartosc;
                    return opis;
                }).ToList();
            }
            if (source.ZaliczkaCzesciowa != null)
            {
                result.ZaliczkaCzesciowa = source.ZaliczkaCzesciowa.Where(x => x != null)
                    .Select(x => new ZaliczkaCzesciowaV2Input { DataPlatnosci = x.DataPlatnosci, KwotaPlatnosci = x.KwotaPlatnosci, KursWaluty = x.KursWaluty })
                    .ToList();
            }
            return result;
        }

        private static AdnotacjeV2Input Map(DTO.AdnotacjeV2 source)
        {
            if (source == null) return null;

            // The seven annotation flags are copied directly, since the DTO holds them as plain
            // values. The margin goes through Map(TMarzaV2).
            var result = new AdnotacjeV2Input
            {
                MetodaKasowa = source.MetodaKasowa,
                Samofakturowanie = source.Samofakturowanie,
                OdwrotneObciazenie = source.OdwrotneObciazenie,
                PodzielonaPlatnosc = source.PodzielonaPlatnosc,
                ZwolnieniaPodmiotowe = source.ZwolnieniaPodmiotowe,
                ProceduraUproszczona = source.ProceduraUproszczona,
                ProceduraMarzy = source.ProceduraMarzy,
                Marza = Map(source.Marza)
            };
            if (source.PowodZwolnienia != null)
            {
                var powod = new TPowodZwolnieniaV2Input();
                if (!string.IsNullOrEmpty(source.PowodZwolnienia.Dyrektywa)) powod.Dyrektywa = source.PowodZwolnienia.Dyrektywa;
                if (!string.IsNullOrEmpty(source.PowodZwolnienia.PodstawaPrawna)) powod.PodstawaPrawna = source.PowodZwolnienia.PodstawaPrawna;
                if (!string.IsNullOrEmpty(source.PowodZwolnienia.PodstawaZwolnienia)) powod.PodstawaZwolnienia = source.PowodZwolnienia.PodstawaZwolnienia;
                result.PowodZwolnienia = powod;
            }
            // The transport-delivery wrapper is built whenever the DTO has one. Its vehicle list
            // is added only when present, so a wrapper without vehicles sends just the two
            // delivery flags.
            if (source.NoweSrodkiTransportu != null)
            {
                var dostawa = new DostawaNowychSrodkowTransportuV2Input
                {
                    DostawaNowegoSrodkaTransportu = source.NoweSrodkiTransportu.DostawaNowegoSrodkaTransportu,
                    WywozNowegSrodkaTransportu = source.NoweSrodkiTransportu.WywozNowegSrodkaTransportu
                };
                if (source.NoweSrodkiTransportu.NoweSrodkiTransportu != null)
                {
                    dostawa.NoweSrodkiTransportu = source.NoweSrodkiTransportu.NoweSrodkiTransportu.Where(x => x != null).Select(x => new TNowySrodekTransportuV2Input
                    {
                        DataDopuszczenia = x.DataDopuszczenia,
                        PojazdLadowyPrzebieg = x.PojazdLadowyPrzebieg,
                        PojazdLadowyNumerVin = x.PojazdLadowyNumerVin,
                        PojazdLadowyNumerNadwozia = x.PojazdLadowyNumerNadwozia,
                        PojazdLadowyNumerPodwozia = x.PojazdLadowyNumerPodwozia,
                        PojazdLadowyNumerRamy = x.PojazdLadowyNumerRamy,
                        PojazdLadowyTyp = x.PojazdLadowyTyp,
                        NowySrodekTransportuKolor = x.NowySrodekTransportuKolor,
                        NowySrodekTransportuModel = x.NowySrodekTransportuModel,
                        NowySrodekTransportuMarka = x.NowySrodekTransportuMarka,
                        NowySrodekTransportuNumerRejestracyjny = x.NowySrodekTransportuNumerRejestracyjny,
                        NowySrodekTransportuRokProdukcji = x.NowySrodekTransportuRokProdukcji,
                        JednostkaPlywajacaLiczbaUzytychGodzinRoboczych = x.JednostkaPlywajacaLiczbaUzytychGodzinRoboczych,
                        JednostkaPlywajacaNumerKadluba = x.JednostkaPlywajacaNumerKadluba,
                        StatekPowietrznyLiczbaUzytychGodzinRoboczych = x.StatekPowietrznyLiczbaUzytychGodzinRoboczych,
                        StatekPowietrznyNumerFabryczny = x.StatekPowietrznyNumerFabryczny,
                        NumerWierszaFaktury = x.NumerWierszaFaktury
                    }).ToList();
                }
                result.NoweSrodkiTransportu = dostawa;
            }
            return result;
        }

        /// <summary>
        /// Maps one contact entry. An entry with both texts empty still gives a non-null input with
        /// nothing set.
        /// </summary>
        private static ClientApi.TDaneKontaktoweV2Input Map(PodmiotV2Base.TDaneKontaktoweV2 source)
        {
            if (source == null) return null;

            var result = new ClientApi.TDaneKontaktoweV2Input();
            if (!string.IsNullOrEmpty(source.Email)) result.Email = source.Email;
            if (!string.IsNullOrEmpty(source.Telefon)) result.Telefon = source.Telefon;
            return result;
        }

        #endregion

        #region FA(3) local model to the shared payment parts

        /// <summary>
        /// Copies a partial payment of the FA(3) payment into the PlatnoscToV3 form, date and
        /// amount unchanged.
        /// </summary>
        private static PlatnoscToV3.TZaplataCzesciowaToV3 MapV3ToPLAPI(PlatnoscV3.TZaplataCzesciowaV3 source)
        {
            if (source == null) return null;

            return new PlatnoscToV3.TZaplataCzesciowaToV3 { Data = source.Data, Kwota = source.Kwota };
        }

        /// <summary>
        /// Unlike the FA(3) inbound mapping, the due term's description is carried over here
        /// together with its date.
        /// </summary>
        private static PlatnoscToV3.TTerminPlatnosciToV3 MapV3ToPLAPI(PlatnoscV3.TTerminPlatnosciV3 source)
        {
            if (source == null) return null;

            return new PlatnoscToV3.TTerminPlatnosciToV3 { TerminPlatnosci = source.TerminPlatnosci, TerminPlatnosciOpis = source.TerminPlatnosciOpis };
        }

        #endregion
    }
}
