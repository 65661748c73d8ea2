using System.Windows;
using Microsoft.Xaml.Behaviors;

namespace PrilaDex.Common.Styles.Generic.Behaviors
{
  /// <summary>
  /// Closes the window that holds the element once DialogResult is bound to a value: the value becomes the
  /// window's dialog result (a window not shown as a dialog is only closed). Null leaves the window open.
  /// </summary>
  public class WindowDialogResult : Behavior<FrameworkElement>
  {
    public static readonly DependencyProperty DialogResultProperty = DependencyProperty.Register(
      nameof(DialogResult), typeof(bool?), typeof(WindowDialogResult), new PropertyMetadata(null, OnDialogResultChanged));

    public bool? DialogResult
    {
      get { return (bool?)GetValue(DialogResultProperty); }
      set { SetValue(DialogResultProperty, value); }
    }

    private static void OnDialogResultChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      WindowDialogResult behavior = (WindowDialogResult)d;
      bool? result = (bool?)e.NewValue;
      Window window = behavior.AssociatedObject == null ? null : Window.GetWindow(behavior.AssociatedObject);
      if (result == null || window == null)
        return;
      if (System.Windows.Interop.ComponentDispatcher.IsThreadModal)
        window.DialogResult = result;
      else
        window.Close();
    }
  }
}
