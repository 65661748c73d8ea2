/*
 * Implements the shell navigator for the WPF desktop shell. It registers navigation entries and
 * main-menu items, shows message boxes, and opens views inside the main window or in separate
 * windows and dialogs. Navigation entries are built as NavigationItem objects and handed to the
 * INavigationRegistry resolved from the Unity container. Menu items go into the menu from
 * IMenuBarProvider and stay sorted by priority, then insertion order. ShowView wraps each view in
 * the host control from CommonHostControl.GetInstance and passes it to ShowViewDelegate or, when
 * that is unset, to IViewOpener; ShowWindow, ShowDialog and Show all go through
 * ShowControlInPopup, which picks a window class by layout type, attaches an owner, sizes the
 * window and shows it, returning null without creating anything when the session reports no GUI.
 */
using DevExpress.Xpf.Core;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Enums;
using PrilaDex.App.Interfaces.Navigation;
using PrilaDex.Common.Controls;
using PrilaDex.Common.Wpf.Interfaces;
using PrilaDex.Navigation.Interfaces;
using PrilaDex.Navigation.Services;
using Prism;
using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using Unity;
using PrilaDex.Common.Tools;
using PrilaDex.Common.Styles.Generic.Behaviors;
using System.Windows.Threading;

namespace PrilaDex.MFCApplication.ShellNavigator
{
    public class ShellNavigatorHM : IShellNavigator
    {
        private readonly INavigationRegistry navigationRegistry;
        private readonly IUnityContainer container;
        private readonly IViewOpener viewOpener;
        private readonly IMenuBarProvider _mainMenuProvider;
        private IControlSettingsService _settingsService;
        private readonly IMdiWpfViewsManager viewsManager;
        private readonly ISessionWithGUI sessionWithGUI;
        private readonly IMainWindowHandleProvider mainWindowHandleProvider;
        /// <summary>
        /// Set only while ShowControlInPopup parents a window to the container's IWin32Window;
        /// while it is true, any nested call takes the main-window-handle branch instead.
        /// </summary>
        private bool owneredByMainFrame = false;

        /// <summary>
        /// Win32 SetParent from User32, used to make a popup's native window a child of the shell's
        /// host window handle.
        /// </summary>
        [DllImport("User32", ExactSpelling = true, CharSet = CharSet.Auto)]
        internal static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndParent);

        public ShellNavigatorHM(IUnityContainer container, INavigationRegistry navigationRegistry,
            IViewOpener viewOpener, IMdiWpfViewsManager viewsManager, IMenuBarProvider mainMenuProvider, IControlSettingsService settingsService, ISessionWithGUI sessionWithGUI, IMainWindowHandleProvider mainWindowHandleProvider)
        {
            this.navigationRegistry = navigationRegistry;
            this.viewOpener = viewOpener;
            this.viewsManager = viewsManager;
            this.container = container;
            _mainMenuProvider = mainMenuProvider;
            _settingsService = settingsService;
            this.sessionWithGUI = sessionWithGUI;
            this.mainWindowHandleProvider = mainWindowHandleProvider;
        }

        /// <summary>
        /// Ungrouped form; passes a null group to the grouped overload.
        /// </summary>
        public void AddNavigationItem(string uniqueKey, string title, Action execute, Func<bool> canExecute, Func<bool> isVisible = null, double order = 1000)
        {
            AddNavigationItem(uniqueKey, null, title, execute, canExecute, isVisible, order);

        }
        public void AddNavigationItem(string uniqueKey, string group, string title, Action execute, Func<bool> canExecute, Func<bool> isVisible = null, double order = 1000)
        {
            // Adapts the parameterless callbacks to the object-parameter delegates NavigationItem
            // takes; the parameter is ignored, and a null callback stays null rather than becoming
            // a wrapper.
            Action<object> itemExecuteAction = execute != null ? new Action<object>((o) =>
            {
                execute();
            }) : null;
            Func<object, bool> itemExecuteFuncBool = canExecute != null ? new Func<object, bool>((o) =>
            {
                return canExecute();
            }) : null;
            Func<object, bool> itemIsVisibleFunc = isVisible != null ? new Func<object, bool>((o) =>
            {
                return isVisible();
            }) : null;

            // The registry is resolved from the container on every call; this local hides the
            // injected field of the same name.
            INavigationRegistry navigationRegistry = container.Resolve<INavigationRegistry>();
            INavigationItem item = new NavigationItem(title, null, itemExecuteAction, itemExecuteFuncBool, itemIsVisibleFunc, order);
            navigationRegistry.AddNavigationItem(item, navigationGroupTitle: group);
        }
        public void AddNavigationItem(string uniqueKey, string title, ICommand command, Func<bool> isVisible = null, double order = 1000)
        {
            AddNavigationItem(uniqueKey, null, title, command, isVisible, order);
        }
        /// <summary>
        /// Command-based variant: the command supplies execute and can-execute itself, so only the
        /// visibility callback needs wrapping.
        /// </summary>
        public void AddNavigationItem(string uniqueKey, string group, string title, ICommand command, Func<bool> isVisible = null, double order = 1000)
        {
            Func<object, bool> itemIsVisibleFunc = isVisible != null ? new Func<object, bool>((o) =>
            {
                return isVisible();
            }) : null;
            INavigationRegistry navigationRegistry = container.Resolve<INavigationRegistry>();
            INavigationItem item = new NavigationItem(title, null, command, itemIsVisibleFunc, order);
            navigationRegistry.AddNavigationItem(item, navigationGroupTitle: group);
        }
        /// <summary>
        /// Returns the menu itself for a null name, so a null parentRegionName means a top-level
        /// item; otherwise it returns the logical-tree node with that Name, or null when none
        /// matches or the node is not an ItemsControl.
        /// </summary>
        ItemsControl FindItem(Menu menu, string name)
        {
            if (name == null)
                return menu;
            return LogicalTreeHelper.FindLogicalNode(menu, name) as ItemsControl;
        }

        public void AddMenuItem(string parentRegionName, MenuItem menuItem, string regionName = null)
        {
            // Without a main menu from the provider, the item is dropped without notice.
            Menu mainMenuContent = _mainMenuProvider.MainWindowMenu;
            if (mainMenuContent == null)
                return;
            ItemsControl parentItem = FindItem(mainMenuContent, parentRegionName);
            // Replaces Tag with an anonymous object that the sort descriptions below read.
            // Priority keeps a decimal Tag, otherwise zero, and Order is the item count before
            // insertion; for example, a parent with 3 items and a new item tagged 5m gives
            // Priority 5, Order 3.
            menuItem.Tag = new { Priority = menuItem.Tag is decimal ? menuItem.Tag : decimal.Zero, Order = parentItem.Items.Count };
            // A header of "-" turns the entry into a Separator: the MenuItem itself is not added,
            // only its new Tag is reused so the separator sorts into the same slot.
            if (menuItem.Header.ToString() == "-")
            {
                Separator separator = new Separator
                {
                    Tag = menuItem.Tag
                };
                // Copies the path, converter and source of the item's Visibility binding so the
                // separator shows and hides under the same condition.
                Binding vb = BindingOperations.GetBinding(menuItem, MenuItem.VisibilityProperty);
                if (vb != null)
                {
                    Binding binding = new Binding();
                    binding.Path = vb.Path;
                    binding.Converter = vb.Converter;
                    binding.Source = vb.Source;
                    BindingOperations.SetBinding(separator, MenuItem.VisibilityProperty, binding);
                }
                parentItem.Items.Add(separator);
            }
            else
            {
                if (regionName != null)
                {
                    // The region name becomes the element Name, which lets later calls find this
                    // item through FindItem and use it as a parent.
                    menuItem.Name = regionName;
                }
                parentItem.Items.Add(menuItem);
            }
            // Sort descriptions are rebuilt on every insert: ascending Priority, with Order as the
            // tiebreak so items of equal priority keep their insertion order.
            parentItem.Items.SortDescriptions.Clear();
            parentItem.Items.SortDescriptions.Add(new SortDescription("Tag.Priority", ListSortDirection.Ascending));
            parentItem.Items.SortDescriptions.Add(new SortDescription("Tag.Order", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Blocks until the user picks Yes or No and returns that choice.
        /// </summary>
        public MessageBoxResult AskUser(string question)
        {
            return DXMessageBox.Show(question, "Pytanie", MessageBoxButton.YesNo, MessageBoxImage.Question);
        }
        /// <summary>
        /// Registers the same handlers as class-wide bindings on Window, Menu and UserControl, so
        /// the command is handled wherever it is routed through an instance of those types; each
        /// call adds further bindings rather than replacing earlier ones.
        /// </summary>
        public void RegisterCommand(ICommand command, ExecutedRoutedEventHandler executed, CanExecuteRoutedEventHandler canExecute)
        {
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(command, executed, canExecute));
            CommandManager.RegisterClassCommandBinding(typeof(Menu), new CommandBinding(command, executed, canExecute));
            CommandManager.RegisterClassCommandBinding(typeof(UserControl), new CommandBinding(command, executed, canExecute));
        }
        public void ShowError(string errorMessage)
        {
            DXMessageBox.Show(errorMessage, "Błąd", MessageBoxButton.OK, MessageBoxImage.Error);
        }
        public void ShowInfo(string info)
        {
            DXMessageBox.Show(info, "Informacja", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public void ShowCancelEdit(string info)
        {
            DXMessageBox.Show(info, "Ostrzeżenie", MessageBoxButton.OKCancel, MessageBoxImage.Warning);
        }

        /// <summary>
        /// When set, ShowView calls it with the requested view type to look up an already open
        /// view, and casts the result to that type.
        /// </summary>
        public Func<object, object> GetViewDelegate { set; get; }

        /// <summary>
        /// When set, ShowView hands the host control to it instead of to IViewOpener.
        /// </summary>
        public Action<object> ShowViewDelegate { set; get; }

        /// <summary>
        /// Reuses or creates a view, places it in the host control and shows it in the main window,
        /// all inside a WaitCursor scope that is disposed when the method leaves, including on an
        /// exception.
        /// </summary>
        public TView ShowView<TView>(Func<TView> viewSupplier, bool createNew = false, Action<TView> showAction = null) where TView : class
        {
            using (new WaitCursor())
            {
                TView view = default(TView);
                Func<object, object> getViewFromMDIWindow = GetViewDelegate;
                if (getViewFromMDIWindow != null)
                {
                    view = (TView)getViewFromMDIWindow(typeof(TView));
                }
                // A null lookup result or createNew calls viewSupplier; otherwise the open view
                // found through GetViewDelegate is reused.
                if (view == default(TView) || createNew)
                {
                    view = viewSupplier();
                }
                // Only views that are Controls are placed in the host control, and only their open
                // parameters are carried over.
                var hostControl = CommonHostControl.GetInstance();
                OpenViewParams viewParams = null;
                if (view is System.Windows.Controls.Control control)
                {
                    hostControl.InnerControl = control;
                    viewParams = ViewHelper.GetOpenViewParameters(control) as OpenViewParams;
                    if (viewParams != null)
                    {
                        // The view's parameters are completed before being copied to the host: a
                        // missing ViewType defaults to typeof(TView).ToString(), the
                        // namespace-qualified name, and OpenUsingLastFrameParams is forced on.
                        if (viewParams.ViewType == null)
                            viewParams.ViewType = typeof(TView).ToString();
                        viewParams.OpenUsingLastFrameParams = true;
                        ViewHelper.SetOpenViewParameters(hostControl, viewParams);
                    }
                }
                hostControl.SettingsService = _settingsService;
                TView returnValue = view;
                Action<object> method = ShowViewDelegate;
                // With a ShowViewDelegate the original view is returned; otherwise the opener's
                // result is returned, cast with as, which yields null when it is not a TView.
                if (method != null)
                {
                    method(hostControl);
                }
                else
                    returnValue = viewOpener.OpenViewInMainWindow(hostControl) as TView;

                // The title from the open parameters is applied only when the returned object is a
                // Control and the title is not empty.
                if (returnValue is System.Windows.Controls.Control control1 && !string.IsNullOrEmpty(viewParams?.Title))                
                    ViewHelper.SetTitle(control1, viewParams.Title);

                // showAction receives the view, not the value returned from the opener.
                if (showAction != null)
                {
                    showAction(view);
                }


                return returnValue;
            }
        }
        /// <summary>
        /// The parameter is not forwarded, so this behaves like the first ShowView with no
        /// showAction.
        /// </summary>
        public TView ShowView<TView>(Func<TView> viewSupplier, bool createNew, object parameter) where TView : class, IActiveAware, IFilterable
        {
            return ShowView<TView>(viewSupplier, createNew);
        }
        /// <summary>
        /// Shows the view and returns null for TNavi; navigationSupplier is never called.
        /// </summary>
        public TNavi Navigate<TNavi, TView>(Func<TNavi> navigationSupplier, Func<TView> viewSupplier)
            where TNavi : class
            where TView : class, IActiveAware
        {

            ShowView(viewSupplier);
            return default(TNavi);
        }
        public TNavi Navigate<TNavi, TView>(string uniqueKey, Func<TNavi> navigationSupplier, Func<TView> viewSupplier)
            where TNavi : class
            where TView : class, IActiveAware
        {
            throw new NotSupportedException();
        }
        public bool? ShowWindow(UserControl control, string title)
        {
            return ShowWindow(control, title, WindowLayoutType.Simple, true);
        }

        public bool? ShowWindow(UserControl control, string title = null, WindowLayoutType windowLayoutType = WindowLayoutType.Simple, bool isSingleInstanceWindow = true)
        {
            if (!sessionWithGUI.WithGUI) return null;

            // Opens a new window when single-instance mode is off, or when no BaseWindow or
            // CommonWindow already hosts a control of the same runtime type. Otherwise the
            // existing window is brought forward and false is returned. The borderless layouts
            // build plain Window objects, which this check does not find.
            if (isSingleInstanceWindow && !IsWindowWithControlOpen(control.GetType()) || !isSingleInstanceWindow)
            {
                return ShowControlInPopup(control, new ShowWindowParams()
                {
                    Title = title,
                    WindowLayoutType = windowLayoutType,
                    IsDialog = false
                });
            }

            // activate window
            ActivateWindowWithControl(control.GetType());

            return false;
        }

        public bool? ShowDialog(UserControl control)
        {
            return ShowDialog(control, null, WindowLayoutType.Simple);
        }

        /// <summary>
        /// Always modal; returns the window's DialogResult from ShowControlInPopup, or null when
        /// there is no GUI.
        /// </summary>
        public bool? ShowDialog(UserControl control, string title = null, WindowLayoutType windowLayoutType = WindowLayoutType.Simple)
        {
            return ShowControlInPopup(control, new ShowWindowParams()
            {
                Title = title,
                WindowLayoutType = windowLayoutType,
                IsDialog = true
            });
        }
        
        /// <summary>
        /// Builds the window for the layout, attaches an owner, applies the params and size, then
        /// shows it: modal calls return ShowDialog's result, and modeless calls return true right
        /// after Show.
        /// </summary>
        private bool? ShowControlInPopup(UserControl control, ShowWindowParams showWindowParams)
        {
            if (!sessionWithGUI.WithGUI) return null;

            WindowLayoutType windowLayoutType = showWindowParams.WindowLayoutType;
            Window dialog = GetWindowByLayoutType(control, windowLayoutType);
            var wndHelper = new WindowInteropHelper(dialog);
            
            var controlWithParams = control as IHasControlParams;
            // Owner precedence: first an Owner window in the control's ControlParams; then the
            // provider's main window handle, when no IWin32Window is registered in the container
            // or owneredByMainFrame is set; otherwise the registered IWin32Window's handle. Both
            // handle branches set the interop owner and also pass the helper's Handle to
            // SetParent.
            if (controlWithParams?.ControlParams?.Owner!=null)
            {
                dialog.Owner = controlWithParams.ControlParams.Owner;
            }
            else if (container.IsRegistered<System.Windows.Interop.IWin32Window>() == false || owneredByMainFrame)
            {
                var winHandle = mainWindowHandleProvider.GetMainWindowHandle();
                wndHelper.Owner = winHandle;
                var handle = wndHelper.Handle;
                SetParent(handle, winHandle);                
            }
            else
            {
                // The flag is true only while the registered window is resolved and applied;
                // without Application.Current this branch sets no owner at all.
                owneredByMainFrame = true;
                if (Application.Current != null)
                {
                    var  owner = container.Resolve<System.Windows.Interop.IWin32Window>();
                    wndHelper.Owner = owner.Handle;
                    var handle = wndHelper.Handle;                    
                    SetParent(handle, owner.Handle);
                }
                owneredByMainFrame = false;
            }

            // These run after GetWindowByLayoutType, so the params' startup location replaces the
            // CenterScreen that was set for the borderless layouts.
            dialog.ShowInTaskbar = showWindowParams.ShowInTaskbar;
            dialog.WindowStartupLocation = showWindowParams.WindowStartupLocation;
            // A blank title keeps whatever the window had, and SetDialogSize may still replace it
            // with the control's ControlParams title.
            if (!string.IsNullOrWhiteSpace(showWindowParams.Title))
            {
                dialog.Title = showWindowParams.Title;
            }
            if (showWindowParams.Background != null)
            {
                dialog.Background = showWindowParams.Background;
            }

            SetDialogSize(control, dialog, showWindowParams);

            // Lets the control close the window: a modal one through its DialogResult, a modeless
            // one with Close. The handler is never unsubscribed.
            if (control is IDialogResultInform dialogResultInform)
            {
                dialogResultInform.DialogResultSet +=
                    sb =>
                    {
                        if (showWindowParams.IsDialog)
                            dialog.DialogResult = sb;
                        else
                            dialog.Close();
                    };
            }

#pragma warning disable 618
            // A shared icon from the application resources is preferred; without it,
            // DXWindow-based windows hide their icon. Warning 618, use of obsolete members, is
            // muted around this block.
            if (Application.Current != null && Application.Current.Resources.Contains("ApplicationDialogIcon"))
                dialog.Icon = Application.Current.Resources["ApplicationDialogIcon"] as ImageSource;
            else if (dialog is DXWindow)
                ((DXWindow)dialog).ShowIcon = false;
#pragma warning restore 618

            // The wait-cursor hooks bracket the modal loop. The finally block writes the final
            // size back into showWindowParams, so a params object passed again through Show opens
            // at that size, because SetDialogSize prefers an existing Size.
            if (showWindowParams.IsDialog)
                try
                {
                    WaitCursorCore.BeforeShowDialog();
                    return dialog.ShowDialog();
                }
                finally
                {
                    showWindowParams.Size = new Size(dialog.ActualWidth, dialog.ActualHeight);
                    WaitCursorCore.AfterShowDialog();
                }
            else
            {
                dialog.Show();
                return true;
            }
        }

        /// <summary>
        /// Matches on the exact runtime type of InnerControl, checking BaseWindow instances first
        /// and then CommonWindow instances among the application's open windows.
        /// </summary>
        public static bool IsWindowWithControlOpen(Type controlType)
        {
            return Application.Current.Windows.OfType<BaseWindow>().Any(w => w.InnerControl.GetType() == controlType) ||
                   Application.Current.Windows.OfType<CommonWindow>().Any(w => w.InnerControl.GetType() == controlType);
        }

        public static void ActivateWindowWithControl(Type controlType)
        {
            // If two windows of one kind host the same control type, the first one is activated.
            Window window = Application.Current.Windows.OfType<BaseWindow>()
                .FirstOrDefault(w => w.InnerControl.GetType() == controlType);
            if (window == null)
            {
                window = Application.Current.Windows.OfType<CommonWindow>().FirstOrDefault(w => w.InnerControl.GetType() == controlType);
            }

            if (window != null)
            {
                // A minimized window is restored to Normal before it is activated.
                if (window.WindowState == WindowState.Minimized)
                {
                    window.WindowState = WindowState.Normal;
                }

                window.Activate();
            }
        }

        /// <summary>
        /// Size precedence: an explicit Size in the params, then the control's
        /// ControlParams.DesiredSize plus a chrome allowance, and otherwise fit to content.
        /// </summary>
        private static void SetDialogSize(UserControl userControl, Window dialog, ShowWindowParams showWindowParams)
        {
            var controlWithSize = userControl as IHasControlParams;

            // Chrome allowance is 40 wide and 110 high for every layout except Window_NoBorder,
            // which gets 0. Example: a DesiredSize of 600x400 under Simple gives a 640x510 window.
            int changeWidth = showWindowParams.WindowLayoutType == WindowLayoutType.Window_NoBorder ? 0 : 40;
            int changeHeight = showWindowParams.WindowLayoutType == WindowLayoutType.Window_NoBorder ? 0 : 110;

            if (showWindowParams.Size.HasValue)
            {
                dialog.Width = showWindowParams.Size.Value.Width;
                dialog.Height = showWindowParams.Size.Value.Height;
            }
            else if (controlWithSize != null)
            {
                var controlParams = controlWithSize.ControlParams;
                // Size.Empty marks an unset desired size, which falls back to SizeToContent.
                if (controlParams.DesiredSize != Size.Empty)
                {
                    dialog.Width = controlParams.DesiredSize.Width + changeWidth;
                    dialog.Height = controlParams.DesiredSize.Height + changeHeight;
                }
                else
                {
                    dialog.SizeToContent = SizeToContent.WidthAndHeight;
                }

                // This runs after the caller's title is applied in ShowControlInPopup, so a
                // non-empty ControlParams title wins; the branch is skipped when the params carry
                // a Size.
                if (!string.IsNullOrEmpty(controlParams.Title))
                {
                    dialog.Title = controlParams.Title;
                }
            }
            else
            {
                dialog.SizeToContent = SizeToContent.WidthAndHeight;
            }

            // Minimums use the same allowance and apply in every case, including an explicit Size.
            // Example: a MinWidth of 300 becomes 340.
            if (userControl.MinWidth > 0)
            {
                dialog.MinWidth = userControl.MinWidth + changeWidth;
            }

            if (userControl.MinHeight > 0)
            {
                dialog.MinHeight = userControl.MinHeight + changeHeight;
            }
        }
        /// <summary>
        /// Maps the layout type to a window class. The Base and Common window classes host the
        /// control through InnerControl, while the borderless layouts use a plain Window with the
        /// control as Content.
        /// </summary>
        private Window GetWindowByLayoutType(Control control, WindowLayoutType windowLayoutType)
        {
            Window dialog;
            var currentMainWindow = Application.Current.MainWindow;
            switch (windowLayoutType)
            {
                // None leaves ResizeMode at its default; Window and Window_Styles use the same
                // classes as None and None_Styles, but with NoResize.
                case WindowLayoutType.None:
                    dialog = new BaseWindow
                    {
                        InnerControl = control,
                        SizeToContent = SizeToContent.Manual
                    };
                    break;
                case WindowLayoutType.None_Styles:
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
                        SizeToContent = SizeToContent.Manual
                    };
                    break;
                case WindowLayoutType.Simple_NonResizeble:                    
                    dialog = new CommonWindow
                    {
                        InnerControl = control,
                        SizeToContent = SizeToContent.Manual,
                        ResizeMode = ResizeMode.NoResize,
                    };
                    break;
                case WindowLayoutType.Simple_Styles:
                    dialog = new CommonWindowStyles
                    {
                        InnerControl = control,
                        SizeToContent = SizeToContent.Manual
                    };
                    break;
                case WindowLayoutType.Window:
                    dialog = new BaseWindow
                    {
                        InnerControl = control,
                        SizeToContent = SizeToContent.Manual,
                        ResizeMode = ResizeMode.NoResize,
                    };
                    break;
                case WindowLayoutType.Window_Styles:
                    dialog = new BaseWindowStyles
                    {
                        InnerControl = control,
                        SizeToContent = SizeToContent.Manual,
                        ResizeMode = ResizeMode.NoResize,
                    };
                    break;
                case WindowLayoutType.Window_NoBorder:
                    dialog = new Window
                    {
                        Content = control,
                        SizeToContent = SizeToContent.Manual,
                        WindowStyle = WindowStyle.None,
                        ResizeMode = ResizeMode.NoResize,
                        WindowStartupLocation = WindowStartupLocation.CenterScreen
                    };
                    break;
                case WindowLayoutType.Window_Transparent:
                case WindowLayoutType.Window_NoBorder_TransparentHeader:
                    dialog = new Window
                    {
                        Content = control,
                        SizeToContent = SizeToContent.Manual,
                        WindowStyle = WindowStyle.None,
                        ResizeMode = ResizeMode.NoResize,
                        WindowStartupLocation = WindowStartupLocation.CenterScreen
                    };
                    // With no title bar, pressing the left mouse button anywhere on the window
                    // starts a drag move.
                    dialog.MouseLeftButtonDown += (s, e) =>
                    {
                        dialog.DragMove();
                    };
                    break;
                // Unlisted layout values fall back to the Simple window.
                default:
                    dialog = new CommonWindow
                    {
                        InnerControl = control,
                        SizeToContent = SizeToContent.Manual
                    };
                    break;
            }

            // Gives the window the control's Name when the control has one.
            if (!string.IsNullOrEmpty(control.Name))
            {
                dialog.Name = control.Name;
            }

            if (currentMainWindow == null)
            {
                Application.Current.MainWindow = currentMainWindow;
            }            
            
            return dialog;
        }
        /// <summary>
        /// Public entry point that takes a full ShowWindowParams, so callers choose taskbar
        /// visibility, startup location, background, size and the modal flag themselves.
        /// </summary>
        public bool? Show(UserControl control, ShowWindowParams showWindowParams)
        {
            return ShowControlInPopup(control, showWindowParams);
        }
    }
}
