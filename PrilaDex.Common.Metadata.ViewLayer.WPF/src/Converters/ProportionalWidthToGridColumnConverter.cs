/*
 * Turns a width setting into a two-column width string. Empty or unparsable input gives star width
 * for column 0 and Auto for column 1. A value without '*' becomes column 0's fixed width, and a
 * star value splits 100 star units between the columns.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Converters
{
    public class ProportionalWidthToGridColumnConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var stringValue = value.ToString();

            if (string.IsNullOrEmpty(stringValue))
            {
                return "0:*,1:Auto";
            }

            if (!stringValue.Contains('*'))
            {
                // consider it's a fixed width
                return $"0:{stringValue},1:Auto";
            }

            stringValue = stringValue.Replace("*", "");

            if (!double.TryParse(stringValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var doubleValue))
            {
                return "0:*,1:Auto";
            }

            // For example, "0.3*" parses to 0.3 and gives "0:30*,1:70*"; the cast truncates, so
            // 0.333 gives 33 and 67.
            var column1Width = (int)(100.0 * doubleValue);
            return $"0:{column1Width}*,1:{100 - column1Width}*";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
