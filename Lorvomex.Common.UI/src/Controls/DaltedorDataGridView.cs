/*
 * A standard WinForms grid that takes its colours from the current DevExpress skin and draws its
 * own one-pixel border. Colours are mapped from system colours once at construction. They are
 * mapped again whenever the default DevExpress look and feel raises StyleChanged, and that
 * subscription is dropped in Dispose. Border painting runs through WndProc: after the base handles
 * WM_NCPAINT, NcPaint obtains a window device context and calls back into OnNonClientAreaPaint,
 * which draws the frame in FrameColor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Engine;

namespace Lorvomex.Common.UI.Controls
{
	/// <summary>Kontrolka DaltedorDataGridView.</summary>
	/// <include file='DaltedorDataGridView.docs.xml' path='docs/DaltedorDataGridView/class/*' />
	[Browsable(true)]
	[ToolboxItem(true)]
	[DesignTimeVisible(true)]
	[ToolboxBitmap(typeof(DataGridView))]
	public class DaltedorDataGridView : DataGridView, INCPaint
	{
		#region Private and protected fields

		/// <summary>
		/// Windows message sent when the non-client area, such as the border, must be repainted.
		/// </summary>
		private const int WM_NCPAINT = 0x0085;

		/// <summary>Kolor tekstu podswietlonego</summary>
		protected Color m_ForeColorHighlight;
		/// <summary>Kolor tla podswietlenia</summary>
		protected Color m_BackColorHighlight;

		/// <summary>Kolor ramki</summary>
		protected Color m_FrameColor;

		#endregion

		/// <summary>Nieużywane. Kontrolka jest kolorowana skórką DevExpress.</summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
		[ObsoleteFrom("15.0.990.0")]
		public bool InformAboutColorSchemeChange;

		#region Private construct, initialization and LookAndFeel change handling methods

		private void InternalConstruct()
		{
			// Sets the FixedSingle border, which provides the frame that the WM_NCPAINT handling
			// paints over, then applies the same skin colour mapping as OnLookAndFeelChanged. Keep
			// the two lists in step: a colour added in only one place would either start unskinned
			// or not follow skin changes.
			BorderStyle = BorderStyle.FixedSingle;this.BackColor = SystemColors.Control.GetDevExpressSkinColorBySystemColor();this.BackgroundColor = SystemColors.Control.GetDevExpressSkinColorBySystemColor();this.ForeColor = SystemColors.ControlText.GetDevExpressSkinColorBySystemColor();this.GridColor = SystemColors.ActiveBorder.GetDevExpressSkinColorBySystemColor();this.ForeColorHighlight = SystemColors.HighlightText.GetDevExpressSkinColorBySystemColor();this.BackColorHighlight = SystemColors.Highlight.GetDevExpressSkinColorBySystemColor();this.FrameColor = SystemColors.ActiveBorder.GetDevExpressSkinColorBySystemColor();
		}
		
		#endregion


		#region Public constructor

		/// <summary>Konstruktor DaltedorDataGridView.</summary>
		public DaltedorDataGridView()
			: base()
		{
			// The handler is attached to a static event and detached in Dispose, so the static
			// event does not keep this control alive.
			InternalConstruct();DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged += OnLookAndFeelChanged;
		}

		/// <summary>Zwalnia zasoby kontrolki.</summary>
		/// <param name="disposing">Czy zwalniać zasoby zarządzane.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged -= OnLookAndFeelChanged;
			base.Dispose(disposing);
		}

		private void OnLookAndFeelChanged(object sender, EventArgs e)
		{
			// Re-runs the colour mapping against the skin that is now active; the border style is
			// left as set at construction.
			this.BackColor = SystemColors.Control.GetDevExpressSkinColorBySystemColor();this.BackgroundColor = SystemColors.Control.GetDevExpressSkinColorBySystemColor();this.ForeColor = SystemColors.ControlText.GetDevExpressSkinColorBySystemColor();this.GridColor = SystemColors.ActiveBorder.GetDevExpressSkinColorBySystemColor();this.ForeColorHighlight = SystemColors.HighlightText.GetDevExpressSkinColorBySystemColor();this.BackColorHighlight = SystemColors.Highlight.GetDevExpressSkinColorBySystemColor();this.FrameColor = SystemColors.ActiveBorder.GetDevExpressSkinColorBySystemColor();
		}

		#endregion


		#region Public properties
		/// <summary>Kolor podswietlonego tekstu</summary>
		[DefaultValue(typeof(Color), "HighlightText")]
		[Description("Kolor tekstu podświetlonego")]
		[Category("Appearance")]
		[Browsable(false)]
		public Color ForeColorHighlight
		{
			get { return m_ForeColorHighlight; }
			set
			{
				m_ForeColorHighlight = value;
				// Each colour setter invalidates the control so the new value is painted without
				// waiting for another repaint.
				Invalidate();
			}
		}

		/// <summary>Kolor podswietlonego tla</summary>
		[DefaultValue(typeof(Color), "Highlight")]
		[Description("Kolor tła podświetlenia")]
		[Category("Appearance")]
		[Browsable(false)]
		public Color BackColorHighlight
		{
			get { return m_BackColorHighlight; }
			set
			{
				m_BackColorHighlight = value;
				Invalidate();
			}
		}


		/// <summary>Kolor ramki</summary>
		[DefaultValue(typeof(Color), "ControlDarkDark")]
		[Description("Kolor ramki")]
		[Category("Appearance")]
		[Browsable(false)]
		public Color FrameColor
		{
			get { return m_FrameColor; }
			set
			{
				m_FrameColor = value;
				Invalidate();
			}
		} 
		#endregion

		#region INcPaint Members

		/// <summary>Metoda obs³uguj¹ca zdarzenie malowania obszaru kontrolki.</summary>
		/// <param name="e">Dane zdarzenia.</param>
		public void OnNonClientAreaPaint(NonClientPaintEventArgs e)
		{
			// Bounds start at 0,0 and span the whole window rectangle, so the solid frame covers
			// the outermost pixels on top of the border drawn by the base control.
			ControlPaint.DrawBorder(e.Graphics,
								e.Bounds,
								FrameColor,
								ButtonBorderStyle.Solid);

		}

		#endregion

		/// <summary>Metoda obs³uguje zdarzenia okna.</summary>
		/// <param name="m">Wiadomoœæ okna.</param>
		protected override void WndProc(ref Message m)
		{
			// The base runs first so its default border is drawn, then the custom frame is painted
			// over it; NcPaint also sets the message result.
			base.WndProc(ref m);

			if (m.Msg == WM_NCPAINT)
				NcPaint.WmNCPaint(this, ref m);
		}
	}
}
