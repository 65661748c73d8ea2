using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace PrilaDex.Common.Controls.Helpers
{
    /// <summary>
    /// Walks the element trees of a view: up to an ancestor of a type, down to the descendants of a
    /// type.
    /// </summary>
    public static class VisualTreeHelpers
    {
        /// <summary>
        /// The nearest ancestor of type T of an element (the element itself when it is one); null
        /// when there is none. Steps up the visual tree, and the logical tree where an element has
        /// no visual parent (content elements, popups).
        /// </summary>
        public static T FindAncestor<T>(this DependencyObject current) where T : DependencyObject
        {
            while (current != null)
            {
                if (current is T found)
                    return found;

                DependencyObject parent = current is Visual || current is System.Windows.Media.Media3D.Visual3D
                    ? VisualTreeHelper.GetParent(current)
                    : null;
                current = parent ?? LogicalTreeHelper.GetParent(current);
            }

            return null;
        }

        /// <summary>
        /// The visual children of type T of an element, at any depth.
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(this DependencyObject root) where T : DependencyObject
        {
            return GetDescendants<T>(root, true);
        }

        /// <summary>
        /// All descendants of type T of an element (not the element itself), at any depth. With
        /// visualTreeOnly false the logical children are walked too, so the content of tabs and
        /// expanders not shown yet (not in the visual tree) is found as well; each element once.
        /// </summary>
        public static IEnumerable<T> GetDescendants<T>(DependencyObject root, bool visualTreeOnly) where T : DependencyObject
        {
            var result = new List<T>();
            if (root == null)
                return result;

            var visited = new HashSet<DependencyObject> { root };
            var pending = new Stack<DependencyObject>();
            pending.Push(root);
            while (pending.Count > 0)
            {
                var current = pending.Pop();
                foreach (var child in GetChildren(current, visualTreeOnly))
                {
                    if (!visited.Add(child))
                        continue;
                    if (child is T found)
                        result.Add(found);
                    pending.Push(child);
                }
            }

            return result;
        }

        private static IEnumerable<DependencyObject> GetChildren(DependencyObject parent, bool visualTreeOnly)
        {
            if (parent is Visual || parent is System.Windows.Media.Media3D.Visual3D)
            {
                int count = VisualTreeHelper.GetChildrenCount(parent);
                for (int i = 0; i < count; i++)
                    yield return VisualTreeHelper.GetChild(parent, i);
            }

            if (!visualTreeOnly)
            {
                foreach (var child in LogicalTreeHelper.GetChildren(parent).OfType<DependencyObject>())
                    yield return child;
            }
        }
    }
}
