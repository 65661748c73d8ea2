/*
 * Stands in for the shell navigator when there is no user interface: every member returns at once
 * without showing or registering anything. Queries return neutral values: MessageBoxResult.None
 * for questions, false for ShowDialog and Show, null for ShowWindow, and the default for views and
 * navigators. Callers must read these as nothing having been shown.
 */
using PrilaDex.App.Interfaces.Enums;
using PrilaDex.Navigation.Interfaces;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Navigation;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using Unity;

namespace PrilaDex.MFCApplication.ShellNavigator
{
    public class ShellNavigatorNoGUI : IShellNavigator
    {
        public void AddMenuItem(string parentRegionName, MenuItem menuItem, string regionName=null)
        {
            
        }

        public void AddNavigationItem(string uniqueKey,string title, Action execute, Func<bool> canExecute, Func<bool> isVisible=null, double order=1000)
        {
            
        }
        public void AddNavigationItem(string uniqueKey, string title, ICommand command, Func<bool> isVisible=null, double order=1000)
        {
            
        }
        public void AddNavigationItem(string uniqueKey, string group, string title, Action execute, Func<bool> canExecute, Func<bool> isVisible = null, double order=1000)
        {
            
        }
        public void AddNavigationItem(string uniqueKey, string group, string title, ICommand command, Func<bool> isVisible=null, double order=1000)
        {           
        }

        /// <summary>
        /// None is neither Yes nor No, so a caller comparing the result with either sees no match.
        /// </summary>
        public MessageBoxResult AskUser(string question)
        {
            return MessageBoxResult.None;
        }
        public void RegisterCommand(ICommand command, ExecutedRoutedEventHandler executed, CanExecuteRoutedEventHandler canExecute)
        {
           
        }

        public void ShowCancelEdit(string warning)
        {
            
        }

        /// <summary>
        /// Returns false, while ShowWindow here and the no-GUI paths of ShellNavigatorHM return
        /// null.
        /// </summary>
        public bool? ShowDialog(UserControl control, string title = null, WindowLayoutType windowLayoutType = WindowLayoutType.Simple)
        {
            return false;
        }

        public void ShowError(string errorMessage)
        {
            
        }

        public void ShowInfo(string info)
        {
           
        }

        /// <summary>
        /// Returns null without calling viewSupplier, so no view is created.
        /// </summary>
        public TView ShowView<TView>(Func<TView> viewSupplier, bool createNew = false, Action<TView> showAction = null) where TView : class
        {
            return default(TView);
        }

        public bool? ShowWindow(UserControl control, string title = null, WindowLayoutType windowLayoutType = WindowLayoutType.Simple, bool isSingleInstanceWindow=true)
        {
            return null;
        }

        /// <summary>
        /// Explicit implementations: these overloads are reached only through an IShellNavigator
        /// reference.
        /// </summary>
        TNavi IShellNavigator.Navigate<TNavi, TView>(string uniqueKey, Func<TNavi> navigationSupplier, Func<TView> viewSupplier)
        {
            return default(TNavi);
        }

        TView IShellNavigator.ShowView<TView>(Func<TView> viewSupplier, bool createNew, object parameter)
        {
            return default(TView);
        }

        public bool? Show(UserControl control, ShowWindowParams showWindowParams)
        {
            return false;
        }
    }
}
