using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Engine;
using SysColors = System.Drawing.SystemColors;

namespace Lorvomex.Common.UI.Controls
{
  /// <summary> 
  /// Describes a control that can participate in a dialog window. It defines the behavior that all controls
  /// must have to act like buttons, including the ability to participate in Windows dialog window behavior.
  /// </summary>
  [Browsable(true)]
  [ToolboxItem(true)]
  [ToolboxBitmap(typeof(DevExpress.XtraEditors.SimpleButton))]
  [DesignTimeVisible(true)]
  public class DaltedorButton : DevExpress.XtraEditors.SimpleButton, IButtonControl
  {
    /// <summary>
    /// This is the key combination that clicks the button. It is None until a caller sets it.
    /// </summary>
    Keys shortcut;

    /// <summary>
    /// These layout and style fields are hidden and never serialized. They exist so code that
    /// assigns them compiles, and nothing in this class reads them.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool InformAboutColorSchemeChange = false;                              
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool UseVisualStyleBackColor;
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ToolbarButton;
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShowFocusFrame;
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public DaltedorAdvancedButtonStyle BackgroundStyle;
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public DaltedorSimpleRotationState RotationState;
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public LinearGradientMode GradientMode;
    /// <summary>
    /// Like the fields above, this is kept only for code compatibility and has no effect on how the
    /// button lays out its text and image.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public TextImageRelation TextImageRelation;
    /// <summary>
    /// May be removed in the future version. For now, eliminates build errors for Example GUI
    /// </summary>
    /// <value>The text color.</value>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.",false)]
    [ObsoleteFrom("14.3.100.0")]
    public System.Drawing.Color TextColor;
    /// <summary>
    /// May be removed in the future version. For now, eliminates build errors for Example GUI
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.",false)]
    [ObsoleteFrom("14.3.100.0")]
    public System.Drawing.Color BackColorGradientA;
    /// <summary>
    /// May be removed in the future version. For now, eliminates build errors for Example GUI
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.",false)]
    [ObsoleteFrom("14.3.100.0")]
    public System.Drawing.Color BackColorGradientASelected;
    /// <summary>
    /// May be removed in the future version. For now, eliminates build errors for Example GUI
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.",false)]
    [ObsoleteFrom("14.3.100.0")]
    public System.Drawing.Color BackColorGradientB;
    /// <summary>
    /// May be removed in the future version. For now, eliminates build errors for Example GUI
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.",false)]
    [ObsoleteFrom("14.3.100.0")]
    public System.Drawing.Color BackColorGradientBSelected;
    /// <summary>
    /// May be removed in the future version. For now, eliminates build errors for Example GUI
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.",false)]
    [ObsoleteFrom("14.3.100.0")]
    public System.Drawing.Color FrameColor;
    
    private void
    InternalConstruct()
    {
      // This only resets the shortcut, so constructors may call it after setting Text or Image
      // without losing those values.
      shortcut = System.Windows.Forms.Keys.None;
    }	// private void InternalConstruct()

    /// <summary>
    /// Constructor of control.
    /// </summary>
    public
    DaltedorButton()
    {
      InternalConstruct();
	  }	// public DaltedorButton()

    /// <summary>
    /// Constructor of control.
    /// </summary>
    /// <param name="text">Text on the button.</param>
    public
    DaltedorButton(string text)
    {
      // Text is assigned before InternalConstruct. The order does not matter here, because
      // InternalConstruct touches only the shortcut.
      Text = text;
      InternalConstruct();
    }	// public DaltedorButton(string text)

    /// <summary>
    /// Constructor of control.
    /// </summary>
    /// <param name="text">Text on the button.</param>
    /// <param name="list">Image list to get the image of the button from.</param>
    /// <param name="imageindex">Index of the image in current image list.</param>
    public DaltedorButton(string text, ImageList list, int imageindex)
    {
      Text = text;
      ImageList = list;
      // The index refers to the image list assigned on the line above.
      ImageIndex = imageindex;
      InternalConstruct();
    }	// public DaltedorButton(string text, ImageList list, int imageindex)

    /// <summary>
    /// Constructor of control.
    /// </summary>
    /// <param name="text">Text on the button.</param>
    /// <param name="skin">>Current skin of the button.</param>
    public DaltedorButton(string text, System.Drawing.Image skin)
    {
      Text = text;
      // The image is shown on the button in the usual way; here it is called a skin.
      Image = skin;
      InternalConstruct();
    }	// public DaltedorButton(string text, System.Drawing.Image skin)

    /// <summary>
    /// Constructor of control.
    /// </summary>
    /// <param name="skin">Current skin of the button.</param>
    public DaltedorButton(System.Drawing.Image skin)
    {
      Image = skin;
      InternalConstruct();
    }	// public DaltedorButton(System.Drawing.Image skin)

    /// <summary>
    /// Called when [preview key down].
    /// </summary>
    /// <param name="e">The <see cref="System.Windows.Forms.PreviewKeyDownEventArgs"/> instance containing the event data.</param>
    protected override
    void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
    {
      base.OnPreviewKeyDown(e);
      // This compares the full KeyData including modifiers, so a shortcut of Ctrl+S is not
      // triggered by S alone. The base handling runs before the click is raised.
      if (e.KeyData == shortcut)
      OnClick(new EventArgs());
    }	// protected override void OnPreviewKeyDown(System.Windows.Forms.PreviewKeyDownEventArgs e)

    /// <summary>
    /// Gets or sets the shortcut.
    /// </summary>
    /// <value>The shortcut.</value>
    public
    System.Windows.Forms.Keys Shortcut
    {
      get{ return shortcut; }
      // No check is made here, so any Keys value is stored as given.
      set{ shortcut = value; }
    }	// public System.Windows.Forms.Keys Shortcut { get; set; }
  }	// public class DaltedorButton : DevExpress.XtraEditors.SimpleButton
}	// namespace Lorvomex.Common.UI.Controls
