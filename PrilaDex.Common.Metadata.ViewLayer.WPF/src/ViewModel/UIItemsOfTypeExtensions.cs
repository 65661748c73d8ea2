using System.Collections.Generic;
using System.Linq;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public static class UIItemsOfTypeExtensions
    {
        /// <summary>
        /// The items of type T among the items and their children at any depth (their command
        /// containers: toolbars, button bars, menus; the items of complex items, the sub-items of the
        /// others: buttons, filter fields), parents before children,
        /// each once. With includeModels also the row templates of grids (the models their rows'
        /// items are made from); with includeDisposed also items already disposed.
        /// </summary>
        public static List<T> GetAllUIItemsOfType<T>(this IEnumerable<UIItem> items, bool includeModels = false, bool includeDisposed = false)
        {
            var result = new List<T>();
            var visited = new HashSet<UIItem>();
            Collect(items, result, visited, includeModels, includeDisposed);
            return result;
        }

        private static void Collect<T>(IEnumerable<UIItem> items, List<T> result, HashSet<UIItem> visited, bool includeModels, bool includeDisposed)
        {
            if (items == null)
                return;

            foreach (var item in items.ToList())
            {
                if (item == null || !visited.Add(item))
                    continue;
                if (!includeDisposed && item.IsItemDisposed)
                    continue;

                if (item is T typed)
                    result.Add(typed);

                if (item.CommandContainers != null)
                    Collect(item.CommandContainers, result, visited, includeModels, includeDisposed);

                if (item is GridUIItem grid && includeModels)
                    Collect(grid.RowTemplateItems, result, visited, includeModels, includeDisposed);

                if (item is ComplexUIItem complex)
                    Collect(complex.AllItems, result, visited, includeModels, includeDisposed);
                else if (item is IUIItemWithSubItems withSubItems)
                    Collect(withSubItems.SubItems, result, visited, includeModels, includeDisposed);
            }
        }
    }
}
