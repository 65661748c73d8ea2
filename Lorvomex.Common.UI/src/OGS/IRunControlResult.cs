namespace Lorvomex.Common.UI.OGS
{
  using System.Collections.Generic;
  using System.Windows.Forms;
  using Lorvomex.Common.Defs;
  using Lorvomex.Common.UI.Controls;

  /// <summary>
  /// Wynik uruchomienia kontrolki w oknie (FOGS.RunControl): wynik operacji i wynik okna modalnego.
  /// </summary>
  public interface IRunControlResult : IResult
  {
    /// <summary>
    /// Wynik okna modalnego (None dla okien niemodalnych)
    /// </summary>
    DialogResult ModalResult { get; }
  }

  /// <summary>
  /// Sposób uruchamiania kontrolek DaltedorUIControl (FOGS.ChangeControlRunner).
  /// </summary>
  /// <param name="control">Kontrolka do uruchomienia</param>
  /// <param name="title">Tytuł okna</param>
  /// <param name="runParameters">Parametry uruchomienia (forma, tryb, właściciel, ikona)</param>
  public delegate IRunControlResult DaltedorControlRunner(DaltedorUIControl control, string title, Dictionary<string, object> runParameters);
}
