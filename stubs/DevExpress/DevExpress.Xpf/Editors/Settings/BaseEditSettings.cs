// Stand-in for the DevExpress WPF editor settings (DevExpress.Xpf.Editors.Settings): replaces the objects that tell a
// grid column which editor its cells use, with the settings the project sets on them.
using System.Windows;

namespace DevExpress.Xpf.Editors.Settings
{
    public abstract class BaseEditSettings : DependencyObject
    {
    }
}
