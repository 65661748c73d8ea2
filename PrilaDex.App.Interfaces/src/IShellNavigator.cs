using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Prism;
using PrilaDex.App.Interfaces.Enums;
using PrilaDex.App.Interfaces.Navigation;

namespace PrilaDex.App.Interfaces
{
    /// <summary>
    /// The application shell as the modules see it: navigation and menu items, commands, views,
    /// windows, dialogs and messages to the user.
    /// </summary>
    public interface IShellNavigator
    {
        void AddMenuItem(string parentRegionName, MenuItem menuItem, string regionName = null);

        void AddNavigationItem(string uniqueKey, string title, Action execute, Func<bool> canExecute, Func<bool> isVisible = null, double order = 1000);

        void AddNavigationItem(string uniqueKey, string title, ICommand command, Func<bool> isVisible = null, double order = 1000);

        void AddNavigationItem(string uniqueKey, string group, string title, Action execute, Func<bool> canExecute, Func<bool> isVisible = null, double order = 1000);

        void AddNavigationItem(string uniqueKey, string group, string title, ICommand command, Func<bool> isVisible = null, double order = 1000);

        /// <summary>
        /// MessageBoxResult.None when no answer was given.
        /// </summary>
        MessageBoxResult AskUser(string question);

        void RegisterCommand(ICommand command, ExecutedRoutedEventHandler executed, CanExecuteRoutedEventHandler canExecute);

        void ShowCancelEdit(string warning);

        void ShowError(string errorMessage);

        void ShowInfo(string info);

        /// <summary>
        /// Shows the control in a modal window.
        /// </summary>
        bool? ShowDialog(UserControl control, string title = null, WindowLayoutType windowLayoutType = WindowLayoutType.Simple);

        /// <summary>
        /// Shows the control in a window that is not modal; a single-instance window already open
        /// is activated instead.
        /// </summary>
        bool? ShowWindow(UserControl control, string title = null, WindowLayoutType windowLayoutType = WindowLayoutType.Simple, bool isSingleInstanceWindow = true);

        bool? Show(UserControl control, ShowWindowParams showWindowParams);

        /// <summary>
        /// Shows a view, reusing one already shown unless createNew; the supplier is called only
        /// when a new view is needed, and showAction runs once the view is shown.
        /// </summary>
        TView ShowView<TView>(Func<TView> viewSupplier, bool createNew = false, Action<TView> showAction = null) where TView : class;

        TView ShowView<TView>(Func<TView> viewSupplier, bool createNew, object parameter) where TView : class, IActiveAware, IFilterable;

        TNavi Navigate<TNavi, TView>(string uniqueKey, Func<TNavi> navigationSupplier, Func<TView> viewSupplier)
            where TNavi : class
            where TView : class, IActiveAware;
    }
}
