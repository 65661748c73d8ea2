// Stand-in for DevExpress.Xpf.Core.DXTabControl (DevExpress WPF core): replaces the DevExpress tab control with a WPF
// TabControl that asks SelectionChanging (which may cancel) before the selected tab changes and then raises
// SelectionChanged with the old and new selected items.
using System.Windows.Controls;

namespace DevExpress.Xpf.Core
{
    /// <summary>
    /// A WPF TabControl that raises SelectionChanging with the first removed and first added items
    /// on each selection change. If a handler cancels, it sets SelectedItem back to the old item
    /// and skips SelectionChanged; the reverting flag stops that reset from raising either event
    /// again.
    /// </summary>
    public delegate void TabControlSelectionChangingEventHandler(object sender, TabControlSelectionChangingEventArgs e);

    public delegate void TabControlSelectionChangedEventHandler(object sender, TabControlSelectionChangedEventArgs e);

    public class TabControlSelectionChangingEventArgs : System.ComponentModel.CancelEventArgs
    {
        public TabControlSelectionChangingEventArgs(object oldSelectedItem, object newSelectedItem)
        {
            OldSelectedItem = oldSelectedItem;
            NewSelectedItem = newSelectedItem;
        }

        public object OldSelectedItem { get; private set; }
        public object NewSelectedItem { get; private set; }
    }

    public class TabControlSelectionChangedEventArgs : System.EventArgs
    {
        public TabControlSelectionChangedEventArgs(object oldSelectedItem, object newSelectedItem)
        {
            OldSelectedItem = oldSelectedItem;
            NewSelectedItem = newSelectedItem;
        }

        public object OldSelectedItem { get; private set; }
        public object NewSelectedItem { get; private set; }
    }

    public class DXTabControl : TabControl
    {
        private bool reverting;

        public event TabControlSelectionChangingEventHandler SelectionChanging;

        public new event TabControlSelectionChangedEventHandler SelectionChanged;

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            if (reverting) return;
            object oldItem = e.RemovedItems.Count > 0 ? e.RemovedItems[0] : null;
            object newItem = e.AddedItems.Count > 0 ? e.AddedItems[0] : null;
            var changing = new TabControlSelectionChangingEventArgs(oldItem, newItem);
            SelectionChanging?.Invoke(this, changing);
            if (changing.Cancel)
            {
                reverting = true;
                try { SelectedItem = oldItem; }
                finally { reverting = false; }
                return;
            }
            base.OnSelectionChanged(e);
            SelectionChanged?.Invoke(this, new TabControlSelectionChangedEventArgs(oldItem, newItem));
        }
    }
}
