using System.Linq;
using System.Windows;
using System.Windows.Input;
using PrilaDex.App.Interfaces;

namespace PrilaDex.Common.Controls.Helpers
{
    /// <summary>
    /// Releases what a closed view still holds, so the view and its view model can be collected.
    /// </summary>
    public static class CleanupHelper
    {
        /// <summary>
        /// Drops the key and mouse bindings of a view: their commands point at its view model.
        /// </summary>
        public static void ClearInputBindings(this InputBindingCollection inputBindings)
        {
            if (inputBindings == null)
                return;
            foreach (InputBinding binding in inputBindings)
                binding.Command = null;
            inputBindings.Clear();
        }

        /// <summary>
        /// Tells the content inside a view whose frame is closing (its descendants that want to know,
        /// not the view itself) that the frame closes, so each releases what it holds.
        /// </summary>
        public static void InvokeClosingFrameForChildren(DependencyObject view)
        {
            foreach (var child in VisualTreeHelpers.GetDescendants<DependencyObject>(view, false).OfType<IClosingFrame>())
                child.ClosingFrame();
        }
    }
}
