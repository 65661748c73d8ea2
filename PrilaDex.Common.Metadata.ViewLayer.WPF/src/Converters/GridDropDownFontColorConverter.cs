/*
 * Picks a colour for a grid cell from its column's background decorations. From the element in the
 * first bound value it resolves the cell data, the column view model and the enclosing GridUIItem
 * found by GridControlHelpers.FindGrid. It also requires an attached GridDataRow. The first
 * background decoration that has no delegate, or whose delegate returns true for the row, supplies
 * the colour.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using DevExpress.Xpf.Grid;
using PrilaDex.Common.Controls.Helpers;
using PrilaDex.Common.Interfaces.Enums;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Converters
{
    public class GridDropDownFontColorConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // check binding error
            if ((values[0] as FrameworkElement) is not FrameworkElement dependencyObject)
            {
                // Returning UnsetValue instead of null makes the binding use its FallbackValue or
                // the property's default.
                return DependencyProperty.UnsetValue;
            }

            var cell = dependencyObject.DataContext as EditGridCellData;
            if ((cell?.Row) is null) return DependencyProperty.UnsetValue;
            if ((cell.Column?.DataContext is PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel.GridUIItem.Column gridColumn) is false) return DependencyProperty.UnsetValue;
            if ((GridControlHelpers.FindGrid(dependencyObject) is PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel.GridUIItem gridUiItem) is false) return DependencyProperty.UnsetValue;
            // A missing row and a detached row both stop here, so decoration delegates run only
            // against attached rows.
            if ((cell.GridRow() is PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel.GridDataRow row) is false || (row.RowState != System.Data.DataRowState.Detached) is false) return DependencyProperty.UnsetValue;

            // Decorations are tried in the order GetGridDecorations returns them. Each delegate is
            // called through DynamicInvoke and its result is cast to bool. A null Color on the
            // chosen decoration also ends in UnsetValue.
            return GridHelpers.GetGridDecorations(gridColumn, gridUiItem)
                .Where(x => x.DecorationKind == GridCellDecorationKind.Background)
                .ToList()
                .FirstOrDefault(x => x.Delegate == null || (bool)x.Delegate.DynamicInvoke(row))?
                .Color ?? DependencyProperty.UnsetValue;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
