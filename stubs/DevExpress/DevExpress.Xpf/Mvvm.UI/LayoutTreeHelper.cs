// Stand-in for DevExpress.Mvvm.UI.LayoutTreeHelper (DevExpress MVVM UI): replaces the helper that walks the WPF visual
// tree up (parents) or down (all descendants).
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace DevExpress.Mvvm.UI
{
    public static class LayoutTreeHelper
    {
        /// <summary>The element's visual parents, nearest first, up to (not including) stopNode or the root.</summary>
        public static IEnumerable<DependencyObject> GetVisualParents(DependencyObject child, DependencyObject stopNode = null)
        {
            for (DependencyObject parent = GetParent(child); parent != null && parent != stopNode; parent = GetParent(parent))
                yield return parent;
        }

        /// <summary>All visual descendants of the element, depth first.</summary>
        public static IEnumerable<DependencyObject> GetVisualChildren(DependencyObject parent)
        {
            if (!(parent is Visual) && !(parent is System.Windows.Media.Media3D.Visual3D)) yield break;
            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                yield return child;
                foreach (DependencyObject descendant in GetVisualChildren(child))
                    yield return descendant;
            }
        }

        private static DependencyObject GetParent(DependencyObject element)
        {
            if (element is Visual || element is System.Windows.Media.Media3D.Visual3D)
                return VisualTreeHelper.GetParent(element);
            return (element as FrameworkContentElement)?.Parent;
        }
    }
}
