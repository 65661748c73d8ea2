/*
 * The single explicit method throws NotSupportedException, so no main window handle, not even
 * IntPtr.Zero, is ever returned.
 */
using System;
using PrilaDex.App.Interfaces.Navigation;

namespace PrilaDex.Handel.ApplicationLayer.Providers
{
    public class MainWindowHandleProvider : IMainWindowHandleProvider
    {
        System.IntPtr IMainWindowHandleProvider.GetMainWindowHandle()
        {
            throw new NotSupportedException();
        }
    }
}
