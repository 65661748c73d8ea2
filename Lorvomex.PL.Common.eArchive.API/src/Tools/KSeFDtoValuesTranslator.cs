/*
 * Turns a numeric bit-flag value into a comma-separated list of names by testing it against
 * name/value pairs whose values are numbers in string form. GetValueLong accepts long, int, or
 * anything whose ToString parses as a long. DecodeModulesBitFlagsToNames returns a fixed Polish
 * error word for null or empty input or an unparseable value.
 */
using System.Collections.Generic;
using System.Linq;


namespace Lorvomex.PL.Common.eArchive.API.Tools
{
    public static class KSeFDtoValuesTranslator
    {

        public static string DecodeModulesBitFlagsToNames(object bitValue, List<KeyValuePair<string, string>> enumValues)
        {
            if (bitValue == null || enumValues == null || !enumValues.Any())
            {
                return "błąd";
            }

            //dopuszczenie wartości typu int i long
            var valueToDecode = GetValueLong(bitValue);

            if (valueToDecode == null)
            {
                return "błąd";
            }

            // Zero yields an empty string before any entry is tested.
            if (valueToDecode == 0)
            {
                return string.Empty;
            }

            try
            {
                var decodedValues = new List<string>();
                foreach (var item in enumValues)
                {
                    long itemValue;
                    // Entries whose value text is not a long are skipped silently.
                    if (long.TryParse(item.Value, out itemValue) == false)
                    {
                        continue;
                    }

                    // An entry matches only if all its bits are set: value 5 matches entries 1, 4
                    // and 5 but not 2 or 6, and names keep list order.
                    if ((valueToDecode.Value & itemValue) == itemValue)
                    {
                        decodedValues.Add(item.Key);
                    }
                }

                return string.Join(", ", decodedValues);
            }
            catch
            {
                return "błąd";
            }
        }

        /// <summary>
        /// Calls ToString on anything not long or int, so a null argument throws;
        /// DecodeModulesBitFlagsToNames checks for null first.
        /// </summary>
        public static long? GetValueLong(object objValue)
        {
            long? valueLong = null;

            if (objValue is long)
            {
                var valueLongTmp = (long)objValue;
                valueLong = valueLongTmp;
            }
            else if (objValue is int)
            {
                var valueIntTmp = (int)objValue;
                valueLong = valueIntTmp;
            }
            else
            {
                long tmp;
                if (long.TryParse(objValue.ToString(), out tmp))
                {
                    valueLong = tmp;
                }
            }

            return valueLong;
        }
    }
}
