// Stand-in for DevExpress.Xpf.Grid.LookUp.LookUpEdit (DevExpress WPF grid): replaces the list editor whose popup is a
// grid with a LookUpEditBase whose popup (unless PopupContentTemplate is set) is a GridControl over the same items;
// the row chosen in that grid becomes the selected item when the popup is closed.
using System.Windows;
using System.Windows.Data;
using DevExpress.Xpf.Editors;

namespace DevExpress.Xpf.Grid.LookUp
{
    public class LookUpEdit : LookUpEditBase
    {
        private GridControl grid;

        /// <summary>Shows or hides the open popup (it stays open, e.g. hidden while its list is still being filled).</summary>
        public void SetIsPopupVisible(bool visible)
        {
            PopupElement.Visibility = visible ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>The grid of the popup (made on first use), showing ItemsSource.</summary>
        public GridControl GetGridControl()
        {
            if (grid == null)
            {
                grid = new GridControl { View = new TableView() };
                grid.SetBinding(DataControlBase.ItemsSourceProperty, new Binding("ItemsSource") { Source = this });
            }
            return grid;
        }

        /// <summary>The main element of the popup: the grid (or the templated content when PopupContentTemplate is set).</summary>
        public FrameworkElement PopupElement
        {
            get { return PopupContentTemplate == null ? GetGridControl() : PopupRoot; }
        }

        protected override FrameworkElement CreatePopupContent()
        {
            if (PopupContentTemplate != null) return base.CreatePopupContent();
            return GetGridControl();
        }

        protected override void OnPopupOpened()
        {
            base.OnPopupOpened();
            if (grid != null) grid.CurrentItem = SelectedItem;
        }

        protected override void AcceptPopupValue()
        {
            if (grid != null && PopupContentTemplate == null && grid.CurrentItem != null) SelectedItem = grid.CurrentItem;
        }
    }
}
