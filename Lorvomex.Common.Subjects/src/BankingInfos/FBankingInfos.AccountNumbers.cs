using System;
using System.Text;
using System.Text.RegularExpressions;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.BankingInfos
{
    /// <summary>
    /// Podsystem informacji bankowych: numery rachunków (postać bez separatorów, postać do wyświetlenia,
    /// numer NRB i jego sprawdzenie). Dostęp do danych informacji bankowych i rachunków jest w pozostałych
    /// częściach klasy.
    /// </summary>
    public static partial class FBankingInfos
    {
        /// <summary>Skrót waluty krajowej.</summary>
        public const string PlnShorcut = "PLN";

        private const string PolandIbanCode = "PL";

        /// <summary>
        /// Numer rachunku bez separatorów (spacji, myślników i innych znaków poza literami i cyframi),
        /// tak by numery różniące się tylko zapisem były równe. Pusty lub null zwraca bez zmian.
        /// </summary>
        public static string UndecorateAccountNo(string accountNo)
        {
            if (String.IsNullOrEmpty(accountNo))
                return accountNo;
            return Regex.Replace(accountNo, "[^a-zA-Z0-9]", "");
        }

        /// <summary>
        /// Numer NRB (26 cyfr) w postaci do wyświetlenia: dwie cyfry kontrolne i sześć grup po cztery cyfry.
        /// Inne numery wracają bez separatorów, tak jak zostały zapisane.
        /// </summary>
        public static string DecorateAccountNo(string accountNo)
        {
            string plain = UndecorateAccountNo(accountNo);
            if (plain == null || plain.Length != 26 || !IsDigits(plain))
                return accountNo;

            StringBuilder sb = new StringBuilder(plain.Substring(0, 2));
            for (int i = 2; i < plain.Length; i += 4)
                sb.Append(' ').Append(plain, i, 4);
            return sb.ToString();
        }

        /// <summary>
        /// Sprowadza numer do postaci NRB (26 cyfr): zdejmuje separatory i przedrostek PL numeru IBAN.
        /// Numer, którego nie da się tak sprowadzić, daje null.
        /// </summary>
        public static IResult NormalizeToNRBAccount(string accountNo, out string nrbAccount)
        {
            CResult result = new CResult("NormalizeToNRBAccount");
            nrbAccount = null;
            string plain = UndecorateAccountNo(accountNo);
            if (!String.IsNullOrEmpty(plain))
            {
                if (plain.StartsWith(PolandIbanCode, StringComparison.OrdinalIgnoreCase))
                    plain = plain.Substring(PolandIbanCode.Length);
                if (plain.Length == 26 && IsDigits(plain))
                    nrbAccount = plain;
            }
            return result;
        }

        /// <summary>
        /// Sprawdza, czy numer jest poprawnym numerem NRB: 26 cyfr i suma kontrolna jak w IBAN
        /// (numer z kodem kraju PL przeniesionym wraz z cyframi kontrolnymi na koniec daje resztę 1 z dzielenia przez 97).
        /// Niepoprawny numer daje błąd BankAccountValidationException dla pola AccountNo.
        /// </summary>
        public static IResult ValidateAccountIsNRB(string accountNo)
        {
            CResult result = new CResult("ValidateAccountIsNRB");
            string nrb;
            NormalizeToNRBAccount(accountNo, out nrb);
            if (nrb == null || !IbanChecksumValid(nrb))
                result.Add(new BankAccountValidationException("Numer rachunku nie jest poprawnym numerem NRB", "AccountNo"));
            return result;
        }

        private static bool IbanChecksumValid(string nrb)
        {
            // "PL" to 25 21 w zapisie cyfrowym IBAN.
            string rearranged = nrb.Substring(2) + "2521" + nrb.Substring(0, 2);
            int remainder = 0;
            foreach (char c in rearranged)
                remainder = (remainder * 10 + (c - '0')) % 97;
            return remainder == 1;
        }

        private static bool IsDigits(string text)
        {
            foreach (char c in text)
                if (c < '0' || c > '9')
                    return false;
            return true;
        }
    }
}
