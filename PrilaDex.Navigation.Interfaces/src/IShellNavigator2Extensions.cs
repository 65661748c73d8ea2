/*
 * Adds a ShowViewAsync overload that runs a callback once the shown view is loaded. A private
 * ViewActivator wraps the caller's supplier so it can tell a view built during this call from one
 * the shell already had. A freshly built view gets the callback from its Loaded event. Any other
 * view gets the callback right after the await, if it is already loaded. With no callback, the
 * call goes straight to the shell.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace PrilaDex.Navigation.Interfaces
{
    public static class IShellNavigator2Extensions
    {
        public static Task<TView> ShowViewAsync<TView>(this IShellNavigator2 shell, Func<TView> viewSupplier, OpenViewParams openViewParams, Action<TView> onShow) where TView : Control
        {
            return new ViewActivator<TView>(shell, viewSupplier, openViewParams, onShow).Activate();
        }

        private class ViewActivator<TView> where TView : Control
        {
            private readonly IShellNavigator2 shellNavigator2;
            private readonly Func<TView> viewSupplier;
            private readonly OpenViewParams openViewParams;
            private readonly Action<TView> onShow;
            /// <summary>
            /// Set above zero once the wrapped supplier has built a view, which means View_OnLoaded
            /// owns the onShow call for that view.
            /// </summary>
            private int showOnLoaded = 0;
            private TView builtView;

            public ViewActivator(IShellNavigator2 shellNavigator2, Func<TView> viewSupplier, OpenViewParams openViewParams, Action<TView> onShow)
            {
                this.shellNavigator2 = shellNavigator2;
                this.viewSupplier = viewSupplier;
                this.openViewParams = openViewParams;
                this.onShow = onShow;
            }

            public async Task<TView> Activate()
            {
                if (onShow == null)
                    return await shellNavigator2.ShowViewAsync(viewSupplier, openViewParams).ConfigureAwait(true);
                Func<TView> viewActivator = GetViewActivator();
                var view = await shellNavigator2.ShowViewAsync(viewActivator, openViewParams).ConfigureAwait(true);
                // Example: the shell calls the wrapper, which sets the counter to 1 and records
                // view V; V comes back loaded, so the check is false and only V's Loaded handler
                // calls onShow. The shell returns an existing W without calling the wrapper; the
                // counter is 0, so a loaded W gets onShow here and an unloaded W gets none.
                if (view != null && ShouldShowOnActivate(view))
                    onShow(view);
                return view;
            }
            private Func<TView> GetViewActivator()
            {
                return () =>
                {
                    SetShowOnLoaded();
                    TView view = viewSupplier();
                    view.Loaded += View_OnLoaded;
                    Volatile.Write(ref builtView, view);
                    return view;
                };
            }
            private void View_OnLoaded(object sender, RoutedEventArgs e)
            {
                if (!(sender is TView view))
                    return;
                try
                {
                    onShow?.Invoke(view);
                }
                finally
                {
                    // Removing the handler in finally limits onShow to one call per view even when
                    // it throws, because WPF can raise Loaded more than once.
                    view.Loaded -= View_OnLoaded;
                }
            }
            private bool ShouldShowOnActivate(TView view)
            {
                return view.IsLoaded && (Interlocked.CompareExchange(ref showOnLoaded, 0, 0) == 0
                    || !ReferenceEquals(view, Volatile.Read(ref builtView)));
            }
            private void SetShowOnLoaded()
            {
                Interlocked.Increment(ref showOnLoaded);
            }
        }
    }
}
