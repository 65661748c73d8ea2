/*
 * Extends the DevExpress ComboBoxEdit with members shaped like the WinForms ComboBox API, each
 * translating onto the editor's Properties or base members. The constructor sets two display
 * options and wires two base events. SelectedIndexChanged is forwarded to the overridable
 * OnSelectedIndexChanged, and EditValueChanging is re-raised as the cancellable
 * SelectedIndexChanging event. As a result, a handler that sets Cancel stops the new value from
 * being accepted. The colour fields are marked obsolete in favour of the DevExpress skin.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;

namespace Lorvomex.Common.UI.Controls
{
    /// <summary>
    /// Kontrolka ComboBox
    /// </summary>
    [Browsable(true)]
    [ToolboxItem(true)]
    [DesignTimeVisible(true)]
    [ToolboxBitmap(typeof(DevExpress.XtraEditors.ComboBoxEdit))]
    public class DaltedorComboBox : DevExpress.XtraEditors.ComboBoxEdit
    {
        
        /// <summary>
        /// Hidden from the Properties window and IntelliSense and not written by the designer, so
        /// the value is only what code assigns.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool FormattingEnabled;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool InformAboutColorSchemeChange;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShowFocusByColor;

        public DrawMode DrawMode;

        /// <summary>
        /// Obsolete without the error flag: assignments still compile but warn, and per the message
        /// the skin supplies the colours.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [Lorvomex.Common.Defs.ObsoleteFrom("14.3.100.0")]
        public Color EditFieldBackColor;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [Lorvomex.Common.Defs.ObsoleteFrom("14.3.100.0")]
        public Color DropBoxSelectedItemBackColor;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [Lorvomex.Common.Defs.ObsoleteFrom("14.3.100.0")]
        public Color DropBoxSelectedItemForeColor;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [Lorvomex.Common.Defs.ObsoleteFrom("14.3.100.0")]
        public Color DropBoxBackColor;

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
        public DaltedorComboBox()
        {
            // Shows a tooltip with the full text when the displayed text is cut off by the editor
            // width.
            base.Properties.ShowToolTipForTrimmedText = DefaultBoolean.True;
            // With an empty NullText, a null EditValue shows as a blank field instead of the
            // editor's default null prompt.
            base.Properties.NullText = string.Empty;

            // Routing the base event through OnSelectedIndexChanged lets subclasses react to a new
            // selection by overriding instead of subscribing.
            this.SelectedIndexChanged += new EventHandler(Properties_SelectedIndexChanged);
            // Hooking EditValueChanging means SelectedIndexChanging fires before any value change,
            // including typed text and assignments to SelectedValue, not only list picks.
            this.EditValueChanging += DaltedorComboBox_EditValueChanging;
        }

        /// <summary>
        /// ChangingEventArgs is a CancelEventArgs, so the same object goes to subscribers, and a
        /// Cancel they set is seen by the editor when it decides whether to accept the value.
        /// </summary>
        void DaltedorComboBox_EditValueChanging(object sender, ChangingEventArgs e)
        {            
            this.OnSelectedIndexChanging(e);
        }

        void Properties_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.OnSelectedIndexChanged(e);
        }

        #region Properties

        /// <summary>
        /// Styl combo
        /// </summary>
        public ComboBoxStyle DropDownStyle
        {
            get
            {
               // Only DisableTextEditor reads back as DropDownList; every other TextEditStyle, for
               // example HideTextEditor, reads as DropDown.
               return (this.Properties.TextEditStyle == TextEditStyles.DisableTextEditor) ? System.Windows.Forms.ComboBoxStyle.DropDownList : System.Windows.Forms.ComboBoxStyle.DropDown;
            }
            set
            {
                // DropDownList locks the text box, and any other value, including Simple, becomes
                // Standard. Simple therefore reads back as DropDown.
                Properties.TextEditStyle = (value == System.Windows.Forms.ComboBoxStyle.DropDownList) ? TextEditStyles.DisableTextEditor : TextEditStyles.Standard;
            }
        }

        /// <summary>
        /// AutoCompleteMode
        /// </summary>
        public AutoCompleteMode AutoCompleteMode
        {
            get
            {
                // The DevExpress option is a single on/off flag, so only None and Append can come
                // back from the getter.
                if (!base.Properties.AutoComplete)
                    return AutoCompleteMode.None;
                else
                    return AutoCompleteMode.Append;
            }
            set
            {
                // Any mode other than None switches the flag on. For example, assigning Suggest or
                // SuggestAppend later reads back as Append.
                base.Properties.AutoComplete = value != AutoCompleteMode.None ? true : false;
            }
        }
        /// <summary>
        /// AutoCompleteSource
        /// </summary>
        public AutoCompleteSource AutoCompleteSource
        {
            get
            {
                // The getter returns ListItems whatever was assigned.
                return AutoCompleteSource.ListItems;
            }
            set
            {
            }
        }
        /// <summary>
        /// Get/set szerokość drop combobox (liczba wierszy do wyświetlenia)
        /// </summary>
        public int MaxDropDownItems
        {
            get
            {
                // Counts rows shown in the open list without scrolling, not pixels.
                return base.Properties.DropDownRows;
            }
            set
            {
                base.Properties.DropDownRows = value;
            }
        }
        /// <summary>
        /// Get/set wysokoć wiersza
        /// </summary>
        public int ItemHeight
        {
            get
            {
                // Pixel height of each row in the drop-down list.
                return Properties.DropDownItemHeight;
            }
            set
            {
                Properties.DropDownItemHeight = value;
            }
        }
        /// <summary>
        /// Get/set EditValue
        /// </summary>
        public virtual object SelectedValue
        {
            get
            {
                // Same storage as EditValue, so assigning here raises EditValueChanging and,
                // through it, SelectedIndexChanging.
                return this.EditValue;
            }
            set
            {
                this.EditValue = value;
            }
        }
        /// <summary>
        /// Get/set SelectedIndex
        /// </summary>
        public override int SelectedIndex
        {
            get
            {
                // Passes straight to the base in both directions, so behaviour matches
                // ComboBoxEdit.
                return base.SelectedIndex;
            }
            set
            {
                base.SelectedIndex = value;
            }
        }
        /// <summary>
        /// Szukaj po tekście
        /// </summary>
        /// <param name="text">Tekst</param>
        /// <returns>Index elementu</returns>
        public int FindStringExact(string text)
        {
            // The search starts at index 0, so when several items match, the first one wins.
            return base.FindItem(text, 0);
        }
        /// <summary>
        /// Items
        /// </summary>
        public virtual ComboBoxItemCollection Items
        {
            get
            {
                // Returns the editor's own collection rather than a copy, so adding or removing
                // here changes the list the user sees.
                return base.Properties.Items;
            }
        }

        #endregion
               
        #region Eventy

        #region SelectedIndexChanged

        /// <summary>
        /// Called from the constructor's SelectedIndexChanged hook; the body here does nothing, so
        /// overriding is how a subclass responds.
        /// </summary>
        protected virtual void OnSelectedIndexChanged(System.EventArgs e)
        {
           
        }
        #endregion

        #endregion

        #region Eventy

        /// <summary>
        /// SelectedIndexChanging
        /// </summary>
        public event CancelEventHandler SelectedIndexChanging;

        /// <summary>
        /// SelectedIndexChanging
        /// </summary>
        protected virtual void OnSelectedIndexChanging(System.ComponentModel.CancelEventArgs e)
        {
            // The null check avoids invoking with no subscribers; handlers get this control as
            // sender and the shared args whose Cancel flag the editor reads afterwards.
            if (SelectedIndexChanging != null)
                SelectedIndexChanging.Invoke(this, e);
        }

        #endregion
    }
}
