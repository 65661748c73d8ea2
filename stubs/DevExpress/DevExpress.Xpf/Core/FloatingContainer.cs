// Stand-in for DevExpress.Xpf.Core.FloatingContainer (DevExpress WPF core): replaces the floating window that a view
// opens as its logical child (column chooser, filter editor) with a ContentControl shown in a WPF Popup while IsOpen;
// Close closes it.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace DevExpress.Xpf.Core
{
    public class FloatingContainer : ContentControl
    {
        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register("IsOpen", typeof(bool), typeof(FloatingContainer),
            new PropertyMetadata(false, (d, e) => ((FloatingContainer)d).OnIsOpenChanged((bool)e.NewValue)));

        private Popup popup;

        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }

        public void Close()
        {
            IsOpen = false;
        }

        private void OnIsOpenChanged(bool open)
        {
            if (popup == null && open && Parent == null)
                popup = new Popup { Child = this, Placement = PlacementMode.Center, StaysOpen = true };
            if (popup != null) popup.IsOpen = open;
            else Visibility = open ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
