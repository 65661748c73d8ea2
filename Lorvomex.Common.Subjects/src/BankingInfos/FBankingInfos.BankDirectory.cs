using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.Currencies;

namespace Lorvomex.Common.Subjects.BankingInfos
{
    /// <summary>
    /// Podsystem informacji bankowych: dane banków i walut dla edycji rachunku (aktywne waluty, nazwy banków
    /// i nazwa banku oraz SWIFT/BIC podpowiadane z numeru rachunku) oraz sprawdzenie numeru IBAN i kodu SWIFT/BIC.
    /// Bankami, które program zna, są banki zapisanych rachunków (tabela Accounts): bank rozpoznaje się po numerze
    /// identyfikacyjnym banku w numerze NRB (cyfry 3-6).
    /// </summary>
    public static partial class FBankingInfos
    {
        private static readonly Regex swiftBicRegex = new Regex("^[A-Z]{4}[A-Z]{2}[A-Z0-9]{2}([A-Z0-9]{3})?$", RegexOptions.Compiled);
        private static readonly Regex ibanRegex = new Regex("^[A-Z]{2}[0-9]{2}[A-Z0-9]{11,30}$", RegexOptions.Compiled);

        /// <summary>
        /// Skróty aktywnych walut słownika walut, w kolejności słownika.
        /// </summary>
        public static IResult GetActiveCurrencies(out IEnumerable<string> currenciesShortcuts)
        {
            CResult result = new CResult("GetActiveCurrencies");
            List<string> shortcuts = new List<string>();
            currenciesShortcuts = shortcuts;
            try
            {
                IList<ICurrency> currencies;
                if (result.Check(FCurrencies.GetAllCurrencies(out currencies)).Success)
                {
                    foreach (ICurrency currency in currencies)
                        if (currency.Active && !String.IsNullOrEmpty(currency.Shortcut) && !shortcuts.Contains(currency.Shortcut))
                            shortcuts.Add(currency.Shortcut);
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// Nazwy banków zapisanych rachunków, bez powtórzeń, alfabetycznie.
        /// </summary>
        public static IResult GetBankNames(out IEnumerable<string> bankNames)
        {
            CResult result = new CResult("GetBankNames");
            bankNames = new List<string>();
            try
            {
                DSSubjects.AccountsDataTable table;
                if (result.Check(_ReadAllAccounts(out table)).Success)
                {
                    bankNames = table
                        .Where(r => !r.IsBankNameNull() && !String.IsNullOrWhiteSpace(r.BankName))
                        .Select(r => r.BankName.Trim())
                        .Distinct(StringComparer.OrdinalIgnoreCase)
                        .OrderBy(n => n, StringComparer.CurrentCultureIgnoreCase)
                        .ToList();
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// Nazwa banku rachunku: nazwa banku zapisanego rachunku o tym samym numerze identyfikacyjnym banku.
        /// Numer, który nie jest numerem NRB, albo bank, którego żaden zapisany rachunek nie zna, daje null.
        /// </summary>
        public static IResult GetBankNameFromAccountNo(string accountNo, out string bankName)
        {
            CResult result = new CResult("GetBankNameFromAccountNo");
            bankName = null;
            try
            {
                DSSubjects.AccountsDataTable table;
                DSSubjects.AccountsRow row;
                if (result.Check(_FindAccountOfSameBank(accountNo, r => !r.IsBankNameNull() && !String.IsNullOrWhiteSpace(r.BankName), out table, out row)).Success && row != null)
                    bankName = row.BankName.Trim();
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// Kod SWIFT/BIC banku rachunku: kod zapisanego rachunku o tym samym numerze identyfikacyjnym banku.
        /// Numer, który nie jest numerem NRB, albo bank, którego żaden zapisany rachunek nie zna, daje null.
        /// </summary>
        public static IResult GetSwiftBicFromAccountNo(string accountNo, out string swiftBic)
        {
            CResult result = new CResult("GetSwiftBicFromAccountNo");
            swiftBic = null;
            try
            {
                DSSubjects.AccountsDataTable table;
                DSSubjects.AccountsRow row;
                if (result.Check(_FindAccountOfSameBank(accountNo,
                        r => !r.IsNull(((DSSubjects.AccountsDataTable)r.Table).SWIFT_BICColumn) && !String.IsNullOrWhiteSpace((string)r[((DSSubjects.AccountsDataTable)r.Table).SWIFT_BICColumn]),
                        out table, out row)).Success && row != null)
                    swiftBic = ((string)row[table.SWIFT_BICColumn]).Trim();
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// Sprawdza, czy numer jest poprawnym numerem IBAN: kod kraju, dwie cyfry kontrolne i od 11 do 30 liter
        /// lub cyfr, a reszta z dzielenia przez 97 numeru z czterema pierwszymi znakami przeniesionymi na koniec
        /// (litery jako liczby 10-35) wynosi 1. Niepoprawny numer daje błąd BankAccountValidationException dla pola AccountNo.
        /// </summary>
        public static IResult ValidateAccountIsIBAN(string accountNo)
        {
            CResult result = new CResult("ValidateAccountIsIBAN");
            string plain = (UndecorateAccountNo(accountNo) ?? string.Empty).ToUpperInvariant();
            if (!ibanRegex.IsMatch(plain) || !_Mod97IsOne(plain.Substring(4) + plain.Substring(0, 4)))
                result.Add(new BankAccountValidationException("Numer rachunku nie jest poprawnym numerem IBAN", "AccountNo"));
            return result;
        }

        /// <summary>
        /// Sprawdza kod SWIFT/BIC: cztery litery banku, dwie litery kraju, dwa znaki miejscowości i opcjonalnie
        /// trzy znaki oddziału (wielkość liter bez znaczenia, spacje pomijane).
        /// </summary>
        public static IResult ValidateSwiftBicCode(string swiftBic)
        {
            CResult result = new CResult("ValidateSwiftBicCode");
            if (!swiftBicRegex.IsMatch(_PlainSwiftBic(swiftBic)))
                result.Add(new BankAccountValidationException("Kod SWIFT/BIC jest niepoprawny", "SWIFT_BIC"));
            return result;
        }

        /// <summary>
        /// Kod kraju zapisany w kodzie SWIFT/BIC (znaki 5-6); null, gdy kod nie jest poprawny.
        /// </summary>
        public static string GetCountryCodeFromSwiftBicCode(string swiftBic)
        {
            string plain = _PlainSwiftBic(swiftBic);
            return swiftBicRegex.IsMatch(plain) ? plain.Substring(4, 2) : null;
        }

        /// <summary>
        /// Czy numer rachunku zaczyna się kodem kraju (dwiema literami), jak numer IBAN.
        /// </summary>
        public static bool HasIBANCountryCode(string accountNo)
        {
            string plain = UndecorateAccountNo(accountNo);
            return plain != null && plain.Length >= 2 && Char.IsLetter(plain[0]) && Char.IsLetter(plain[1]);
        }

        private static string _PlainSwiftBic(string swiftBic)
        {
            return (swiftBic ?? string.Empty).Replace(" ", string.Empty).Trim().ToUpperInvariant();
        }

        private static bool _Mod97IsOne(string rearranged)
        {
            int remainder = 0;
            foreach (char c in rearranged)
            {
                int value = Char.IsDigit(c) ? c - '0' : c - 'A' + 10;
                remainder = (value > 9 ? remainder * 100 + value : remainder * 10 + value) % 97;
            }
            return remainder == 1;
        }

        private static IResult _ReadAllAccounts(out DSSubjects.AccountsDataTable table)
        {
            table = new DSSubjects.AccountsDataTable();
            return DALFExec.ExecuteCmd(new CDALRequest(table));
        }

        /// <summary>
        /// Zapisany rachunek spełniający warunek, którego numer NRB ma ten sam numer identyfikacyjny banku co
        /// podany numer; null, gdy podany numer nie jest numerem NRB albo takiego rachunku nie ma.
        /// </summary>
        private static IResult _FindAccountOfSameBank(string accountNo, Func<DSSubjects.AccountsRow, bool> condition,
            out DSSubjects.AccountsDataTable table, out DSSubjects.AccountsRow row)
        {
            CResult result = new CResult("FindAccountOfSameBank");
            table = null;
            row = null;
            string bankCode = _BankCode(accountNo);
            if (bankCode == null)
                return result;
            if (!result.Check(_ReadAllAccounts(out table)).Success)
                return result;
            row = table.FirstOrDefault(r => !r.IsAccountNoNull() && _BankCode(r.AccountNo) == bankCode && condition(r));
            return result;
        }

        private static string _BankCode(string accountNo)
        {
            string nrb;
            NormalizeToNRBAccount(accountNo, out nrb);
            return nrb == null ? null : nrb.Substring(2, 4);
        }
    }
}
