/*
 * Shows and hides one splash window for the whole process, held in a static field whose non-null
 * value is what IsVisible reports. Pure WPF hosts use the SplashView overload. MFC or WinForms
 * hosts use the parameter overload or ShowLite, which builds a lightweight dialog with a progress
 * value. Auto-hide waits for the message loop to go idle, through a WPF dispatcher callback or the
 * WinForms Idle event. Show throws while a splash is visible and Hide throws when none is, so the
 * calls must alternate.
 */
using PrilaDex.Common.Styles.Generic.Commons;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;

namespace PrilaDex.SplashAndLogin.Controls
{
  public static class SplashManager
  {
    private static TraceSource TraceSource = new TraceSource(typeof(SplashManager).FullName);

    private static Window splashWindow;
    private static bool refreshProgressOnStartup = true;

    public static void Show(SplashView splashView, bool autoHide)
    {
      if (splashView == null)
      {
        throw new ArgumentException("splashView");
      }
      if (WpfInterop.Mfc || WpfInterop.WinForms)
      {
        throw new InvalidOperationException("Use other overloaded Show() for Mfc or WinForms");
      }
      if (SplashManager.IsVisible)
      {
        throw new InvalidOperationException("Splash is visible");
      }
      splashWindow = DialogProvider.Show(splashView, false);
      if (autoHide)
      {
        // ContextIdle runs after higher-priority dispatcher work such as layout, render and input,
        // so the splash closes once queued startup work has drained.
        System.Windows.Application.Current.Dispatcher.BeginInvoke(() =>
        {
          if (SplashManager.IsVisible)
          {
            Hide();
          }
        }, DispatcherPriority.ContextIdle);
      }
      TraceSource.TraceEvent(TraceEventType.Verbose, 0, "SplashScreen has been show.");
    }

    public static void Show(ISplashViewModelParameters splashViewModelParameters, bool autoHide = true)
    {
      if (splashViewModelParameters == null)
      {
        throw new ArgumentException("splashViewModelParameters");
      }
      if (!WpfInterop.Mfc && !WpfInterop.WinForms)
      {
        throw new InvalidOperationException("Use other overloaded Show() for Wpf");
      }
      if (!WpfInterop.Mfc && !autoHide)
      {
        throw new InvalidOperationException("Mfc always hide splash in onidle.");
      }
      if (SplashManager.IsVisible)
      {
        throw new InvalidOperationException("Splash is visible");
      }
      var spashViewModel = DevExpress.Mvvm.POCO.ViewModelSource.Create(() => new SplashViewModel(splashViewModelParameters));
      splashWindow = DialogProvider.Show(new SplashView(spashViewModel), isDialog: false);
      if (autoHide)
      {
        // The one-shot Idle handler hides the splash the first time the WinForms message loop goes
        // idle.
        System.Windows.Forms.Application.Idle += Application_Idle;
      }
      TraceSource.TraceEvent(TraceEventType.Verbose, 0, "SplashScreen has been show.");
    }

    public static void ShowLite(ISplashViewModelParameters splashViewModelParameters, SplashAndLoginLine splashAndLoginLine, int progress = -1, bool autoHide = true)
    {
      if (splashViewModelParameters == null)
      {
        throw new ArgumentException("splashViewModelParameters");
      }
      if (!WpfInterop.Mfc && !autoHide)
      {
        throw new InvalidOperationException("Mfc always hide splash in onidle.");
      }
      if (SplashManager.IsVisible)
      {
        throw new InvalidOperationException("Splash is visible");
      }
      splashWindow = new SplashDialogLite(new SplashViewModel(splashViewModelParameters) { SplashAndLoginLine = splashAndLoginLine }, progress);
      // The host's main window handle becomes the native owner only when no WPF or native owner is
      // set. If both interop flags are on and both handles are set, the MFC handle is applied last
      // and wins.
      if (splashWindow.Owner == null && new WindowInteropHelper(splashWindow).Owner == System.IntPtr.Zero)
      {
        if (WpfInterop.WinForms && WpfInterop.WinFormsMainFormHandle != System.IntPtr.Zero)
        {
          new WindowInteropHelper(splashWindow).Owner = WpfInterop.WinFormsMainFormHandle;
        }
        if (WpfInterop.Mfc && WpfInterop.MfcMainForm != System.IntPtr.Zero)
        {
          new WindowInteropHelper(splashWindow).Owner = WpfInterop.MfcMainForm;
        }
      }
      if (autoHide)
      {
        System.Windows.Forms.Application.Idle += Application_Idle;
      }
      splashWindow.Show();
      // Invoking an empty action at Render priority blocks until queued rendering has run, so the
      // splash paints before the caller continues startup.
      splashWindow.Dispatcher.Invoke(DispatcherPriority.Render, new Action(() => { }));
      TraceSource.TraceEvent(TraceEventType.Verbose, 0, "SplashScreen has been show.");
    }

    public static void SetSplashProgress(int value)
    {
      // Only a SplashDialogLite from ShowLite takes progress; with another window or no splash the
      // call does nothing.
      if (splashWindow is SplashDialogLite sdl)
      {
        sdl.SetSplashProgress(value);
        // Forces a repaint through the same empty Render invoke, unless
        // SetRefreshProgressOnStartup turned this off.
        if (refreshProgressOnStartup)
          sdl.Dispatcher.Invoke(DispatcherPriority.Render, new Action(() => { }));
      }
    }

    public static void SetRefreshProgressOnStartup(bool value)
    {
      refreshProgressOnStartup = value;
    }

    private static void Application_Idle(object sender, EventArgs e)
    {
      // Unsubscribes first so the handler runs only once; IsVisible guards against a splash that
      // was already hidden by hand.
      System.Windows.Forms.Application.Idle -= Application_Idle;
      if (IsVisible)
      {
        Hide();
      }
    }

    public static void Hide()
    {
      if (!IsVisible)
      {
        throw new InvalidOperationException("Splash is hidden");
      }
      splashWindow.Close();
      // Clearing the field makes IsVisible false and allows the next Show.
      splashWindow = null;
      TraceSource.TraceEvent(TraceEventType.Verbose, 0, "SplashScreen has been hidden.");
    }

    public static bool IsVisible
    {
      get
      {
        return splashWindow != null;
      }
    }
  }
}
