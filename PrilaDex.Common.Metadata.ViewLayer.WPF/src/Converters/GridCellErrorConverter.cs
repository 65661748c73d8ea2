/*
 * Maps a grid cell's validation status to a brush. The status comes from the cell's row for the
 * column field name: Warning gives orange, Error gives red, and anything else gives transparent.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using DevExpress.Xpf.Grid;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Converters
{
    public class GridCellErrorConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Transparent is the default, so a first value that is not cell data, or a cell with
            // no resolvable row, shows no colour.
            SolidColorBrush returnValue = Brushes.Transparent;
            if (values[0] is EditGridCellData editCell)
            {
                var gridRow = editCell.GridRow();
                if (gridRow != null)
                {
                    // Only Warning and Error change the brush, and every other severity falls to
                    // the transparent branch.
                    MessageSeverity error = gridRow.GetCellValidationStatus(editCell.Column.FieldName);

                    if (error == MessageSeverity.Warning)
                    {
                        returnValue = Brushes.Orange;
                    }
                    else if (error == MessageSeverity.Error)
                    {
                        returnValue = Brushes.Red;
                    }
                    else
                    {
                        returnValue = Brushes.Transparent;
                    }
                }
            }
            return returnValue;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
