/*
 * Wraps two DevExpress editors so code written against the WinForms ComboBox and RichTextBox
 * members can drive them. DaltedorLookUpEdit maps ComboBox-style properties such as DropDownStyle,
 * AutoCompleteMode, SelectedIndex, DataSource and DisplayMember onto the LookUpEdit's Properties.
 * It raises its own SelectedIndexChanging, SelectedIndexChanged and SelectedValueChanged events,
 * the last one driven by EditValueChanged. SimpleDisplayMode, which the constructor turns on, is
 * read only when DisplayMember is assigned, so it must be set before DisplayMember to take effect.
 * DaltedorMemoEdit likewise maps the scrollbar, length, font and color members of a rich text box
 * onto MemoEdit properties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.UI.Controls
{
    [Browsable(true)]
    [ToolboxBitmap(typeof(LookUpEdit))]
    [DesignTimeVisible(true)]
    [ToolboxItem(true)]
    public class DaltedorLookUpEdit : LookUpEdit
    {
        /// <summary>
        /// These public fields are hidden from the property grid and IntelliSense and are never
        /// written by the designer; nothing in this class reads them, so assigning them does not
        /// change how the control looks or behaves.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool FormattingEnabled;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool InformAboutColorSchemeChange;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowFocusByColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DrawMode DrawMode;

        /// <summary>
        /// The Obsolete attribute makes every use of these color fields a compiler warning; like
        /// the fields above, none of them is read here.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ObsoleteFrom("14.3.100.0")]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        public Color EditFieldBackColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ObsoleteFrom("14.3.100.0")]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        public Color DropBoxSelectedItemBackColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ObsoleteFrom("14.3.100.0")]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        public Color DropBoxSelectedItemForeColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ObsoleteFrom("14.3.100.0")]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        public Color DropBoxBackColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ObsoleteFrom("14.3.100.0")]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        public Color BackColorGradientA;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ObsoleteFrom("14.3.100.0")]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        public Color BackColorGradientASelected;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ObsoleteFrom("14.3.100.0")]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        public Color BackColorGradientB;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ObsoleteFrom("14.3.100.0")]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        public Color BackColorGradientBSelected;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ObsoleteFrom("14.3.100.0")]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        public Color FrameColor;

        public DaltedorLookUpEdit()
        {
            // An empty NullText shows a blank box rather than placeholder text while EditValue is
            // null.
            Properties.NullText = string.Empty;
            this.Properties.PopupFormMinSize = new Size(50, 50);
            // Each edit value change is forwarded as SelectedValueChanged, so subscribers do not
            // need to know about EditValue.
            this.EditValueChanged += new EventHandler(DaltedorLookUpEdit_EditValueChanged);
            // With this on, the next DisplayMember assignment rebuilds the popup as a single
            // headerless column; turning it off later does not undo columns already built.
            SimpleDisplayMode = true;
        }

        void DaltedorLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            OnSelectedValeChanged(e);
        }
        /// <summary>
        /// Only HideTextEditor reads back as DropDownList, and every other text edit style reads
        /// back as DropDown. Assigning DropDownList hides the text editor, while DropDown and
        /// Simple both select Standard.
        /// </summary>
        public ComboBoxStyle DropDownStyle
        {
            get
            {
                if (Properties.TextEditStyle == TextEditStyles.HideTextEditor)
                    return ComboBoxStyle.DropDownList;
                else
                    return ComboBoxStyle.DropDown;
            }
            set
            {
                Properties.TextEditStyle = (value == ComboBoxStyle.DropDownList) ?
                    TextEditStyles.HideTextEditor : TextEditStyles.Standard;
            }
        }
        /// <summary>
        /// The getter reports None whenever typing is not Standard. The setter always switches to
        /// Standard typing, then picks AutoComplete for Append and AutoFilter for every other
        /// value, None included.
        /// </summary>
        public AutoCompleteMode AutoCompleteMode
        {
            get
            {
                if (Properties.TextEditStyle != TextEditStyles.Standard)
                    return AutoCompleteMode.None;
                else
                {
                    if (Properties.SearchMode == SearchMode.AutoComplete)
                        return AutoCompleteMode.Append;
                    else
                        return AutoCompleteMode.Suggest;
                }
            }
            set
            {
                this.Properties.TextEditStyle = TextEditStyles.Standard;
                if (value == AutoCompleteMode.Append)
                    this.Properties.SearchMode = SearchMode.AutoComplete;
                else
                    this.Properties.SearchMode = SearchMode.AutoFilter;
            }

        }
        /// <summary>
        /// Always reports ListItems; assigned values are discarded.
        /// </summary>
        public AutoCompleteSource AutoCompleteSource
        {
            get
            {
                return AutoCompleteSource.ListItems;
            }
            set
            {
            }
        }
        public bool SimpleDisplayMode { get; set; }
        public int MaxDropDownItems
        {
            get { return this.Properties.DropDownRows; }
            set { this.Properties.DropDownRows = value; }
        }
        public int ItemHeight
        {
            get { return this.Properties.DropDownItemHeight; }
            set { this.Properties.DropDownItemHeight = value; }
        }
        /// <summary>
        /// EditValue holds the ValueMember field of the chosen row, so this is the key, not the row
        /// itself.
        /// </summary>
        public virtual object SelectedValue
        {
            get { return this.EditValue; }
            set { this.EditValue = value; }
        }
        public virtual object SelectedItem
        {

            // Reads the data row that belongs to the current edit value.
            get { return GetSelectedDataRow(); }
            set
            {
                // Both this check and the list search below use reference equality on object, so
                // an equal but distinct instance or a separately boxed value type is never
                // matched.
                if (GetSelectedDataRow() == value)
                    return;
                // Only IList data sources are searched. With any other source, or when no element
                // matches, the selection stays as it was and nothing is raised.
                if (DataSource is IList)
                {
                    IList list = DataSource as IList;
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (list[i] == value)
                        {
                            // This goes through the ItemIndex override, so SelectedIndexChanging
                            // handlers can still cancel the selection.
                            this.ItemIndex = i;
                            return;
                        }
                    }
                }


            }
        }
        public virtual int SelectedIndex
        {
            get
            {
                return this.ItemIndex;
            }
            set
            {
                this.ItemIndex = value;
            }
        }
        /// <summary>
        /// Assigning the current index returns early, so neither event fires. Otherwise
        /// SelectedIndexChanging runs first and may veto the change. SelectedIndexChanged fires
        /// only after the base index has actually been set.
        /// </summary>
        public override int ItemIndex
        {
            get
            {
                return base.ItemIndex;
            }
            set
            {
                if (base.ItemIndex == value)
                    return;
                // A new CancelEventArgs starts with Cancel false. Any handler may set it to true,
                // and the last value written wins.
                var e = new System.ComponentModel.CancelEventArgs();
                OnSelectedIndexChanging(e);
                if (e.Cancel)
                    return;
                base.ItemIndex = value;
                OnSelectedIndexChanged(new EventArgs());
            }
        }

        public object DataSource
        {
            get
            {
                return Properties.DataSource;
            }
            set
            {
                Properties.DataSource = value;
            }
        }

        /// <summary>
        /// Setting a display member always updates the Properties value. In simple mode it also
        /// replaces every lookup column with one column for that field and hides the header and
        /// footer, so any columns configured earlier are lost.
        /// </summary>
        public virtual string DisplayMember
        {
            get
            {
                return this.Properties.DisplayMember;
            }
            set
            {
                Properties.DisplayMember = value;
                if (SimpleDisplayMode)
                {
                    this.Properties.Columns.Clear();
                    this.Properties.Columns.Add(new LookUpColumnInfo(value));
                    this.Properties.ShowHeader = false;
                    this.Properties.ShowFooter = false;
                }
            }
        }
        public virtual string ValueMember
        {
            get
            {
                return this.Properties.ValueMember;
            }
            set
            {
                this.Properties.ValueMember = value;
            }
        }

        /// <summary>
        /// Exposes the base editor's update batching under ComboBox names. Every BeginUpdate should
        /// be paired with an EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
            base.BeginUpdate();
        }
        public void EndUpdate()
        {
            base.EndUpdate();
        }
        /// <summary>
        /// Raised only after a change made through ItemIndex, SelectedIndex or SelectedItem has
        /// been applied.
        /// </summary>
        public event EventHandler SelectedIndexChanged;
        protected virtual void OnSelectedIndexChanged(EventArgs e)
        {
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(this, e);
        }
        /// <summary>
        /// Raised before an index change; setting Cancel leaves the current index in place.
        /// </summary>
        public event System.ComponentModel.CancelEventHandler SelectedIndexChanging;
        protected virtual void OnSelectedIndexChanging(System.ComponentModel.CancelEventArgs e)
        {

            if (SelectedIndexChanging != null)
                SelectedIndexChanging(this, e);

        }
        /// <summary>
        /// Raised from EditValueChanged, so it fires for any change of the edit value, not just
        /// changes made through SelectedValue.
        /// </summary>
        public event EventHandler SelectedValueChanged;
        /// <summary>
        /// Raises SelectedValueChanged when there is at least one subscriber.
        /// </summary>
        protected virtual void OnSelectedValeChanged(EventArgs e)
        {

            if (SelectedValueChanged != null)
                SelectedValueChanged(this, e);


        }
    }


    /// <summary>
    /// A MemoEdit that uses a simple border and offers the members of a rich text box.
    /// </summary>
    [Browsable(true)]
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(MemoEdit))]
    [DesignTimeVisible(true)]
    public class DaltedorMemoEdit : MemoEdit
    {
        /// <summary>
        /// MemoEdit has no forced scrollbar modes. On write, ForcedVertical and ForcedBoth fall
        /// back to their plain forms, and ForcedHorizontal, like Horizontal, reaches the default
        /// branch. Reading back therefore returns Vertical after ForcedVertical, and Horizontal
        /// comes only from the default branch.
        /// </summary>
        public RichTextBoxScrollBars ScrollBars
        {
            get
            {
                switch (this.Properties.ScrollBars)
                {
                    case System.Windows.Forms.ScrollBars.Both:
                        return RichTextBoxScrollBars.Both;
                    case System.Windows.Forms.ScrollBars.None:
                        return RichTextBoxScrollBars.None;
                    case System.Windows.Forms.ScrollBars.Vertical:
                        return RichTextBoxScrollBars.Vertical;
                    default:
                        return RichTextBoxScrollBars.Horizontal;
                }

            }
            set
            {
                switch (value)
                {
                    case RichTextBoxScrollBars.None:
                        this.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
                        break;
                    case RichTextBoxScrollBars.Vertical:
                    case RichTextBoxScrollBars.ForcedVertical:
                        this.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
                        break;
                    case RichTextBoxScrollBars.Both:
                    case RichTextBoxScrollBars.ForcedBoth:
                        this.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
                        break;
                    default:
                        this.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
                        break;
                }
            }
        }
        /// <summary>
        /// Passes straight through to the editor's MaxLength.
        /// </summary>
        public int MaxLength
        {
            get { return this.Properties.MaxLength; }
            set { this.Properties.MaxLength = value; }
        }
        /// <summary>
        /// Maps onto the focused appearance, so the font applies to the whole text while the editor
        /// has focus rather than to a selected range.
        /// </summary>
        public Font SelectionFont
        {
            get
            {
                return Properties.AppearanceFocused.Font;
            }
            set
            {
                Properties.AppearanceFocused.Font = value;

            }
        }
        /// <summary>
        /// Like SelectionFont, this colors all the text while the editor is focused, not a
        /// selection.
        /// </summary>
        public Color SelectionColor
        {
            get
            {
                return Properties.AppearanceFocused.ForeColor;
            }
            set
            {
                Properties.AppearanceFocused.ForeColor = value;
            }
        }

        /// <summary>
        /// Sets the simple border that the constructor applies to every instance.
        /// </summary>
        private void InternalConstruct()
        {
            this.BorderStyle = BorderStyles.Simple;
        }

        public DaltedorMemoEdit()
        {
            InternalConstruct();
        }

    }
    
}
