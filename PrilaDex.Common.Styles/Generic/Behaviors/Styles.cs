using System;
using System.Windows;

namespace PrilaDex.Common.Styles.Generic.Behaviors
{
  /// <summary>
  /// The application-wide look of the WPF windows (BootstrapperRunner sets it when the payroll
  /// application starts outside the OLE version).
  /// </summary>
  public static class Styles
  {
    /// <summary>
    /// Adds the application theme (SageTheme.xaml) to the resources of the running application. The theme's own
    /// styles are not in this program: Themes/SageTheme.xaml is an empty placeholder.
    /// </summary>
    public static void SetApplicationSageTheme()
    {
      if (System.Windows.Application.Current == null)
        return;

      System.Windows.Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary
      {
        Source = new Uri("/PrilaDex.Common.Styles.Generic;component/Themes/SageTheme.xaml", UriKind.Relative)
      });
    }
  }
}
