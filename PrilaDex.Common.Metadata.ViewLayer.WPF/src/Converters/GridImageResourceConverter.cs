using System;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Providers;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Converters
{
    /// <summary>
    /// Sets the Image Resource in the Grid based on the Value and the Image Provider
    /// </summary>
    public class GridImageResourceConverter : IMultiValueConverter
    {
        /// <summary>
        /// Cached after the first lookup, as in ImageResourceConverter.
        /// </summary>
        private ImageResourceNameProvider imageResourceNameProvider;

        /// <summary>
        /// Sets the Image Resource in the Grid based on the Value and the Image Provider
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var container = values[0] as FrameworkElement;

            // values[4] is the row item; values[1] to values[3] feed GridDropDownConverter.
            var currentItem = values[4];
            if (currentItem == null)
                return null;

            var converter = new GridDropDownConverter();
            // The drop-down converter must return at least two strings, the value first and the id
            // path second; anything shorter leaves both empty and no image is shown.
            var derefValue = (string[])converter.Convert(new object[] { values[1], new[] { (string)values[2], (string)values[3] } }, targetType, parameter, culture);
            var value = string.Empty;
            var idPath = string.Empty;
            if (derefValue != null && derefValue.Length > 1)
            {
                value = derefValue[0];
                idPath = derefValue[1];
            }

            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(idPath))
                return null;

            // idPath names a property on the row item, read through reflection.
            var itemProp = currentItem.GetType().GetProperty(idPath);
            if (itemProp == null)
                return null;

            if (imageResourceNameProvider == null)
                imageResourceNameProvider = container?.GetImageProvider();

            var itemPropValue = itemProp.GetValue(currentItem)?.ToString();

            var resourceName = imageResourceNameProvider?.GetImageResourceNameForValue(value, itemPropValue);

            if (!string.IsNullOrEmpty(resourceName))
            {
                // FindResource throws when the named resource is missing.
                var resource = container?.FindResource(resourceName);
                return resource;
            }

            return null;
        }

        /// <summary>
        /// Sets the Image Resource in the Grid based on the Value and the Image Provider
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
