// Stand-in for the DevExpress WPF flyout (DevExpress.Xpf.Editors.Flyout.FlyoutControl, .Flyout.Native.FlyoutBase):
// replaces the DevExpress pop-over with a ContentControl that, while IsOpen, is shown in a WPF Popup placed at
// PlacementTarget (or, when it already stands in a layout, is made visible); CloseCommand sets IsOpen to false.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace DevExpress.Xpf.Editors.Flyout.Native
{
    public class FlyoutBase : ContentControl
    {
        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register("IsOpen", typeof(bool), typeof(FlyoutBase),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((FlyoutBase)d).OnIsOpenChanged((bool)e.NewValue)));

        public static readonly DependencyProperty PlacementTargetProperty = DependencyProperty.Register("PlacementTarget", typeof(UIElement), typeof(FlyoutBase), new PropertyMetadata(null));

        private Popup popup;

        public FlyoutBase()
        {
            CloseCommand = new CloseFlyoutCommand(this);
        }

        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }

        public UIElement PlacementTarget
        {
            get { return (UIElement)GetValue(PlacementTargetProperty); }
            set { SetValue(PlacementTargetProperty, value); }
        }

        /// <summary>Closes the flyout.</summary>
        public ICommand CloseCommand { get; private set; }

        private void OnIsOpenChanged(bool open)
        {
            if (popup == null && Parent == null && open)
                popup = new Popup { Child = this, StaysOpen = true, Placement = PlacementMode.Bottom };
            if (popup != null)
            {
                popup.PlacementTarget = PlacementTarget;
                popup.IsOpen = open;
            }
            else
            {
                Visibility = open ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        private class CloseFlyoutCommand : ICommand
        {
            private readonly FlyoutBase owner;

            public CloseFlyoutCommand(FlyoutBase owner)
            {
                this.owner = owner;
            }

            public event EventHandler CanExecuteChanged { add { } remove { } }

            public bool CanExecute(object parameter) { return true; }

            public void Execute(object parameter) { owner.IsOpen = false; }
        }
    }
}

namespace DevExpress.Xpf.Editors.Flyout
{
    public class FlyoutControl : Native.FlyoutBase
    {
    }
}
