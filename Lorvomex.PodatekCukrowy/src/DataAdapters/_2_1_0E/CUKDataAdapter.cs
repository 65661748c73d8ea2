/*
 * Builds a CUK declaration object for one year and month. GetData takes the header from the
 * generator service and the subject block from the company adapter. It then keeps the sugar tax
 * documents issued in that month with a nonzero Tax, sorted by IssueDate. fillXML fills the same
 * CUK instance in place: one Analiza row per distinct document key, and Deklaracja totals computed
 * separately for records with positive and negative Tax. The signer name comes from the logged-in
 * user.
 */
using PrilaDex.Users.Interfaces.Services;
using Lorvomex.PodatekCukrowy.Services;
using Lorvomex.PodatekCukrowy.Services._2_1_0E;
using Lorvomex.PodatekCukrowy.XML._2_1_0E;
using Lorvomex.PodatekCukrowy.XML._2_1_0E.CUKElements;
using Lorvomex.PodatekCukrowy.XML._2_1_0E.CUKElements.AnalizaElements;
using Lorvomex.PodatekCukrowy.XML._2_1_0E.CUKElements.DeklaracjaElements;
using Lorvomex.PodatekCukrowy.XML._2_1_0E.CUKElements.Podmiot1Elements;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.PodatekCukrowy.DataAdapters._2_1_0E
{
    /// <summary>
    /// Holds its collaborators only and keeps no per-call state, so each GetData call builds a
    /// fresh CUK from the current data.
    /// </summary>
    public class CUKDataAdapter
    {
        private readonly ICUKGeneratorService generatorService;
        private readonly SugarTaxDocumentDataAdapter sugarTaxDocumentDataAdapter;
        private readonly CompanyDataAdapter companyDataAdapter;
        private readonly ILoginService loginService;

        public CUKDataAdapter(
            ICUKGeneratorService generatorService,
            SugarTaxDocumentDataAdapter sugarTaxDocumentDataAdapter,
            CompanyDataAdapter companyDataAdapter,
            ILoginService loginService
        ) {
            this.generatorService = generatorService;
            this.sugarTaxDocumentDataAdapter = sugarTaxDocumentDataAdapter;
            this.companyDataAdapter = companyDataAdapter;
            this.loginService = loginService;
        }

        /// <summary>
        /// Deklaracja and Analiza are created empty before fillXML runs, so they exist even when no
        /// document matches and fillXML leaves them unset.
        /// </summary>
        public CUK GetData(int year, int month, enumDeclarationPurpose purpose, string officeCode) {
            var xml = new CUK();

            xml.Naglowek = generatorService.PrepareHeader(year, month, purpose, officeCode);
            xml.Podmiot1 = getCompanyInfo();
            xml.Deklaracja = new Deklaracja {
                PozycjeSzczegolowe = new PozycjeSzczegolowe()
            };
            xml.Analiza = new Analiza();

            // Records with Tax equal to zero are dropped, and the rest are sorted by IssueDate.
            // OrderBy is stable, so records with the same date keep their source order. That order
            // decides the LpSprzedazy numbering below.
            var list = sugarTaxDocumentDataAdapter.GetSugarTaxDocuments()
                .Where(x => x.IssueDate.Year == year && x.IssueDate.Month == month && x.Tax != 0)
                .OrderBy(x => x.IssueDate).ToList();

            fillXML(xml, list);

            return xml;
        }

        /// <summary>
        /// Does nothing for an empty list, leaving Analiza.Dokument, P_40, P_41 and P_42 unset.
        /// Otherwise it groups records into Analiza rows and sums each category into Deklaracja. A
        /// category's P_ fields are assigned only when that category has records, so absent
        /// categories stay null.
        /// </summary>
        private void fillXML(CUK cuk, List<Models.SugarTaxDocumentModel> list) {
            if (list.Count > 0) {
                // Records sharing Code, ContractorNIP, IssueDate and IsSaleDocument become one
                // Analiza row. GroupBy keeps the order of first appearance, so rows stay in issue
                // date order.
                var grouppedList = list.GroupBy(x => new { x.Code, x.ContractorNIP, x.IssueDate, x.IsSaleDocument }).ToList();
                //Analiza
                cuk.Analiza.Dokument = new List<Dokument>();
                // The control count equals the number of groups, which matches the number of
                // Dokument entries added by the loop.
                cuk.Analiza.DokumentCtrl = Convert.ToUInt32(grouppedList.Count);
                for (int i = 0; i < grouppedList.Count; i++) {
                    // Numbering starts at 1. ContractorNIP goes to NipNabywcy when IsSaleDocument
                    // is true and to NipDostawcy otherwise, and the other field stays null.
                    // NrPartiiTowaru lists the distinct non-empty DeliveryCode values of the
                    // group.
                    cuk.Analiza.Dokument.Add(new Dokument {
                        LpSprzedazy = (uint)(i + 1),
                        DataFaktury = grouppedList[i].Key.IssueDate,
                        NrFaktury = grouppedList[i].Key.Code,
                        NipNabywcy = grouppedList[i].Key.IsSaleDocument ? grouppedList[i].Key.ContractorNIP : null,
                        NipDostawcy = grouppedList[i].Key.IsSaleDocument ? null : grouppedList[i].Key.ContractorNIP,
                        NrPartiiTowaru = grouppedList[i].Where(x => !string.IsNullOrEmpty(x.DeliveryCode)).Select(x => x.DeliveryCode).Distinct().ToList()
                    });
                }

                //Deklaracja
                //Pkt. 1
                var towarySprzedazAkcyzaTaksa = list.Where(x => x.Tax > 0 && (x.SugarOn100 <= 5m || x.IsOtherSweeteners)).ToList();
                // The Pkt. 1 filters take records with SugarOn100 of at most 5 or
                // IsOtherSweeteners set. They are not mutually exclusive with later groups; an
                // IsCaffeineTaurine record, for example, is also counted in Pkt. 3.
                var towarySprzedazZwrotAkcyzaTaksa = list.Where(x => x.Tax < 0 && (x.SugarOn100 <= 5m || x.IsOtherSweeteners)).ToList();

                if (towarySprzedazAkcyzaTaksa.Count > 0) {
                    // The volume sum is rounded up before the rate is applied. For example, 1500.2
                    // becomes P_11 1501, and P_12 is 1501 / 1000 * 0.5 = 0.7505.
                    cuk.Deklaracja.PozycjeSzczegolowe.P_11 = (long)Math.Ceiling(towarySprzedazAkcyzaTaksa.Sum(x => x.TotalVolumeMl));
                    cuk.Deklaracja.PozycjeSzczegolowe.P_12 = (decimal)cuk.Deklaracja.PozycjeSzczegolowe.P_11 / 1000 * 0.5m;
                    cuk.Deklaracja.PozycjeSzczegolowe.P_13 = cuk.Deklaracja.PozycjeSzczegolowe.P_12;
                }

                if(towarySprzedazZwrotAkcyzaTaksa.Count > 0) {
                    // The negative-Tax sum is negated first so the ceiling rounds the magnitude
                    // up. For example, a sum of -1200.4 becomes 1201, giving 0.6005.
                    cuk.Deklaracja.PozycjeSzczegolowe.P_14 = (decimal)(long)Math.Ceiling(towarySprzedazZwrotAkcyzaTaksa.Sum(x => x.TotalVolumeMl * -1)) / 1000 * 0.5m;
                }

                // P_15 is set when either side exists, and a missing side counts as 0.
                if (cuk.Deklaracja.PozycjeSzczegolowe.P_13 != null || cuk.Deklaracja.PozycjeSzczegolowe.P_14 != null) cuk.Deklaracja.PozycjeSzczegolowe.P_15 = (cuk.Deklaracja.PozycjeSzczegolowe.P_13 ?? 0) - (cuk.Deklaracja.PozycjeSzczegolowe.P_14 ?? 0);

                //Pkt. 2
                var towarySprzedazAkcyzaWzorWzrost = list.Where(x => x.Tax > 0 && x.SugarOn100 > 5m && !x.IsCarbohydrateElectrolyte && !x.IsJuice).ToList();
                var towarySprzedazZwrotAkcyzaWzorWzrost = list.Where(x => x.Tax < 0 && x.SugarOn100 > 5m && !x.IsCarbohydrateElectrolyte && !x.IsJuice).ToList();

                if (towarySprzedazAkcyzaWzorWzrost.Count > 0) {
                    cuk.Deklaracja.PozycjeSzczegolowe.P_16 = (long)Math.Ceiling(towarySprzedazAkcyzaWzorWzrost.Sum(x => x.TotalVolumeMl));
                    // Each record's excess over 5 is rounded up to a whole number before weighting
                    // by volume. For example, SugarOn100 6.2 with TotalVolumeMl 500 gives
                    // ceiling(1.2) = 2, so 2 * 500 / 100 = 10. P_19 is then 10 * 0.05 / 10 = 0.05.
                    cuk.Deklaracja.PozycjeSzczegolowe.P_17 = (long)Math.Ceiling(towarySprzedazAkcyzaWzorWzrost.Sum(x => Math.Ceiling(x.SugarOn100 - 5m) * x.TotalVolumeMl / 100.0m));
                    cuk.Deklaracja.PozycjeSzczegolowe.P_18 = (decimal)cuk.Deklaracja.PozycjeSzczegolowe.P_16 / 1000 * 0.5m;
                    cuk.Deklaracja.PozycjeSzczegolowe.P_19 = cuk.Deklaracja.PozycjeSzczegolowe.P_17 * 0.05m / 10;
                    // The per-record rate is 0.5 plus 0.05 per started unit over 5, capped at 1.2,
                    // multiplied by TotalVolume. For example, 6.2 gives 0.6, while 20 gives 1.25,
                    // which is capped to 1.2.
                    cuk.Deklaracja.PozycjeSzczegolowe.P_20 = towarySprzedazAkcyzaWzorWzrost.Sum(x => Math.Min(1.2m, Math.Ceiling(x.SugarOn100 - 5m) * 0.05m + 0.5m) * x.TotalVolume);
                }

                if(towarySprzedazZwrotAkcyzaWzorWzrost.Count > 0) {
                    // This uses the same capped rate as P_20, but on negative-Tax records, negated
                    // so the result is positive before P_22 subtracts it.
                    cuk.Deklaracja.PozycjeSzczegolowe.P_21 = towarySprzedazZwrotAkcyzaWzorWzrost.Sum(x => Math.Min(1.2m, Math.Ceiling(x.SugarOn100 - 5m) * 0.05m + 0.5m) * x.TotalVolume * -1);
                }

                if (cuk.Deklaracja.PozycjeSzczegolowe.P_20 != null || cuk.Deklaracja.PozycjeSzczegolowe.P_21 != null) cuk.Deklaracja.PozycjeSzczegolowe.P_22 = (cuk.Deklaracja.PozycjeSzczegolowe.P_20 ?? 0) - (cuk.Deklaracja.PozycjeSzczegolowe.P_21 ?? 0);

                //Pkt. 3
                var towarySprzedazKofeinowe = list.Where(x => x.Tax > 0 && x.IsCaffeineTaurine).ToList();
                var towarySprzedazZwrotKofeinowe = list.Where(x => x.Tax < 0 && x.IsCaffeineTaurine).ToList();

                if (towarySprzedazKofeinowe.Count > 0) {
                    // Caffeine and taurine records use a flat 0.1 rate on the rounded-up volume.
                    // For example, 2000 gives P_24 = 0.2.
                    cuk.Deklaracja.PozycjeSzczegolowe.P_23 = (long)Math.Ceiling(towarySprzedazKofeinowe.Sum(x => x.TotalVolumeMl));
                    cuk.Deklaracja.PozycjeSzczegolowe.P_24 = (decimal)cuk.Deklaracja.PozycjeSzczegolowe.P_23 / 1000.0m * 0.1m;
                    cuk.Deklaracja.PozycjeSzczegolowe.P_25 = cuk.Deklaracja.PozycjeSzczegolowe.P_24;
                }

                if(towarySprzedazZwrotKofeinowe.Count > 0) {
                    // The magnitude is rounded up before the division, mirroring P_14.
                    cuk.Deklaracja.PozycjeSzczegolowe.P_26 = (long)Math.Ceiling(towarySprzedazZwrotKofeinowe.Sum(x => x.TotalVolumeMl * -1)) / 1000.0m * 0.1m;
                }

                if (cuk.Deklaracja.PozycjeSzczegolowe.P_25 != null || cuk.Deklaracja.PozycjeSzczegolowe.P_26 != null) cuk.Deklaracja.PozycjeSzczegolowe.P_27 = (cuk.Deklaracja.PozycjeSzczegolowe.P_25 ?? 0) - (cuk.Deklaracja.PozycjeSzczegolowe.P_26 ?? 0);


                //Pkt. 4
                var sokiSprzedazAkcyzaWzorWzrost = list.Where(x => x.Tax > 0 && x.IsJuice && x.SugarOn100 > 5m).ToList();
                var sokiSprzedazZwrotAkcyzaWzorWzrost = list.Where(x => x.Tax < 0 && x.IsJuice && x.SugarOn100 > 5m).ToList();

                if(sokiSprzedazAkcyzaWzorWzrost.Count > 0) {
                    // Juices follow the Pkt. 2 pattern, except that the P_31 and P_32 rate has no
                    // 0.5 base. SugarOn100 6.2 gives 2 * 0.05 = 0.1, and the rate only reaches the
                    // 1.2 cap once the excess rounds up to 24 or more.
                    cuk.Deklaracja.PozycjeSzczegolowe.P_28 = (long)Math.Ceiling(sokiSprzedazAkcyzaWzorWzrost.Sum(x => x.TotalVolumeMl));
                    cuk.Deklaracja.PozycjeSzczegolowe.P_29 = (long)Math.Ceiling(sokiSprzedazAkcyzaWzorWzrost.Sum(x => Math.Ceiling(x.SugarOn100 - 5m) * x.TotalVolumeMl / 100.0m));
                    cuk.Deklaracja.PozycjeSzczegolowe.P_30 = cuk.Deklaracja.PozycjeSzczegolowe.P_29 * 0.05m / 10;
                    cuk.Deklaracja.PozycjeSzczegolowe.P_31 = sokiSprzedazAkcyzaWzorWzrost.Sum(x => Math.Min(1.2m, Math.Ceiling(x.SugarOn100 - 5m) * 0.05m) * x.TotalVolume);
                }

                if(sokiSprzedazZwrotAkcyzaWzorWzrost.Count > 0) {
                    cuk.Deklaracja.PozycjeSzczegolowe.P_32 = sokiSprzedazZwrotAkcyzaWzorWzrost.Sum(x => Math.Min(1.2m, Math.Ceiling(x.SugarOn100 - 5m) * 0.05m) * x.TotalVolume * -1);
                }

                if (cuk.Deklaracja.PozycjeSzczegolowe.P_31 != null || cuk.Deklaracja.PozycjeSzczegolowe.P_32 != null) cuk.Deklaracja.PozycjeSzczegolowe.P_33 = (cuk.Deklaracja.PozycjeSzczegolowe.P_31 ?? 0) - (cuk.Deklaracja.PozycjeSzczegolowe.P_32 ?? 0);

                //Pkt. 5
                var elektolitySprzedazAkcyzaWzorWzrost = list.Where(x => x.Tax > 0 && x.IsCarbohydrateElectrolyte && x.SugarOn100 > 5m).ToList();
                var elektolitySprzedazZwrotAkcyzaWzorWzrost = list.Where(x => x.Tax < 0 && x.IsCarbohydrateElectrolyte && x.SugarOn100 > 5m).ToList();

                if (elektolitySprzedazAkcyzaWzorWzrost.Count > 0) {
                    cuk.Deklaracja.PozycjeSzczegolowe.P_34 = (long)Math.Ceiling(elektolitySprzedazAkcyzaWzorWzrost.Sum(x => x.TotalVolumeMl));
                    cuk.Deklaracja.PozycjeSzczegolowe.P_35 = (long)Math.Ceiling(elektolitySprzedazAkcyzaWzorWzrost.Sum(x => Math.Ceiling(x.SugarOn100 - 5m) * x.TotalVolumeMl / 100.0m));
                    cuk.Deklaracja.PozycjeSzczegolowe.P_36 = cuk.Deklaracja.PozycjeSzczegolowe.P_35 * 0.05m / 10;
                    cuk.Deklaracja.PozycjeSzczegolowe.P_37 = elektolitySprzedazAkcyzaWzorWzrost.Sum(x => Math.Min(1.2m, Math.Ceiling(x.SugarOn100 - 5m) * 0.05m) * x.TotalVolume);
                }

                if(elektolitySprzedazZwrotAkcyzaWzorWzrost.Count > 0) {
                    cuk.Deklaracja.PozycjeSzczegolowe.P_38 = elektolitySprzedazZwrotAkcyzaWzorWzrost.Sum(x => Math.Min(1.2m, Math.Ceiling(x.SugarOn100 - 5m) * 0.05m) * x.TotalVolume * -1);
                }

                if (cuk.Deklaracja.PozycjeSzczegolowe.P_37 != null || cuk.Deklaracja.PozycjeSzczegolowe.P_38 != null) cuk.Deklaracja.PozycjeSzczegolowe.P_39 = (cuk.Deklaracja.PozycjeSzczegolowe.P_37 ?? 0) - (cuk.Deklaracja.PozycjeSzczegolowe.P_38 ?? 0);

                //Pkt. 6
                cuk.Deklaracja.PozycjeSzczegolowe.P_40 = (cuk.Deklaracja.PozycjeSzczegolowe.P_15 ?? 0) + (cuk.Deklaracja.PozycjeSzczegolowe.P_22 ?? 0) + (cuk.Deklaracja.PozycjeSzczegolowe.P_27 ?? 0) + (cuk.Deklaracja.PozycjeSzczegolowe.P_33 ?? 0) + (cuk.Deklaracja.PozycjeSzczegolowe.P_39 ?? 0);

                // The total is rounded up to a whole value. For example, 12.01 becomes 13.
                cuk.Deklaracja.PozycjeSzczegolowe.P_41 = (long)Math.Ceiling(cuk.Deklaracja.PozycjeSzczegolowe.P_40);

                // The signer is first name and surname joined by a space, or whichever one is
                // non-empty. When both are empty, P_42 is left unset.
                if (!string.IsNullOrEmpty(loginService.CurrentUser.FirstName) && !string.IsNullOrEmpty(loginService.CurrentUser.Surname))
                    cuk.Deklaracja.PozycjeSzczegolowe.P_42 = loginService.CurrentUser.FirstName + " " + loginService.CurrentUser.Surname;
                else if (!string.IsNullOrEmpty(loginService.CurrentUser.FirstName))
                    cuk.Deklaracja.PozycjeSzczegolowe.P_42 = loginService.CurrentUser.FirstName;
                else if (!string.IsNullOrEmpty(loginService.CurrentUser.Surname))
                    cuk.Deklaracja.PozycjeSzczegolowe.P_42 = loginService.CurrentUser.Surname;
            }
        }

        /// <summary>
        /// Returns a Podmiot1 with exactly one of OsobaFizyczna or OsobaNiefizyczna filled, chosen
        /// by NaturalPerson.
        /// </summary>
        private Podmiot1 getCompanyInfo() {
            var company = companyDataAdapter.GetCompany();

            var output = new Podmiot1();

            if (company.NaturalPerson) {
                output.OsobaFizyczna = new TIdentyfikatorOsobyFizycznej2();
                output.OsobaFizyczna.NIP = company.NIP;
                output.OsobaFizyczna.ImiePierwsze = company.FirstName;
                output.OsobaFizyczna.Nazwisko = company.Surname;
                // DataUrodzenia is assigned only when a birth date exists, so a missing date
                // leaves the field at its default.
                if (company.BirthDate != null) {
                    output.OsobaFizyczna.DataUrodzenia = (DateTime)company.BirthDate;
                }
                // Email and Telefon are copied only when they contain non-whitespace text; blank
                // values leave the fields unset.
                if (!string.IsNullOrWhiteSpace(company.Email)) {
                    output.OsobaFizyczna.Email = company.Email;
                }
                if (!string.IsNullOrWhiteSpace(company.Phone)) {
                    output.OsobaFizyczna.Telefon = company.Phone;
                }
            } else {
                // For a non-natural person, the NIP and the full Name are used instead of the
                // personal names and birth date.
                output.OsobaNiefizyczna = new TIdentyfikatorOsobyNiefizycznej();
                output.OsobaNiefizyczna.NIP = company.NIP;
                output.OsobaNiefizyczna.PelnaNazwa = company.Name;
                if (!string.IsNullOrWhiteSpace(company.Email)) {
                    output.OsobaNiefizyczna.Email = company.Email;
                }
                if (!string.IsNullOrWhiteSpace(company.Phone)) {
                    output.OsobaNiefizyczna.Telefon = company.Phone;
                }
            }

            return output;
        }
    }
}
