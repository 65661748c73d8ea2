/*
 * Opens WPF user controls as modal dialogs or modeless windows for a host where a native main
 * frame may own them, and passes navigation items, command bindings and async views on to shared
 * services. ShowDialog and ShowWindow first check the session for a GUI and require a UserControl.
 * They then build a window through GetWindowByLayoutType and pick an owner. The owner is either
 * the visible WPF main window or the native handle of an IWin32Window resolved from the Unity
 * container when one is registered. ShowWindow first tries to reactivate an existing window that
 * already holds the same control type. The owneredByMainFrame flag is the only state that carries
 * across calls, and it stays set only for the span of one natively owned modal dialog.
 */
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Enums;
using PrilaDex.Common.Interfaces;
using PrilaDex.Navigation.Interfaces;
using PrilaDex.Navigation.Services;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

using PrilaDex.Common.Controls;

using Unity;
using Unity.Resolution;
using Control = System.Windows.Controls.Control;
using UserControl = System.Windows.Controls.UserControl;
using System.Windows.Interop;
using System.Windows.Input;

namespace PrilaDex.MFCApplication.ShellNavigator
{
    public class ShellNavigator2MFC : IShellNavigator2
    {
        private INavigationRegistry navigationRegistry;
        private ISessionWithGUI sessionWithGUI;
        private IUnityContainer container;
        private IAppNavigator appNavigator;
        private ISettingsService settingsService;
        /// <summary>
        /// True only while a modal dialog owned by the native handle is open. A ShowDialog call
        /// made during that time, such as one from inside the open dialog, takes the WPF main
        /// window branch instead of resolving the native owner again.
        /// </summary>
        private bool owneredByMainFrame;

        /// <summary>
        /// Stores each collaborator as given. None of them is checked for null, so a missing one
        /// fails only when it is first used.
        /// </summary>
        public ShellNavigator2MFC(INavigationRegistry navigationRegistry, ISessionWithGUI sessionWithGUI, IUnityContainer container, IAppNavigator appNavigator, ISettingsService settingsService)
        {
            this.navigationRegistry = navigationRegistry;
            this.sessionWithGUI = sessionWithGUI;
            this.container = container;
            this.appNavigator = appNavigator;
            this.settingsService = settingsService;
        }

        public void AddMenuItem(string parentRegionName, MenuItem menuItem, string regionName = null)
        {

        }


        public void AddNavigationItem(string uniqueKey, string title, Action execute, Func<bool> canExecute, Func<bool> isVisible = null, double order = 1000)
        {
            // Adapts the parameterless callbacks to the object-argument shapes that NavigationItem
            // takes. The argument is ignored, and a null callback stays null instead of being
            // wrapped.
            var executeActionObject = execute == null ? null : new Action<object>(o => execute());
            var canExecuteObject = canExecute == null ? null : new Func<object, bool>(o => canExecute());
            var isVisibleObject = isVisible == null ? null : new Func<object, bool>(o => isVisible());

            // Registers the item in the shared registry under uniqueKey.
            navigationRegistry.AddNavigationItem(new NavigationItem(title, null, executeActionObject, canExecuteObject, isVisibleObject), uniqueKey);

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
            // A class binding on Window applies to every WPF window in the process, including
            // windows this class creates later.
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(command, executed, canExecute));
        }

        public bool? ShowDialog(object control, OpenViewParams openViewParams)
        {
            // Without a GUI nothing is created, and null is returned, which is the same value a
            // cancelled dialog yields.
            if (!sessionWithGUI.WithGUI)
            {
                return null;
            }

            var itemAsUserControl = CastAsUserControl(control);
            // The Title, Name and startup location set below override what GetWindowByLayoutType
            // chose. The control's Name copied there is replaced by openViewParams.Name, and
            // CenterOwner replaces CenterScreen for the borderless layouts.
            var dialog = GetWindowByLayoutType(itemAsUserControl, openViewParams.WindowLayoutType);

            dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            dialog.Title = openViewParams.Title.Trim();
            dialog.Name = openViewParams.Name;
            // Runs after the title is set because a non-empty ControlParams.Title replaces the
            // trimmed openViewParams title.
            SetDialogSize(itemAsUserControl, dialog, openViewParams.WindowLayoutType);

            // The main window becomes the owner only when it is visible, so a hidden or
            // not-yet-shown main window is never made the owner.
            if (!container.IsRegistered<System.Windows.Interop.IWin32Window>() || owneredByMainFrame)
            {
                // A window cannot be its own owner, so no owner is assigned when the new window is
                // the application's main window.
                if (dialog != Application.Current?.MainWindow)
                {
                    if (Application.Current?.MainWindow?.IsVisible ?? false)
                    {
                        dialog.Owner = Application.Current.MainWindow;
                    }
                }

                dialog.ShowDialog();
            }
            else
            {
                // Set before the blocking ShowDialog so that any dialog opened from inside this
                // one uses the WPF owner branch, and cleared once the dialog closes.
                owneredByMainFrame = true;
                if (Application.Current != null)
                {
                    var win32window = container.Resolve<IWin32Window>();
                    // Setting Owner on the interop helper makes the native main frame window the
                    // owner of the WPF dialog, which keeps the dialog above that frame.
                    var interopHelper = new WindowInteropHelper(dialog) { Owner = win32window.Handle };
                }

                dialog.ShowDialog();
                owneredByMainFrame = false;
            }

            // Only an explicit true result comes back as true. A DialogResult of false or null
            // both become null, so a cancel and a plain close look the same to the caller.
            if (dialog.DialogResult != null && dialog.DialogResult.Value)
            {
                return dialog.DialogResult.Value;
            }
            else
            {
                return null;
            }
        }

        public Task<TView> ShowViewAsync<TView>(Func<TView> viewSupplier, OpenViewParams openViewParams) where TView : class
        {
            return appNavigator.ShowViewAsync(viewSupplier, openViewParams);
        }

        public bool? ShowWindow(object control, OpenViewParams openViewParams)
        {
            if (!sessionWithGUI.WithGUI)
            {
                return null;
            }
            // When reuse is allowed and a window hosting the same control type exists, that window
            // is brought forward and false is returned; the new control is never shown.
            if (!openViewParams.OpenNewIfExists)
            {
                if (ActivateWindowWithControl(control.GetType()))
                {
                    return false;
                }
            }

            var itemAsUserControl = CastAsUserControl(control);
            var dialog = GetWindowByLayoutType(itemAsUserControl, openViewParams.WindowLayoutType);

            dialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            // No SetDialogSize call is made here. The window always sizes to its content, which
            // overrides the Manual setting from GetWindowByLayoutType.
            dialog.SizeToContent = System.Windows.SizeToContent.WidthAndHeight;
            dialog.Title = openViewParams.Title.Trim();
            dialog.Name = openViewParams.Name;

            // Without a registered native owner, the visible WPF main window owns the new window;
            // otherwise the native handle does. Show returns at once, so true means the window was
            // opened, not that anything was accepted.
            if (!container.IsRegistered<System.Windows.Interop.IWin32Window>())
            {
                if (dialog != Application.Current.MainWindow)
                {
                    if (Application.Current.MainWindow?.IsVisible ?? false)
                    {
                        dialog.Owner = Application.Current.MainWindow;
                    }
                }

                dialog.Show();
                return true;
            }
            else
            {
                if (Application.Current != null)
                {
                    var win32window = container.Resolve<IWin32Window>();
                    var interopHelper = new WindowInteropHelper(dialog) { Owner = win32window.Handle };
                }

                dialog.Show();
                return true;
            }
        }

        /// <summary>
        /// Maps the layout to a window class and its resize, border and taskbar settings. Unknown
        /// values fall back to a CommonWindow with no settings service. Every branch starts with
        /// SizeToContent set to Manual, which callers may change afterwards.
        /// </summary>
        private Window GetWindowByLayoutType(Control control, WindowLayoutType windowLayoutType)
        {
            Window dialog;
            switch (windowLayoutType)
            {
                case WindowLayoutType.Standard:
                    dialog = new PrilaDex.Common.Controls.BaseWindow { InnerControl = control, SizeToContent = SizeToContent.Manual };
                    break;
                case WindowLayoutType.StandardStyles:
                    dialog = new PrilaDex.Common.Controls.BaseWindowStyles { InnerControl = control, SizeToContent = SizeToContent.Manual };
                    break;
                case WindowLayoutType.Simple:
                    // Only this layout receives the settings service.
                    dialog = new PrilaDex.Common.Controls.CommonWindow { InnerControl = control, SizeToContent = SizeToContent.Manual, SettingsService = this.settingsService };
                    break;
                case WindowLayoutType.SimpleStyles:
                    dialog = new PrilaDex.Common.Controls.CommonWindowStyles { InnerControl = control, SizeToContent = SizeToContent.Manual };
                    break;
                case WindowLayoutType.StandardNoResize:
                    dialog = new PrilaDex.Common.Controls.BaseWindow { InnerControl = control, SizeToContent = SizeToContent.Manual, ResizeMode = System.Windows.ResizeMode.NoResize };
                    break;
                case WindowLayoutType.SimpleNoResizeDontShowInTaskbar:
                    dialog = new PrilaDex.Common.Controls.BaseWindow { InnerControl = control, SizeToContent = SizeToContent.Manual, ResizeMode = System.Windows.ResizeMode.NoResize, ShowInTaskbar = false };
                    break;
                case WindowLayoutType.SimpleNoResizeStyles:
                    dialog = new PrilaDex.Common.Controls.BaseWindowStyles { InnerControl = control, SizeToContent = SizeToContent.Manual, ResizeMode = System.Windows.ResizeMode.NoResize };
                    break;
                case WindowLayoutType.SimpleNoBorder:
                    // The borderless layouts set the control directly as Content.
                    // ActivateWindowWithControl looks only at the InnerControl of BaseWindow and
                    // CommonWindow, so it never finds these windows.
                    dialog = new Window
                    {
                        Content = control,
                        SizeToContent = SizeToContent.Manual,
                        WindowStyle = WindowStyle.None,
                        ResizeMode = ResizeMode.NoResize,
                        WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    };
                    break;
                // Both draggable variants build identical windows, and ShowInTaskbar keeps its WPF
                // default of true.
                case WindowLayoutType.SimpleNoBorderDraggableShowInTaskbar:
                case WindowLayoutType.SimpleNoBorderDraggable:
                    dialog = new Window
                    {
                        Content = control,
                        SizeToContent = SizeToContent.Manual,
                        WindowStyle = WindowStyle.None,
                        ResizeMode = ResizeMode.NoResize,
                        WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    };

                    // Any left mouse press on the window starts a drag, since a borderless window
                    // has no title bar to move it by.
                    dialog.MouseLeftButtonDown += (s, e) => dialog.DragMove();
                    break;
                default:
                    dialog = new PrilaDex.Common.Controls.CommonWindow { InnerControl = control, SizeToContent = SizeToContent.Manual };
                    break;
            }

            // An empty control name leaves the window unnamed. Callers still overwrite the Name
            // afterwards.
            if (!string.IsNullOrEmpty(control.Name))
            {
                dialog.Name = control.Name;
            }

            return dialog;
        }


        /// <summary>
        /// Compares exact runtime types, so a window holding a subclass of controlType does not
        /// match. Returns true after restoring a minimized window to Normal and activating it, and
        /// false when no window matches.
        /// </summary>
        private bool ActivateWindowWithControl(Type controlType)
        {
            // The first matching window is used if several of the same kind host the control type.
            // BaseWindow is checked before CommonWindow.
            var existing = Application.Current.Windows.OfType<BaseWindow>().FirstOrDefault(w => w.InnerControl?.GetType() == controlType) ?? (Window)Application.Current.Windows.OfType<CommonWindow>().FirstOrDefault(w => w.InnerControl?.GetType() == controlType);

            if (existing != null)
            {
                if (existing.WindowState == WindowState.Minimized)
                    existing.WindowState = WindowState.Normal;

                existing.Activate();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds 30 to the width and 70 to the height for window chrome, except for SimpleNoBorder,
        /// which adds nothing. For example, a DesiredSize of 400×300 gives a 430×370 Standard
        /// dialog but 400×300 for SimpleNoBorder. A control MinWidth of 200 gives a window MinWidth
        /// of 230.
        /// </summary>
        private void SetDialogSize(UserControl userControl, Window dialog, WindowLayoutType windowLayoutType)
        {
            var itemAsIHasControlParams = userControl as IHasControlParams;
            int width = windowLayoutType == WindowLayoutType.SimpleNoBorder ? 0 : 30;
            int height = windowLayoutType == WindowLayoutType.SimpleNoBorder ? 0 : 70;

            if (itemAsIHasControlParams != null)
            {
                var controlParams = itemAsIHasControlParams.ControlParams;
                // Size.Empty means no preferred size, in which case the window sizes to its
                // content instead.
                if (controlParams.DesiredSize != Size.Empty)
                {
                    dialog.Width = controlParams.DesiredSize.Width + width;
                    dialog.Height = controlParams.DesiredSize.Height + height;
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
                dialog.SizeToContent = System.Windows.SizeToContent.WidthAndHeight;
            }

            // Minimums apply whether the size came from DesiredSize or from SizeToContent. A
            // control minimum of zero, the default, leaves the window's own limit unchanged.
            if (userControl.MinWidth > 0)
            {
                dialog.MinWidth = userControl.MinWidth + width;
            }

            if (userControl.MinHeight > 0)
            {
                dialog.MinHeight = userControl.MinHeight + height;
            }
        }

        private UserControl CastAsUserControl(object control)
        {
            // Any other object, including null, raises ArgumentException, so no window is built
            // for a non-WPF control.
            var itemAsUserControl = control as UserControl;
            if (itemAsUserControl != null) return itemAsUserControl;
            throw new ArgumentException("Obecnie obsługiwane są tylko kontrolki WPF. Parametr 'control' musi być typu UserControl.");
        }

    }
}
