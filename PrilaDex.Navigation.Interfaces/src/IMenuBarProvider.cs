/*
 * Holds the main window's WPF Menu, which can be read and replaced through one property.
 */
using System.Windows.Controls;

namespace PrilaDex.Navigation.Interfaces
{
    public interface IMenuBarProvider
    {
        Menu MainWindowMenu { get; set; }
    }
}
