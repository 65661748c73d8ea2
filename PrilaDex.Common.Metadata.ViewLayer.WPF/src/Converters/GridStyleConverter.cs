using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using DevExpress.Xpf.Grid;
using PrilaDex.Common.Controls.Helpers;
using PrilaDex.App.Interfaces.DynamicDataAccess;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;
using PrilaDex.Common.Interfaces.Enums;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Converters
{
    /// <summary>
    /// Converts an array of values into a Style
    /// </summary>
    public class GridStyleConverter : IMultiValueConverter
    {
        /// <summary>
        /// Converts an array of values into a Style
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The binding's target type, parameter and culture are ignored; the style is built
            // with no base style.
            return Convert(values, null);
        }

        /// <summary>
        /// Converts an array of values into a Style
        /// </summary>
        public static object Convert(object[] values, Style basedOn = null)
        {
            var dataContext = values[0] as FrameworkElement;
            var cell = dataContext?.DataContext as EditGridCellData;
            // A null result leaves the element's own style in place, so every missing piece of
            // context ends the conversion early.
            if (cell?.Row == null) return null;

            var column = cell.Column?.DataContext as GridUIItem.Column;
            if (column == null) return null;

            var grid = GridControlHelpers.FindGrid(dataContext);
            if (grid == null) return null;

            var currentRow = cell.GridRow();
            // Detached rows are skipped because their decorations cannot be evaluated against
            // table data.
            if (currentRow == null || currentRow.RowState == System.Data.DataRowState.Detached) return null;

            // The style targets the runtime type of the bound element, which WPF requires to match
            // the element it is applied to.
            var style = new Style(values[0].GetType(), basedOn);

            foreach (var decoration in GridHelpers.GetGridDecorations(column, grid))
            {
                // A decoration without a condition always applies; otherwise its delegate must
                // return a bool for the row, or the cast throws.
                if (decoration.Delegate == null || (bool) decoration.Delegate.DynamicInvoke(currentRow))
                {
                    // Adding Background is causing columns with multi-format to not be rendered correctly
                    if (decoration.DecorationKind != GridCellDecorationKind.Background)
                    {
                      style.Setters.Add(GridStyleHelper.AssignStyleSetter(decoration.DecorationKind, decoration.Color));
                    }
                }
            }

            return style;
        }

        /// <summary>
        /// Converts back a style into an array of values
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
