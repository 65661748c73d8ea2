using System;
using System.Windows.Threading;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    /// <summary>
    /// Runs an action once a burst of requests has settled: each request restarts the wait, and only the last
    /// action runs, on the dispatcher of the thread that asked (the items' UI thread).
    /// </summary>
    public class Debouncer
    {
        private DispatcherTimer timer;

        public void Debounce(int milliseconds, Action action)
        {
            timer?.Stop();
            timer = new DispatcherTimer(TimeSpan.FromMilliseconds(milliseconds), DispatcherPriority.Normal, (sender, e) =>
            {
                ((DispatcherTimer)sender).Stop();
                action();
            }, Dispatcher.CurrentDispatcher);
        }
    }
}
