/*
 * Resolves an icon resource for a grid cell. The cell comes from values[0]'s DataContext, and the
 * grid supplies an image provider id and an item value for the column's field. An
 * ImageResourceNameProvider maps these to a resource name, which is then looked up from the
 * container. Any missing piece returns null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using DevExpress.Xpf.Grid;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Providers;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Converters
{
    public class GridColumnIconConverter : IMultiValueConverter
    {
        /// <summary>
        /// Fetched lazily from the container and kept once non-null, then reused for every later
        /// call on this converter instance, even from other containers.
        /// </summary>
        private ImageResourceNameProvider imageResourceNameProvider;

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var container = values[0] as FrameworkElement;
            var cell = container?.DataContext as EditGridCellData;
            if (cell == null)
                return null;

            var grid = GridControlHelpers.FindGrid(container);
            if (grid == null)
                return null;
            
            grid.GetValuesForImage(cell.GridRow(), cell.Column.FieldName, out string imageProviderId, out string bindingPath, out string itemValue);

            // Without a binding path, the grid's item value is replaced by the bound values[1], so
            // the icon follows the cell's own value.
            if (string.IsNullOrEmpty(bindingPath))
                itemValue = values[1]?.ToString();

            if (string.IsNullOrEmpty(imageProviderId) || string.IsNullOrEmpty(itemValue))
                return null;

            if (imageResourceNameProvider == null)
                imageResourceNameProvider = container?.GetImageProvider();

            var resourceName = imageResourceNameProvider?.GetImageResourceNameForValue(imageProviderId, itemValue);

            if (!string.IsNullOrEmpty(resourceName))
            {
                var resource = container.TryFindResource(resourceName);
                return resource;
            }

            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
