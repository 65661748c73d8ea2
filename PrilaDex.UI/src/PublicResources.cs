/*
 * Supplies shared list-button images and message-box captions as read-only static properties. Each
 * image property calls _Blank, so every read builds a new empty 16x16 bitmap, while each text
 * property returns a fixed Polish string.
 */
using System.Drawing;

namespace PrilaDex.Resources
{
  /// <summary>
  /// Wspólne obrazki przycisków list (puste obrazki 16x16: rysunki produktu nie są w repozytorium)
  /// </summary>
  public static class PublicImageResource
  {
    /// <summary>
    /// Because each read allocates a new Bitmap, two reads give distinct objects, and the caller
    /// owns the one it gets.
    /// </summary>
    private static Image _Blank()
    {
      return new Bitmap(16, 16);
    }

    public static Image Add_16 { get { return _Blank(); } }
    public static Image Cancel_16 { get { return _Blank(); } }
    public static Image Delete_16 { get { return _Blank(); } }
    public static Image ExportToXLS_16x16 { get { return _Blank(); } }
    public static Image Filter_16 { get { return _Blank(); } }
    public static Image Preview_16 { get { return _Blank(); } }
    public static Image Refresh_16 { get { return _Blank(); } }
    public static Image Save_16 { get { return _Blank(); } }
    public static Image Search_16 { get { return _Blank(); } }
    public static Image Use_16 { get { return _Blank(); } }
  }

  /// <summary>
  /// Wspólne teksty przycisków okien komunikatów
  /// </summary>
  public static class PublicTextResource
  {
    public static string Yes { get { return "Tak"; } }
    public static string No { get { return "Nie"; } }
    public static string OK { get { return "OK"; } }
    public static string Cancel { get { return "Anuluj"; } }
    public static string ShowMore { get { return "Więcej"; } }
    public static string ShowLess { get { return "Mniej"; } }
  }
}
