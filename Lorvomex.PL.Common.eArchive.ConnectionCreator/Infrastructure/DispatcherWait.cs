using System.Threading.Tasks;
using System.Windows.Threading;

namespace Lorvomex.PL.Common.eArchive.ConnectionCreator.Infrastructure
{
    /// <summary>
    /// Waits for a cloud call on the UI thread as KsefLogoutOperation does: the dispatcher keeps pumping
    /// while the task runs, so its continuations can come back to this thread without a deadlock.
    /// </summary>
    internal static class DispatcherWait
    {
        public static T Wait<T>(Task<T> task)
        {
            var frame = new DispatcherFrame();
            task.ContinueWith(_ => frame.Continue = false, TaskScheduler.Default);
            Dispatcher.PushFrame(frame);

            // Rethrows the call's own exception, not an AggregateException.
            return task.GetAwaiter().GetResult();
        }
    }
}
