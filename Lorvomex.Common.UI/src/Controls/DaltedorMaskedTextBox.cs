/*
 * A masked text box that takes its text, background, highlight and frame colours from the current
 * DevExpress skin by passing system colours through GetDevExpressSkinColorBySystemColor. The
 * constructor applies these colours once and then subscribes to
 * UserLookAndFeel.Default.StyleChanged so they are applied again on each skin change; Dispose
 * removes that handler. WndProc paints the frame: after the base client paint it draws FrameColor
 * around the client rectangle, and for non-client paint it hands the control and the message to
 * NcPaint.WmNCPaint. Entering the control selects all of its text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Engine;

namespace Lorvomex.Common.UI.Controls
{
	[DesignTimeVisible(true)]
	[ToolboxBitmap(typeof(MaskedTextBox))]
	[ToolboxItem(true)]
	[Browsable(true)]
	public class DaltedorMaskedTextBox : MaskedTextBox,INCPaint
	{
		#region inheried from NCPaint #region implementation of INCPaint

        /// <summary>
        /// Backing fields for the highlight and frame properties; InternalConstruct and the
        /// style-change handler fill them through the setters, so each write also invalidates the
        /// control.
        /// </summary>
        protected System.Drawing.Color m_ForeColorHighlight;
	    protected System.Drawing.Color m_BackColorHighlight;
	    protected System.Drawing.Color frameColor;

	  
	    [Browsable(false)]
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    [ObsoleteFrom("15.0.990.0")]
	    [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
	    public bool InformAboutColorSchemeChange;
		
	    #endregion
		
		
		/// <summary>
		/// The FixedSingle border matters for painting: the WM_PAINT branch draws the frame only
		/// while BorderStyle is not None.
		/// </summary>
		private void InternalConstruct()
		{
            BorderStyle = BorderStyle.FixedSingle;
            // These five mappings match OnLookAndFeelChanged line for line; a colour added here
            // needs adding there too, or it will not follow skin changes.
            ForeColor = SystemColors.ControlText.GetDevExpressSkinColorBySystemColor();
            BackColor = SystemColors.Control.GetDevExpressSkinColorBySystemColor();
            ForeColorHighlight = SystemColors.HighlightText.GetDevExpressSkinColorBySystemColor();
            BackColorHighlight = SystemColors.Highlight.GetDevExpressSkinColorBySystemColor();
            FrameColor = SystemColors.ActiveBorder.GetDevExpressSkinColorBySystemColor();
		}
		public DaltedorMaskedTextBox()
		{
			InternalConstruct();
            // The handler is attached to the shared default look-and-feel and removed in Dispose,
            // so that object keeps no reference to a disposed control.
            UserLookAndFeel.Default.StyleChanged += OnLookAndFeelChanged;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				UserLookAndFeel.Default.StyleChanged -= OnLookAndFeelChanged;
			base.Dispose(disposing);
		}

        /// <summary>
        /// Only the colours are reapplied here, not BorderStyle, so a border style chosen by the
        /// caller survives skin changes.
        /// </summary>
        private void OnLookAndFeelChanged(object sender, EventArgs e)
        {            
            ForeColor = SystemColors.ControlText.GetDevExpressSkinColorBySystemColor();
            BackColor = SystemColors.Control.GetDevExpressSkinColorBySystemColor();
            ForeColorHighlight = SystemColors.HighlightText.GetDevExpressSkinColorBySystemColor();
            BackColorHighlight = SystemColors.Highlight.GetDevExpressSkinColorBySystemColor();
            FrameColor = SystemColors.ActiveBorder.GetDevExpressSkinColorBySystemColor();
        }

        
        /// <summary>
        /// The override only forwards to the base property; it exists to carry these attributes,
        /// which keep the designer from serialising a colour that the skin supplies at run time.
        /// </summary>
        [DefaultValue(typeof (System.Drawing.Color), "235, 236, 239")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override System.Drawing.Color BackColor
		{
			get 
			{
				return base.BackColor; 
			}
			set
			{
                base.BackColor = value;
            }
		}

        [DefaultValue(typeof(System.Drawing.Color), "32, 31, 53")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override System.Drawing.Color ForeColor
		{
			get 
			{
                return base.ForeColor; 
			}
			set
			{
                base.ForeColor = value;
            }
		} 

		#region implementation of DaltedorMaskedTextBox features not inherited from System.Windows.Forms.MaskedTextBox
        /// <summary>
        /// The setter stores the colour and invalidates the control so the next paint can use it.
        /// </summary>
        [DefaultValue(typeof (System.Drawing.Color), "32, 31, 53")]
		[Category("Appearance")]
		[Description("Kolor tekstu podświetlonego")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]        
		public System.Drawing.Color ForeColorHighlight
		{
			get 
			{
				return m_ForeColorHighlight;
			}
			set
			{
				m_ForeColorHighlight = value;	
				this.Invalidate();
			}
		} 

        [DefaultValue(typeof(System.Drawing.Color), "226, 234, 253")]
        [Category("Appearance")]
		[Description("Kolor tła podświetlenia")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Drawing.Color BackColorHighlight
		{
			get 
			{
				return m_BackColorHighlight;
			}
			set
			{
				m_BackColorHighlight = value;	
				this.Invalidate();
			}
		}		
		        
        /// <summary>
        /// FrameColor feeds both the client-area border in WndProc and OnNonClientAreaPaint.
        /// </summary>
        [DefaultValue(typeof(System.Drawing.Color), "ControlDarkDark")]
		[Category("Appearance")]
		[Description("Kolor ramki")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]        
		public System.Drawing.Color FrameColor
		{
			get 
			{
				return frameColor; 
			}
			set
			{
				frameColor = value;	
				this.Invalidate();
			}				
		}
        
        #region implementation of INCPaint
        /// <summary>
        /// INCPaint callback: draws a solid one-pixel frame in FrameColor on the graphics and
        /// bounds supplied in the event arguments.
        /// </summary>
        public void OnNonClientAreaPaint(NonClientPaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, e.Bounds, FrameColor, ButtonBorderStyle.Solid);
        }
        #endregion

        #endregion

        protected override void WndProc(ref Message m)
        {
            const int WM_PAINT = 0x000F;
            const int WM_NCPAINT = 0x85;

            switch (m.Msg)
            {
                // The base paint runs first so the frame is drawn on top of the text box's own
                // drawing; the Graphics object is disposed after each paint.
                case WM_PAINT:
                    base.WndProc(ref m);
                    using (System.Drawing.Graphics g = CreateGraphics())
                        if (BorderStyle != BorderStyle.None)                                                
                            ControlPaint.DrawBorder(g, ClientRectangle, FrameColor, ButtonBorderStyle.Solid);
                    break;

                // The default non-client painting runs before NcPaint.WmNCPaint receives this
                // control and the message.
                case WM_NCPAINT:
                    base.WndProc(ref m);
                    NcPaint.WmNCPaint(this, ref m);
                    break;
                
                default:
                    base.WndProc(ref m);
                    break;

            }
        }

        /// <summary>
        /// SelectAll runs after base.OnEnter so that the whole text is selected once the focus has
        /// entered the control.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            this.SelectAll();
        }
	}
}
