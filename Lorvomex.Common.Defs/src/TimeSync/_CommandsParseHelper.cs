using System;
using System.Collections.Generic;

namespace Lorvomex.Common.Defs.TimeSync
{
    /// <summary>
    /// Klasa reprezentująca parser do ciągów loginu SCTP (czasu serwera)
    /// </summary>
    internal static class _CommandsParseHelper
    {
        /// <summary>
        /// Zwraca wyrażenie z komendy TimeReq { ... }
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        internal static string _GetExpressionFromString(string s)
        {
            // Takes the text between the first and the last apostrophe, so TimeReq 'a=1;b=2' gives
            // a=1;b=2. A single apostrophe or a null string ends in the catch and gives an empty
            // string.
            try
            {
                int ixStart;
                int ixEnd;
                ixStart = s.IndexOf('\'');
                ixEnd = s.LastIndexOf('\'');

                if (ixStart < 0 || ixEnd < 0)
                    return string.Empty;

                return s.Substring(ixStart + 1, (ixEnd - ixStart) - 1);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Pobiera z wyrażenia wartości pomiędzy znakami '...' i rozbija wg
        /// schematu: klucz=wartość
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        internal static Dictionary<string, string> _GetValuesFromString(string s)
        {
            s = _GetExpressionFromString(s);

            // Empty segments from ";;" or a trailing ";" are dropped.
            string[] parts = s.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            Dictionary<string, string> res = new Dictionary<string, string>();

            foreach (string item in parts)
            {
                // Segments without exactly one key and one value, such as a=b=c or a=, are
                // skipped. A repeated key makes Add throw.
                string[] eqParts = item.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);

                if (eqParts.Length == 2)
                    res.Add(eqParts[0].Trim(), eqParts[1].Trim());
            }

            return res;
        }
    }
}
