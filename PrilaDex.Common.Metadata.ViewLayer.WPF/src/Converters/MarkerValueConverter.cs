/*
 * Reads a property of the bound item by name through reflection and passes its string form to
 * MarkerHelper.GetVisibleValue. The property name comes from the converter parameter when that is
 * a non-empty string, otherwise from values[1]; values[2] is the item. A missing name, item or
 * property yields null.
 */
using System;
using System.Windows;
using System.Windows.Data;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using PrilaDex.Common.Tools;


namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Converters
{
    public class MarkerValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string bindingPath = string.Empty;
            string bindingPathParameter = parameter as string;
            if(bindingPathParameter != null && !string.IsNullOrEmpty(bindingPathParameter))
            {
                bindingPath = bindingPathParameter;
            }
            else
            {
                bindingPath = values[1]?.ToString();
            }

            if (string.IsNullOrEmpty(bindingPath))
                return null;

            var currentItem = values[2];

            if (currentItem == null)
                return null;

            // The lookup uses the item's runtime type and the name as given, so the name must
            // match a public property exactly, including case.
            var currentItemValuePropertyInfo = currentItem.GetType().GetProperty(bindingPath);
            if (currentItemValuePropertyInfo == null)
                return null;

            var currentItemValue = currentItemValuePropertyInfo.GetValue(currentItem)?.ToString();

            // A null property value reaches GetVisibleValue as null.
            return MarkerHelper.GetVisibleValue(currentItemValue);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
