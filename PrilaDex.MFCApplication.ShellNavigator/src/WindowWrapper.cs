/*
 * Holds a raw window handle as an IWin32Window, the type ShellNavigatorHM resolves for dialog
 * owners.
 */
using System;
using System.Windows.Interop;
using System.Windows;

namespace PrilaDex.MFCApplication.ShellNavigator
{
    public class WindowWrapper : IWin32Window
    {
        public WindowWrapper(IntPtr handle)
        {
            Handle = handle;
        }
        public IntPtr Handle { get; set; }
    }
}
