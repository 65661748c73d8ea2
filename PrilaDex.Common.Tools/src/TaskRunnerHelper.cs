/*
 * Starts actions and functions as tasks, either at once or after a delay. An optional
 * TaskScheduler lets the work run on a chosen scheduler, such as one bound to a UI thread;
 * otherwise the thread pool or the current scheduler is used.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using PrilaDex.Common.Interfaces;

namespace PrilaDex.Common.Tools
{
    public class TaskRunnerHelper : ITaskRunnerHelper
    {
        public Task Run(Action action, TaskScheduler taskScheduler = null)
        {
            if (taskScheduler != null)
            {
                // With an explicit scheduler the task cannot be cancelled and uses the default
                // creation options; without one, Task.Run queues it on the thread pool.
                return Task.Factory.StartNew(action,
                    CancellationToken.None,
                    TaskCreationOptions.None, taskScheduler);                
            }

            return Task.Run(action);
        }

        public Task RunAfter(TimeSpan delay, Action action, TaskScheduler taskScheduler = null)
        {
            if (taskScheduler != null)
            {
                // The continuation runs on the given scheduler once the delay completes, and the
                // returned task carries the action's outcome, including any exception.
                return Task.Delay(delay).ContinueWith(t => action.Invoke(), taskScheduler);
            }

            // Without a scheduler, ContinueWith uses TaskScheduler.Current, which is the default
            // scheduler when called outside a task.
            return Task.Delay(delay).ContinueWith(t => action.Invoke());
        }

        public Task<T> Run<T>(Func<T> function, TaskScheduler taskScheduler = null)
        {
            if (taskScheduler != null)
            {
                return Task.Factory.StartNew(function,
                    CancellationToken.None,
                    TaskCreationOptions.None, taskScheduler);
            }

            return Task.Run(function);
        }

        public Task<T> RunAfter<T>(TimeSpan delay, Func<T> function, TaskScheduler taskScheduler = null)
        {
            if (taskScheduler != null)
            {
                return Task.Delay(delay).ContinueWith(t => function.Invoke(), taskScheduler);
            }

            return Task.Delay(delay).ContinueWith(t => function.Invoke());
        }
    }
}
