/*
 * Chooses display templates for grid cells: multiline columns prefer the "MultilineDisplayColumn"
 * resource, and every other case defers to the priority checks in ColumnTemplateSelector.
 */
using static PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel.GridUIItem;
using System.Windows;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers
{
    public class ColumnDisplayTemplateSelector : ColumnTemplateSelector
    {
        /// <summary>
        /// Multiline columns use a display-only template when it exists, and otherwise use the base
        /// selection.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is DevExpress.Xpf.Grid.GridCellData)
            {
                var cellData = (DevExpress.Xpf.Grid.GridCellData)item;
                var elementUI = cellData.GridColumn();


                // Items that are not grid cell data, or have no column metadata, get null here
                // without reaching the base selector.
                if (elementUI != null)
                {
                    if (elementUI.IsMultiline)
                    {
                        var obj = ((FrameworkElement)container).TryFindResource("MultilineDisplayColumn");
                        if (obj is DataTemplate multilineTemplate)
                            return multilineTemplate;
                    }
                    // A multiline column without that resource falls through to the base checks,
                    // and ends as MultilineTextColumn only when no earlier check matches.
                    return base.SelectTemplate(item, container);
                }
            }
            return null;
        }
    }
}
