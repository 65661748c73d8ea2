/*
 * Runs work on the WPF dispatcher while the caller waits inside a nested message loop, so the GUI
 * keeps handling messages until the work ends. Each entry point queues the work with BeginInvoke
 * and then pushes a DispatcherFrame. The work clears frame.Continue in a finally block to end that
 * loop. An exception caught inside the work is stored and rethrown to the caller after PushFrame
 * returns. The constructor runs a synchronous action, and the static Execute overloads await an
 * async delegate.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace PrilaDex.Common.Application
{
    public class DispatcherFrameScope : IDisposable
    {
        /// <summary>
        /// The whole wait happens inside the constructor, so the action has already finished when
        /// the object exists. Dispose only stops a frame that is still running.
        /// </summary>
        public DispatcherFrameScope(Action action)
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            _frame = new DispatcherFrame();

            // This needs System.Windows.Application.Current; unlike Execute<T>, it has no fallback
            // to the current thread's dispatcher.
            System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    _caughtException = ex;
                }
                finally
                {
                    // Clearing Continue in finally makes PushFrame return whether the action
                    // succeeded or threw; without it, the caller would stay in the nested loop.
                    _frame.Continue = false;
                }
            }));

            Dispatcher.PushFrame(_frame);

            if (_caughtException != null)
            {
                // The stored exception is rethrown here on the calling thread, after the loop has
                // ended.
                throw _caughtException;
            }
        }

        /// <summary>
        /// Metoda uruchamia operację asynchroniczną równolegle z pętlą wiadomości GUI 
        /// i synchronicznie czeka na wynik
        /// </summary>
        /// <typeparam name="T">Typ wyniku zwracanego przez operację</typeparam>
        /// <param name="asyncFunc">Operacja asynchroniczna</param>
        public static T Execute<T>(Func<Task<T>> asyncFunc)
        {
            if (asyncFunc == null)
            {
                throw new ArgumentNullException(nameof(asyncFunc));
            }

            var result = default(T);
            Exception caughtException = null;
            // When no WPF Application exists, this falls back to the current thread's dispatcher.
            var dispatcher = System.Windows.Application.Current?.Dispatcher ?? Dispatcher.CurrentDispatcher;

            var frame = new DispatcherFrame();
            // The async lambda becomes an async void Action, so the dispatcher call returns at its
            // first await. Only the finally block, which runs when the task completes, ends the
            // frame.
            dispatcher.BeginInvoke(new Action(
                async () =>
                {
                    try
                    {
                        // Continuations after await resume on the dispatcher, which keeps pumping
                        // inside PushFrame, so the operation can finish while the caller waits.
                        result = await asyncFunc();
                    }
                    catch (Exception ex)
                    {
                        caughtException = ex;
                    }
                    finally
                    {
                        frame.Continue = false;
                    }
                }
            ));

            // Blocks here while pumping messages, until the work sets Continue to false.
            Dispatcher.PushFrame(frame);

            if (caughtException != null)
            {
                throw caughtException;
            }

            return result;
        }

        /// <summary>
        /// Metoda uruchamia operację asynchroniczną równolegle z pętlą wiadomości GUI 
        /// i synchronicznie czeka na zakończenie
        /// </summary>
        /// <param name="asyncAction">Operacja asynchroniczna</param>
        public static void Execute(Func<Task> asyncAction)
        {
            if (asyncAction == null)
            {
                throw new ArgumentNullException(nameof(asyncAction));
            }

            Exception caughtException = null;

            var frame = new DispatcherFrame();
            // Follows the same pattern as Execute<T>, without a result and without the dispatcher
            // fallback.
            System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(
                async () =>
                {
                    try
                    {
                        await asyncAction();
                    }
                    catch (Exception ex)
                    {
                        caughtException = ex;
                    }
                    finally
                    {
                        frame.Continue = false;
                    }
                }
            ));

            Dispatcher.PushFrame(frame);

            if (caughtException != null)
            {
                throw caughtException;
            }
        }

        #region Implementation of IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only explicit disposal acts: it stops the frame if it is still running and marks the
        /// object disposed, so repeated calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed && disposing)
            {
                if (_frame != null)
                {
                    if (_frame.Continue)
                    {
                        _frame.Continue = false;
                    }
                }

                _disposed = true;
            }
        }

        #endregion

        private readonly DispatcherFrame _frame;

        private Exception _caughtException;
        private bool _disposed;
    }
}
