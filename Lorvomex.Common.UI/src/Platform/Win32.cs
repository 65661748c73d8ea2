using System;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.UI.Platform
{
  /// <summary>
  /// Stałe Win32 wspólne dla kontrolek.
  /// </summary>
  public static class NativeMethods
  {
    /// <summary>
    /// Wartość TRUE jako wynik komunikatu okna.
    /// </summary>
    public static readonly IntPtr TRUE = new IntPtr( 1 );
  }

  /// <summary>
  /// Komunikaty okna (WM_*) używane przez kontrolki.
  /// </summary>
  public static class Wm
  {
    public const int NCPAINT = 0x0085;
  }

  /// <summary>
  /// Flagi GetDCEx (DCX_*).
  /// </summary>
  [Flags]
  public enum DCX : uint
  {
    DCX_WINDOW = 0x00000001,
    DCX_INTERSECTRGN = 0x00000080,
    DCX_USESTYLE = 0x00010000
  }

  /// <summary>
  /// Prostokąt Win32 (RECT).
  /// </summary>
  [StructLayout( LayoutKind.Sequential )]
  public struct RECT
  {
    public int left;
    public int top;
    public int right;
    public int bottom;
  }

  /// <summary>
  /// Funkcje user32.dll używane przez kontrolki.
  /// </summary>
  public static class User32
  {
    [DllImport( "user32.dll" )]
    public static extern int GetWindowRect( IntPtr hWnd, ref RECT rect );

    [DllImport( "user32.dll" )]
    public static extern IntPtr GetDCEx( IntPtr hWnd, IntPtr hrgnClip, uint flags );

    [DllImport( "user32.dll" )]
    public static extern int ReleaseDC( IntPtr hWnd, IntPtr hDC );

    [DllImport( "user32.dll" )]
    public static extern ushort GetKeyState( int nVirtKey );

    [DllImport( "user32.dll" )]
    public static extern ushort GetAsyncKeyState( int vKey );
  }
}
