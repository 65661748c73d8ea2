/*
 * Shows or hides the native window that hosts a WPF element by calling user32 ShowWindow on its
 * HWND.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers
{
    internal static class NativeMethods
    {
        internal const int SW_HIDE = 0;
        internal const int SW_SHOW = 5;

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        internal static void Show(FrameworkElement fe)
        {
            // Nothing happens if the element is not connected to a presentation source, or if that
            // source is not an HwndSource. The whole hosting window is affected, not just the
            // element.
            IntPtr? handler = (PresentationSource.FromVisual(fe) as HwndSource)?.Handle;
            if (handler != null)
            {
                NativeMethods.ShowWindow((System.IntPtr)handler, NativeMethods.SW_SHOW);
            }
        }

        internal static void Hide(FrameworkElement fe)
        {
            IntPtr? handler = (PresentationSource.FromVisual(fe) as HwndSource)?.Handle;
            if (handler != null)
            {
                NativeMethods.ShowWindow((System.IntPtr)handler, NativeMethods.SW_HIDE);
            }
        }
    }
}
