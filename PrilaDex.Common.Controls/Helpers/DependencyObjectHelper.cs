using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace PrilaDex.Common.Controls.Helpers
{
    public static class DependencyObjectHelper
    {
        /// <summary>
        /// Drops the data bindings of a closed view and of everything in it: they hold its view
        /// model (and its data) alive.
        /// </summary>
        public static void ClearBindings(DependencyObject view)
        {
            if (view == null)
                return;

            BindingOperations.ClearAllBindings(view);
            foreach (var child in VisualTreeHelpers.GetDescendants<DependencyObject>(view, false).ToList())
                BindingOperations.ClearAllBindings(child);
        }
    }
}
