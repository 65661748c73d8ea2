using System;
using System.Windows.Forms;

namespace Lorvomex.Common.DTCDiagnoser
{
  /// <summary>
  /// The callbacks the configuration dialog passes to DTCDiagnoser.SetDefaultConfig: every stage
  /// goes ahead, and a failure of a step is shown to the user.
  /// </summary>
  internal static class DTCDiagnoserHelpers
  {
    public static bool DefaultConfigStageDelegate(DefaultConfigStage configStage)
    {
      return true;
    }

    public static void DefaultConfigExceptionDelegate(Exception ex, string info)
    {
      using (FormError fErr = new FormError(ex, info))
      {
        fErr.ShowDialog();
      }
    }
  }
}
