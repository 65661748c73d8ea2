/*
 * One-way WPF converter that returns the runtime type of the bound value, so each item's edit
 * value type follows its actual data.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Converters
{
    // Used for calculating the EditValueType per item
    public class DropEditValueTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value falls back to string.
            return value?.GetType() ?? typeof(string);
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
