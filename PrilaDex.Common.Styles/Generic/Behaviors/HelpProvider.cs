namespace PrilaDex.Common.Styles.Generic.Behaviors
{
  /// <summary>
  /// Help settings of the WPF windows of the application (online help address or help file, module and
  /// product line), set by the WinForms side (Lorvomex.Common.UI HelpHelper.ConfigureWpfHelpProvider).
  /// </summary>
  public static class HelpProvider
  {
    /// <summary>
    /// Whether help is shown online (HelpUrl) or from the help file (Helpfile).
    /// </summary>
    public static bool OnlineHelp { get; set; }

    public static string HelpUrl { get; set; }

    public static string Helpfile { get; set; }

    public static string ModuleCode { get; set; }

    public static string ModuleVersion { get; set; }

    public static string ProductLine { get; set; }
  }
}
