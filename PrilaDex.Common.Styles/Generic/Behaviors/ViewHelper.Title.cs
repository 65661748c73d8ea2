using System.Windows;

namespace PrilaDex.Common.Styles.Generic.Behaviors
{
  /// <summary>
  /// The title a view is shown under travels with the view as an attached property (the shell navigator sets it
  /// from the parameters the view is opened with), where the frame that shows the view reads it.
  /// </summary>
  public static partial class ViewHelper
  {
    public static readonly DependencyProperty TitleProperty = DependencyProperty.RegisterAttached(
      "Title", typeof(string), typeof(ViewHelper), new PropertyMetadata(null));

    public static void SetTitle(DependencyObject view, string title)
    {
      view.SetValue(TitleProperty, title);
    }
  }
}
