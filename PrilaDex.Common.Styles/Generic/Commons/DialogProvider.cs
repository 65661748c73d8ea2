using System.Windows;

namespace PrilaDex.Common.Styles.Generic.Commons
{
  /// <summary>
  /// Shows a view in a window of its own, sized to the view and centred on the screen.
  /// </summary>
  public static class DialogProvider
  {
    /// <summary>
    /// With isDialog the window is shown modally and returned once closed; else it is shown and returned open.
    /// </summary>
    public static Window Show(FrameworkElement view, bool isDialog)
    {
      var window = new Window
      {
        Content = view,
        SizeToContent = SizeToContent.WidthAndHeight,
        WindowStartupLocation = WindowStartupLocation.CenterScreen
      };
      if (isDialog)
        window.ShowDialog();
      else
        window.Show();
      return window;
    }
  }
}
