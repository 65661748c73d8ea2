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
    public class ImageResourceConverter : IMultiValueConverter
    {
        /// <summary>
        /// The provider is cached on first successful lookup and reused for later cells bound
        /// through this converter instance.
        /// </summary>
        private ImageResourceNameProvider imageResourceNameProvider;

        /// <summary>
        /// Sets the Image Resource in the Grid based on the Value and the Image Provider
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var container = values[0] as FrameworkElement;

            var value = values[1]?.ToString();
            var binding = values[2]?.ToString();
            // Expected values: container element, provider value, property name on the row item,
            // and the row item itself.
            var currentItem = values[3];
            

            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(binding) || currentItem == null)
                return null;

            // The property is looked up by name through reflection; an unknown name gives no
            // image.
            var itemProp = currentItem.GetType().GetProperty(binding);
            if (itemProp == null)
                return null;

            if (imageResourceNameProvider == null)
                imageResourceNameProvider = container?.GetImageProvider();

            var itemPropValue = itemProp.GetValue(currentItem)?.ToString();

            var resourceName = imageResourceNameProvider?.GetImageResourceNameForValue(value, itemPropValue);
            if (string.IsNullOrEmpty(resourceName)) return null;
            // FindResource throws when the named resource is missing.
            var resource = container?.FindResource(resourceName);
            return resource;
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
