/*
 * Returns an italic font value for an item shown in a grid column's drop-down list. Unlike the
 * cell converters, it tests the second bound value, which is the drop-down item itself. Its
 * decorations come from GetDropDownGridDecorations, which also receives that item. The element,
 * cell data, column view model and enclosing GridUIItem must still resolve from the first value.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using DevExpress.Xpf.Grid;
using PrilaDex.Common.Controls.Helpers;
using PrilaDex.Common.Interfaces.Enums;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Converters
{
    public class GridDropDownRowsFontStyleConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            // check binding error
            if ((values[0] as FrameworkElement) is not FrameworkElement dependencyObject)
            {
                return null;
            }

            var cell = dependencyObject.DataContext as EditGridCellData;
            if ((cell?.Row) is null) return null;
            if ((cell.Column?.DataContext is GridUIItem.Column gridColumn) is false) return null;
            if ((GridControlHelpers.FindGrid(dependencyObject) is GridUIItem gridUiItem) is false) return null;
            // Any non-null second value is accepted as the row, with no GridDataRow type check or
            // detached-state check.
            if ((values[1] is object row) is false) return null;

            // Each delegate is called with the drop-down item rather than a grid row, so its
            // parameter must accept that item's type for DynamicInvoke to succeed.
            var fontStyle = GridHelpers.GetDropDownGridDecorations(gridColumn, gridUiItem, row)
                .Where(x => x.DecorationKind == GridCellDecorationKind.Italic)
                .ToList()
                .Exists(x => x.Delegate == null || (bool)x.Delegate.DynamicInvoke(row));

            // Null when no italic decoration matches the item.
            return fontStyle == true ? GridStyleHelper.GetFontWeight(GridCellDecorationKind.Italic) : null;

        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
