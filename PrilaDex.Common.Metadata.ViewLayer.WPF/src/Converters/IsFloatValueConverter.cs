/*
 * Reports, via the IsFloating extension, whether a Type, or the runtime type of an
 * EditGridCellData's value, is floating; one-way only.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using PrilaDex.Common.Metadata.API.Extensions;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Converters
{
    public class IsFloatValueConverter : IValueConverter
    {
         public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
         {
            var type = value as Type;
            if (type == null)
            {
                var gridcelldata = value as EditGridCellData;
                if (gridcelldata != null)
                {
                    type = gridcelldata.Value?.GetType();
                }
            }

            // Returns a nullable bool: null when value is neither a Type nor a cell, or when the
            // cell's value is null.
            return type?.IsFloating();
         }

         public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
         {
             throw new NotImplementedException();
         }
    }
}
