/*
 * Contract for placing a WPF Control in the main window, which returns a Control.
 */
using System.Windows.Controls;

namespace PrilaDex.Navigation.Interfaces
{
    public interface IViewOpener
    {
        Control OpenViewInMainWindow(Control view);
    }
}
