using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Engine;
using SysColors = System.Drawing.SystemColors;

namespace Lorvomex.Common.UI.Controls
{
	/// <summary>
	/// Control for holding and displaying a list of items. Items may or may not be checked
	/// </summary>
	[Browsable(true)]
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(System.Windows.Forms.CheckedListBox))]
	[DesignTimeVisible(true)]
	public class DaltedorCheckedListBox : DevExpress.XtraEditors.CheckedListBoxControl
	{
		/// <summary>
		/// These fields stay public so older designer code that assigns them still compiles. They
		/// are hidden from the designer and editor and never serialized, and nothing in this class
		/// reads them, because the DevExpress skin sets the colours.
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

		/// <summary>
		/// Gets or sets the color of the frame.
		/// </summary>
		/// <value>The color of the frame.</value>
		protected System.Drawing.Color m_FrameColor;

		/// <summary>
		/// This is a hidden flag kept for compatibility. The control follows skin changes through
		/// OnLookAndFeelChanged whatever this value is.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.",false)]
		[ObsoleteFrom("15.0.990.0")]
		public bool InformAboutColorSchemeChange = false;

		/// <summary>
		/// All constructors share this setup, so each one applies the same border and buffering
		/// defaults.
		/// </summary>
		private void
		InternalConstruct()
		{
      // Double buffering keeps the repaint from flickering when a frame colour change invalidates
      // the control.
      DoubleBuffered = true;
		  BorderStyle = BorderStyles.Simple;
    }	// private void InternalConstruct()

		/// <summary>
		/// Constructor of control.
		/// </summary>
		public
		DaltedorCheckedListBox()
		{
			InternalConstruct();
		}	// public DaltedorCheckedListBox()

    /// <summary>
    /// Called when [look and feel changed].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    protected override
    void OnLookAndFeelChanged(object sender, EventArgs e)
    {
      // The base call runs first so the new skin is active before its colour for the system border
      // is looked up.
      base.OnLookAndFeelChanged(sender, e);
      // The frame colour is taken from the current skin rather than from the system colour, so it
      // changes each time the skin does.
      FrameColor = SysColors.ActiveBorder.GetDevExpressSkinColorBySystemColor();
    }	// protected override void OnLookAndFeelChanged(object sender, EventArgs e)

		/// <summary>
		/// Gets or sets the color of the frame.
		/// </summary>
		/// <value>The color of the frame.</value>
		[DefaultValue(typeof(System.Drawing.Color), "ControlDarkDark")]
		[Description("Kolor ramki")]
		[Category("Appearance")]
		[Browsable(false)]
		public System.Drawing.Color FrameColor
		{
		  get { return m_FrameColor; }
		  // Invalidate so the new frame colour appears on the next paint instead of waiting for an
		  // unrelated redraw.
		  set { m_FrameColor = value; this.Invalidate();
		  }
		}

	}	// public class DaltedorCheckedListBox : DevExpress.XtraEditors.CheckedListBoxControl
}	// namespace Lorvomex.Common.UI.Controls
