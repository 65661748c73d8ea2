/*
 * Looks up per-row button items for a grid cell. It scans the bound values for the first cell data
 * whose row and column resolve and whose row is not detached. It then asks GridDataRowHelper for
 * the items of that column and row.
 */
using System;
using System.Windows;
using System.Windows.Data;
using DevExpress.Xpf.Grid;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Converters
{
    public class GridCellButtonItemsConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Values are checked in order, and a cell with a null row, a null column or a detached
            // row is skipped, so a later value can still succeed.
            foreach (var value in values)
            {
                if (value is EditGridCellData editCell)
                {
                    var gridRow = editCell.GridRow();
                    var gridColumn = editCell.GridColumn(); 
                    if (gridRow != null && gridColumn != null && (gridRow.RowState != System.Data.DataRowState.Detached))
                    {
                        return GridDataRowHelper.GetRowItemButtonItems(gridColumn, gridRow);
                    }
                }
            }
            // Null when no value qualifies, including an empty values array.
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
