/*
 * Supplies the button items for a grid cell's editor from a multi-binding. The first bound value
 * is an element whose DataContext is the cell data, and the second is a fallback. Items the row's
 * table holds for the cell's column field name win over the fallback.
 */
using System;
using System.Windows;
using System.Windows.Data;
using DevExpress.Xpf.Grid;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Converters
{
    public class ButtonItemsConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var cell = (values[0] as FrameworkElement)?.DataContext as EditGridCellData;
            if (cell is null) return null;

            var grid = cell.GridRow();
            if (grid is null) return null;

            object buttonItems = grid.Table?.GetButtonItems(cell.Column.FieldName);
            if (buttonItems is not null) return buttonItems;

            // An unresolved fallback binding arrives as DependencyProperty.UnsetValue and is
            // turned into null rather than passed on.
            if (values[1] != DependencyProperty.UnsetValue) return values[1];

            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
