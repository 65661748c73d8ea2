/*
 * Contract for the application shell: it registers routed commands with their handlers, adds
 * navigation and menu items, and opens controls as windows, as dialogs or as asynchronously
 * supplied views. A navigation item takes either an Action with a can-execute check or a ready
 * ICommand, plus an optional group, visibility check and order, which defaults to 1000.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Input;

namespace PrilaDex.Navigation.Interfaces
{
    public interface IShellNavigator2
    {
        void RegisterCommand(ICommand command, ExecutedRoutedEventHandler executed, CanExecuteRoutedEventHandler canExecute);
        void AddNavigationItem(string uniqueKey, string title, Action execute, Func<bool> canExecute, Func<bool> isVisible = null, double order = 1000);
        void AddNavigationItem(string uniqueKey, string title, ICommand command, Func<bool> isVisible = null, double order = 1000);
        void AddNavigationItem(string uniqueKey, string group, string title, Action execute, Func<bool> canExecute, Func<bool> isVisible = null, double order = 1000);
        void AddNavigationItem(string uniqueKey, string group, string title, ICommand command, Func<bool> isVisible = null, double order = 1000);
        void AddMenuItem(string parentRegionName, MenuItem menuItem, string regionName = null);
        /// <summary>
        /// ShowWindow and ShowDialog return bool?, the same result type as WPF's Window.ShowDialog.
        /// </summary>
        bool? ShowWindow(object control, OpenViewParams openViewParams);
        bool? ShowDialog(object control, OpenViewParams openViewParams);
        Task<TView> ShowViewAsync<TView>(Func<TView> viewSupplier, OpenViewParams openViewParams) where TView : class;
    }
}
