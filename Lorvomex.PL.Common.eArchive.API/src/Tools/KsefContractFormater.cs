using System;
using System.Text.RegularExpressions;

namespace Lorvomex.PL.Common.eArchive.API.Tools
{
    /// <summary>
    /// Klasa pomocnicza, przygotowująca poprawny format danych kluczowych kontrhenta wymagany przez przeglądarkę kontraktu.
    /// </summary>
    public static class KsefContractFormater
    {
        /// <summary>
        /// Metoda sprawdzająca czy bank znajduje się na rynku krajowym na podstawie Swifta
        /// </summary>
        /// <param name="swift">SWIFT</param>
        /// <returns>true - gdy krajowy</returns>
        public static bool IsDomesticBank(string swift)
        {
            // A null, empty or shorter-than-six-character SWIFT is treated as domestic.
            bool result = true;

            if (!string.IsNullOrEmpty(swift))
            {
                // The country code sits at characters 5 and 6, that is index 4 with length 2.
                if (swift.Length >= 6)//jeżeli wybrano swift, a nie wpisano nazwy banku (klucz wyszukiwania polega na znakach od 5-tego do 6-tego)
                {
                    // Compared case-insensitively. For example, "ABCDPLPW" gives "pl" (domestic)
                    // and "ABCDDEFF" gives "de" (foreign).
                    if (swift.Substring(4, 2).ToLower() != "pl") //jeżeli drugi znak jest inny niż pl to jest to bank zagraniczny
                        result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// GLogika sprawdzająca poprawność numeru rachunku bankowego, jeżeli bank krajowy to z podmianą znaków
        /// </summary>
        /// <param name="domestic">rodzaj banku</param>
        /// <param name="accountNumber">numer konta bankowego</param>
        /// <returns></returns>
        public static string FormatAccountNumber(bool domestic, string accountNumber)
        {
            // Null or empty input returns an empty string, never null.
            if (string.IsNullOrEmpty(accountNumber))
                return String.Empty;

            // Domestic numbers lose every non-digit, including a country prefix. For example, "PL
            // 12 3456-7890" becomes "1234567890". Foreign numbers come back unchanged.
            if (domestic)
            {
                //dla stron srodowisko contract oczekuje, żeby polskie numery konta nie mialy żadnych separatorów 
                return Regex.Replace(accountNumber, @"[^\d]", String.Empty);
            }

            return accountNumber;
        }

        /// <summary>
        /// Metoda zwracająca prefiks z numeru identyfikacji podatkowej (NIP). Kodowanie zasad nadawania NIP dla zagranicznych kontrhenta.
        /// Jeżeli NIP nie posiada prefiksu to zostanie zwrócony pusty prefiks.
        /// </summary>
        /// <param name="NIP">NIP</param>
        /// <returns>Zwraca prefiks NIP-u lub string.Empty jeżeli NIP nie posiada prefiksu</returns>
        public static string GetPrefixFromNIP(string NIP)
        {
            string result = "";

            // NIP must not be null. The pattern can match an empty string, so a NIP without
            // leading letters yields an empty prefix.
            Match matchLongTaxNumber = Regex.Match(NIP, "^([a-zA-Z]*)[0-9]?");

            if (matchLongTaxNumber.Success)
            {
                result = matchLongTaxNumber.Groups[1].Value;

                // Only the first two letters are kept. For example, "DEX123" gives "DE".
                if (result.Length > 2)
                    result = result.Substring(0, 2);
            }

            return result;
        }


        /// <summary>
        /// Metoda sprawdzająca poprawność numeru identyfikacji podatkowej (NIP)
        /// Na obecny moment żadna walidacja nie jest robiona. Organziacje rządowe zasygnalizowały, że nie będziemy implementować reguł walidującyh NIP-y zagraniczne.
        /// </summary>
        /// <param name="NIP">NIP</param>
        /// <returns></returns>
        public static string FormatNIP(string NIP, string countryCode)
        {
            // NIP must not be null.
            NIP = NIP.Trim();

            if (!string.IsNullOrEmpty(countryCode))
            {
                // StartsWith is case-sensitive, so a lower-case prefix is left in place.
                if (NIP.StartsWith(countryCode))
                {
                    // TrimStart strips every leading character found in countryCode, in any order,
                    // not just one copy of the code.
                    NIP = NIP.TrimStart(countryCode.ToCharArray());
                }
            }
            // Spaces and dashes go last. For example, "PL 123-456-32-18" with "PL" gives
            // "1234563218".
            Regex matchDash = new Regex("[ -]");
            NIP = matchDash.Replace(NIP, "");

            return NIP;
        }


    }
}
