/*
 * Opens a card index view of type T through the application navigator and, once that task
 * succeeds, passes its result back to the link proxy on the WPF dispatcher. The view is created
 * lazily by resolving T from the Unity container. ChooseItems returns before the view is opened or
 * the link is set.
 */
using System.Windows;
using Prism.Unity;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Links;
using PrilaDex.Navigation.Interfaces;
using Unity;

namespace PrilaDex.Common.Application
{
    public class CardIndexNavigator<T> : ICardIndexNavigator<T>
        where T : class, ILinkServer
    {
        private readonly IAppNavigator appNavigator;
        private readonly IUnityContainer container;

        public CardIndexNavigator(IAppNavigator appNavigator, IUnityContainer container)
        {
            this.appNavigator = appNavigator;
            this.container = container;
        }

        /// <summary>
        /// The navigator task is not returned, so callers cannot await the link. A null
        /// filterCriteria falls back to link.GetFilterCriteria(). A full-screen request turns off
        /// reuse of the last frame's parameters.
        /// </summary>
        public void ChooseItems(ILinkServerProxy link, string title, bool newWindow, bool openFullScreen, object filterCriteria)
        {
            appNavigator.ShowViewAsync<T>(() => container.Resolve<T>(),
                new OpenViewParams
                {
                    Title = title,
                    ViewType = typeof(T).ToString(),
                    OpenFullScreen = openFullScreen,
                    AutoCloseLock = false,
                    OpenNewIfExists = newWindow,
                    FilterCriteria = filterCriteria ?? link.GetFilterCriteria(),
                    OpenUsingLastFrameParams = !openFullScreen
                }).ContinueWith(t =>
                {
                    // SetLink runs on the WPF dispatcher because this continuation can run on a
                    // pool thread. Faulted or cancelled tasks are skipped, so t.Result is only
                    // read after a successful run.
                    if (t.IsFaulted || t.IsCanceled) return;
                    System.Windows.Application.Current.Dispatcher.BeginInvoke(new System.Action(() =>
                    {
                        link.SetLink(t.Result);
                    }));
                });
        }
    }
}
