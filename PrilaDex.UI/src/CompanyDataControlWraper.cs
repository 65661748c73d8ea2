using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.UI.Company;
using Lorvomex.Common.UI.Controls;

namespace PrilaDex.UI
{
  /// <summary>
  /// Kontrolka wypełniająca zakładkę danymi Firmy
  /// </summary>
  public class CompanyDataControlWraper : PrilaDex.UI.Controls.BorderedControl, IAskBeforeClosing
  {
    private CompanyControl _ctrl;

    /// <summary>
    /// Implementacja metody informującej kontrolkę zarządzającą o możliwości zamknięcia kontrolki.
    /// </summary>
    public ReturnEventHandler<bool> CanClose
    {
      // Closing is delegated to the wrapped control as if the user closed it, so that control
      // decides whether closing may go on.
      get { return () => { return _ctrl.OnClosing(CloseReason.UserClosing); }; }
    }
    /// <summary>
    ///  Konstruktor domyślny
    /// </summary>
    public CompanyDataControlWraper()
      : base()
    {
      this._ctrl = new CompanyControl();
      // The help file must be set before the module code so context help opens the right file.
      _ctrl.HelpProvider.HelpNamespace = UIManager.HelpFile;
      // The module code is set only when it is not empty and the help provider is an
      // DaltedorHelpProvider.
      if (UIManager.HelpModuleCode != "" && this._ctrl.HelpProvider as DaltedorHelpProvider != null)
        (this._ctrl.HelpProvider as DaltedorHelpProvider).ModuleCode = UIManager.HelpModuleCode;

      // The control is embedded only after its help is configured.
      EmbedControl(this._ctrl);
    }
  }
}
