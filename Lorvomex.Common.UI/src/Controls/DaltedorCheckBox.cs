/*
 * Extends the DevExpress CheckEdit with extra members: some hidden members map straight onto
 * CheckEdit's Properties, others are plain fields that only hold what code assigns. The
 * constructor hooks the base CheckStateChanged event, so StateChanged fires with this control as
 * sender. State converts between the base CheckState and DaltedorAdvancedButtonState in both
 * directions. Apart from the plain fields, all state lives in the base editor, so no call order is
 * required.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace Lorvomex.Common.UI.Controls
{
    /// <summary>
    /// Kontrolka CheckBox
    /// </summary>
    [Browsable(true)]
    [ToolboxItem(true)]
    [DesignTimeVisible(true)]
    [ToolboxBitmap(typeof(DevExpress.XtraEditors.CheckEdit))]    
    public class DaltedorCheckBox : DevExpress.XtraEditors.CheckEdit
    {
        /// <summary>
        /// These three attributes hide the member from the Properties window and IntelliSense and
        /// stop the designer from writing it into generated code, so its value is only what code
        /// assigns at run time.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ToolbarButton;
     
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool InformAboutColorSchemeChange;
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool UseVisualStyleBackColor;

        /// <summary>
        /// Shares storage with Properties.AllowGrayed, so changing either one changes the other;
        /// true lets the editor take the Indeterminate state, which State reports as NotDefined.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool AllowUndefinedState
        {
            get { return this.Properties.AllowGrayed; }
            set { this.Properties.AllowGrayed = value; }
        }

        /// <summary>
        /// Shares storage with Properties.AllowFocused, so toggling this is the same as toggling
        /// that option on the editor.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShowFocusFrame
        {
            get { return Properties.AllowFocused; }
            set { Properties.AllowFocused = value; }
        }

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
        public DaltedorAdvancedButtonStyle FrameStyle;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public LinearGradientMode GradientMode;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ContentAlignment TextAlign;

        /// <summary>
        /// Obsolete without the error flag, so existing assignments still compile but produce a
        /// warning; per the attribute message, the colouring comes from the DevExpress skin.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [Lorvomex.Common.Defs.ObsoleteFrom("14.3.100.0")]
        public Color TextColor;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [Lorvomex.Common.Defs.ObsoleteFrom("14.3.100.0")]
        public Color BackColorGradientA;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [Lorvomex.Common.Defs.ObsoleteFrom("14.3.100.0")]
        public Color BackColorGradientASelected;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [Lorvomex.Common.Defs.ObsoleteFrom("14.3.100.0")]
        public Color BackColorGradientB;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [Lorvomex.Common.Defs.ObsoleteFrom("14.3.100.0")]
        public Color BackColorGradientBSelected;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [Lorvomex.Common.Defs.ObsoleteFrom("14.3.100.0")]
        public Color FrameColor;

        /// <summary>
        /// Constructor
        /// </summary>
        public DaltedorCheckBox()
        {
            // Subscribing here in the constructor makes every base check-state change reach
            // StateChanged, whether it comes from a click or from setting CheckState or State in
            // code.
            base.CheckStateChanged += DaltedorCheckBox_CheckStateChanged;
        }


        /// <summary>
        /// Event dla nowego stanu DaltedorCheckBox, że wyabstarkuje stan dla Base control CheckBox
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public event EventHandler StateChanged;
        /// <summary>
        /// StateChanged is null while nobody subscribes, hence the check. The base event args pass
        /// through unchanged, but the sender becomes this control.
        /// </summary>
        private void DaltedorCheckBox_CheckStateChanged(object sender, EventArgs e)
        {
            if (StateChanged != null)
                StateChanged.Invoke(this, e);
        }


        /// <summary>
        /// Aktualny stan
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DaltedorAdvancedButtonState State
        {
            get
            {
                // Checked and Unchecked map one to one, and Indeterminate falls into the default
                // branch. Any CheckState other than those two therefore reads as NotDefined.
                switch (CheckState)
                {
                    case CheckState.Checked:
                        return DaltedorAdvancedButtonState.Checked;
                    case CheckState.Unchecked:
                        return DaltedorAdvancedButtonState.Unchecked;
                    default:
                        return DaltedorAdvancedButtonState.NotDefined;
                }
            }
            set
            {
                // Only the three listed values change CheckState; any other value leaves the
                // control as it is. A changed CheckState raises CheckStateChanged, which reaches
                // StateChanged through the constructor's hook.
                switch (value)
                {
                    case DaltedorAdvancedButtonState.Checked:
                        this.CheckState = CheckState.Checked;
                        break;
                    case DaltedorAdvancedButtonState.NotDefined:
                        this.CheckState = CheckState.Indeterminate;
                        break;
                    case DaltedorAdvancedButtonState.Unchecked:
                        this.CheckState = CheckState.Unchecked;
                        break;
                }
            }
        }
    }
}
