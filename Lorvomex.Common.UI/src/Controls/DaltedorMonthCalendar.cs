using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Engine;
using SysColors = System.Drawing.SystemColors;

namespace Lorvomex.Common.UI.Controls
{
  /// <summary>
  /// Control for get graphical representation of date.
  /// </summary>
  [Browsable(true)]
  [ToolboxItem(true)]
  [ToolboxBitmap(typeof(System.Windows.Forms.MonthCalendar))]
  [DesignTimeVisible(true)]
  public class DaltedorMonthCalendar : System.Windows.Forms.MonthCalendar
  {
    /// <summary>
    /// Gets or sets the color of the frame.
    /// </summary>
    /// <value>The color of the frame.</value>
    protected System.Drawing.Color frameColor;

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.",false)]
    [ObsoleteFrom("15.0.990.0")]
    public bool InformAboutColorSchemeChange = false;
    
    /// <summary>
    /// Each colour is mapped from a system colour to the current skin's equivalent, so this native
    /// calendar matches the skinned controls around it.
    /// </summary>
    private void InternalConstruct()
    {
      DoubleBuffered = true;

      ForeColor        = SysColors.ControlText.GetDevExpressSkinColorBySystemColor();
      BackColor        = SysColors.Control.GetDevExpressSkinColorBySystemColor();
      TitleForeColor   = SysColors.ActiveCaptionText.GetDevExpressSkinColorBySystemColor();
      TitleBackColor   = SysColors.ActiveCaption.GetDevExpressSkinColorBySystemColor();
      // This goes through the FrameColor setter, so it also invalidates the control.
      FrameColor       = SysColors.ActiveBorder.GetDevExpressSkinColorBySystemColor();
    }	// private void InternalConstruct()

    /// <summary>
    /// Constructor of control.
    /// </summary>
    public 
    DaltedorMonthCalendar()
      : base()
    {
      InternalConstruct();
      // The control subscribes to the application-wide default look and feel because this native
      // control has no skin of its own. The static event holds a reference to this instance until
      // Dispose removes the handler.
      UserLookAndFeel.Default.StyleChanged += OnLookAndFeelChanged;
    }	// public DaltedorMonthCalendar()

    protected override void Dispose(bool disposing)
    {
      if (disposing)
        UserLookAndFeel.Default.StyleChanged -= OnLookAndFeelChanged;
      base.Dispose(disposing);
    }

    /// <summary>
    /// This must stay in step with InternalConstruct, so that a skin change yields exactly the
    /// colours set at construction.
    /// </summary>
    private void OnLookAndFeelChanged(object sender, EventArgs e)
    {
        ForeColor = SysColors.ControlText.GetDevExpressSkinColorBySystemColor();
        BackColor = SysColors.Control.GetDevExpressSkinColorBySystemColor();
        TitleForeColor = SysColors.ActiveCaptionText.GetDevExpressSkinColorBySystemColor();
        TitleBackColor = SysColors.ActiveCaption.GetDevExpressSkinColorBySystemColor();
        FrameColor = SysColors.ActiveBorder.GetDevExpressSkinColorBySystemColor();
    }

    /// <summary>
    /// Gets or sets the color of the frame.
    /// </summary>
    /// <value>The color of the frame.</value>
    [DefaultValue(typeof(System.Drawing.Color), "ControlDarkDark")]
    [Description("Kolor ramki")]
    [Browsable(false)]
    public System.Drawing.Color FrameColor
    {
      get { return frameColor; }
      // Invalidate so the new frame colour is drawn on the next paint.
      set { frameColor = value;  Invalidate(); }
    }

    /// <summary>
    /// Overrriden implementation of native OWF control.
    /// This method blocks the default background drawning.
    /// </summary>
    /// <param name="pevent"></param>
    protected override 
    void OnPaintBackground(PaintEventArgs pevent)
    {
      // do not paint the background
    }

    /// <summary>
    /// Overrriden implementation of native OWF control.
    /// This method blocks the default drawning.
    /// </summary>
    /// <param name="e"></param>
    protected override
    void OnPaint(PaintEventArgs e)
    {
      // do not paint the control    
    }

    /// <summary>
    /// overrided implementation of method that processes window messages.
    /// </summary>
    /// <param name="m">A Windows Message.</param>
    protected override 
    void WndProc(ref Message m)  
    {
      // Native message handling runs first, and the extra paint calls below run after the native
      // control has finished.
      base.WndProc( ref m );
      // 0x14 is WM_ERASEBKGND. The message carries no PaintEventArgs, so a Graphics for the whole
      // client rectangle is created and disposed here.
      if (m.Msg == 0x14)  //WM_ERASEBKGND
      {
        using (Graphics graphics = this.CreateGraphics())
        {
          var pevent = new PaintEventArgs(graphics, this.ClientRectangle);
          OnPaintBackground(pevent);
        }
      }
      // 0x0F is WM_PAINT, handled the same way after the native paint.
      if (m.Msg == 0x0f)  //WM_PAINT
      {
        using (Graphics graphics = this.CreateGraphics())
        {
          var pevent = new PaintEventArgs(graphics, this.ClientRectangle);
          OnPaint(pevent);
        }
      }
    }	// protected override void WndProc(ref System.Windows.Forms.Message m) 
  } // public class DaltedorMonthCalendar : System.Windows.Forms.MonthCalendar
}	// namespace Lorvomex.Common.UI.Controls
