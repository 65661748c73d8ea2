/*
 * Returns a bold font weight for a grid cell when any bold decoration of its column applies to the
 * row, and null otherwise. It walks a chain of values: the element from the first bound value, its
 * cell data, the column view model, the enclosing GridUIItem and an attached GridDataRow. Each
 * link must resolve before any decoration is checked.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using DevExpress.Xpf.Editors.ExpressionEditor.Native;
using DevExpress.Xpf.Grid;
using PrilaDex.Common.Controls.Helpers;
using PrilaDex.Common.Interfaces.Enums;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Converters
{
    public class GridDropDownFontWeightConverter : IMultiValueConverter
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
            // Detached rows are rejected together with missing ones, so decoration delegates are
            // invoked only with attached GridDataRow instances.
            if ((cell.GridRow() is GridDataRow row) is false || (row.RowState != System.Data.DataRowState.Detached) is false) return null;

            // A decoration without a delegate applies unconditionally. Otherwise its delegate is
            // called through DynamicInvoke with the row and must return a bool, and Exists stops
            // at the first match.
            var fontStyle = GridHelpers.GetGridDecorations(gridColumn, gridUiItem)
                .Where(x => x.DecorationKind == GridCellDecorationKind.Bold)
                .ToList()
                .Exists(x => x.Delegate == null || (bool)x.Delegate.DynamicInvoke(row));

            // GridStyleHelper.GetFontWeight supplies the bold value, and null leaves the weight to
            // other sources.
            return fontStyle == true ? GridStyleHelper.GetFontWeight(GridCellDecorationKind.Bold) : null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
