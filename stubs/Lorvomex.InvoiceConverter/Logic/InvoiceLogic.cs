// Stand-in for the conversion logic of the Lorvomex.InvoiceConverter library (no registry serves it): fills
// the schema model of an invoice from the domain model (ConvertFromDomain) and the domain model from a read
// schema model (ConvertFromKsef), for the elements both hold.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lorvomex.Events.Contracts.EArchive.Models;
using Lorvomex.InvoiceConverter.Schemas;

namespace Lorvomex.InvoiceConverter.Logic
{
    /// <summary>The schema model of an invoice, converting itself from and to the domain model.</summary>
    public interface IInvoiceLogicModel
    {
        void ConvertFromDomain(object domainModel);

        void ConvertFromKsef(object domainModel, object ksefModel);
    }

    internal class SchemaVersionInfo
    {
        public SchemaVersionInfo(string ns, string kodSystemowy, string wariant, string resourceName, int paymentFormOffset, bool withJstGv)
        {
            Namespace = ns;
            KodSystemowy = kodSystemowy;
            Wariant = wariant;
            ResourceName = resourceName;
            PaymentFormOffset = paymentFormOffset;
            WithJstGv = withJstGv;
        }

        public string Namespace { get; }
        public string KodSystemowy { get; }
        public string Wariant { get; }
        public string ResourceName { get; }

        /// <summary>What is added to the domain payment form number to get the schema code.</summary>
        public int PaymentFormOffset { get; }

        /// <summary>Whether the buyer carries the JST and GV marks (FA(3)).</summary>
        public bool WithJstGv { get; }
    }

    internal static class InvoiceLogic<TWaluta, TStawka, TForma>
        where TWaluta : struct where TStawka : struct where TForma : struct
    {
        private const string Yes = "1";
        private const string No = "2";

        // VAT total fields (P_13_x net, P_14_x tax) by rate, rates named without their "VAT_" prefix.
        private static readonly string[][] SumFields =
        {
            new[] { "1", "23", "22" },
            new[] { "2", "8", "7" },
            new[] { "3", "5" },
            new[] { "4", "4", "3" },
            new[] { "5", "OSS" },
            new[] { "6_1", "0_KR", "0" },
            new[] { "6_2", "0_WDT" },
            new[] { "6_3", "0_EX" },
            new[] { "7", "ZW" },
            new[] { "8", "NP_I", "NP" },
            new[] { "9", "NP_II" },
            new[] { "10", "OO" },
        };

        public static void FromDomain(FakturaSchema target, Faktura<TWaluta, TStawka, TForma> source, SchemaVersionInfo version, string systemInfo)
        {
            target.Naglowek = new NaglowekSchema
            {
                KodFormularza = new KodFormularzaSchema { KodSystemowy = version.KodSystemowy, WersjaSchemy = "1-0E", Value = "FA" },
                WariantFormularza = version.Wariant,
                DataWytworzeniaFa = DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture),
                SystemInfo = Text(systemInfo),
            };

            var seller = source.Sprzedawca ?? new Podmiot();
            target.Podmiot1 = new Podmiot1Schema
            {
                DaneIdentyfikacyjne = new DaneIdentyfikacyjneSchema
                {
                    NIP = Text(seller.DaneIdentyfikacyjne?.Nip),
                    Nazwa = Text(seller.DaneIdentyfikacyjne?.PelnaNazwa),
                },
                Adres = ToSchema(seller.Adres),
            };

            var buyer = source.Nabywca ?? new Podmiot();
            var buyerNip = Text(buyer.DaneIdentyfikacyjne?.Nip);
            target.Podmiot2 = new Podmiot2Schema
            {
                DaneIdentyfikacyjne = new DaneIdentyfikacyjneSchema
                {
                    NIP = buyerNip,
                    BrakID = buyerNip == null ? Yes : null,
                    Nazwa = Text(buyer.DaneIdentyfikacyjne?.PelnaNazwa),
                },
                Adres = ToSchema(buyer.Adres),
                JST = version.WithJstGv ? Choice(buyer.Jst) : null,
                GV = version.WithJstGv ? Choice(buyer.Gv) : null,
            };

            var header = source.Naglowek ?? new Naglowek<TWaluta>();
            var currency = header.KodWaluty?.ToString() ?? "PLN";
            var fa = new FaSchema
            {
                KodWaluty = currency,
                P_1 = Date(header.DataWystawienia),
                P_1M = Text(header.MiejsceWystaw),
                P_2 = Text(header.Numer),
                P_6 = Date(header.DataDostawy),
                P_15 = Amount(header.KwotaBrutto ?? 0m),
                Adnotacje = ToSchema(source.Adnotacje ?? new Adnotacje()),
                RodzajFaktury = (header.RodzajFaktury ?? RodzajFaktury.VAT).ToString(),
            };

            var sums = new Dictionary<string, decimal>();
            foreach (var vat in source.PodsumowanieVat ?? new List<PodsumowanieVat<TStawka>>())
            {
                var field = SumField(RateName(vat.StawkaPodatku));
                if (field == null)
                    continue;

                Add(sums, "P_13_" + field, vat.WartoscNetto);
                if (HasTax(field))
                {
                    Add(sums, "P_14_" + field, vat.KwotaVat);
                    if (currency != "PLN" && field != "5")
                        Add(sums, "P_14_" + field + "W", vat.KwotaVatKurs);
                }
            }

            foreach (var sum in sums)
                typeof(FaSchema).GetProperty(sum.Key).SetValue(fa, Amount(sum.Value));

            var lines = source.Wiersze ?? new List<Wiersz<TStawka>>();
            fa.FaWiersz = lines.Select((line, index) => new FaWierszSchema
            {
                NrWierszaFa = (line.Lp ?? index + 1).ToString(CultureInfo.InvariantCulture),
                P_7 = Text(line.Nazwa),
                P_8A = Text(line.Jm),
                P_8B = Number(line.Ilosc, "0.######"),
                P_9A = Number(line.CenaNetto, "0.########"),
                P_11 = line.WartoscNetto == null ? null : Amount(line.WartoscNetto.Value),
                P_12 = RateCode(RateName(line.StawkaPodatku)),
            }).ToList();

            if (source.Platnosc != null)
            {
                var payment = source.Platnosc;
                var paid = payment.Zaplacono == true && payment.DataZaplaty != null;
                fa.Platnosc = new PlatnoscSchema
                {
                    Zaplacono = paid ? Yes : null,
                    DataZaplaty = paid ? Date(payment.DataZaplaty) : null,
                    TerminPlatnosci = payment.TerminPlatnosci?
                        .Where(t => t?.TerminPlatnosci != null)
                        .Select(t => new TerminPlatnosciSchema { Termin = Date(t.TerminPlatnosci) })
                        .ToList(),
                    FormaPlatnosci = payment.FormaPlatnosci == null
                        ? null
                        : (Convert.ToInt32(payment.FormaPlatnosci.Value) + version.PaymentFormOffset).ToString(CultureInfo.InvariantCulture),
                };
            }

            target.Fa = fa;
        }

        public static void ToDomain(Faktura<TWaluta, TStawka, TForma> target, FakturaSchema source, SchemaVersionInfo version)
        {
            target.Sprzedawca = new Podmiot
            {
                DaneIdentyfikacyjne = new DaneIdentyfikacyjne
                {
                    Nip = source.Podmiot1?.DaneIdentyfikacyjne?.NIP,
                    PelnaNazwa = source.Podmiot1?.DaneIdentyfikacyjne?.Nazwa,
                },
                Adres = ToDomain(source.Podmiot1?.Adres),
            };

            var buyer = source.Podmiot2;
            target.Nabywca = new Podmiot
            {
                DaneIdentyfikacyjne = new DaneIdentyfikacyjne
                {
                    Nip = buyer?.DaneIdentyfikacyjne?.NIP,
                    PelnaNazwa = buyer?.DaneIdentyfikacyjne?.Nazwa,
                    BrakId = buyer?.DaneIdentyfikacyjne?.BrakID == Yes ? true : null,
                },
                Adres = ToDomain(buyer?.Adres),
                Jst = Flag(buyer?.JST),
                Gv = Flag(buyer?.GV),
            };

            var fa = source.Fa ?? new FaSchema();
            target.Naglowek = new Naglowek<TWaluta>
            {
                KodWaluty = ParseEnum<TWaluta>(fa.KodWaluty),
                RodzajFaktury = ParseEnum<RodzajFaktury>(fa.RodzajFaktury),
                DataWystawienia = ParseDate(fa.P_1),
                DataDostawy = ParseDate(fa.P_6),
                MiejsceWystaw = fa.P_1M,
                Numer = fa.P_2,
                KwotaBrutto = ParseDecimal(fa.P_15),
            };

            var notes = fa.Adnotacje ?? new AdnotacjeSchema();
            target.Adnotacje = new Adnotacje
            {
                MetodaKasowa = Flag(notes.P_16),
                Samofakturowanie = Flag(notes.P_17),
                OdwrotneObciazenie = Flag(notes.P_18),
                PodzielonaPlatnosc = Flag(notes.P_18A),
                ZwolnieniaPodmiotowe = notes.Zwolnienie?.P_19 == Yes,
                PowodZwolnienia = notes.Zwolnienie?.P_19 == Yes
                    ? new PowodZwolnienia { PodstawaZwolnienia = notes.Zwolnienie.P_19A, Dyrektywa = notes.Zwolnienie.P_19B, PodstawaPrawna = notes.Zwolnienie.P_19C }
                    : null,
                ProceduraUproszczona = Flag(notes.P_23),
                ProceduraMarzy = notes.PMarzy?.P_PMarzy == Yes,
            };

            target.Wiersze = (fa.FaWiersz ?? new List<FaWierszSchema>()).Select(line => new Wiersz<TStawka>
            {
                Lp = long.TryParse(line.NrWierszaFa, NumberStyles.Integer, CultureInfo.InvariantCulture, out var lp) ? lp : null,
                Nazwa = line.P_7,
                Jm = line.P_8A,
                Ilosc = ParseDecimal(line.P_8B),
                CenaNetto = ParseDecimal(line.P_9A),
                WartoscNetto = ParseDecimal(line.P_11),
                StawkaPodatku = ParseEnum<TStawka>(RateNameOfCode(line.P_12)),
            }).ToList();

            // The totals give the rate group only; the rate is the lines' rate of that group, else the
            // group's first rate this version knows.
            var lineRates = target.Wiersze.Where(w => w.StawkaPodatku != null).Select(w => RateName(w.StawkaPodatku)).ToList();
            target.PodsumowanieVat = new List<PodsumowanieVat<TStawka>>();
            foreach (var group in SumFields)
            {
                var net = ParseDecimal(Field(fa, "P_13_" + group[0]));
                if (net == null)
                    continue;

                var rates = group.Skip(1).Where(r => Enum.IsDefined(typeof(TStawka), "VAT_" + r)).ToList();
                var rate = rates.FirstOrDefault(r => lineRates.Contains(r)) ?? rates.FirstOrDefault();
                target.PodsumowanieVat.Add(new PodsumowanieVat<TStawka>
                {
                    StawkaPodatku = rate == null ? null : ParseEnum<TStawka>("VAT_" + rate),
                    WartoscNetto = net,
                    KwotaVat = HasTax(group[0]) ? ParseDecimal(Field(fa, "P_14_" + group[0])) ?? 0m : 0m,
                    KwotaVatKurs = ParseDecimal(Field(fa, "P_14_" + group[0] + "W")),
                });
            }

            if (fa.Platnosc != null)
            {
                int form;
                target.Platnosc = new Platnosc<TForma>
                {
                    Zaplacono = fa.Platnosc.Zaplacono == Yes,
                    DataZaplaty = ParseDate(fa.Platnosc.DataZaplaty),
                    TerminPlatnosci = fa.Platnosc.TerminPlatnosci?
                        .Select(t => new TTerminPlatnosci { TerminPlatnosci = ParseDate(t.Termin) })
                        .ToList(),
                    FormaPlatnosci = int.TryParse(fa.Platnosc.FormaPlatnosci, NumberStyles.Integer, CultureInfo.InvariantCulture, out form)
                        ? (TForma)Enum.ToObject(typeof(TForma), form - version.PaymentFormOffset)
                        : null,
                };
            }
        }

        private static AdresSchema ToSchema(Adres adres)
        {
            if (adres == null)
                return null;

            return new AdresSchema
            {
                KodKraju = (adres.KodKraju ?? KodKraju.PL).ToString(),
                AdresL1 = Text(adres.AdresL1),
                AdresL2 = Text(adres.AdresL2),
            };
        }

        private static Adres ToDomain(AdresSchema adres)
        {
            if (adres == null)
                return null;

            return new Adres
            {
                KodKraju = ParseEnum<KodKraju>(adres.KodKraju),
                AdresL1 = adres.AdresL1,
                AdresL2 = adres.AdresL2,
            };
        }

        private static AdnotacjeSchema ToSchema(Adnotacje notes)
        {
            var exempt = notes.ZwolnieniaPodmiotowe == true;
            var reason = notes.PowodZwolnienia;
            return new AdnotacjeSchema
            {
                P_16 = Choice(notes.MetodaKasowa),
                P_17 = Choice(notes.Samofakturowanie),
                P_18 = Choice(notes.OdwrotneObciazenie),
                P_18A = Choice(notes.PodzielonaPlatnosc),
                Zwolnienie = exempt
                    ? new ZwolnienieSchema
                    {
                        P_19 = Yes,
                        P_19A = Text(reason?.PodstawaZwolnienia),
                        P_19B = Text(reason?.PodstawaZwolnienia) == null ? Text(reason?.Dyrektywa) : null,
                        P_19C = Text(reason?.PodstawaZwolnienia) == null && Text(reason?.Dyrektywa) == null ? Text(reason?.PodstawaPrawna) : null,
                    }
                    : new ZwolnienieSchema { P_19N = Yes },
                NoweSrodkiTransportu = new NoweSrodkiTransportuSchema { P_22N = Yes },
                P_23 = Choice(notes.ProceduraUproszczona),
                PMarzy = notes.ProceduraMarzy == true ? new PMarzySchema { P_PMarzy = Yes } : new PMarzySchema { P_PMarzyN = Yes },
            };
        }

        private static string SumField(string rateName)
        {
            if (rateName == null)
                return null;

            return SumFields.FirstOrDefault(g => g.Skip(1).Contains(rateName))?[0];
        }

        private static bool HasTax(string field)
        {
            return field == "1" || field == "2" || field == "3" || field == "4" || field == "5";
        }

        /// <summary>The rate's name without its "VAT_" prefix (VAT_23 is "23", VAT_NP_I is "NP_I").</summary>
        private static string RateName(TStawka? rate)
        {
            if (rate == null)
                return null;

            var name = rate.Value.ToString();
            return name.StartsWith("VAT_", StringComparison.Ordinal) ? name.Substring(4) : name;
        }

        /// <summary>The schema code of a rate: 23, 0 KR, zw, np I; OSS has none (its rate is given apart).</summary>
        private static string RateCode(string rateName)
        {
            if (rateName == null || rateName == "OSS")
                return null;

            var parts = rateName.Split('_');
            if (parts[0].All(char.IsLetter))
                parts[0] = parts[0].ToLowerInvariant();
            return string.Join(" ", parts);
        }

        private static string RateNameOfCode(string code)
        {
            if (string.IsNullOrWhiteSpace(code))
                return null;

            return "VAT_" + code.Trim().Replace(' ', '_').ToUpperInvariant();
        }

        private static void Add(Dictionary<string, decimal> sums, string key, decimal? value)
        {
            sums.TryGetValue(key, out var sum);
            sums[key] = sum + (value ?? 0m);
        }

        private static string Field(FaSchema fa, string name)
        {
            return (string)typeof(FaSchema).GetProperty(name)?.GetValue(fa);
        }

        private static string Text(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? null : value;
        }

        private static string Choice(bool? value)
        {
            return value == true ? Yes : No;
        }

        private static bool? Flag(string value)
        {
            if (value == Yes)
                return true;
            if (value == No)
                return false;
            return null;
        }

        private static string Date(DateTime? value)
        {
            return value?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        private static string Amount(decimal value)
        {
            return decimal.Round(value, 2, MidpointRounding.AwayFromZero).ToString("0.00", CultureInfo.InvariantCulture);
        }

        private static string Number(decimal? value, string format)
        {
            return value?.ToString(format, CultureInfo.InvariantCulture);
        }

        private static DateTime? ParseDate(string value)
        {
            if (DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
                return date;
            return null;
        }

        private static decimal? ParseDecimal(string value)
        {
            if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out var number))
                return number;
            return null;
        }

        private static T? ParseEnum<T>(string name) where T : struct
        {
            if (!string.IsNullOrWhiteSpace(name) && Enum.TryParse<T>(name.Trim(), true, out var value) && Enum.IsDefined(typeof(T), value))
                return value;
            return null;
        }
    }
}
