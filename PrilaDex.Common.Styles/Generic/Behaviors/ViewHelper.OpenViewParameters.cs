using System.Windows;

namespace PrilaDex.Common.Styles.Generic.Behaviors
{
  /// <summary>
  /// Helpers for the views the shell shows. The parameters a view is (to be) opened with travel with the view
  /// as an attached property, where the shell navigator reads them back.
  /// </summary>
  public static partial class ViewHelper
  {
    public static readonly DependencyProperty OpenViewParametersProperty = DependencyProperty.RegisterAttached(
      "OpenViewParameters", typeof(object), typeof(ViewHelper), new PropertyMetadata(null));

    public static void SetOpenViewParameters(DependencyObject view, object openViewParams)
    {
      view.SetValue(OpenViewParametersProperty, openViewParams);
    }

    public static object GetOpenViewParameters(DependencyObject view)
    {
      return view.GetValue(OpenViewParametersProperty);
    }
  }
}
