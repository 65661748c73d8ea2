/*
 * Opens a control of type T inside a host view through the app navigator and returns that control
 * instance. The view is built by a factory that resolves HostNavigation<T> from the Unity
 * container and saves the control in a captured local. If the factory has not run by the time
 * ShowViewAsync returns, the method waits on the task and takes the control from the resulting
 * host.
 */
using zaltelin.DalmeNia.HMFModularity.Controls.WPF;
using PrilaDex.Navigation.Interfaces;
using Lorvomex.PodatekCukrowy.Controls.Winforms;
using Lorvomex.PodatekCukrowy.Interfaces.Services;
using System.Drawing;
using System.Threading.Tasks;
using Unity;

namespace Lorvomex.PodatekCukrowy.Services
{
    public class NavigationService : INavigationService
    {
        private readonly IAppNavigator appNavigator;
        private readonly IUnityContainer unityContainer;

        public NavigationService(IAppNavigator appNavigator, IUnityContainer unityContainer)
        {
            this.appNavigator = appNavigator;
            this.unityContainer = unityContainer;
        }

        public T ShowControl<T>(string title, Size defaultSize, bool openNewIfExists = false) where T : ControlNavigation
        {
            // Set by the factory below when it runs; until then it stays null.
            T wfControlToReturn = default(T);
            Task<HostNavigation<T>> task = appNavigator.ShowViewAsync(() =>
            {
                var hostNavigation = unityContainer.Resolve<HostNavigation<T>>();
                wfControlToReturn = hostNavigation.Control as T;
                hostNavigation.SetMinSize = false;
                return hostNavigation;
            }, new OpenViewParams
            {
                Size = new System.Windows.Size(defaultSize.Width + 16, defaultSize.Height + 69),
                ShowProgressControl = true,
                Title = title,
                OpenNewIfExists = openNewIfExists
            });

            // The task is waited on only when the factory has not set the control yet. Result
            // blocks until the task ends and rethrows any failure wrapped in an
            // AggregateException.
            if (wfControlToReturn == null)
            {
                HostNavigation<T> result = task.Result;
                if (result != null)
                {
                    wfControlToReturn = result.Control as T;
                }
            }

            return wfControlToReturn;
        }
    }
}
