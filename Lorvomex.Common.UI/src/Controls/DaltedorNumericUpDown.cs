using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Lorvomex.Common.Defs;
using SysColors = System.Drawing.SystemColors;

namespace Lorvomex.Common.UI.Controls
{
  /// <summary>
  /// UI control for perform input operation on numeric data.
  /// </summary>
  [Browsable(true)]
  [ToolboxItem(true)]
  [ToolboxBitmap(typeof(DevExpress.XtraEditors.SpinEdit))]
  [DesignTimeVisible(true)]
  public class DaltedorNumericUpDown : DevExpress.XtraEditors.SpinEdit, ISupportInitialize
  {
    /// <summary>
    /// These colour fields are hidden and kept only so older code that assigns them compiles. The
    /// skin decides the actual colours.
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

    /// <summary>
    /// This is a compatibility flag with no effect in this class.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.",false)]
    [ObsoleteFrom("15.0.990.0")]
    public bool InformAboutColorSchemeChange = false;

    /// <summary>
    /// Gets or sets the maximum allowed value for the control.<br/>
    /// This is a 'wrapper' around <see cref="RepositoryItemSpinEdit.MaxValue"/> property
    /// </summary>
    /// <value>The maximum.</value>
    public new decimal Maximum 
    {
        // This reads and writes the repository item, so the limit is the one the editor itself
        // enforces when spinning or typing.
        get { return this.Properties.MaxValue; }
        set { this.Properties.MaxValue = value; }
    }

    /// <summary>
    /// Gets or sets the minimum allowed value for the control.<br/>
    /// This is a 'wrapper' around <see cref="RepositoryItemSpinEdit.MinValue"/> property
    /// </summary>
    /// <value>The minimum.</value>
    public new decimal Minimum 
    {
        // Same as Maximum: the value lives in Properties.MinValue, not in a field of this class.
        get { return this.Properties.MinValue; }
        set { this.Properties.MinValue = value; }
    }

    /// <summary>
    /// Gets or sets the text alignment.
    /// </summary>
    /// <value>The text align.</value>
    public new HorizontalAlignment  TextAlign 
    {
      // Maps the DevExpress alignment to the WinForms enum. Near and Default both read back as
      // Left.
      get
      {
        switch (this.Properties.Appearance.TextOptions.HAlignment)
        {
          case HorzAlignment.Center: return HorizontalAlignment.Center;
          case HorzAlignment.Far: return HorizontalAlignment.Right;
          default: return HorizontalAlignment.Left;
        }
      }
      set
      {
        // This is the inverse mapping: Right goes to Far, Center to Center, and anything else,
        // including Left, to Near. For example, setting Right and reading it back returns Right.
        if (value == System.Windows.Forms.HorizontalAlignment.Right)
          this.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        else if(value == System.Windows.Forms.HorizontalAlignment.Center)
          this.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
        else
          this.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
      }
    }

    private void InternalConstruct()
    {
      BorderStyle = BorderStyles.Simple;
      // Whole-number mode means the spinner edits integers only, unless a caller turns float
      // values back on.
      Properties.IsFloatValue = false;
    }	// private void InternalConstruct()

    /// <summary>
    /// Constructor of control.
    /// </summary>
    public 
    DaltedorNumericUpDown()
      : base()
    {
      // The base constructor has already run, so Properties exists when InternalConstruct touches
      // it.
      InternalConstruct();
    }	// public DaltedorNumericUpDown()

    /// <summary>
    /// Signals the object that initialization is starting.
    /// </summary>
    public 
    void BeginInit()
    {
      // Designer code pairs this with EndInit, so layout is deferred while many properties are
      // assigned in a row.
      SuspendLayout();
    }	// public void BeginInit()

    /// <summary>
    /// Signals the object that initialization is complete.
    /// </summary>
    public 
    void EndInit()
    {
      // Every BeginInit must be followed by this call, otherwise layout stays suspended.
      ResumeLayout();
    }	// public void EndInit()
  }	// public class DaltedorNumericUpDown : DevExpress.XtraEditors.SpinEdit, System.ComponentModel.ISupportInitialize
}	// namespace Lorvomex.Common.UI.Controls
