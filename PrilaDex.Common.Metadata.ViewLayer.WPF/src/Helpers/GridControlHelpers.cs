using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;
using System.Windows;
using System.Windows.Media;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers
{
	public class GridControlHelpers
    {

        /// <summary>
        /// Searching and Returns Grid xml element of UI element with type DependencyObject.
        /// </summary>
        /// <param name="control"></param>
        /// <returns>GridUIItem: Grid xml element of UI element with type DependencyObject or null if control is not a grid</returns>
        public static GridUIItem FindGrid(DependencyObject control)
        {
            GridUIItem grid = null;
            while (control != null)
            {
                grid = (control as FrameworkElement)?.DataContext as GridUIItem;
                if (grid != null)
                    break;

                control = VisualTreeHelper.GetParent(control);
            }

            return grid;
        }

		/// <summary>
		/// Searching and Returns Grid xml element of UI element with type UIItem.
		/// </summary>
		/// <param name="item"></param>
		/// <returns>GridUIItem: Grid xml element of UI element with type UIItem or null if control is not a grid</returns>
		public static GridUIItem FindGrid(UIItem item)
        {
            while (item != null)
            {
                if (item is GridUIItem grid)
                    return grid;

                item = item.Parent;
            }

            return null;
        }
    }
}
