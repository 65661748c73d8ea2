using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Converters
{
    /// <summary>
    /// Converts an array of values into a Style derived from BaseStyle
    /// </summary>
    public class GridDerivedStyleConverter : IMultiValueConverter
    {
        /// <summary>
        /// Converts an array of values into a Style derived from BaseStyle
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
            // Any string value of the form "baseStyle:Name" names the base style; only the first
            // match counts, and text after a second colon is dropped.
            var baseStyleName = values
                .OfType<string>()
                .Where(str => str.StartsWith("baseStyle:"))
                .Select(str => str.Split(':')[1])
                .FirstOrDefault();

            // An unresolved resource name yields null, so the derived style then has no base.
            var baseStyle = string.IsNullOrWhiteSpace(baseStyleName) ? null : (values[0] as FrameworkElement)?.TryFindResource(baseStyleName);

            // When the cell context is incomplete, the base style itself is returned instead of
            // null.
            return GridStyleConverter.Convert(values, baseStyle as Style) ?? baseStyle;
        }

        /// <summary>
        /// Converts back a style into an array of values
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
