/*
 * Decides whether a grid cell is read-only from any mix of bound booleans and cell data. When the
 * converter parameter is "IsEnabled", it decides whether the cell is enabled instead.
 */
using System;
using System.Windows.Data;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using DevExpress.Xpf.Grid;
using System.Windows;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Converters
{
    public class GridCellToReadOnlyConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Holds the answer for a locked cell: true for read-only, and false when the parameter
            // is "IsEnabled". For example, with "IsEnabled" a locked cell yields false and an
            // unlocked one yields true.
            bool returnValue = parameter?.ToString() != "IsEnabled";
            // The first true boolean, or the first cell whose row and column resolve and which
            // GridDataRowHelper reports as read-only, locks the cell. False booleans and values of
            // other types are ignored.
            foreach (var value in values)
            {
                if (value is bool boolValue && boolValue)
                {
                    return returnValue;
                }
                else if (value is EditGridCellData editCell)
                {
                    var gridRow = editCell.GridRow();
                    var gridColumn = editCell.GridColumn();
                    if (gridRow != null && gridColumn != null && GridDataRowHelper.IsReadOnly(gridColumn, gridRow))
                    {
                        return returnValue;
                    }
                }
            }
            // When no lock is found, including for an empty values array, the opposite answer is
            // returned.
            return !returnValue;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
