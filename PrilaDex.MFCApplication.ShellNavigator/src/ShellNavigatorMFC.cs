/*
 * Shows user controls in WPF windows and modal dialogs, shows DevExpress message boxes, and passes
 * simple navigation items to a registry. Windows and dialogs are built by GetWindowByLayoutType,
 * which picks a window class from the layout type. Each window is then owned either by the
 * application's main window or, when an IWin32Window is registered in the Unity container, by that
 * native handle. Every show path first checks the session's WithGUI flag and returns null when it
 * is false. ShowView depends on two delegates that callers assign, and owneredByMainFrame is state
 * shared between nested ShowDialog calls.
 */
using DevExpress.Xpf.Core;
using Prism;
using Prism.Ioc;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Enums;
using PrilaDex.App.Interfaces.Navigation;
using PrilaDex.Common.Controls;
using PrilaDex.Common.Interfaces;
using PrilaDex.Navigation.Interfaces;
using PrilaDex.Navigation.Services;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using Unity;
using Unity.Resolution;

namespace PrilaDex.MFCApplication.ShellNavigator
{
	public class ShellNavigatorMFC : IShellNavigator
	{
		private INavigationRegistry navigationRegistry;
		private IUnityContainer container;
		private ISettingsService settingsService;
		private ISessionWithGUI sessionWithGUI;

		public ShellNavigatorMFC(IUnityContainer container,
			INavigationRegistry navigationRegistry,
			ISettingsService settingsService,
			ISessionWithGUI sessionWithGUI)
		{
			this.navigationRegistry = navigationRegistry;
			this.container = container;
			this.settingsService = settingsService;
			this.sessionWithGUI = sessionWithGUI;
		}

		public void AddNavigationItem(string title, Action execute, Func<bool> canExecute,
			Func<bool> isVisible = null, double order = 1000)
		{
			// Forwards with a null group and a fixed order of 1000, whatever order was passed in.
			AddNavigationItem(null, title, execute, canExecute, isVisible, 1000);
		}

		public void AddNavigationItem(string group, string title, Action execute, Func<bool> canExecute,
			Func<bool> isVisible = null, double order = 1000)
		{
			// Wraps the parameterless callbacks into the object-taking shapes NavigationItem
			// expects. A null callback stays null rather than becoming a wrapper, so the registry
			// can tell it was not supplied.
			Action<object> executeFunc = null;
			Func<object, bool> canExecuteFunc = null;
			Func<object, bool> visibleFunc = null;
			if (execute != null)
			{
				executeFunc = o => execute();
			}
			if (canExecute != null)
			{
				canExecuteFunc = _ => canExecute();
			}
			if (isVisible != null)
			{
				visibleFunc = _ => isVisible();
			}
			navigationRegistry.AddNavigationItem(new NavigationItem(title, null, executeFunc, canExecuteFunc, visibleFunc), group);
		}

		public void AddMenuItem(string parentRegionName, MenuItem menuItem, string regionName = null)
		{
		}


		public void AddNavigationItem(string title, ICommand command, Func<bool> isVisible = null, double order = 1000)
		{
		}

		public void AddNavigationItem(string group, string title, ICommand command, Func<bool> isVisible = null, double order = 1000)
		{
		}

		public MessageBoxResult AskUser(string question)
		{
			return DXMessageBox.Show(question, "Pytanie", MessageBoxButton.YesNo, MessageBoxImage.Question);
		}

		public void RegisterCommand(ICommand command, ExecutedRoutedEventHandler executed, CanExecuteRoutedEventHandler canExecute)
		{
			// A class binding on Window applies to every window of that type and its subclasses,
			// not to one instance.
			CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(command, executed, canExecute));
		}

		public bool? ShowDialog(UserControl control)
		{
			throw new NotSupportedException();
		}

		public void ShowError(string errorMessage)
		{
			// The main window is passed as owner, and the button result is discarded.
			DXMessageBox.Show(Application.Current.MainWindow, errorMessage, "Błąd", MessageBoxButton.OK, MessageBoxImage.Error);
		}

		public void ShowInfo(string info)
		{
			DXMessageBox.Show(Application.Current.MainWindow, info, "Informacja", MessageBoxButton.OK, MessageBoxImage.Information);
		}

		public void ShowCancelEdit(string info)
		{
			// OK and Cancel are offered, but the chosen button is not returned to the caller.
			DXMessageBox.Show(Application.Current.MainWindow, info, "Ostrzeżenie", MessageBoxButton.OKCancel, MessageBoxImage.Warning);
		}

		public bool? ShowWindow(UserControl control, string title)
		{
			// Uses the Simple layout with single-instance mode on, so an open window already
			// hosting the same control type is activated instead of opening a new one.
			return ShowWindow(control, title, WindowLayoutType.Simple, true);
		}

		/// <summary>
		/// GetViewDelegate receives the requested view Type and may return an existing instance or
		/// null. ShowViewDelegate displays a view. Without ShowViewDelegate, ShowView does nothing.
		/// </summary>
		public Func<object, object> GetViewDelegate { get; set; }
		public Action<object> ShowViewDelegate { get; set; }

		public TView ShowView<TView>(Func<TView> viewSupplier, bool createNew = false, Action<TView> showAction = null)
			where TView : class
		{
			// With no GUI session or no display delegate, no view is created and null is returned.
			if (!sessionWithGUI.WithGUI)
				return null;

			if (ShowViewDelegate == null)
				return null;

			TView view = null;

			if (GetViewDelegate != null)
				view = (TView)GetViewDelegate(typeof(TView));

			// With createNew true, viewSupplier is always called even when a cached view was
			// found. With createNew false, it is called only when the delegate gave null.
			if (view == null || createNew)
				view = viewSupplier();

			ShowViewDelegate(view);
			
			// showAction runs only after the view has been passed to ShowViewDelegate.
			if (showAction != null)
				showAction(view);

			return view;
		}

		public TView ShowView<TView>(Func<TView> viewSupplier,
			bool createNew, object parameter)
			where TView : class, IActiveAware, IFilterable
		{
			// A null third argument binds to the Action<TView> overload, so parameter is not
			// passed on.
			return ShowView<TView>(viewSupplier, createNew, null);
		}

		public TNavi Navigate<TNavi, TView>(Func<TNavi> navigationSupplier, Func<TView> viewSupplier)
			where TNavi : class
			where TView : class, IActiveAware
		{
			// Reuses or creates the view the same way ShowView does. navigationSupplier is not
			// called, and the result is null.
			var view = ShowView(viewSupplier, createNew: false);
			return null;
		}

		public void AddNavigationItem(string uniqueKey, string group, string title, Action execute, Func<bool> canExecute, Func<bool> isVisible = null, double order = 1000)
		{
			throw new NotSupportedException();
		}

		public void AddNavigationItem(string uniqueKey, string group, string title, ICommand command, Func<bool> isVisible = null, double order = 1000)
		{
			throw new NotSupportedException();
		}

		public bool? ShowWindow(UserControl control, string title = null, WindowLayoutType windowLayoutType = WindowLayoutType.Simple, bool isSingleInstanceWindow = true)
		{
			if (!sessionWithGUI.WithGUI)
				return null;

            // A false result means an existing window with the same control type was restored and
            // activated, and nothing new was opened.
            if (isSingleInstanceWindow && ActivateWindowWithControl(control.GetType()))
                return false;

            Window modal = GetWindowByLayoutType(control, windowLayoutType);

			// Sizing to content replaces the Manual mode set by GetWindowByLayoutType.
			modal.WindowStartupLocation = WindowStartupLocation.CenterScreen;
			modal.SizeToContent = SizeToContent.WidthAndHeight;
			if (!string.IsNullOrEmpty(title))
				modal.Title = title.Trim();

			// Without a registered native parent, the main window becomes the owner only when it
			// is a different window with ShowActivated true. The null-conditional leaves the
			// window unowned when there is no main window. Show is modeless, so the method returns
			// true at once.
			if (!container.IsRegistered<IWin32Window>())
			{
				if (modal != Application.Current.MainWindow)
				{
					if (Application.Current.MainWindow?.ShowActivated == true)
						modal.Owner = Application.Current.MainWindow;
				}

				modal.Show();
			}
			else
			{
				if (Application.Current != null)
				{
					var parent = container.Resolve<IWin32Window>();
					// Setting Owner on the interop helper ties the WPF window to the native
					// handle. The helper object itself does not need to be kept.
					var interopHelper = new WindowInteropHelper(modal) { Owner = parent.Handle };
				}
				modal.Show();
			}

			return true;
		}

		public bool? ShowDialog(UserControl control, string title = null, WindowLayoutType windowLayoutType = WindowLayoutType.Simple)
		{
			return ShowDialog(control, out var _, title, windowLayoutType);
		}

		/// <summary>
		/// True while a dialog owned by the native parent is open. A nested ShowDialog during that
		/// time takes the main-window ownership branch instead of the native handle.
		/// </summary>
		private bool owneredByMainFrame;

		public bool? ShowDialog(UserControl control, out bool boolValue, string title = null, WindowLayoutType windowLayoutType = WindowLayoutType.Simple)
		{
			boolValue = false;
			if (!sessionWithGUI.WithGUI)
				return null;

			var dialog = GetWindowByLayoutType(control, windowLayoutType);

			dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
			if (!string.IsNullOrEmpty(title))
				dialog.Title = title.Trim();

			// SetDialogSize can replace the title set above with ControlParams.Title.
			SetDialogSize(control, dialog, windowLayoutType);

            if (!container.IsRegistered<IWin32Window>() || owneredByMainFrame)
            {
                if (dialog != Application.Current.MainWindow)
                {
                    if (Application.Current.MainWindow?.ShowActivated == true)
                        dialog.Owner = Application.Current.MainWindow;
                }
                dialog.ShowDialog();
            }
            else
            {
                // The flag is raised before the blocking ShowDialog and cleared after the dialog
                // closes.
                owneredByMainFrame = true;
                if (Application.Current != null)
                {
                    var parent = container.Resolve<IWin32Window>();
                    var interopHelper = new WindowInteropHelper(dialog) { Owner = parent.Handle };
                }
                dialog.ShowDialog();
                owneredByMainFrame = false;
            }
			// Only a true result is returned. False and no result both give null, and boolValue
			// stays false.
			if(dialog.DialogResult.HasValue && dialog.DialogResult.Value)
				return dialog.DialogResult.Value;
			return null;
		}

		public TNavi Navigate<TNavi, TView>(string uniqueKey, Func<TNavi> navigationSupplier, Func<TView> viewSupplier)
			where TNavi : class
			where TView : class, IActiveAware
		{
			throw new NotSupportedException();
		}

		private static void SetDialogSize(UserControl userControl, Window dialog, WindowLayoutType windowLayoutType)
		{
			IHasControlParams hasControlParams = userControl as IHasControlParams;

			// Adds room for window chrome: 30 horizontally and 70 vertically, or none for
			// SimpleNoBorder. Example: DesiredSize 400x300 in Simple layout gives a 430x370
			// dialog, and a control MinWidth of 200 gives a dialog MinWidth of 230.
			var side = windowLayoutType == WindowLayoutType.SimpleNoBorder ? 0 : 30;
			var headerAndFooter = windowLayoutType == WindowLayoutType.SimpleNoBorder ? 0 : 70;

			if (hasControlParams != null)
			{
				var controlParams = hasControlParams.ControlParams;
				// Size.Empty means no preferred size, so the dialog fits its content instead.
				if (controlParams.DesiredSize != Size.Empty)
				{
					dialog.Width = controlParams.DesiredSize.Width + side;
					dialog.Height = controlParams.DesiredSize.Height + headerAndFooter;
				}
				else
					dialog.SizeToContent = SizeToContent.WidthAndHeight;

				if (!string.IsNullOrEmpty(controlParams.Title))
					dialog.Title = controlParams.Title;
			}
			else
				dialog.SizeToContent = SizeToContent.WidthAndHeight;

			// Minimums apply only when the control sets a positive value, and they get the same
			// chrome allowance.
			if (userControl.MinWidth > 0)
				dialog.MinWidth = userControl.MinWidth + side;
			if (userControl.MinHeight > 0)
				dialog.MinHeight = userControl.MinHeight + headerAndFooter;
		}

		private Window GetWindowByLayoutType(Control control, WindowLayoutType windowLayoutType)
		{
			Window dialog;
			switch (windowLayoutType)
			{
				case WindowLayoutType.Standard:
					// Each case starts with Manual sizing, which the callers change afterwards.
					// Only the Simple case passes settingsService; the default case builds a
					// CommonWindow without it.
					dialog = new BaseWindow {  InnerControl = control, SizeToContent = SizeToContent.Manual }; 
					break;
				case WindowLayoutType.StandardStyles:
					dialog = new BaseWindowStyles {  InnerControl = control, SizeToContent = SizeToContent.Manual }; 
					break;
				case WindowLayoutType.Simple:
					dialog = new CommonWindow { InnerControl = control, SizeToContent = SizeToContent.Manual, SettingsService = settingsService }; 
					break;
				case WindowLayoutType.SimpleStyles:
					dialog = new CommonWindowStyles { InnerControl = control, SizeToContent = SizeToContent.Manual }; 
					break;
				case WindowLayoutType.StandardNoResize:
					dialog = new BaseWindow { InnerControl = control, SizeToContent = SizeToContent.Manual, ResizeMode = ResizeMode.NoResize };
					break;
				case WindowLayoutType.SimpleNoResizeDontShowInTaskbar:
					dialog = new BaseWindow { InnerControl = control, SizeToContent = SizeToContent.Manual, ResizeMode = ResizeMode.NoResize, ShowInTaskbar = false };
					break;
				case WindowLayoutType.SimpleNoResizeStyles:
					dialog = new BaseWindowStyles { InnerControl = control, SizeToContent = SizeToContent.Manual, ResizeMode = ResizeMode.NoResize }; 
					break;
				case WindowLayoutType.SimpleNoBorder:
					// The borderless layouts use a plain Window with Content rather than
					// InnerControl. ActivateWindowWithControl only searches BaseWindow and
					// CommonWindow, so it never finds these.
					dialog = new Window { Content = control, SizeToContent = SizeToContent.Manual, WindowStyle = WindowStyle.None, ResizeMode = ResizeMode.NoResize, WindowStartupLocation = WindowStartupLocation.CenterScreen };
					break;
				case WindowLayoutType.SimpleNoBorderDraggable:
				case WindowLayoutType.SimpleNoBorderDraggableShowInTaskbar:
					dialog = new Window { Content = control, SizeToContent = SizeToContent.Manual, WindowStyle = WindowStyle.None, ResizeMode = ResizeMode.NoResize, WindowStartupLocation = WindowStartupLocation.CenterScreen };
					// A left-button press anywhere on the window starts DragMove. Both draggable
					// layouts build the same window here, leaving ShowInTaskbar at its default.
					dialog.MouseLeftButtonDown += (s, e) => { dialog.DragMove(); };
					break;
				default:
					dialog = new CommonWindow { InnerControl = control, SizeToContent = SizeToContent.Manual };
					break;
			}
			if (!string.IsNullOrEmpty(control.Name))
				dialog.Name = control.Name;
			return dialog;
		}

		private bool ActivateWindowWithControl(Type controlType)
		{
			// Matching is by the exact runtime type of the inner control. If several open windows
			// of the same kind host that type, the first one found is used. Windows of the first
			// kind are searched before those of the second.
			Window window = Application.Current.Windows.OfType<BaseWindow>().FirstOrDefault(w => w.InnerControl.GetType() == controlType);
			if (window == null)
				window = Application.Current.Windows.OfType<CommonWindow>().FirstOrDefault(w => w.InnerControl.GetType() == controlType);

			if (window != null)
			{
				// Restores a minimized window before activating it, so it comes back to view
				// rather than staying in the taskbar.
				if (window.WindowState == WindowState.Minimized)
					window.WindowState = WindowState.Normal;
				window.Activate();
				return true;
			}
			return false;
		}

		public bool? Show(UserControl control, ShowWindowParams showWindowParams)
		{
			// Only the non-dialog path uses IsSingleInstanceWindow; dialogs always open a new
			// window.
			if (showWindowParams.IsDialog)
				return ShowDialog(control, showWindowParams.Title, showWindowParams.WindowLayoutType);

			return ShowWindow(control, showWindowParams.Title, showWindowParams.WindowLayoutType, showWindowParams.IsSingleInstanceWindow);
		}
	}
}
