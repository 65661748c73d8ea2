/*
 * Supplies the filter items for a grid cell's editor from a multi-binding. Its first value is an
 * element with the cell data as DataContext, and its second is a fallback list. Items the row's
 * table holds for the column's field name are used first.
 */
using System;
using System.Windows;
using System.Windows.Data;
using DevExpress.Xpf.Editors.ExpressionEditor.Native;
using DevExpress.Xpf.Grid;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Converters
{
    public class FilterItemsConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var cell = (values[0] as FrameworkElement)?.DataContext as EditGridCellData;
            // A first value that is not a FrameworkElement, or a DataContext of another type, ends
            // here with null.
            if (cell is null) return null;

            var grid = cell.GridRow();
            if (grid is null) return null;

            object filterItems = grid.Table?.GetFilterItems(cell.Column.FieldName);
            if (filterItems is not null) return filterItems;

            // DependencyProperty.UnsetValue marks a fallback binding that did not resolve and is
            // returned as null.
            if (values[1] != DependencyProperty.UnsetValue) return values[1];

            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
