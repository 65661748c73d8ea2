using System.Windows;

namespace PrilaDex.Common.Styles.Generic.Behaviors
{
  /// <summary>
  /// Helpers for the views the navigators open. The parameters a view was opened with (an
  /// OpenViewParams of the navigation interfaces) are kept on the view (or on the host control it
  /// stands in), so the navigator that shows it again can read them.
  /// </summary>
  public static partial class ViewHelper
  {
    public static readonly DependencyProperty OpenViewParametersProperty =
      DependencyProperty.RegisterAttached("OpenViewParameters", typeof(object), typeof(ViewHelper), new PropertyMetadata(null));

    public static void SetOpenViewParameters(DependencyObject view, object openViewParameters)
    {
      view.SetValue(OpenViewParametersProperty, openViewParameters);
    }

    public static object GetOpenViewParameters(DependencyObject view)
    {
      return view.GetValue(OpenViewParametersProperty);
    }
  }
}
