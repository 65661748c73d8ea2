/*
 * A DevExpress RichEditControl that offers a text-box-like API: ScrollBars, MaxLength, selection
 * formatting, Lines, Find and Select. MaxLength does not block typing; OnContentChanged deletes
 * whatever goes past the limit after each change. SelectionStart, SelectionLength and Select only
 * store a range; the range is applied, along with the stored colours and font, when one of the
 * three selection-format setters calls DrawSelection. Properties exposes a nested proxy object
 * whose properties read and write the control through internal getter and setter events that
 * InternalConstruct wires to the control's own members; while unwired, its getters return fixed
 * fallbacks and its setters do nothing.
 */
using System;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraRichEdit.API.Native;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.UI.Controls
{
	[DesignTimeVisible(true)]
	[System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.RichTextBox))]
	[ToolboxItem(true)]
	[Browsable(true)]
	public class DaltedorRichTextBox : DevExpress.XtraRichEdit.RichEditControl
	{
	    /// <summary>
	    /// Zero or a negative value means no limit, since OnContentChanged acts only when maxLength
	    /// is above zero.
	    /// </summary>
	    private int maxLength;
	    /// <summary>
	    /// Stored selection formatting, applied by DrawSelection; colour and font start from
	    /// Appearance.Text, while selectionBackColor starts as the default Color value.
	    /// </summary>
	    private System.Drawing.Font selectionFont;
	    private System.Drawing.Color selectionColor;
	    private System.Drawing.Color selectionBackColor;
	    private int selectionStart;
        /// <summary>
        /// While this is zero, DrawSelection leaves the document's current selection in place.
        /// </summary>
        private int selectionLength = 0;

	    /// <summary>
	    /// These public fields are hidden from the designer, the editor and serialisation, and are
	    /// flagged obsolete so that using them produces a compiler warning.
	    /// </summary>
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    [Browsable(false)]
	    [ObsoleteFrom("15.0.990.0")]
	    [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
	    public System.Drawing.Color ForeColorHighlight;
	    

	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    [Browsable(false)]
	    [ObsoleteFrom("15.0.990.0")]
	    [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
	    public System.Drawing.Color BackColorHighlight;
	    

	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    [Browsable(false)]
	    [ObsoleteFrom("15.0.990.0")]
	    [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
	    public System.Drawing.Color FrameColor;

	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]	    
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    [Browsable(false)]		
	    [ObsoleteFrom("15.0.990.0")]
	    [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
	    public bool InformAboutColorSchemeChange;


	    #region implementation of DaltedorRichTextBox features that not exists in the parent class
	
        /// <summary>
        /// The getter treats any visibility other than Hidden, Auto included, as shown; for example
        /// Vertical written through the setter makes the horizontal bar Auto, so the getter then
        /// returns Both.
        /// </summary>
        public new System.Windows.Forms.RichTextBoxScrollBars ScrollBars
        {
            get
            {
                if (Options.HorizontalScrollbar.Visibility == DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden)
                {
                    if (Options.VerticalScrollbar.Visibility == DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden)
                        return System.Windows.Forms.RichTextBoxScrollBars.None;
                    else
                        return System.Windows.Forms.RichTextBoxScrollBars.Vertical;
                }
                else
                    if (Options.VerticalScrollbar.Visibility == DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden)
                        return System.Windows.Forms.RichTextBoxScrollBars.Horizontal;
                    else
                        return System.Windows.Forms.RichTextBoxScrollBars.Both;
            }
            // Forced variants are handled like their plain counterparts.
            set
            {
                switch (value)
                {
                    case System.Windows.Forms.RichTextBoxScrollBars.None:
                        Options.VerticalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
                        Options.HorizontalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
                        break;
                    case System.Windows.Forms.RichTextBoxScrollBars.Both:
                    case System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth:
                        Options.HorizontalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Visible;
                        Options.VerticalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Visible;
                        break;
                    case System.Windows.Forms.RichTextBoxScrollBars.Vertical:
                    case System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical:
                        Options.VerticalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Visible;
                        Options.HorizontalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Auto;
                        break;
                    // Horizontal and ForcedHorizontal end up here: horizontal bar Visible,
                    // vertical bar Auto.
                    default:
                        Options.VerticalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Auto;
                        Options.HorizontalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Visible;
                        break;
                }
            }
        }
	    #endregion
		
	    #region implementation of DaltedorTextBoxFeatures
	    /// <summary>
	    /// Only stored here; OnContentChanged trims the text to this length after each change.
	    /// </summary>
	    public int MaxLength
	    {
	        get { return maxLength; }
	        set { maxLength = value; }
	    }
	    /// <summary>
	    /// Plain alias for Text.
	    /// </summary>
	    public string EditValue
	    {
	        get { return Text; }
	        set { Text = value; }
	    }
	    
	    /// <summary>
	    /// Each selection-format setter calls DrawSelection at once, so a new value goes straight
	    /// onto the current or stored range.
	    /// </summary>
	    public System.Drawing.Font SelectionFont
	    {
	        get { return selectionFont; }
	        set { selectionFont = value; DrawSelection(); }
	    }
	    public System.Drawing.Color SelectionColor
	    {
	        get { return selectionColor; }
	        set { selectionColor = value; DrawSelection(); }
	    }
	    public System.Drawing.Color SelectionBackColor
	    {
	        get { return selectionBackColor; }
	        set { selectionBackColor = value; DrawSelection(); }
	    }
	    /// <summary>
	    /// Setting start or length does not move the document selection; the next call to
	    /// DrawSelection applies the stored range.
	    /// </summary>
	    public int SelectionStart
	    {
	        get { return selectionStart; }
	        set { selectionStart = value; }
	    }
	    public int SelectionLength
	    {
	        get { return selectionLength; }
	        set { selectionLength = value; }
	    }

        /// <summary>
        /// A stored length above zero replaces the document selection with that range. Any
        /// non-empty selection, stored or made by the user, then gets the stored colours, plus the
        /// font when UseFont is on, all in one BeginUpdateCharacters/EndUpdateCharacters batch. A
        /// stored range is applied again on every later call until SelectionLength is set back to
        /// zero.
        /// </summary>
        private void DrawSelection()
        {
            if (selectionLength > 0)            
                Document.Selection = Document.CreateRange(selectionStart, selectionLength);
        
            if (Document.Selection.Length > 0)
            {
                DocumentRange dr = Document.Selection;
                CharacterProperties cp = Document.BeginUpdateCharacters(dr);
                cp.ForeColor = selectionColor;
                cp.BackColor = selectionBackColor;

                // The font parts are copied only when the appearance font is in use; otherwise the
                // document keeps its own font for the range.
                if (Appearance.Text.Options.UseFont)
                {
                    // Name is the font family name, set for system and other fonts alike.
                    cp.FontName = selectionFont.Name;
                    cp.FontSize = selectionFont.Size;
                    cp.Bold = selectionFont.Bold;
                    cp.Italic = selectionFont.Italic;
                    // Font flags map only to Single or None, so styles such as double strikeout or
                    // underline are not produced here.
                    cp.Strikeout = selectionFont.Strikeout ? DevExpress.XtraRichEdit.API.Native.StrikeoutType.Single : DevExpress.XtraRichEdit.API.Native.StrikeoutType.None;
                    cp.Underline = selectionFont.Underline ? DevExpress.XtraRichEdit.API.Native.UnderlineType.Single : DevExpress.XtraRichEdit.API.Native.UnderlineType.None;
                }        
                Document.EndUpdateCharacters(cp);                
            }
        }
	    #endregion
	    
		/// <summary>
		/// Counts characters in Text, where a paragraph break is two characters, not in document
		/// positions.
		/// </summary>
		public int TextLength
		{
			get 
			{
				return Text.Length; 
			}
		}

	    /// <summary>
	    /// InternalConstruct creates and wires the instance. A new instance assigned later is not
	    /// wired, so its getters return fallback values and its setters have no effect.
	    /// </summary>
	    public DaltedorRichTextBoxProperties Properties { get; set; }

	    /// <summary>
	    /// StringReader splits on \r, \n or \r\n and yields no empty line after a final break; each
	    /// line is also trimmed, so "a \r\n b\r\n" gives ["a", "b"].
	    /// </summary>
	    public string[] Lines
	    {
	        get 
            {
                var res = new System.Collections.Generic.List<string>();
                using (var sr = new System.IO.StringReader(Text))
                {
                    String line;
                    while ((line = sr.ReadLine()) != null) 
                        res.Add(line.Trim());
                }

                return res.ToArray();           
            }
	        // Each item is appended followed by Environment.NewLine, so the text ends with a break
	        // after the last item; an empty array leaves the text empty, and a null array throws
	        // when the loop starts.
	        set 
	        {
                Text = string.Empty;
	            foreach (var item in value)
	            {
                    Text += item;
                    Text += System.Environment.NewLine;                    
	            }
	        }
	    }

	    /// <summary>
	    /// Sets the simple-view look, seeds the selection colour and font from the appearance,
	    /// hooks content trimming, then creates Properties and wires each proxy event pair to the
	    /// matching member of this control. These are += subscriptions, so the method must run only
	    /// once per instance.
	    /// </summary>
	    private void InternalConstruct()
		{	   
            BorderStyle = BorderStyles.Simple;
            ShowCaretInReadOnly = false;
            selectionColor = Appearance.Text.ForeColor;
            selectionFont = Appearance.Text.Font;
            ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            ContentChanged += OnContentChanged;

            if (Properties == null)
                Properties = new DaltedorRichTextBoxProperties();

            // Each lambda pair reads or writes the control's own member, so the proxy holds no
            // separate state.
            Properties.GetBorderStyles += () => { return BorderStyle; };
            Properties.SetBorderStyles += (o) => { BorderStyle = o; };

            Properties.GetReadOnly += () => { return ReadOnly; };
            Properties.SetReadOnly += (o) => { ReadOnly = o; };

            // Forced variants fold into the plain ScrollBars values; None and any other value map
            // to None.
            Properties.GetScrollBars += () =>
            {
                switch (ScrollBars)
                {
                    case System.Windows.Forms.RichTextBoxScrollBars.Both:
                    case System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth:
                        return System.Windows.Forms.ScrollBars.Both;
                    case System.Windows.Forms.RichTextBoxScrollBars.Horizontal:
                    case System.Windows.Forms.RichTextBoxScrollBars.ForcedHorizontal:
                        return System.Windows.Forms.ScrollBars.Horizontal;
                    case System.Windows.Forms.RichTextBoxScrollBars.Vertical:
                    case System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical:
                        return System.Windows.Forms.ScrollBars.Vertical;
                    default:
                        return System.Windows.Forms.ScrollBars.None;
                }
            };

            // The inverse mapping; Horizontal goes through the ScrollBars setter's default branch.
            Properties.SetScrollBars += (o) =>
            {
                switch (o)
                {
                    case System.Windows.Forms.ScrollBars.Both:
                        ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Both;
                        break;
                    case System.Windows.Forms.ScrollBars.Horizontal:
                        ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Horizontal;
                        break;
                    case System.Windows.Forms.ScrollBars.Vertical:
                        ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
                        break;
                    default:
                        ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
                        break;
                }
            };

            Properties.Appearance.GetFont += () => { return Appearance.Text.Font; };
            Properties.Appearance.SetFont += (o) => { Appearance.Text.Font = o; };

            Properties.Appearance.Options.GetUseFont += () => { return Appearance.Text.Options.UseFont; };
            Properties.Appearance.Options.SetUseFont += (o) => { Appearance.Text.Options.UseFont = o; };
                       
		    Properties.GetAcceptsReturn += () => { return AcceptsReturn; };
		    Properties.SetAcceptsReturn += (o) => { AcceptsReturn = o; };
		    
            Properties.Appearance.GetForeColor += () => { return Appearance.Text.ForeColor; };
            Properties.Appearance.SetForeColor += (o) => { Appearance.Text.ForeColor = o; };

            Properties.Appearance.Options.GetUseForeColor += () => { return Appearance.Text.Options.UseForeColor; };
            Properties.Appearance.Options.SetUseForeColor += (o) => { Appearance.Text.Options.UseForeColor = o; };
            
            Properties.Appearance.Options.GetUseTextOptions += () => { return Appearance.Text.Options.UseTextOptions; };
            Properties.Appearance.Options.SetUseTextOptions += (o) => { Appearance.Text.Options.UseTextOptions = o; };
            
            Properties.Appearance.TextOptions.GetHAlignment += () => { return Appearance.Text.TextOptions.HAlignment; };
            Properties.Appearance.TextOptions.SetHAlignment += (o) => { Appearance.Text.TextOptions.HAlignment = o; };


            Properties.Appearance.TextOptions.GetTrimming += () => { return Appearance.Text.TextOptions.Trimming; };
            Properties.Appearance.TextOptions.SetTrimming += (o) => { Appearance.Text.TextOptions.Trimming = o; };

            Properties.Appearance.TextOptions.GetVAlignment += () => { return Appearance.Text.TextOptions.VAlignment; };
            Properties.Appearance.TextOptions.SetVAlignment += (o) => { Appearance.Text.TextOptions.VAlignment = o; };
		}
		
		
		    
	    public DaltedorRichTextBox(){
			
			InternalConstruct();
		}
		
		
		
		
		/// <summary>
		/// Runs after each content change. Once the text is no longer than maxLength the check
		/// fails, so a change event raised by the deletion itself does nothing more.
		/// </summary>
		private void OnContentChanged(object sender,EventArgs e) {
			if (maxLength>0 && Text.Length>maxLength) {
				SuspendLayout();
				// Text counts a paragraph break as two characters while document positions count
				// it as one, so the kept part is measured in document positions; a break that would
				// straddle the limit is dropped.
				string kept = Text.Substring(0, maxLength);
				// Example, maxLength 3 and Text "ab\r\ncd": the kept part "ab\r" ends in '\r', so
				// it becomes "ab", start is 2 and the deletion removes the break and "cd".
				if (kept[kept.Length - 1] == '\r')
					kept = kept.Substring(0, kept.Length - 1);
				// Example, maxLength 5 and Text "ab\r\ncd\r\nef": the kept part is "ab\r\nc", so
				// start is 4; the document length is 8, so the range from 4 of length 4 deletes
				// "d\nef" and leaves Text "ab\r\nc", five characters long.
				int start = kept.Replace("\r\n", "\n").Length;
				DocumentPosition position = Document.CreatePosition(start);
				DocumentRange range = Document.CreateRange(position,Text.Replace("\r\n", "\n").Length-start);
				Document.Delete(range); 
				ResumeLayout();
			}
		}

		/// <summary>
		/// Turns off MailMerge.KeepLastParagraph while layout is suspended.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
            this.Options.MailMerge.KeepLastParagraph = false;
			this.ResumeLayout(false);
		}
        
        /// <summary>
        /// Culture-sensitive search over Text; returns -1 when not found. The index counts each
        /// paragraph break as two characters, so after a break it differs from document positions.
        /// </summary>
        public int Find(string text)
        {
            return Text.IndexOf(text);
        }

        /// <summary>
        /// Stores the range only; the next SelectionFont, SelectionColor or SelectionBackColor
        /// assignment applies it through DrawSelection.
        /// </summary>
        public void Select(int start, int length)
        {
			selectionStart = start;
			selectionLength = length;
        }

        /// <summary>
        /// BeginInit and EndInit are empty, so designer-generated initialisation calls do nothing.
        /// </summary>
        public class DaltedorRichTextBoxProperties : System.ComponentModel.ISupportInitialize
        {
            public DaltedorRichTextBoxProperties()
            {
                Appearance = new DaltedorRichTextBoxAppearance();                
            }

            public void BeginInit() { }
            public void EndInit() { }

            public DaltedorRichTextBoxAppearance Appearance { get; set; }

            /// <summary>
            /// Each internal event pair serves as a delegate slot: the getter returns a fixed
            /// fallback while nothing is attached, and the setter is ignored.
            /// </summary>
            internal event Action<BorderStyles> SetBorderStyles;
            internal event Func<BorderStyles> GetBorderStyles;
            public BorderStyles BorderStyle
            {
                get { return GetBorderStyles == null ? BorderStyles.Default : GetBorderStyles(); }
                set { if (SetBorderStyles != null) SetBorderStyles(value); }
            }

            internal event Action<bool> SetReadOnly;
            internal event Func<bool> GetReadOnly;
            public bool ReadOnly
            {
                get { return GetReadOnly == null ? false : GetReadOnly(); }
                set { if (SetReadOnly != null) SetReadOnly(value); }
            }

            internal event Action<System.Windows.Forms.ScrollBars> SetScrollBars;
            internal event Func<System.Windows.Forms.ScrollBars> GetScrollBars;
            public System.Windows.Forms.ScrollBars ScrollBars
            {
                // Unwired, this falls back to Both, unlike the control's own mapping, which falls
                // back to None.
                get { return GetScrollBars == null ? System.Windows.Forms.ScrollBars.Both : GetScrollBars(); }
                set { if (SetScrollBars != null) SetScrollBars(value); }
            }

            internal event Action<bool> SetAcceptsReturn;
            internal event Func<bool> GetAcceptsReturn;
            public bool AcceptsReturn
            {
                get { return GetAcceptsReturn == null ? false : GetAcceptsReturn(); }
                set { if (SetAcceptsReturn != null) SetAcceptsReturn(value); }
            }
            
            public class DaltedorRichTextBoxAppearance
            {
                public DaltedorRichTextBoxAppearance()
                {
                    Options = new DaltedorRichTextBoxOptions();
                    TextOptions = new DaltedorRichControlTextOptions();
                }

                internal event Action<System.Drawing.Font> SetFont;
                internal event Func<System.Drawing.Font> GetFont;
                public System.Drawing.Font Font
                {
                    // Unwired, each read creates a new 12-point generic serif Font.
                    get { return GetFont != null ? GetFont() : new System.Drawing.Font(System.Drawing.FontFamily.GenericSerif, 12); }
                    set { if (SetFont != null) SetFont(value); }
                }

                internal event Action<System.Drawing.Color> SetForeColor;
                
                internal event Func<System.Drawing.Color> GetForeColor;

                public System.Drawing.Color ForeColor
                {
                    // Unwired, this falls back to the system control-text colour.
                    get { return GetForeColor != null ? GetForeColor() : System.Drawing.SystemColors.ControlText; }
                    set { if (SetForeColor != null) SetForeColor(value); }
                }              
                
                public DaltedorRichTextBoxOptions Options { get; set; }
                public DaltedorRichControlTextOptions TextOptions { get; set; }

                /// <summary>
                /// Same slot pattern; each flag reads false while unwired.
                /// </summary>
                public class DaltedorRichTextBoxOptions
                {
                    internal event Action<bool> SetUseFont;
                    internal event Func<bool> GetUseFont;
                    public bool UseFont
                    {
                        get { return GetUseFont == null ? false : GetUseFont(); }
                        set { if (SetUseFont != null) SetUseFont(value); }
                    }

                    internal event Action<bool> SetUseForeColor;
                    internal event Func<bool> GetUseForeColor;
                    public bool UseForeColor
                    {
                        get { return GetUseForeColor == null ? false : GetUseForeColor(); }
                        set { if (SetUseForeColor != null) SetUseForeColor(value); }
                    }

                    internal event Action<bool> SetUseTextOptions;
                    internal event Func<bool> GetUseTextOptions;
                    public bool UseTextOptions
                    {
                        get { return GetUseTextOptions == null ? false : GetUseTextOptions(); }
                        set { if (SetUseTextOptions != null) SetUseTextOptions(value); }
                    }
                }

                /// <summary>
                /// Same slot pattern; each value falls back to its Default member while unwired.
                /// </summary>
                public class DaltedorRichControlTextOptions
                {
                    internal event Action<HorzAlignment> SetHAlignment;
                    internal event Func<HorzAlignment> GetHAlignment;
                    public DevExpress.Utils.HorzAlignment HAlignment
                    {
                        get { return GetHAlignment == null ? HorzAlignment.Default : GetHAlignment(); }
                        set { if (SetHAlignment != null) SetHAlignment(value); }
                    }

                    internal event Action<Trimming> SetTrimming;
                    internal event Func<Trimming> GetTrimming;
                    public Trimming Trimming
                    {
                        get { return GetTrimming == null ? Trimming.Default : GetTrimming(); }
                        set { if (SetTrimming != null) SetTrimming(value); }
                    }

                    internal event Action<VertAlignment> SetVAlignment;
                    internal event Func<VertAlignment> GetVAlignment;
                    public DevExpress.Utils.VertAlignment VAlignment
                    {
                        get { return GetVAlignment == null ? VertAlignment.Default : GetVAlignment(); }
                        set { if (SetVAlignment != null) SetVAlignment(value); }
                    }
                }
            }
        }
	}
}
