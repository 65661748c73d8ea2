/*
 * Reference-counts requests for the WPF wait cursor: each Show adds one, each Hide removes one,
 * and Mouse.OverrideCursor is cleared only when the count falls to zero. A second counter keeps
 * the cursor normal while dialogs are open and brings the wait cursor back afterwards if requests
 * remain. WaitCursor, ConditionalWaitCursor and AsyncWaitCursor pair Show with Hide through a
 * using block, a flag or a timer.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Threading;
using System.Threading.Tasks;

namespace PrilaDex.Common.Tools
{
    public static class WaitCursorCore
    {
        private static int counter_;
        private static int disable_;

        public static void Show()
        {
            // The cursor is set on each Show, but while disable_ is above zero it is kept normal.
            if (Increment(ref counter_))
                Set(0 < disable_ ? null : Cursors.Wait);
        }

        public static void Hide()
        {
            if (Decrement(ref counter_))
                Set(null);
        }

        public static void BeforeShowDialog()
        {
            if (Increment(ref disable_))
                Set(null);
        }

        public static void AfterShowDialog()
        {
            if (Decrement(ref disable_))
                Set(0 < counter_ ? Cursors.Wait : null);
        }

        private static void Set(Cursor cursor)
        {
            Invoke(() => Mouse.OverrideCursor = cursor);
        }

        private static void Invoke(Action action)
        {
            // With no Application the change is skipped; from a thread other than the
            // dispatcher's, Invoke blocks until the UI thread applies it.
            if (Application.Current != null)
            {
                if (Application.Current.Dispatcher.CheckAccess())
                {
                    action();
                    return;
                }

                Application.Current.Dispatcher.Invoke(action);
            }
        }

        private static bool Increment(ref int counter)
        {
            return 0 < Interlocked.Increment(ref counter);
        }

        /// <summary>
        /// For example, after two Shows counter_ is 2. The first Hide leaves 1 and returns false,
        /// so the cursor stays; the second reaches 0 and returns true. A Hide at 0 leaves the count
        /// unchanged but still returns true, which clears the cursor.
        /// </summary>
        private static bool Decrement(ref int counter)
        {
            if (0 < counter)
            {
                var v = Interlocked.Decrement(ref counter);

                if (0 < v)
                    return false;
                else if (v < 0)
                    Interlocked.CompareExchange(ref counter, 0, v);
            }

            return true;
        }

    }

    public class WaitCursor : IDisposable
    {
        public WaitCursor()
        {
            WaitCursorCore.Show();
        }

        public void Dispose()
        {
            WaitCursorCore.Hide();
        }
    }

    public class ConditionalWaitCursor : IDisposable
    {
        private bool override_;

        public ConditionalWaitCursor(bool enable)
        {
            override_ = enable;

            if (override_)
                WaitCursorCore.Show();
        }

        public void Dispose()
        {
            if (override_)
                WaitCursorCore.Hide();
        }

    }

    public static class AsyncWaitCursor
    {
        public static void Show(int timeout = 0)
        {
            WaitCursorCore.Show();

            // A timeout in milliseconds schedules the matching Hide; with 0 the caller must call
            // Hide itself.
            if( 0 < timeout )
                Task.Delay(timeout).ContinueWith(t => WaitCursorCore.Hide());
        }

        public static void Hide()
        {
            WaitCursorCore.Hide();
        }
    }

}
