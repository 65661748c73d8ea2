/*
 * Normalises NIP strings by removing hyphens and, when the value is longer than 10 characters,
 * also letters and spaces. It then compares two NIPs after that normalisation.
 */
using System.Linq;
using System.Text.RegularExpressions;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Tools
{
    public static class Helpers
    {
        public static string StripNIP(string nip)
        {
            if (nip == null)
            {
                return nip;
            }

            if (nip.Contains('-'))
            {
                nip = nip.Replace("-", "");
            }

            // Letters and spaces go only when the hyphen-free value has more than 10 characters:
            // "PL 1234567890" (13) becomes "1234567890", while "12 345" keeps its space.
            if (nip.Length > 10)
            {
                nip = Regex.Replace(nip, @"[A-Za-z ]", "");
            }

            return nip;
        }

        public static bool IsCorrectNip(string nip, string nipToCompare)
        {
            nip = StripNIP(nip);
            nipToCompare = StripNIP(nipToCompare);

            // Two null or empty values never count as a match, even though string.Equals would
            // call them equal.
            var nipProvided = !string.IsNullOrEmpty(nip) && !string.IsNullOrEmpty(nipToCompare);
            var nipMatched = string.Equals(nip, nipToCompare);

            return nipProvided && nipMatched;
        }
    }
}
