/*
 * Provides the shell's menu, navigation and window services. Menu items are inserted into the main
 * window menu and kept ordered by a priority and an insertion order stored in each item's Tag.
 * Navigation items are wrapped and sent to the INavigationRegistry, and commands are bound at
 * class level. Docked views are delegated to IAppNavigator, while ShowDialog and ShowWindow wrap a
 * UserControl in a window chosen by layout type, size it, give it an owner and show it modally or
 * modelessly. Control types opened through ShowWindow are collected in listOfViews; when the app
 * state changes to UserLoggedOff, the matching CommonWindow instances are closed and the list is
 * emptied.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Policy;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using DevExpress.Xpf.Core;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Enums;
using PrilaDex.App.Interfaces.Navigation;
using PrilaDex.Common.Controls;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Tools;
using PrilaDex.Common.Wpf;
using PrilaDex.Navigation.Interfaces;
using PrilaDex.Navigation.Services;
using Unity;

namespace PrilaDex.MFCApplication.ShellNavigator
{
    public class ShellNavigator2 : IShellNavigator2
    {
        private readonly IAppNavigator appNavigator;
        private readonly IMenuBarProvider mainMenuProvider;
        private readonly IUnityContainer container;
        private readonly ISessionWithGUI sessionWithGUI;
        private readonly IMainWindowHandleProvider mainWindowHandleProvider;
        private readonly IAppStateManager appStateManager;
        private readonly IShowMessage showMessage;
        private readonly PrilaDex.Common.Interfaces.ISettingsService settingsService;
        /// <summary>
        /// Types of controls opened through ShowWindow, kept without duplicates; read and emptied
        /// at logoff.
        /// </summary>
        private List<object> listOfViews = new List<object>();

        public ShellNavigator2(IAppNavigator appNavigator,
            IMenuBarProvider mainMenuProvider,
            IUnityContainer container,
            ISessionWithGUI sessionWithGUI,
            IMainWindowHandleProvider mainWindowHandleProvider,
            IAppStateManager appStateManager,
            IShowMessage showMessage,
            PrilaDex.Common.Interfaces.ISettingsService settingsService)
        {
            this.appNavigator = appNavigator;
            this.mainMenuProvider = mainMenuProvider;
            this.container = container;
            this.sessionWithGUI = sessionWithGUI;
            this.mainWindowHandleProvider = mainWindowHandleProvider;
            this.appStateManager = appStateManager;
            // The subscription is made here and not removed anywhere in this class, so the
            // navigator reacts to every later AppState change.
            this.appStateManager.PropertyChanged += AppStateManager_PropertyChanged;
            this.showMessage = showMessage;
            this.settingsService = settingsService;
        }

        /// <summary>
        /// Does nothing when the main window has no menu; a null parentRegionName adds the item to
        /// the menu root.
        /// </summary>
        public void AddMenuItem(string parentRegionName, MenuItem menuItem, string regionName = null)
        {
            var mainWindowMenu = mainMenuProvider.MainWindowMenu;
            if (mainWindowMenu == null) return;

            var parent = FindItem(mainWindowMenu, parentRegionName);
            // Replaces the item's Tag with Priority and Order: a decimal Tag becomes the priority,
            // anything else gives 0, and Order is the parent's item count before adding. Example:
            // a parent with 3 items and an item tagged 5m gives Priority 5, Order 3.
            menuItem.Tag = new { Priority = menuItem.Tag is decimal ? menuItem.Tag : 0m, Order = parent.Items.Count };
            // A header of "-" adds a Separator in place of the item. The item must have a
            // Visibility binding, because its path, converter and source are copied so the
            // separator shows and hides with it.
            if (menuItem.Header.ToString() == "-")
            {
                var separator = new Separator() { Tag = menuItem.Tag };
                var bindingExpression = BindingOperations.GetBinding(menuItem, UIElement.VisibilityProperty);
                var bindingSeparator = new Binding
                {
                    Path = bindingExpression.Path,
                    Converter = bindingExpression.Converter,
                    Source = bindingExpression.Source
                };
                BindingOperations.SetBinding(separator, UIElement.VisibilityProperty, bindingSeparator);
                parent.Items.Add(separator);
            }
            else
            {
                // The name lets FindItem locate this item later as a parent region.
                if (regionName != null)
                {
                    menuItem.Name = regionName;
                }

                parent.Items.Add(menuItem);
            }
            // Clearing first keeps repeated calls from stacking duplicate descriptions. Items sort
            // by priority and, within equal priority, by insertion order.
            parent.Items.SortDescriptions.Clear();
            parent.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Tag.Priority", System.ComponentModel.ListSortDirection.Ascending));
            parent.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Tag.Order", System.ComponentModel.ListSortDirection.Ascending));
        }

        /// <summary>
        /// The overloads without a group pass null as the group to the full overloads.
        /// </summary>
        public void AddNavigationItem(string uniqueKey, string title, Action execute, Func<bool> canExecute, Func<bool> isVisible = null, double order = 1000)
        {
            AddNavigationItem(uniqueKey, null, title, execute, canExecute, isVisible, order);
        }

        public void AddNavigationItem(string uniqueKey, string title, ICommand command, Func<bool> isVisible = null, double order = 1000)
        {
            AddNavigationItem(uniqueKey, null, title, command, isVisible, order);
        }
        /// <summary>
        /// Adapts the parameterless delegates to the object-taking ones NavigationItem expects; a
        /// null delegate stays null. uniqueKey is not passed on, and the registry is resolved from
        /// the container on each call.
        /// </summary>
        public void AddNavigationItem(string uniqueKey, string group, string title, Action execute, Func<bool> canExecute, Func<bool> isVisible = null, double order = 1000)
        {
            Action<object> executeAction = execute is null ? null : _ => execute();
            Func<object, bool> canExecuteDelegate = canExecute is null ? null : _ => canExecute();
            Func<object, bool> isVisibleDelegate = isVisible is null ? null : _ => isVisible();
            var navigationRegistry = container.Resolve<INavigationRegistry>();

            INavigationItem navItem = new NavigationItem(title, null, executeAction, canExecuteDelegate, isVisibleDelegate, order, null);
            navigationRegistry.AddNavigationItem(navItem, group);
        }
        /// <summary>
        /// Like the delegate overload, but the command supplies execution and availability, so only
        /// visibility is adapted.
        /// </summary>
        public void AddNavigationItem(string uniqueKey, string group, string title, ICommand command, Func<bool> isVisible = null, double order = 1000)
        {
            Func<object, bool> isVisibleDelegate = isVisible is null ? null : _ => isVisible();
            var navigationRegistry = container.Resolve<INavigationRegistry>();
            INavigationItem navItem = new NavigationItem(title, null, command, isVisibleDelegate, order);
            navigationRegistry.AddNavigationItem(navItem, group);
        }

        /// <summary>
        /// Binds the command at class level for every Window, Menu and UserControl, so it is
        /// handled wherever it is routed inside such elements. Each call adds another set of
        /// bindings.
        /// </summary>
        public void RegisterCommand(ICommand command, ExecutedRoutedEventHandler executed,
            CanExecuteRoutedEventHandler canExecute)
        {
            CommandManager.RegisterClassCommandBinding(typeof(Window),
                new CommandBinding(command, executed, canExecute));
            CommandManager.RegisterClassCommandBinding(typeof(Menu),
                new CommandBinding(command, executed, canExecute));
            CommandManager.RegisterClassCommandBinding(typeof(UserControl),
                new CommandBinding(command, executed, canExecute));
        }

        /// <summary>
        /// Modal: returns the window's DialogResult, or null without a GUI, and throws
        /// ArgumentException when the control is not a UserControl.
        /// </summary>
        public bool? ShowDialog(object control, OpenViewParams openViewParams)
        {
            return ShowControlInPopup(CastAsUserControl(control), openViewParams, true);
        }

        /// <summary>
        /// Docked views go straight to IAppNavigator.
        /// </summary>
        public Task<TView> ShowViewAsync<TView>(Func<TView> viewSupplier, OpenViewParams openViewParams) where TView : class
        {
            return appNavigator.ShowViewAsync<TView>(viewSupplier, openViewParams);
        }

        /// <summary>
        /// Opens a new modeless window when OpenNewIfExists is set, or when no BaseWindow or
        /// CommonWindow with this control type and name is open. Otherwise it activates that window
        /// and returns false; without a GUI it returns null.
        /// </summary>
        public bool? ShowWindow(object control, OpenViewParams openViewParams)
        {
            if (!sessionWithGUI.WithGUI) return null;

            if ((openViewParams.OpenNewIfExists == false) && !IsWindowWithControlOpen(control.GetType(), openViewParams.Name) ||
                openViewParams.OpenNewIfExists)
            {
                // The type is recorded before showing, so the window is among those closed at
                // logoff.
                AddToViewList(control.GetType());
                return ShowControlInPopup(CastAsUserControl(control), openViewParams, false);

            }
            else
            {
                ActivateWindowWithControl(control.GetType(), openViewParams.Name);
                return false;
            }
        }

        private UserControl CastAsUserControl(object control)
        {
            if (control is UserControl userControl)
            {
                return userControl;
            }
            else
            {
                throw new ArgumentException("Obecnie obsługiwane są tylko kontrolki WPF. Parametr 'control' musi być typu UserControl.");
            }
        }

        /// <summary>
        /// A null name means the menu itself. Otherwise a logical-tree search by Name runs, giving
        /// null when nothing is found or the element is not an ItemsControl.
        /// </summary>
        private ItemsControl FindItem(Menu menu, string name)
        {
            if (name == null) return menu;

            return LogicalTreeHelper.FindLogicalNode(menu, name) as ItemsControl;
        }

        /// <summary>
        /// Otwiera podany widok w oknie typu Popup
        /// </summary>
        /// <param name="control"></param>
        /// <param name="openViewParams"></param>
        /// <returns></returns>
        private bool? ShowControlInPopup(UserControl control, OpenViewParams openViewParams, bool isDialog)
        {
            if (!sessionWithGUI.WithGUI) return null;

            // The window is built first; owner, title, size and closing behaviour are applied to
            // it below, before it is shown.
            var dialog = GetWindowByLayoutType(control, openViewParams.WindowLayoutType, openViewParams);
            var windowHelper = new WindowInteropHelper(dialog);

            var hasControlParams = control as IHasControlParams;

            // The owner is chosen in this order: the control's ControlParams.Owner window; the
            // main window handle when no IWin32Window is registered or owneredByMainFrame is set;
            // else the handle of the registered IWin32Window. Both handle branches set the interop
            // owner and the Win32 parent.
            if (hasControlParams?.ControlParams?.Owner != null)
            {
                dialog.Owner = hasControlParams.ControlParams.Owner;
            }
            else if (!container.IsRegistered<IWin32Window>() || owneredByMainFrame)
            {
                var main = mainWindowHandleProvider.GetMainWindowHandle();
                windowHelper.Owner = main;
                SetParent(windowHelper.Handle, main);
            }
            else
            {
                // owneredByMainFrame is true only while this branch runs, so a call that re-enters
                // during it takes the main-window-handle branch.
                owneredByMainFrame = true;
                if (Application.Current != null)
                {
                    var main = container.Resolve<IWin32Window>();
                    windowHelper.Owner = main.Handle;
                    SetParent(windowHelper.Handle, main.Handle);
                }
                owneredByMainFrame = false;
            }

            dialog.ShowInTaskbar = openViewParams.ShowInTaskbar;
            dialog.WindowStartupLocation = openViewParams.WindowStartupLocation;
            // Null title and name become empty. This name overwrites the one copied from the
            // control in GetWindowByLayoutType, and WindowStartupLocation overwrites the
            // CenterScreen set for borderless layouts.
            dialog.Title = openViewParams.Title ?? string.Empty;
            dialog.Name = openViewParams.Name ?? string.Empty;

            if (openViewParams.Background != null)
            {
                dialog.Background = openViewParams.Background;
            }

            // Sizing runs after the title is set, because a ControlParams title, used when no
            // explicit Size is given, replaces it.
            SetDialogSize(control, dialog, openViewParams);

            if (control is IDialogResultInform dialogResultProvider)
            {
                // Lets the control close the window by raising DialogResultSet; a non-modal
                // window is closed directly, since setting DialogResult on it throws.
                dialogResultProvider.DialogResultSet += x =>
                {
                    if (isDialog) dialog.DialogResult = x;
                    else dialog.Close();
                };
            }

            // An ApplicationDialogIcon resource becomes the window icon; without it, a DXWindow
            // hides its icon.
            if (Application.Current != null && Application.Current.Resources.Contains("ApplicationDialogIcon"))
            {
                dialog.Icon = Application.Current.Resources["ApplicationDialogIcon"] as ImageSource;
            }
            else
            {
                if (dialog is DXWindow window)
                {
                    window.ShowIcon = false;
                }
            }

            if (isDialog)
            {
                try
                {
                    // BeforeShowDialog and AfterShowDialog are paired through try/finally, so the
                    // wait-cursor state is restored even if ShowDialog throws.
                    WaitCursorCore.BeforeShowDialog();
                    // Only a CommonWindow takes the settings service and the last-frame flag;
                    // other window types ignore OpenUsingLastFrameParams.
                    if (openViewParams?.OpenUsingLastFrameParams == true)
                    {
                        if (dialog is CommonWindow commonWindow)
                        {
                            commonWindow.SettingsService = this.settingsService;
                            commonWindow.OpenUsingLastFrameParams = true;
                        }
                    }

                    return dialog.ShowDialog();
                }
                finally
                {
                    // The closed window's actual size is written back into openViewParams.
                    // SetDialogSize uses Size first, so reopening with the same params restores
                    // that size.
                    openViewParams.Size = new Size(dialog.ActualWidth, dialog.ActualHeight);

                    WaitCursorCore.AfterShowDialog();
                }
            }
            else
            {
                // A modeless window returns true as soon as it is shown.
                dialog.Show();

                var hasHandle = windowHelper.Handle != IntPtr.Zero;

                return true;
            }
        }

        /// <summary>
        /// Builds the window for the layout type, with the control as InnerControl or, for
        /// borderless layouts, as plain Content. Unknown layout types get a CommonWindow, and only
        /// Simple passes CanMinimize.
        /// </summary>
        private Window GetWindowByLayoutType(Control control, WindowLayoutType windowLayoutType, OpenViewParams openViewParams)
        {
            Window dialog;
            var currentWindow = Application.Current.MainWindow;

            switch (windowLayoutType)
            {
                case WindowLayoutType.Standard:
                    dialog = new BaseWindow
                    {
                        InnerControl = control,
                        SizeToContent = SizeToContent.Manual
                    };
                    break;
                case WindowLayoutType.StandardStyles:
                    dialog = new BaseWindowStyles
                    {
                        InnerControl = control,
                        SizeToContent = SizeToContent.Manual
                    };
                    break;
                case WindowLayoutType.Simple:
                    dialog = new CommonWindow
                    {
                        InnerControl = control,
                        SizeToContent = SizeToContent.Manual,
                        CanMinimize = openViewParams.CanMinimize
                    };
                    break;
                case WindowLayoutType.SimpleNoResize:
                    dialog = new CommonWindow
                    {
                        InnerControl = control,
                        SizeToContent = SizeToContent.Manual,
                        ResizeMode = ResizeMode.NoResize
                    };
                    break;
                case WindowLayoutType.SimpleStyles:
                    dialog = new CommonWindowStyles
                    {
                        InnerControl = control,
                        SizeToContent = SizeToContent.Manual
                    };
                    break;
                case WindowLayoutType.StandardNoResize:
                    dialog = new BaseWindow
                    {
                        InnerControl = control,
                        SizeToContent = SizeToContent.Manual,
                        ResizeMode = ResizeMode.NoResize
                    };
                    break;
                case WindowLayoutType.SimpleNoResizeStyles:
                    dialog = new BaseWindowStyles
                    {
                        InnerControl = control,
                        SizeToContent = SizeToContent.Manual,
                        ResizeMode = ResizeMode.NoResize
                    };
                    break;
                // Borderless layouts use a plain Window with no chrome or resizing. Both draggable
                // types are built the same way and move the window on a left-button press; taskbar
                // display comes from openViewParams.ShowInTaskbar.
                case WindowLayoutType.SimpleNoBorder:
                    dialog = new Window
                    {
                        Content = control,
                        SizeToContent = SizeToContent.Manual,
                        WindowStyle = WindowStyle.None,
                        ResizeMode = ResizeMode.NoResize,
                        WindowStartupLocation = WindowStartupLocation.CenterScreen
                    };
                    break;
                case WindowLayoutType.SimpleNoBorderDraggable:
                case WindowLayoutType.SimpleNoBorderDraggableShowInTaskbar:
                    dialog = new Window
                    {
                        Content = control,
                        SizeToContent = SizeToContent.Manual,
                        WindowStyle = WindowStyle.None,
                        ResizeMode = ResizeMode.NoResize,
                        WindowStartupLocation = WindowStartupLocation.CenterScreen
                    };

                    dialog.MouseLeftButtonDown += (s, e) => { dialog.DragMove(); };
                    break;
                default:
                    dialog = new CommonWindow
                    {
                        InnerControl = control,
                        SizeToContent = SizeToContent.Manual
                    };
                    break;
            }

            if (!string.IsNullOrEmpty(control.Name))
            {
                dialog.Name = control.Name;
            }

            if (currentWindow == null)
            {
                Application.Current.MainWindow = currentWindow;
            }

            return dialog;
        }

        /// <summary>
        /// Size comes from an explicit openViewParams.Size, else from ControlParams.DesiredSize
        /// plus margins, else the window sizes to its content. Minimums are applied afterwards in
        /// every case.
        /// </summary>
        private void SetDialogSize(UserControl userControl, Window dialog, OpenViewParams openViewParams)
        {
            var hasControlParams = userControl as IHasControlParams;
            var widthMargin = 0;
            var heightMargin = 0;

            // Margins of 40 by 110 are added for every layout except SimpleNoBorder, including the
            // draggable borderless ones. Example: DesiredSize 600x400 gives a 640x510 window, and
            // a control MinWidth of 300 gives a window MinWidth of 340.
            if (openViewParams.WindowLayoutType != WindowLayoutType.SimpleNoBorder)
            {
                widthMargin = 40;
                heightMargin = 110;
            }

            // An explicit Size is used as is, without margins.
            if (openViewParams.Size.HasValue)
            {
                dialog.Width = openViewParams.Size.Value.Width;
                dialog.Height = openViewParams.Size.Value.Height;
            }
            else if (hasControlParams != null)
            {
                var controlParams = hasControlParams.ControlParams;
                // Size.Empty marks a desired size that was not set.
                if (controlParams.DesiredSize != Size.Empty)
                {
                    dialog.Width = controlParams.DesiredSize.Width + widthMargin;
                    dialog.Height = controlParams.DesiredSize.Height + heightMargin;
                }
                else
                {
                    dialog.SizeToContent = SizeToContent.WidthAndHeight;
                }

                if (!string.IsNullOrEmpty(controlParams.Title))
                {
                    dialog.Title = controlParams.Title;
                }
            }
            else
            {
                dialog.SizeToContent = SizeToContent.WidthAndHeight;
            }

            // Only positive control minimums are carried over, each with its margin added.
            if (userControl.MinWidth > 0)
            {
                dialog.MinWidth = userControl.MinWidth + widthMargin;
            }

            if (userControl.MinHeight > 0)
            {
                dialog.MinHeight = userControl.MinHeight + heightMargin;
            }
        }

        /// <summary>
        /// Set only inside the IWin32Window owner branch of ShowControlInPopup.
        /// </summary>
        private bool owneredByMainFrame;

        /// <summary>
        /// Win32 SetParent, used to make the popup a child of the owner's window handle.
        /// </summary>
        [DllImport("User32", ExactSpelling = true, CharSet = CharSet.Auto)]
        internal static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndParent);

        /// <summary>
        /// Sprawdza czy dla wskazanego typu kontrolki otwarto już okno
        /// </summary>
        /// <param name="controlType"></param>
        /// <returns></returns>
        private bool IsWindowWithControlOpen(Type controlType, string name)
        {
            // A blank name matches any window, while the control type must match exactly. Only
            // BaseWindow and CommonWindow instances are searched, so plain Window instances from
            // borderless layouts are not found here.
            return Application.Current.Windows.OfType<BaseWindow>()
                .Any(w => (string.IsNullOrWhiteSpace(name) || w.Name == name) && w.InnerControl.GetType() == controlType)
                   || Application.Current.Windows.OfType<CommonWindow>()
                       .Any(w => (string.IsNullOrWhiteSpace(name) || w.Name == name) && w.InnerControl.GetType() == controlType);
        }

        /// <summary>
        /// Aktywuje okno zawierające kontrolkę wskazanego typu (o ile takie istnieje)
        /// </summary>
        /// <param name="controlType"></param>
        /// <param name="name"></param>
        private void ActivateWindowWithControl(Type controlType, string name)
        {
            // The first matching window of a kind is taken, since more than one can match
            // after OpenNewIfExists opened duplicates.
            Window window = Application.Current.Windows.OfType<BaseWindow>()
                    .FirstOrDefault(w =>
                        (string.IsNullOrWhiteSpace(name) || w.Name == name) &&
                        w.InnerControl.GetType() == controlType)
                ?? (Window)Application.Current.Windows.OfType<CommonWindow>()
                    .FirstOrDefault(w =>
                        (string.IsNullOrWhiteSpace(name) || w.Name == name) &&
                        w.InnerControl.GetType() == controlType);


            // Nothing happens when no matching window exists; a minimized one is set back to
            // Normal before being activated.
            if (window != null)
            {
                if (window.WindowState == WindowState.Minimized)
                    window.WindowState = WindowState.Normal;

                window.Activate();
            }
        }


        /// <summary>
        /// Reacts only to AppState changes, and only to a switch to UserLoggedOff.
        /// </summary>
        private void AppStateManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(appStateManager.AppState))
            {
                if (appStateManager.AppState == AppStates.UserLoggedOff)
                {
                    CloseAllOpenedWindows();
                }
            }
        }

        private void CloseAllOpenedWindows()
        {
            //Closed opened windows
            try
            {
                if (Application.Current != null)
                {
                    // Dispatcher.Invoke runs the closing synchronously on the UI thread, so the
                    // list is cleared only after the windows have been closed.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        // Only CommonWindow instances whose inner control type was recorded by
                        // ShowWindow are selected. The query is copied to a list before any window
                        // is closed.
                        var allWindowsToClose = Application.Current.Windows.OfType<CommonWindow>().Where(w => listOfViews.Contains(w.InnerControl.GetType()));
                        if (allWindowsToClose != null && allWindowsToClose.Any())
                        {
                            allWindowsToClose.ToList().ForEach(w => w.Close());
                        }
                    });
                }

                // Czyszczenie całej listy bez względu czy odpowiednie widoki zostały zamknięte
                listOfViews.Clear();
            }
            catch (Exception ex)
            {
                // Any error, including one from closing a window, is shown as an error message,
                // and the list is then left uncleared.
                showMessage.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Keeps each type once, so reopening the same control does not grow the list.
        /// </summary>
        private void AddToViewList(object viewType)
        {
            if (!listOfViews.Contains(viewType))
            {
                listOfViews.Add(viewType);
            }
        }
    }
}
