using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Platform;

namespace Lorvomex.Common.UI.Controls
{
  /// <summary>
  /// An control miming the behaviour of native LinkLabel control.
  /// </summary>
  [Browsable(true)]
  [ToolboxItem(true)]
  [ToolboxBitmap(typeof(System.Windows.Forms.LinkLabel))]
  [DesignTimeVisible(true)]
  public class DaltedorLinkLabel : DevExpress.XtraEditors.HyperLinkEdit
  {
    /// <summary>
    /// This hidden field is kept only so existing code that assigns it still compiles. Nothing in
    /// this class reads it.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.", false)]
    [ObsoleteFrom("15.0.990.0")]
    public bool InformAboutColorSchemeChange = false;
    
    /// <summary>
    /// This is an empty setup hook, called from the constructor to follow the same construction
    /// pattern as the other controls.
    /// </summary>
    private void InternalConstruct()
    {
    }	// private void InternalConstruct()

    /// <summary>
    /// Constructor of control.
    /// </summary>
    public DaltedorLinkLabel()
    {
      InternalConstruct();
    }	// public DaltedorLinkLabel()
  }
}
