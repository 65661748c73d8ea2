using System;
using System.Diagnostics;
using System.Reflection;

namespace PrilaDex.Common.Styles.Generic.Commons
{
  /// <summary>
  /// Tells which kind of host shows the WPF windows: a native MFC program (no managed entry assembly),
  /// a Windows Forms program (managed, without a WPF Application object) or a WPF program.
  /// A host may set the values itself; until then they are worked out from the process.
  /// </summary>
  public static class WpfInterop
  {
    private static bool? mfc;
    private static bool? winForms;
    private static IntPtr? winFormsMainFormHandle;
    private static IntPtr? mfcMainForm;

    public static bool Mfc
    {
      get { return mfc ?? Assembly.GetEntryAssembly() == null; }
      set { mfc = value; }
    }

    public static bool WinForms
    {
      get { return winForms ?? (!Mfc && System.Windows.Application.Current == null); }
      set { winForms = value; }
    }

    /// <summary>
    /// Handle of the Windows Forms main window (the first open form unless set).
    /// </summary>
    public static IntPtr WinFormsMainFormHandle
    {
      get
      {
        if (winFormsMainFormHandle.HasValue)
          return winFormsMainFormHandle.Value;
        var forms = System.Windows.Forms.Application.OpenForms;
        return forms.Count > 0 && forms[0].IsHandleCreated ? forms[0].Handle : IntPtr.Zero;
      }
      set { winFormsMainFormHandle = value; }
    }

    /// <summary>
    /// Handle of the MFC main window (the process main window unless set).
    /// </summary>
    public static IntPtr MfcMainForm
    {
      get { return mfcMainForm ?? Process.GetCurrentProcess().MainWindowHandle; }
      set { mfcMainForm = value; }
    }
  }
}
