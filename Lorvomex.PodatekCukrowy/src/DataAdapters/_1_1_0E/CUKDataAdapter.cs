/*
 * Builds the CUK declaration object for one calendar month. GetData fills the header through the
 * generator service and the filer section from the company record, then passes the month's taxed
 * documents to fillXML. fillXML turns grouped documents into the Analiza list and sums volumes and
 * sugar amounts into the numbered P_ positions of the declaration. It then totals the tax and
 * takes the signer's name from the logged-in user.
 */
using PrilaDex.Users.Interfaces.Services;
using Lorvomex.PodatekCukrowy.Models;
using Lorvomex.PodatekCukrowy.Services;
using Lorvomex.PodatekCukrowy.Services._1_1_0E;
using Lorvomex.PodatekCukrowy.XML._1_1_0E;
using Lorvomex.PodatekCukrowy.XML._1_1_0E.CUKElements;
using Lorvomex.PodatekCukrowy.XML._1_1_0E.CUKElements.AnalizaElements;
using Lorvomex.PodatekCukrowy.XML._1_1_0E.CUKElements.DeklaracjaElements;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.PodatekCukrowy.DataAdapters._1_1_0E
{
    public class CUKDataAdapter
    {
        private readonly ICUKGeneratorService generatorService;
        private readonly SugarTaxDocumentDataAdapter sugarTaxDocumentDataAdapter;
        private readonly CompanyDataAdapter companyDataAdapter;
        private readonly ILoginService loginService;

        public CUKDataAdapter(ICUKGeneratorService generatorService, SugarTaxDocumentDataAdapter sugarTaxDocumentDataAdapter, CompanyDataAdapter companyDataAdapter, ILoginService loginService)
        {
            this.generatorService = generatorService;
            this.sugarTaxDocumentDataAdapter = sugarTaxDocumentDataAdapter;
            this.companyDataAdapter = companyDataAdapter;
            this.loginService = loginService;
        }

        /// <summary>
        /// Deklaracja, PozycjeSzczegolowe and Analiza are created empty up front, so fillXML can
        /// assign into them without null checks even when it writes nothing.
        /// </summary>
        public CUK GetData(int year, int month, enumDeclarationPurpose purpose, string officeCode)
        {
            var result = new CUK
            {
                Naglowek = generatorService.PrepareHeader(year, month, purpose, officeCode),
                Podmiot1 = getCompanyInfo(),
                Deklaracja = new()
                {
                    PozycjeSzczegolowe = new()
                },
                Analiza = new()
            };

            // Only documents with a positive Tax whose IssueDate falls in the requested year and
            // month are used. The date ordering matters: GroupBy keeps first-occurrence order, so
            // LpSprzedazy numbering follows issue dates.
            var list = sugarTaxDocumentDataAdapter.GetSugarTaxDocuments()
                .Where(x => x.IssueDate.Year == year && x.IssueDate.Month == month && x.Tax > 0)
                .OrderBy(x => x.IssueDate)
                .ToList();

            fillXML(result, list);

            return result;
        }

        private void fillXML(CUK cuk, List<SugarTaxDocumentModel> list)
        {
            // With no matching documents nothing below runs. Analiza.Dokument stays null,
            // DokumentCtrl keeps its default, and every P_ field, including P_31 and P_32, stays
            // unset.
            if (list.Count > 0)
            {
                // Rows sharing code, contractor NIP, issue date and sale/purchase direction
                // collapse into one Dokument entry. The same code with a different date or
                // direction produces separate entries.
                var dokumenty = list.GroupBy(x => (x.Code, x.ContractorNIP, x.IssueDate, x.IsSaleDocument)).ToList();

                cuk.Analiza.Dokument = new List<Dokument>();

                // The control count equals the number of grouped entries, not the number of source
                // rows.
                cuk.Analiza.DokumentCtrl = Convert.ToUInt32(dokumenty.Count);

                for (int i = 0; i < dokumenty.Count; i++)
                {
                    // The contractor NIP goes to the buyer field for sale documents and to the
                    // supplier field otherwise, so exactly one of the two is set. Batch numbers
                    // are the distinct non-empty DeliveryCodes within the group.
                    cuk.Analiza.Dokument.Add(new()
                    {
                        LpSprzedazy = (uint)(i + 1),
                        DataFaktury = dokumenty[i].Key.IssueDate,
                        NrFaktury = dokumenty[i].Key.Code,
                        NipNabywcy = dokumenty[i].Key.IsSaleDocument ? dokumenty[i].Key.ContractorNIP : null,
                        NipDostawcy = dokumenty[i].Key.IsSaleDocument ? null : dokumenty[i].Key.ContractorNIP,
                        NrPartiiTowaru = dokumenty[i]
                            .Where(x => !string.IsNullOrEmpty(x.DeliveryCode))
                            .Select(x => x.DeliveryCode)
                            .Distinct()
                            .ToList()
                    });
                }

                // Each group below is filtered independently, so one row can count in several. For
                // example, a caffeine drink with SugarOn100 above 0.5 is summed both here in P_14
                // and in P_19.
                var productsWithSugarBelow250mg = list.Where(x => x.SugarOn100 <= 0.5m || x.IsOtherSweeteners).ToList();

                if (productsWithSugarBelow250mg.Count > 0)
                {
                    cuk.Deklaracja.PozycjeSzczegolowe.P_11 = Convert.ToInt64(productsWithSugarBelow250mg.Sum(x => x.TotalVolumeMl));
                    // Millilitres are converted to litres and multiplied by 0.5, e.g. P_11 = 3000
                    // gives P_12 = 1.5.
                    cuk.Deklaracja.PozycjeSzczegolowe.P_12 = cuk.Deklaracja.PozycjeSzczegolowe.P_11.Value / 1000m * 0.5m;
                    cuk.Deklaracja.PozycjeSzczegolowe.P_13 = cuk.Deklaracja.PozycjeSzczegolowe.P_12;
                }

                var productsWithSugarExceeding250mg = list.Where(x => x.SugarOn100 > 0.5m && !x.IsCarbohydrateElectrolyte && !x.IsJuice).ToList();

                if (productsWithSugarExceeding250mg.Count > 0)
                {
                    cuk.Deklaracja.PozycjeSzczegolowe.P_14 = Convert.ToInt64(productsWithSugarExceeding250mg.Sum(x => x.TotalVolumeMl));
                    // For each row, grams above 5 per 100 are multiplied by litres, e.g.
                    // SugarOn100 8 and 2000 ml gives 3 × 2 = 6. The sum is rounded to a whole
                    // number by Convert.ToInt64 (midpoint to even) and then multiplied by 1000,
                    // giving 6000.
                    cuk.Deklaracja.PozycjeSzczegolowe.P_15 = Convert.ToInt64(productsWithSugarExceeding250mg.Sum(x => Math.Max(0m, x.SugarOn100 - 5m) * (x.TotalVolumeMl / 1000m))) * 1000;
                    cuk.Deklaracja.PozycjeSzczegolowe.P_16 = cuk.Deklaracja.PozycjeSzczegolowe.P_14 / 1000m * 0.5m;
                    cuk.Deklaracja.PozycjeSzczegolowe.P_17 = cuk.Deklaracja.PozycjeSzczegolowe.P_15 / 1000m * 0.05m;
                    // The per-row rate is 0.5 plus 0.05 for each started unit above 5, capped at
                    // 1.2. For example, SugarOn100 7.2 gives ceil(2.2) = 3, so 0.5 + 0.15 = 0.65.
                    // The cap is reached once the ceiling is 14 or more. This sum uses TotalVolume
                    // rather than TotalVolumeMl.
                    cuk.Deklaracja.PozycjeSzczegolowe.P_18 = productsWithSugarExceeding250mg.Sum(x => Math.Min(1.2m, Math.Max(0m, Math.Ceiling(x.SugarOn100 - 5m)) * 0.05m + 0.5m) * x.TotalVolume);
                }

                var productsWithCaffeineOrTaurine = list.Where(x => x.IsCaffeineTaurine).ToList();

                if (productsWithCaffeineOrTaurine.Count > 0)
                {
                    cuk.Deklaracja.PozycjeSzczegolowe.P_19 = Convert.ToInt64(productsWithCaffeineOrTaurine.Sum(x => x.TotalVolumeMl));
                    cuk.Deklaracja.PozycjeSzczegolowe.P_20 = cuk.Deklaracja.PozycjeSzczegolowe.P_19.Value / 1000m * 0.1m;
                    cuk.Deklaracja.PozycjeSzczegolowe.P_21 = cuk.Deklaracja.PozycjeSzczegolowe.P_20;
                }

                // Juices at or below 0.5 are excluded here, and the exceeding-sugar group above
                // also excludes all juices.
                var productsWithJuice = list.Where(x => x.IsJuice && x.SugarOn100 > 0.5m).ToList();

                if (productsWithJuice.Count > 0)
                {
                    cuk.Deklaracja.PozycjeSzczegolowe.P_22 = Convert.ToInt64(productsWithJuice.Sum(x => x.TotalVolumeMl));
                    cuk.Deklaracja.PozycjeSzczegolowe.P_23 = Convert.ToInt64(productsWithJuice.Sum(x => Math.Max(0m, x.SugarOn100 - 5m) * (x.TotalVolumeMl / 1000m))) * 1000;
                    cuk.Deklaracja.PozycjeSzczegolowe.P_24 = cuk.Deklaracja.PozycjeSzczegolowe.P_23 / 1000m * 0.05m;
                    // Unlike P_18, there is no 0.5 base, so a juice with SugarOn100 of 5 or less
                    // contributes 0.
                    cuk.Deklaracja.PozycjeSzczegolowe.P_25 = productsWithJuice.Sum(x => Math.Min(1.2m, Math.Max(0m, Math.Ceiling(x.SugarOn100 - 5m)) * 0.05m) * x.TotalVolume);
                }

                var productsWithCarbohydrateElectrolyte = list.Where(x => x.IsCarbohydrateElectrolyte && x.SugarOn100 > 0.5m).ToList();

                if (productsWithCarbohydrateElectrolyte.Count > 0)
                {
                    cuk.Deklaracja.PozycjeSzczegolowe.P_26 = Convert.ToInt64(productsWithCarbohydrateElectrolyte.Sum(x => x.TotalVolumeMl));
                    cuk.Deklaracja.PozycjeSzczegolowe.P_27 = Convert.ToInt64(productsWithCarbohydrateElectrolyte.Sum(x => Math.Max(0m, x.SugarOn100 - 5m) * (x.TotalVolumeMl / 1000m))) * 1000;
                    // P_28 is the uncapped sum of the rate, while P_29 applies the same rate
                    // capped at 1.2 per row. Only P_29 feeds the total.
                    cuk.Deklaracja.PozycjeSzczegolowe.P_28 = productsWithCarbohydrateElectrolyte.Sum(x => Math.Max(0m, Math.Ceiling(x.SugarOn100 - 5m)) * 0.05m * x.TotalVolume);
                    cuk.Deklaracja.PozycjeSzczegolowe.P_29 = productsWithCarbohydrateElectrolyte.Sum(x => Math.Min(1.2m, Math.Max(0m, Math.Ceiling(x.SugarOn100 - 5m)) * 0.05m) * x.TotalVolume);
                }

                // Missing positions count as zero, so the total is correct when some groups are
                // empty.
                cuk.Deklaracja.PozycjeSzczegolowe.P_30 = cuk.Deklaracja.PozycjeSzczegolowe.P_13.GetValueOrDefault()
                    + cuk.Deklaracja.PozycjeSzczegolowe.P_18.GetValueOrDefault()
                    + cuk.Deklaracja.PozycjeSzczegolowe.P_21.GetValueOrDefault()
                    + cuk.Deklaracja.PozycjeSzczegolowe.P_25.GetValueOrDefault()
                    + cuk.Deklaracja.PozycjeSzczegolowe.P_29.GetValueOrDefault();

                // The total is rounded up to a whole number, e.g. 12.01 becomes 13.
                cuk.Deklaracja.PozycjeSzczegolowe.P_31 = Convert.ToInt64(Math.Ceiling(cuk.Deklaracja.PozycjeSzczegolowe.P_30));

                // The signer name joins first name and surname with a space when both exist,
                // otherwise uses whichever one is present. If both are empty, P_32 is left unset.
                if (!string.IsNullOrEmpty(loginService.CurrentUser.FirstName) && !string.IsNullOrEmpty(loginService.CurrentUser.Surname))
                {
                    cuk.Deklaracja.PozycjeSzczegolowe.P_32 = $"{loginService.CurrentUser.FirstName} {loginService.CurrentUser.Surname}";
                }
                else if (!string.IsNullOrEmpty(loginService.CurrentUser.FirstName))
                {
                    cuk.Deklaracja.PozycjeSzczegolowe.P_32 = $"{loginService.CurrentUser.FirstName}";
                }
                else if (!string.IsNullOrEmpty(loginService.CurrentUser.Surname))
                {
                    cuk.Deklaracja.PozycjeSzczegolowe.P_32 = $"{loginService.CurrentUser.Surname}";
                }
            }
        }

        /// <summary>
        /// Exactly one of OsobaFizyczna or OsobaNiefizyczna is filled, chosen by NaturalPerson.
        /// Optional fields are assigned only when present: BirthDate only when it has a value, and
        /// Email and Phone only when not blank.
        /// </summary>
        private Podmiot1 getCompanyInfo()
        {
            var company = companyDataAdapter.GetCompany();
            var result = new Podmiot1();

            if (company.NaturalPerson)
            {
                result.OsobaFizyczna = new()
                {
                    NIP = company.NIP,
                    ImiePierwsze = company.FirstName,
                    Nazwisko = company.Surname,
                };

                if (company.BirthDate.HasValue)
                {
                    result.OsobaFizyczna.DataUrodzenia = company.BirthDate.Value;
                }

                if (!string.IsNullOrWhiteSpace(company.Email))
                {
                    result.OsobaFizyczna.Email = company.Email;
                }

                if (!string.IsNullOrWhiteSpace(company.Phone))
                {
                    result.OsobaFizyczna.Telefon = company.Phone;
                }
            }
            else
            {
                result.OsobaNiefizyczna = new()
                {
                    NIP = company.NIP,
                    PelnaNazwa = company.Name
                };

                if (!string.IsNullOrWhiteSpace(company.Email))
                {
                    result.OsobaNiefizyczna.Email = company.Email;
                }

                if (!string.IsNullOrWhiteSpace(company.Phone))
                {
                    result.OsobaNiefizyczna.Telefon = company.Phone;
                }
            }

            return result;
        }
    }
}
