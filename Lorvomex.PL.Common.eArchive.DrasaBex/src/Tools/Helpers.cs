using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Tools
{
    public static class Helpers
    {
        /// <summary>
        /// Throws NullReferenceException on null input. Dashes are always removed, but letters and
        /// spaces are removed only when the result is still longer than 10 characters, so
        /// "PL1234567890" becomes "1234567890" while a 10-character value keeps its letters or
        /// spaces.
        /// </summary>
        public static string StripNIP(string nip)
        {
            //removes '-' from NIP
            if (nip.Contains('-'))
            {
                nip = nip.Replace("-", "");
            }

            //removes other characters from NIP
            if (nip.Length > 10)
            {
                // Only ASCII letters and spaces are removed; other characters such as dots stay.
                nip = Regex.Replace(nip, @"[A-Za-z ]", "");
            }          

            return nip;
        }

        /// <summary>
        /// Extracts the numeric part of a NIP and validates it is exactly 10 digits.
        /// All non-digit characters are removed; when 15 digits remain, only the first 10 digits are used.
        /// </summary>
        /// <param name="nip">NIP number</param>
        /// <returns>10-digit string or null if validation fails</returns>
        public static string NormalizePolishNip(string nip)
        {
            if (string.IsNullOrEmpty(nip))
            {
                return null;
            }

            // Remove country prefix if present and keep only digits
            string digitsOnly = Regex.Replace(nip, @"\D", "");

            // Validate: must have exactly 10 digits
            if (digitsOnly.Length == 10)
            {
                return digitsOnly;
            }

            // If 15 digits remain, use only the first 10
            if (digitsOnly.Length == 15)
            {
                return digitsOnly.Substring(0, 10);
            }

            return null; // Invalid format
        }

        /// <summary>
        /// Compares two Polish NIP numbers considering that one might include the 'PL' prefix or other non-digit characters
        /// and the other is standard (10 chars). 
        /// </summary>
        /// <param name="nip">Source NIP (typically from context).</param>
        /// <param name="nipToCompare">NIP to compare (can be 'PL' + 10 digits, or 10 digits).</param>
        /// <returns>True if numeric parts are identical.</returns>
        public static bool IsCorrectNip(string nip, string nipToCompare)
        {
            // 1. Normalize both sides to the pure 10-digit format using the helper 
            string normalizedNip = NormalizePolishNip(nip);
            // Both sides must normalize to 10 digits; if either is null or malformed, the result
            // is false even when both inputs are identical strings.
            string normalizedNipToCompare = NormalizePolishNip(nipToCompare);

            // 2. Handle cases where normalization failed (e.g. whole string was things like "ABC")
            if (string.IsNullOrEmpty(normalizedNip) || string.IsNullOrEmpty(normalizedNipToCompare))
            {
                return false;
            }

            // 3. Compare the clean numeric parts
            return normalizedNip.Equals(normalizedNipToCompare);
        }

        /// <summary>
        /// The stream wraps the given array without copying it, so later changes to the array show
        /// through the stream.
        /// </summary>
        public static MemoryStream GetMemoryStreamFromFileContent(byte[] fileContent)
        {
            return new MemoryStream(fileContent);
        }
    }
}
