/*
 * Implements the same navigator contract for sessions without a user interface. Every registration
 * call does nothing. ShowDialog and ShowWindow create no window and report false, and
 * ShowViewAsync never calls the view supplier.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using PrilaDex.Navigation.Interfaces;
using System.Windows.Input;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Enums;

namespace PrilaDex.MFCApplication.ShellNavigator
{
    public class ShellNavigator2NoGUI : IShellNavigator2
    {
        public ShellNavigator2NoGUI()
        { }

        public void AddMenuItem(string parentRegionName, MenuItem menuItem, string regionName = null)
        {

        }

        public void AddNavigationItem(string uniqueKey, string title, Action execute, Func<bool> canExecute, Func<bool> isVisible = null, double order = 1000)
        {
        }

        public void AddNavigationItem(string uniqueKey, string title, ICommand command, Func<bool> isVisible = null, double order = 1000)
        {
        }

        public void AddNavigationItem(string uniqueKey, string group, string title, Action execute, Func<bool> canExecute, Func<bool> isVisible = null, double order = 1000)
        {
        }

        public void AddNavigationItem(string uniqueKey, string group, string title, ICommand command, Func<bool> isVisible = null, double order = 1000)
        {
        }

        public void RegisterCommand(ICommand command, ExecutedRoutedEventHandler executed, CanExecuteRoutedEventHandler canExecute)
        {
        }

        public bool? ShowDialog(object control, OpenViewParams openViewParams)
        {
            // Returns false without showing anything, whereas the GUI navigator returns null when
            // the session has no GUI.
            return false;
        }

        public Task<TView> ShowViewAsync<TView>(Func<TView> viewSupplier, OpenViewParams openViewParams) where TView : class
        {
            // Returns a completed task with no view.
            return Task.FromResult<TView>(null);
        }

        public bool? ShowWindow(object control, OpenViewParams openViewParams)
        {
            // Reports false, so no caller treats a window as opened.
            return false;
        }
    }
}
