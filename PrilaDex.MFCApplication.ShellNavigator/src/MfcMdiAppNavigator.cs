/*
 * Opens views inside an MDI views manager, each wrapped in a CommonHostControl that carries the
 * open parameters, the settings service and the view's auto-close lock. ShowViewAsync first looks
 * for an open view with the same type, content name and content id. It either activates that view
 * or, with OpenNewIfExists, opens a second copy; otherwise it creates a host, opens it in the
 * manager and then fills it from the supplied factory. The cache methods identify a cached host by
 * reference to its inner control and hand a predicate to the views manager. Exceptions while
 * building a host are shown through the message service rather than thrown.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Prism.Events;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Enums;
using PrilaDex.App.Interfaces.Links;
using PrilaDex.App.Interfaces.Navigation;
using PrilaDex.Common.Controls;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Styles.Generic.Behaviors;
using PrilaDex.Common.Tools;
using PrilaDex.Common.Wpf;
using PrilaDex.Common.Wpf.Interfaces;
using PrilaDex.Navigation.Interfaces;
using PrilaDex.Navigation.Services;

namespace PrilaDex.MFCApplication.ShellNavigator
{
    public class MfcMdiAppNavigator : IAppNavigator
    {
        private readonly IMdiWpfViewsManager viewsManager;
        private readonly IControlSettingsService settingsService;
        private readonly IShowMessage messageService;

        public MfcMdiAppNavigator(IMdiWpfViewsManager viewsManager,
            IControlSettingsService settingsService,
            IShowMessage messageService
            )
        {
            this.viewsManager = viewsManager;
            this.settingsService = settingsService;
            this.messageService = messageService;
        }

        /// <summary>
        /// Returns the view shown to the user. The result is null when the matched view or host
        /// content is not a TView, or when opening failed and the error was shown.
        /// </summary>
        public async Task<TView> ShowViewAsync<TView>(Func<TView> viewSupplier, OpenViewParams openViewParams) where TView : class
        {
            // Defaults the search type to the full name of TView. The value is written back into
            // openViewParams, so both the caller's object and the host carry it.
            if (openViewParams.ViewType == null)
            {
                openViewParams.ViewType = typeof(TView).ToString();
            }
            // Only the first view matching type, content name and content id is considered, even
            // if several copies are open.
            var openView = viewsManager.FindViews(new ViewsSearchCriteria
            {
                ViewType = openViewParams.ViewType,
                ContentName = openViewParams.ContentName,
                ContentId = openViewParams.ContentId
            })
            .FirstOrDefault();

            bool secondView = false;

            if (openView != null)
            {
                // With OpenNewIfExists the match is dropped and a new host is built; secondView
                // later makes that new view close only its own window.
                if (openViewParams.OpenNewIfExists)
                {
                    openView = null;
                    secondView = true; //nowe okno
                }
                else
                {
                    // The existing view is activated. If it is a host, it gets the current
                    // auto-close lock and parameters, and the caller receives its inner control
                    // rather than the host.
                    viewsManager.ActivateView(openView);

                    if (openView is CommonHostControl hostControl)
                    {
                        if (hostControl.InnerControl is IAutoClosingAware autoClosedControl)
                        {
                            autoClosedControl.AutoCloseLock = openViewParams.AutoCloseLock;
                        }

                        ViewHelper.SetOpenViewParameters(hostControl, openViewParams);

                        return hostControl.InnerControl as TView;
                    }
                    else
                    {
                        return openView as TView;
                    }
                }
            }

            // Called off the UI thread, the rest runs again on the application dispatcher, so the
            // host and the view are created on the UI thread.
            if (Application.Current?.Dispatcher.CheckAccess() == false)
            {
                // InvokeAsync yields an operation wrapping the recursive call's Task, so the first
                // await gets that task and the second gets the view.
                return await await Application.Current.Dispatcher.InvokeAsync(() => ShowViewAsync(viewSupplier, openViewParams));
            }

            // The host's SettingsService and open parameters are set before OpenView, so they are
            // already present when the views manager receives the host.
            CommonHostControl host = CommonHostControl.GetInstance();

            if (openViewParams.ShowProgressControl)
            {
                host.ShowLoadingMessage("Trwa ładowanie danych");
            }

            host.SettingsService = settingsService;
            ViewHelper.SetOpenViewParameters(host, openViewParams);
            TView newView = null;

            try
            {
                // OpenView runs before the supplier, so the host is already in the views manager,
                // showing the loading message if requested, while the view is being built.
                viewsManager.OpenView(host, openViewParams);

                // On a background thread the view is built and attached through the dispatcher;
                // otherwise the same steps run inline.
                if (System.Threading.Thread.CurrentThread.IsBackground)
                {
                    await Application.Current.Dispatcher.InvokeAsync(() =>
                    {
                        newView = viewSupplier();

                        if (newView is IAutoClosingAware autoClosedControl)
                        {
                            autoClosedControl.AutoCloseLock = openViewParams.AutoCloseLock;
                        }

                        // The view goes into the host only if it is a Control; any other TView
                        // leaves the host without content but is still returned.
                        host.InnerControl = newView as Control;
                    });
                }
                else
                {
                    newView = viewSupplier();

                    if (newView is IAutoClosingAware autoClosedControl2)
                    {
                        autoClosedControl2.AutoCloseLock = openViewParams.AutoCloseLock;
                    }

                    host.InnerControl = newView as Control;
                }
            }
            catch (Exception ex)
            {
                // An exception from OpenView or the supplier is shown as a message and any error
                // from showing it is swallowed. The method then goes on to return newView, which
                // may be null.
                try { messageService.ShowMessage(ex.Message); }
                catch (Exception) { }
            }
            finally
            {
                // The loading message is hidden on both success and failure.
                if (openViewParams.ShowProgressControl)
                {
                    host.HideLoadingMessage();
                }
            }

            // A duplicate opened through OpenNewIfExists that is a link server is set to
            // CloseWindowOnly.
            if (secondView && newView is ILinkServer ls)
            {
                ls.Server_ClosingMode = FrameClosingMode.CloseWindowOnly;
            }

            return newView;
        }

        /// <summary>
        /// Wraps an already built view in a new host and registers it with the views manager's
        /// cache without showing it; errors are shown, not thrown.
        /// </summary>
        public void CreateCacheView<TView>(TView view, OpenViewParams openViewParams) where TView : class
        {
            try
            {
                CommonHostControl host = CommonHostControl.GetInstance();
                ViewHelper.SetOpenViewParameters(host, openViewParams);

                if (view is IAutoClosingAware autoClosedControl)
                {
                    autoClosedControl.AutoCloseLock = openViewParams.AutoCloseLock;
                }

                host.InnerControl = view as Control;
                viewsManager.CreateCacheView(host, openViewParams);
            }
            catch (Exception ex)
            {
                try { messageService.ShowMessage(ex.Message); }
                catch { }
            }
        }

        /// <summary>
        /// Returns false without asking the views manager when the view is not a Control; otherwise
        /// the manager's result is returned.
        /// </summary>
        public bool ShowCacheView<TView>(TView view, OpenViewParams openViewParams) where TView : class
        {
            if (!(view is Control control)) return false;

            // Matches the cached host by reference equality of its inner control. For the matched
            // host it also refreshes the settings service and restores the saved layout before
            // reporting the match.
            Predicate<Control> matchingSearch = ctrl =>
            {
                if (ctrl is CommonHostControl hostControl
                    && hostControl.InnerControl == control)
                {
                    //Odświeżenie SettingsService
                    hostControl.SettingsService = this.settingsService;

                    //Restore cached layout
                    hostControl.RestoreSettings();
                    return true;
                }
                return false;
            };

            return viewsManager.ShowCacheView(matchingSearch, openViewParams);
        }

        /// <summary>
        /// Removes from the cache the host whose inner control is this exact view instance; a
        /// non-Control view is ignored.
        /// </summary>
        public void ClearCacheView<TView>(TView view) where TView : class
        {
            if (!(view is Control control)) return;

            Predicate<Control> matchingSearch = ctrl =>
            {
                if (!(ctrl is CommonHostControl hostControl))
                    return false;

                return hostControl.InnerControl == control;
            };

            viewsManager.ClearCacheView(matchingSearch);
        }

        /// <summary>
        /// Uses the same reference match as ClearCacheView and returns the manager's answer, or
        /// false for a non-Control view.
        /// </summary>
        public bool PrepeareCacheViewToRevert<TView>(TView view) where TView : class
        {
            if (!(view is Control control)) return false;

            Predicate<Control> matchingSearch = ctrl =>
            {
                if (!(ctrl is CommonHostControl hostControl))
                    return false;

                return hostControl.InnerControl == control;
            };

            return viewsManager.PrepeareCacheViewToRevert(matchingSearch);
        }

        /// <summary>
        /// Unsubscribes itself on the first Loaded event, so it runs once per control. It then
        /// hides and clears the loading window of the parent, if the parent is a CommonHostControl.
        /// </summary>
        private void InnerControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is Control ctrl)
            {
                ctrl.Loaded -= InnerControl_Loaded;
                if (ctrl.Parent is CommonHostControl host)
                {
                    host.LoadingWindowVisible = false;
                    host.LoadingWindowMessage = string.Empty;
                }
            }
        }

    }
}
