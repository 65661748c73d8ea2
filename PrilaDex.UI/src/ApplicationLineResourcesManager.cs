using Lorvomex.Common.Defs;

namespace PrilaDex.Tools
{
  /// <summary>
  /// Teksty zależne od linii produktu (nagłówki okien)
  /// </summary>
  public static class ApplicationLineResourcesManager
  {
    /// <summary>
    /// Nagłówek okien komunikatów: nazwa linii produktu
    /// </summary>
    public static string DialogWindowHeaderText
    {
      get { return FConfig.ConfigurationProductLineName; }
    }

    /// <summary>
    /// Nagłówek okna kreatora: nazwa linii produktu
    /// </summary>
    public static string WizardHeaderText
    {
      get { return FConfig.ConfigurationProductLineName; }
    }
  }
}
