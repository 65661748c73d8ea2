/*
 * Supplies a DevExpress list box that its only constructor sets up with a simple border and double
 * buffering. It also carries public fields and auto-properties named like members of the standard
 * WinForms list box. These members only store what is assigned to them, so setting them does not
 * change how the list is drawn.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using System.Drawing;
using System.Windows.Forms.Design;
using DevExpress.XtraEditors;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Engine;
using SysColors = System.Drawing.SystemColors;

namespace Lorvomex.Common.UI.Controls
{
  /// <summary>
  /// Control for holding and displaing a list of items.
  /// </summary>
  [Browsable(true)]
  [ToolboxItem(true)]
  [ToolboxBitmap(typeof(System.Windows.Forms.ListBox))]
  [DesignTimeVisible(true)]
  public class DaltedorListBox : DevExpress.XtraEditors.ListBoxControl
  {
    /// <summary>
    /// The colour fields are hidden from the designer, from designer serialization and from
    /// IntelliSense. Their Obsolete attribute passes false, so code that still assigns them
    /// compiles with a warning rather than an error.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.",false)]
    [ObsoleteFrom("15.0.990.0")]
    public System.Drawing.Color ForeColorHighlight;
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.",false)]
    [ObsoleteFrom("15.0.990.0")]
    public System.Drawing.Color BackColorHighlight;
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.",false)]
    [ObsoleteFrom("15.0.990.0")]
    public System.Drawing.Color FrameColor;

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.",false)]
    [ObsoleteFrom("15.0.990.0")]
    public bool InformAboutColorSchemeChange = false;

    /// <summary>
    /// Gets or sets a value indicating whether formatting is enabled.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if formatting enabled; otherwise, <c>false</c>.
    /// </value>
    public bool FormattingEnabled { get; set; }

    /// <summary>
    /// Holds a WinForms DrawMode value as a plain auto-property; the class does not pass it on to
    /// the DevExpress base control.
    /// </summary>
    public DrawMode DrawMode { get; set; }

    private  void
    InternalConstruct()
    {
      // This helper is called from the constructor. Double buffering paints into an off-screen
      // buffer first, so repainting the list does not flicker.
      BorderStyle = BorderStyles.Simple;

      DoubleBuffered = true;
    }	// private void InternalConstruct()

    /// <summary>
    /// Constructor of control.
    /// </summary>
    public 
    DaltedorListBox()
    {
      InternalConstruct();
	  }	  // public DaltedorListBox()
  }	  // public class DaltedorListBox : DevExpress.XtraEditors.ListBoxControl
}	  // namespace Lorvomex.Common.UI.Controls
