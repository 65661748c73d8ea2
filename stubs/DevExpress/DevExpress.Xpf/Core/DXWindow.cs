// Stand-in for DevExpress.Xpf.Core.DXWindow and DXMessageBox (DevExpress WPF core): replaces the DevExpress themed
// window with a WPF Window (ShowIcon decides whether the title bar shows the icon) and its message box with the WPF
// MessageBox.
using System.Windows;

namespace DevExpress.Xpf.Core
{
    public class DXWindow : Window
    {
        public static readonly DependencyProperty ShowIconProperty = DependencyProperty.Register("ShowIcon", typeof(bool), typeof(DXWindow),
            new PropertyMetadata(true, (d, e) => ((DXWindow)d).OnShowIconChanged((bool)e.NewValue)));

        public bool ShowIcon
        {
            get { return (bool)GetValue(ShowIconProperty); }
            set { SetValue(ShowIconProperty, value); }
        }

        private void OnShowIconChanged(bool showIcon)
        {
            if (!showIcon) Icon = null;
        }
    }

    public static class DXMessageBox
    {
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            return MessageBox.Show(messageBoxText, caption, button, icon);
        }

        public static MessageBoxResult Show(Window owner, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            return owner == null ? MessageBox.Show(messageBoxText, caption, button, icon) : MessageBox.Show(owner, messageBoxText, caption, button, icon);
        }

        public static MessageBoxResult Show(Window owner, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult)
        {
            return owner == null ? MessageBox.Show(messageBoxText, caption, button, icon, defaultResult) : MessageBox.Show(owner, messageBoxText, caption, button, icon, defaultResult);
        }
    }
}
