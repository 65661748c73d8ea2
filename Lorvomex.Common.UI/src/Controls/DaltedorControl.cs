using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.LookAndFeel;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Engine;


namespace Lorvomex.Common.UI.Controls
{
  /// <summary>
  /// Specialized Control.
  /// </summary>
  [Browsable(false)]
  public class DaltedorControl : Control
  {
    /// <summary>
    /// Informuje o zmianie skórki DevExpress-a.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
    [ObsoleteFrom("15.0.990.0")]
    public bool InformAboutColorSchemeChange;

    public DaltedorControl()
    {
      // Colors come from the current DevExpress skin and are set again whenever the skin style
      // changes.
      BackColor = SystemColors.Control.GetDevExpressSkinColorBySystemColor();
      ForeColor = SystemColors.ControlText.GetDevExpressSkinColorBySystemColor();
      // The handler on the static UserLookAndFeel.Default is removed in Dispose, so that object
      // keeps no reference to a disposed instance.
      UserLookAndFeel.Default.StyleChanged += new EventHandler(OnLookAndFeelChanged);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
        UserLookAndFeel.Default.StyleChanged -= new EventHandler(OnLookAndFeelChanged);
      base.Dispose(disposing);
    }

    private void OnLookAndFeelChanged(object sender, EventArgs e)
    {
      BackColor = SystemColors.Control.GetDevExpressSkinColorBySystemColor();
      ForeColor = SystemColors.ControlText.GetDevExpressSkinColorBySystemColor();
    }
  }
}
