using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.UI.Controls
{
    /// <summary>
    /// Kontrolka DaltedorTextBox umożliwia użytkownikowi wprowadzanie danych wyłącznie w jednym wierszu.
    /// </summary>
    [Browsable(true)]
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(TextBox))]
    [DesignTimeVisible(true)]
    public class DaltedorTextBox : TextEdit
    {
        /// <summary>
        /// <para>Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.</para>
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ObsoleteFrom("15.0.990.0")]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        public Color BackDisabledColor;

        /// <summary>
        /// <para>Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.</para>
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ObsoleteFrom("15.0.990.0")]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        public Color ForeColorHighlight;

        /// <summary>
        /// <para>Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.</para>
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ObsoleteFrom("15.0.990.0")]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        public Color BackColorHighlight;

        /// <summary>
        /// <para>Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.</para>
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ObsoleteFrom("15.0.990.0")]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        public Color FrameColor;

        /// <summary>
        /// <para>Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.</para>
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ObsoleteFrom("15.0.990.0")]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        public bool InformAboutColorSchemeChange; 


        /// <summary>
        /// Zwraca maskę dla kolejnych znaków Textu. Jeżeli ustawiona jest wartość 0 to Text jest jawny.
        /// </summary>
        public char PasswordChar
        {
            get
            {
                // Delegates to the editor properties, so a value of zero leaves the text unmasked
                // and any other character replaces every typed character on screen.
                return Properties.PasswordChar;
            }

            set
            {
                Properties.PasswordChar = value;
            }
        }

        /// <summary>
        /// Wskazuje, czy kontrolka używa znaku do maskowania hasła.
        /// </summary>
        public bool UseSystemPasswordChar
        {
            get
            {
                return Properties.UseSystemPasswordChar;
            }

            set
            {
                // When this is true the system masking character is used, whatever value
                // PasswordChar holds.
                Properties.UseSystemPasswordChar = value;
            }
        }
        /// <summary>
        /// Zwraca kierunek wyrównywania Textu.
        /// </summary>
        public HorizontalAlignment TextAlign
        {
            get
            {
                // The getter reads Appearance.TextOptions.HAlignment, the same property the setter
                // writes, so a value just set is the one read back here.
                switch (Properties.Appearance.TextOptions.HAlignment)
                {
                    case DevExpress.Utils.HorzAlignment.Center:
                        return HorizontalAlignment.Center;
                    case DevExpress.Utils.HorzAlignment.Far:
                        return HorizontalAlignment.Right;
                    default:
                        // Near, Default and any other alignment all map to Left, so Left is also
                        // returned when no alignment was ever set.
                        return HorizontalAlignment.Left;
                }
            }
            set
            {
                switch (value)
                {
                    case HorizontalAlignment.Right:
                        Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        break;
                    case HorizontalAlignment.Center:
                        Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                        break;
                    default:
                        // Left and any undefined enum value both become Near.
                        Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                        break;
                }
            }
        }
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ObsoleteFrom("15.0.990.0")]
        [Obsolete("Proszę nie używać tego property. Aby umożliwić wstawianie wielu linii do kontrolki należy zastosować kontrolkę DaltedorRichTextBox lub DaltedorMemoEdit.")]
        public bool Multiline { get; set; }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ObsoleteFrom("15.0.990.0")]
        [Obsolete("Proszę nie używać tego property. Aby umożliwić wstawianie wielu linii do kontrolki należy zastosować kontrolkę DaltedorRichTextBox lub DaltedorMemoEdit.")]
        public ScrollBars ScrollBars { get; set; }

        public int MaxLength
        {
            // Stored on the editor properties; zero is passed through unchanged to the editor.
            get { return Properties.MaxLength; }
            set { Properties.MaxLength = value; }
        }

        
        private void InternalConstruct()
        {
            // A simple border is applied once at construction, so a designer-set BorderStyle later
            // in InitializeComponent still overrides it.
            BorderStyle = BorderStyles.Simple;
        }
        
        /// <summary>
        /// Tworzy nowe wystąpienie klasy kontrolki DaltedorTextBox.
        /// </summary>
        public DaltedorTextBox()
        {
            // Every instance gets the same border no matter how it is created.
            InternalConstruct();
        }


        
        /// <summary>
        /// Wywołuje zdarzenie OnEnter (horma zdarzenia kiedy kontrolka zaczyna być modyfikowana).
        /// </summary>
        /// <param name="e">Argumenty zdarzenia OnEnter.</param>
        protected override void OnEnter(EventArgs e)
        {
            // The base handler runs first so focus and Enter subscribers are processed before the
            // text is selected.
            base.OnEnter(e);
            // Selecting all content on entry means the first keystroke replaces the whole value
            // instead of being inserted into it.
            SelectAll();
        }
    }
}
