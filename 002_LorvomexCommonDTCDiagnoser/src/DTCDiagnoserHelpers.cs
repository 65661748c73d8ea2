using System;
using System.Windows.Forms;

namespace Lorvomex.Common.DTCDiagnoser
{
  /// <summary>
  /// Domyślne wywołania zwrotne konfiguracji DTC dla okien: błędy każdego etapu są pokazywane w
  /// oknie błędu, a po zakończeniu użytkownik dostaje informację. Żaden etap nie jest pomijany.
  /// </summary>
  public static class DTCDiagnoserHelpers
  {
    public static bool DefaultConfigStageDelegate(DefaultConfigStage configStage)
    {
      if (configStage == DefaultConfigStage.AfterFinishedConfig)
      {
        TopMostMessageBox.Show(Resources.DTCDiagnostics, Resources.DefaultConfigFinished,
          MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
      return true;
    }

    public static void DefaultConfigExceptionDelegate(Exception ex, string info)
    {
      using (FormError fErr = new FormError(ex, info))
      {
        fErr.ShowDialog(Form.ActiveForm);
      }
    }
  }
}
