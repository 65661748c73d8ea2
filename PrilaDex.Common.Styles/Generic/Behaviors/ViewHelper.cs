using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace PrilaDex.Common.Styles.Generic.Behaviors
{
    /// <summary>
    /// Frame actions of a view: they act on the window that hosts the view (activate it, put it
    /// behind the other windows, minimize it, close it). A view that no window hosts is left as it is.
    /// </summary>
    public static partial class ViewHelper
    {
        private static readonly IntPtr HwndBottom = new IntPtr(1);
        private const uint SwpNoSize = 0x0001;
        private const uint SwpNoMove = 0x0002;
        private const uint SwpNoActivate = 0x0010;

        public static void ActivateView(this Control view)
        {
            var window = Window.GetWindow(view);
            if (window == null)
                return;

            if (window.WindowState == WindowState.Minimized)
                window.WindowState = WindowState.Normal;
            window.Activate();
        }

        public static void BuryView(this Control view)
        {
            var window = Window.GetWindow(view);
            if (window == null)
                return;

            window.Topmost = false;
            var handle = new WindowInteropHelper(window).Handle;
            if (handle != IntPtr.Zero)
                SetWindowPos(handle, HwndBottom, 0, 0, 0, 0, SwpNoMove | SwpNoSize | SwpNoActivate);
        }

        public static void MinimizeView(this Control view)
        {
            var window = Window.GetWindow(view);
            if (window != null)
                window.WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// Closes the window hosting the view; with <paramref name="dispose"/> the view, when it holds
        /// resources (IDisposable), releases them once its window is closed.
        /// </summary>
        public static void CloseView(this Control view, bool dispose)
        {
            var window = Window.GetWindow(view);
            if (window != null)
                window.Close();

            if (dispose && (window == null || !window.IsLoaded))
                (view as IDisposable)?.Dispose();
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint flags);
    }
}
