using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer
{
    /// <summary>
    /// The values checked in a multi-choice list kept as one text: the values separated by
    /// semicolons ("1;4;7").
    /// </summary>
    public static class ListSerializationHelper
    {
        private const char Separator = ';';

        /// <summary>
        /// The values of a text; integers when the list's values are integers. An empty text gives an
        /// empty list.
        /// </summary>
        public static List<object> ToList(string values, bool isInteger)
        {
            if (string.IsNullOrEmpty(values))
                return new List<object>();

            return values.Split(Separator)
                .Where(x => x.Length > 0)
                .Select(x => isInteger ? (object)int.Parse(x, CultureInfo.InvariantCulture) : x)
                .ToList();
        }

        public static string ToString(IEnumerable<object> values)
        {
            if (values == null)
                return null;

            return string.Join(Separator.ToString(), values.Where(x => x != null).Select(x => System.Convert.ToString(x, CultureInfo.InvariantCulture)));
        }
    }
}
