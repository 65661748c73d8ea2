using System.Windows.Forms;

namespace Lorvomex.Common.UI.Platform
{
  /// <summary>
  /// Kontrolka obsługująca skróty klawiaturowe przekazane przez okno.
  /// </summary>
  public interface IShortcutKeyPressed
  {
    /// <summary>
    /// Obsługa skrótu; zwraca prawdę, gdy skrót został obsłużony.
    /// </summary>
    bool ShortcutKeyPress( KeyEventArgs e );
  }
}
