/*
 * Reads properties of a grid column's drop-down definition by name through reflection. The first
 * bound value is an element with the cell data as DataContext. The second is either one property
 * name or an array of names.
 */
using System;
using System.Windows;
using System.Windows.Data;
using DevExpress.Xpf.Grid;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Converters
{
    public class GridDropDownConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var cell = (values[0] as FrameworkElement)?.DataContext as EditGridCellData;
            if (cell is null) return null;

            var drop = cell.GridColumnDrop();
            if (drop is null) return null;

            // An array of names yields a string array of the same length, with each property value
            // cast to string.
            if ((values[1] as string[]) is string[] propertyNames)
            {
                var value = new string[propertyNames.Length];
                for (int i = 0; i < propertyNames.Length; i++)
                {
                    value[i] = ((string)drop.GetType().GetProperty(propertyNames[i]).GetValue(drop));
                }
                return value;
            };

            // A single name returns the property value uncast. GetProperty returns null for a name
            // the drop-down type lacks, and GetValue then throws.
            return drop.GetType().GetProperty((string)values[1]).GetValue(drop);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
