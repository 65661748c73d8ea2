/*
 * Provides a TaskScheduler bound to the WPF UI thread.
 */
using System.Threading.Tasks;
using System.Windows;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers
{
    public static class TaskSchedulerHelper
    {
        static TaskSchedulerHelper()
        {
            // Dispatcher.Invoke runs the capture on the UI thread and waits for it. The scheduler
            // therefore posts work to the UI even when it is first touched from a background
            // thread.
            System.Windows.Application.Current.Dispatcher.Invoke(() => taskScheduler = TaskScheduler.FromCurrentSynchronizationContext());
        }

        private static TaskScheduler taskScheduler;
        public static TaskScheduler UITaskScheduler
        {
            get
            {
                return taskScheduler;
            }
        }
    }
}
