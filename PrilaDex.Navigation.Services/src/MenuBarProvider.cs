/*
 * Holds the main window's WPF Menu for callers to set and read.
 */
using PrilaDex.Navigation.Interfaces;
using System.Windows.Controls;

namespace PrilaDex.Navigation.Services
{
    public class MenuBarProvider : IMenuBarProvider
    {
        public Menu MainWindowMenu { get; set; }
    }
}
