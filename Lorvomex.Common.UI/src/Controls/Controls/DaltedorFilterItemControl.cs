/*
 * Builds one filter row inside a DevExpress layout group from a FilterItem. The row holds a check
 * box that switches the filter on, an operator combo box whose choices depend on the item's Type,
 * and one or two value editors. The constructor runs CreateControl once; it adds the check box,
 * then SetComboBox, then SetControls, and moves each new layout item to the right of the one
 * before it. Changes to the check box or operator re-run SetVisibility, which enables the editors
 * only while the row is checked and shows the second editor only for Between. For DateTime rows,
 * the two pickers are kept ordered so the second never precedes the first.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using Lorvomex.Common.Defs;

#endregion

namespace Lorvomex.Common.UI.Controls.Controls
{
    public class DaltedorFilterItemControl : LayoutControlGroup
    {
        /// <summary>
        /// Source of the label, operator choices and initial values. It is read while the row is
        /// built, and nothing here writes back to it.
        /// </summary>
        private FilterItem m_filterItem;
        /// <summary>
        /// The four layout items are filled in by CreateControl. m_comboBox stays null when the
        /// filter item or its Type is null, and m_secondControl is only set for DateTime and int
        /// types.
        /// </summary>
        private LayoutControlItem m_checkBox;
        private LayoutControlItem m_comboBox;
        private LayoutControlItem m_firstControl;
        private LayoutControlItem m_secondControl;
        /// <summary>
        /// Holds the group width. The constructor sets it before any items exist, and CreateControl
        /// overwrites it once all items are laid out.
        /// </summary>
        private int m_maxWith;

        /// <summary>
        /// The filter item must be stored before CreateControl runs, because every step of building
        /// reads it; InitializeComponent creates the components container that Dispose releases.
        /// </summary>
        public DaltedorFilterItemControl(FilterItem filterItem)
        {
            InitializeComponent();
            TextVisible = false;
            GroupBordersVisible = false;
            m_filterItem = filterItem;
            m_maxWith = Width;
            CreateControl();
        }

        public int MaxWidth { get { return m_maxWith; } }

        public LayoutControlItem CheckBoxLayoutControlItem { get { return m_checkBox;} }

        public DaltedorCheckBox CheckBox {
            get {
                // Returns null both when the item is missing and when its control is not a
                // DaltedorCheckBox.
                return m_checkBox == null ? null : m_checkBox.Control as DaltedorCheckBox;
            }
        }

        public DaltedorComboBox ComboBox {
            get {
                return m_comboBox == null ? null : m_comboBox.Control as DaltedorComboBox;
            }
        }

        public Control FirstControl {
            get {
                return m_firstControl == null ? null : m_firstControl.Control;
            }
        }

        public Control SecondControl {
            get {
                return m_secondControl == null ? null : m_secondControl.Control;
            }
        }

        public FilterItem FilterItem { get { return m_filterItem;} }

        public event Action ComboBoxSelectedItemChanged;

        private void comboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            // Enabled states are updated before the event is raised, so subscribers see the row
            // already adjusted to the new operator.
            SetVisibility();
            if (ComboBoxSelectedItemChanged != null)
            {
                ComboBoxSelectedItemChanged();
            }
        }

        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            SetVisibility();
        }

        private void secondDateControl_EditValueChanged(object sender, EventArgs e)
        {
            SetDates(false);
        }

        private void firstDateControl_EditValueChanged(object sender, EventArgs e)
        {
            SetDates(true);
        }


        /// <summary>
        /// Clamps whichever picker did not change. For example, if the first is set to day 10 while
        /// the second shows day 5, the second becomes day 10; if the second is set to day 5 while
        /// the first shows day 10, the first becomes day 5. Equal values are left alone, so a
        /// handler re-entered by the assignment stops there.
        /// </summary>
        private void SetDates(bool firstChanged)
        {
            if (m_firstControl != null && m_secondControl != null && m_firstControl.Control is DaltedorDateTimePicker && m_secondControl.Control is DaltedorDateTimePicker)
            {
                DaltedorDateTimePicker first = m_firstControl.Control as DaltedorDateTimePicker;
                DaltedorDateTimePicker second = m_secondControl.Control as DaltedorDateTimePicker;
                if (second.Value < first.Value)
                {
                    if (firstChanged)
                    {
                        second.Value = first.Value;
                    }
                    else
                    {
                        first.Value = second.Value;
                    }
                }
            }
        }

        private void CreateControl()
        {
            DaltedorCheckBox checkBox = new DaltedorCheckBox();
            checkBox.Text =  m_filterItem.DisplayName;
            // A Null operator carries no value, so the row also starts checked when the stored
            // operator text matches the Null description.
            checkBox.Checked = m_filterItem.Value != null || m_filterItem.OperatorText == FilterItemOperator.Null.GetDescription();
            checkBox.CheckedChanged += checkBox_CheckedChanged;
            // AddItem with no argument appends a new empty layout item to this group; its control
            // is assigned on the next line.
            m_checkBox = AddItem();;
            m_checkBox.Control = checkBox;
            m_checkBox.TextVisible = false;
            m_checkBox.Text = "";
            m_checkBox.SizeConstraintsType = SizeConstraintsType.Custom;
            // Minimum and maximum are equal, so the check box item keeps exactly the measured
            // label width, which includes the 25 pixel margin that GetTextSize adds, plus the
            // item's left and right padding.
            m_checkBox.MaxSize = m_checkBox.MinSize = new Size(GetTextSize(checkBox.Text) + m_checkBox.Padding.Left + m_checkBox.Padding.Right, m_checkBox.Height);
            
            SetComboBox();
            if (m_comboBox != null)
            {
                // The chain is check box, then combo, then first editor, then second editor. When
                // a link is null, the next item is not moved and stays where AddItem placed it.
                m_comboBox.Move(m_checkBox, InsertType.Right);
            }
            SetControls();
            if (m_firstControl != null && m_comboBox != null)
            {
                m_firstControl.Move(m_comboBox, InsertType.Right);
            }

            if (m_secondControl != null && m_firstControl != null)
            {
                m_secondControl.Move(m_firstControl, InsertType.Right);
            }
            // Read again here so MaxWidth reports the width with all items added.
            m_maxWith = Width;
            // Applies the starting enabled and visible state from the initial check and operator
            // selection.
            SetVisibility();
        }

        /// <summary>
        /// Unchecked disables the combo and both editors. Checked enables them, except that the
        /// first editor stays disabled when the operator is Null, and the second editor is shown
        /// and enabled only when the selected operator is Between.
        /// </summary>
        private void SetVisibility()
        {
            if (m_checkBox == null)
            {
                return;
            }
            DaltedorCheckBox checkBox = m_checkBox.Control as DaltedorCheckBox;
            if (checkBox != null)
            {
                bool isChecked = checkBox.Checked;
                DaltedorComboBox comboBox = ComboBox;
                if (comboBox != null)
                {
                    comboBox.Enabled = isChecked;
                }
                Control firstControl = FirstControl;
                if (firstControl != null)
                {
                    firstControl.Enabled = isChecked;
                }
                // Compares the selected item's string form with the Null description, so a checked
                // row with Null selected still has its value editor turned off.
                if (comboBox != null && firstControl != null && comboBox.SelectedValue != null && comboBox.SelectedValue.ToString() == FilterItemOperator.Null.GetDescription())
                {
                    firstControl.Enabled = false;
                }
                if (m_secondControl != null)
                {
                    // Only a FilterItemOperatorDescription whose Description equals the Between
                    // text counts here; any other selection, including none, takes the else
                    // branch.
                    if (m_comboBox != null && m_comboBox.Control is DaltedorComboBox && (m_comboBox.Control as DaltedorComboBox).SelectedValue != null && (m_comboBox.Control as DaltedorComboBox).SelectedValue is FilterItemOperatorDescription && ((m_comboBox.Control as DaltedorComboBox).SelectedValue as FilterItemOperatorDescription).Description == FilterItemOperator.Between.GetDescription())
                    {
                        m_secondControl.Visibility = LayoutVisibility.Always;
                    }
                    else
                    {
                        m_secondControl.Visibility = LayoutVisibility.Never;
                        // Clearing isChecked makes the hidden second editor disabled as well, so
                        // it cannot hold an active value while out of view.
                        isChecked = false;
                    }

                    Control secondControl = SecondControl;
                    if (secondControl != null)
                    {
                        secondControl.Enabled = isChecked;
                    }
                }
            }
        }

        /// <summary>
        /// Creates the operator list by type. A Type with no matching branch gets an empty list,
        /// but the combo is still created and added with a width of 10.
        /// </summary>
        private void SetComboBox()
        {
            if (m_filterItem == null || m_filterItem.Type == null)
            {
                return;
            }

            DaltedorComboBox comboBox = new DaltedorComboBox();
            comboBox.SelectedValueChanged += comboBox_SelectedValueChanged;
            comboBox.Font = new Font("Tahoma", 8);
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            System.Collections.Generic.List<FilterItemOperatorDescription> list = new System.Collections.Generic.List<FilterItemOperatorDescription>();
            if (m_filterItem.Type == typeof(bool))
            {
                list.AddRange(new[] {
                    new FilterItemOperatorDescription(SSOperationType.Equal, FilterItemOperator.Yes),
                    new FilterItemOperatorDescription(SSOperationType.NotEqual, FilterItemOperator.No),
                });
            }
            else if (m_filterItem.Type == typeof(DateTime))
            {
                list.AddRange(new[] {
                    new FilterItemOperatorDescription(SSOperationType.Less, FilterItemOperator.Before),
                    new FilterItemOperatorDescription(SSOperationType.Greater, FilterItemOperator.After),
                    new FilterItemOperatorDescription(SSOperationType.Equal, FilterItemOperator.Day),
                    new FilterItemOperatorDescription(SSOperationType.Less, FilterItemOperator.Between),
                    new FilterItemOperatorDescription(SSOperationType.Equal, FilterItemOperator.Null)
                });
            }
            else if(m_filterItem.Type == typeof(int))
            {
                list.AddRange(new[] {
                    new FilterItemOperatorDescription(SSOperationType.LessOrEqual, FilterItemOperator.LessEq),
                    new FilterItemOperatorDescription(SSOperationType.Less, FilterItemOperator.Less),
                    new FilterItemOperatorDescription(SSOperationType.GreaterOrEqual, FilterItemOperator.GreaterEq),
                    new FilterItemOperatorDescription(SSOperationType.Greater, FilterItemOperator.Greater),
                    new FilterItemOperatorDescription(SSOperationType.Less, FilterItemOperator.Between)
                });
            }
            else if (m_filterItem.Type == typeof(string))
            {
                list.AddRange(new[] {
                    new FilterItemOperatorDescription(SSOperationType.Like, FilterItemOperator.Like),
                    new FilterItemOperatorDescription(SSOperationType.StartsWith, FilterItemOperator.StartsWith),
                    new FilterItemOperatorDescription(SSOperationType.EndsWith, FilterItemOperator.EndsWith),
                    new FilterItemOperatorDescription(SSOperationType.Contains, FilterItemOperator.Contains)
                });
            }
            else if (m_filterItem.Type.IsEnum)
            {
                list.AddRange(new[] {
                    new FilterItemOperatorDescription(SSOperationType.Like, FilterItemOperator.Like)
                });
            }
            comboBox.Items.AddRange(list);
            if (m_filterItem.Type.IsEnum && m_filterItem.Value != null && m_filterItem.Value is Enum)
            {
               // Enums allways shall have a comparer "=".
                comboBox.SelectedValue = new FilterItemOperatorDescription(SSOperationType.Like, FilterItemOperator.Like);
            }
            else if (m_filterItem.Operator != SSOperationType.None && list.Exists(it => it.Description == m_filterItem.OperatorText))
            {
                comboBox.SelectedValue = list.Find(it => it.Description == m_filterItem.OperatorText);
            }
            else if (comboBox.Items.Count > 0)
            {
                comboBox.SelectedIndex = 0;
            }
            // The combo width is the widest measured operator text, and never less than 10. For
            // example, texts measuring 40 and 60 pixels become 65 and 85 after GetTextSize adds
            // 25, giving a width of 85.
            int width = 10;
            if (list.Count > 0)
            {
                list.ForEach(i => width = GetTextSize(i.Description) > width ? GetTextSize(i.Description) : width);
            }
            // Setting equal minimum and maximum sizes fixes the combo at that width whatever the
            // layout offers.
            comboBox.MaximumSize = comboBox.MinimumSize = new Size(width, comboBox.Height);
            m_comboBox = AddItem();
            m_comboBox.Control = comboBox;
            m_comboBox.TextVisible = false;
            m_comboBox.Text = "";
        }

        /// <summary>
        /// Measures the text in Tahoma 8 on a 1×1 bitmap's Graphics, rounds the size to whole
        /// pixels, and adds 25 to the width.
        /// </summary>
        private int GetTextSize(string text)
        {
            int result;
            using (Graphics g = Graphics.FromImage(new Bitmap(1, 1)))
            {
                result = Size.Round(g.MeasureString(text, new Font("Tahoma", 8))).Width + 25;
            }
            return result;
        }

        /// <summary>
        /// DateTime and int rows get two editors, seeded from Value and Value2; string and enum
        /// rows get one, seeded from Value. Any other type gets none, and the Type is read without
        /// a null check on m_filterItem.
        /// </summary>
        private void SetControls()
        {
            if (m_filterItem.Type == null)
            {
                return;
            }
            if (m_filterItem.Type.IsEnum)
            {
                m_firstControl = GetLayoutControlItemForFeature(m_filterItem.Type, m_filterItem.Value);
            }
            else if (m_filterItem.Type == typeof(DateTime))
            {
                m_firstControl = GetLayoutControlItemForFeature(m_filterItem.Type, m_filterItem.Value);
                m_secondControl = GetLayoutControlItemForFeature(m_filterItem.Type, m_filterItem.Value2);
                // Both pickers are wired to SetDates so that editing either one keeps the pair in
                // order.
                if (m_firstControl != null && m_firstControl.Control is DaltedorDateTimePicker)
                {
                    (m_firstControl.Control as DaltedorDateTimePicker).EditValueChanged += firstDateControl_EditValueChanged;
                }
                if (m_secondControl != null && m_secondControl.Control is DaltedorDateTimePicker)
                {
                    //  Check if the second field is fewer then first. Then change.
                    (m_secondControl.Control as DaltedorDateTimePicker).EditValueChanged += secondDateControl_EditValueChanged;
                }
            }
            else if (m_filterItem.Type == typeof(string))
            {
                m_firstControl = GetLayoutControlItemForFeature(m_filterItem.Type, m_filterItem.Value);
            }
            else if(m_filterItem.Type == typeof(int))
            {
                m_firstControl = GetLayoutControlItemForFeature(m_filterItem.Type, m_filterItem.Value);
                m_secondControl = GetLayoutControlItemForFeature(m_filterItem.Type, m_filterItem.Value2);
            }
           if(m_firstControl != null)
            {
                // Adds the prebuilt layout item to this group; CreateControl then moves it into
                // place.
                AddItem(m_firstControl);
            }

            if (m_secondControl != null)
            {
               AddItem(m_secondControl);
            }
        }

        /// <summary>
        /// Returns an item wrapping an editor for the given type, or null for any other type. A
        /// non-null value must already be of that type, or the cast throws InvalidCastException.
        /// Null values default to today's date at midnight, an empty string, 0, or the first enum
        /// description.
        /// </summary>
        private LayoutControlItem GetLayoutControlItemForFeature(Type type, object filterItemValue)
        {
            LayoutControlItem result = new LayoutControlItem();
            Control control = null;
            if (type == typeof(DateTime))
            {
                DaltedorDateTimePicker dateControl = new DaltedorDateTimePicker();
                // Only a minimum width is set for the picker, so the layout can still widen it.
                dateControl.MinimumSize = new Size(130, dateControl.Height);
                dateControl.Value = filterItemValue != null ? (DateTime)filterItemValue : DateTime.Now.Date;
                control = dateControl;
            }
            else if (type == typeof(string))
            {
                DaltedorTextBox textBox = new DaltedorTextBox();
                textBox.MinimumSize = new Size(100, textBox.Height);
                textBox.Text = filterItemValue != null ?(string)filterItemValue : "";
                control = textBox;
            }
            else if (type == typeof(int))
            {
                control = new DaltedorNumericUpDown() { 
                    Value = filterItemValue != null ?(int)filterItemValue : 0 
                };
            }
            else if (type.IsEnum)
            {
                DaltedorComboBox comboBox = new DaltedorComboBox();
                // The list is filled from m_filterItem.Type rather than the type parameter; the
                // two are the same for every call made here.
                comboBox.Items.AddRange(EVRIVIKEnumDescription.GetDescriptions(m_filterItem.Type));
                string text = string.Empty;
                // Each item is cast to string. The longest text by character count is measured,
                // and the combo is never narrower than 100 pixels.
                foreach (string e in comboBox.Items)
                {
                    if (text.Length < e.Length)
                    {
                        text = e;
                    }
                }
                int size = GetTextSize(text);
                comboBox.MinimumSize = new Size(size > 100 ? size : 100, comboBox.Height);
                // The selection is cleared first, then set to the value's description, or to the
                // first entry when there is no value.
                comboBox.SelectedValue = string.Empty;
                if (filterItemValue != null)
                {
                    comboBox.SelectedValue = EVRIVIKEnumDescription.GetDescription(filterItemValue);
                }
                else if (comboBox.Items.Count > 0)
                {
                    comboBox.SelectedIndex = 0;
                }
                // Disabling the text editor means a value can only be picked from the list, not
                // typed in.
                comboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
                control = comboBox;
            }
            if (control == null)
            {
                // SetControls checks for null and skips adding an item for unsupported types.
                return null;
            }
            result.Control = control;
            result.TextVisible = false;
            control.Font = new Font("Tahoma", 8);
            return result;
        }

        protected override void Dispose(bool disposing)
        {
            // Only managed disposal releases the components container; base.Dispose runs in both
            // cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary>
        /// Container created by InitializeComponent and released in Dispose; nothing is added to it
        /// here.
        /// </summary>
        private IContainer components;

        //Required method for Designer support - do not modify
        //the contents of this method with the code editor.

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion

    }
}
