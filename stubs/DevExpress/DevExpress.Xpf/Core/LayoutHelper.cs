// Stand-in for DevExpress.Xpf.Core.Native.LayoutHelper (DevExpress WPF core): replaces the DevExpress helper that finds
// an element by name below a root element (visual tree first, then logical tree).
using System.Windows;
using System.Windows.Media;

namespace DevExpress.Xpf.Core.Native
{
    public static class LayoutHelper
    {
        public static FrameworkElement FindElementByName(FrameworkElement root, string name)
        {
            if (root == null) return null;
            if (root.Name == name) return root;
            int count = VisualTreeHelper.GetChildrenCount(root);
            for (int i = 0; i < count; i++)
            {
                FrameworkElement found = FindElementByName(VisualTreeHelper.GetChild(root, i) as FrameworkElement, name);
                if (found != null) return found;
            }
            foreach (object child in LogicalTreeHelper.GetChildren(root))
            {
                FrameworkElement found = FindElementByName(child as FrameworkElement, name);
                if (found != null) return found;
            }
            return null;
        }
    }
}
