/*
 * Builds a filter dialog with one row per filter item and, on OK, writes the chosen comparison and
 * values back into those same FilterItem objects. The constructor pairs each item with a
 * DaltedorFilterItemControl and puts its check-box, operator combo and value controls on one row.
 * OnButtonOKClick walks those controls in the same order and uses ReadValue to turn each value
 * control into a typed object. Cancel only closes the dialog, so the items keep what they had.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls.Controls;

namespace Lorvomex.Common.UI.Controls
{
    /// <summary>
    /// Okno filtra mastera: wiersz na każdy element filtra (zaznaczenie, rodzaj porównania, wartości).
    /// OK zapisuje wybrane porównania i wartości w elementach filtra; element niezaznaczony traci wartości.
    /// </summary>
    public class DaltedorFilterPopup : DaltedorForm
    {
        private readonly FilterItems filterItems;
        /// <summary>
        /// One entry per filter item, in the order the rows are added; OK reads them from here
        /// rather than from the panel.
        /// </summary>
        private readonly List<DaltedorFilterItemControl> itemControls = new List<DaltedorFilterItemControl>();
        private FlowLayoutPanel rowsPanel;
        private DaltedorButton buttonOK;
        private DaltedorButton buttonCancel;

        public DaltedorFilterPopup(FilterItems filterItems)
        {
            if (filterItems == null)
                throw new ArgumentNullException("filterItems");
            this.filterItems = filterItems;
            InitializeComponent();

            foreach (FilterItem filterItem in filterItems)
            {
                DaltedorFilterItemControl itemControl = new DaltedorFilterItemControl(filterItem);
                itemControls.Add(itemControl);

                FlowLayoutPanel row = new FlowLayoutPanel();
                row.AutoSize = true;
                row.WrapContents = false;
                // Parts that the item control leaves null are skipped, so a row may hold fewer
                // than four controls.
                foreach (Control control in new Control[] { itemControl.CheckBox, itemControl.ComboBox, itemControl.FirstControl, itemControl.SecondControl })
                {
                    if (control != null)
                        row.Controls.Add(control);
                }
                rowsPanel.Controls.Add(row);
            }
        }

        private void OnButtonOKClick(object sender, EventArgs e)
        {
            foreach (DaltedorFilterItemControl itemControl in itemControls)
            {
                FilterItem filterItem = itemControl.FilterItem;
                FilterItemOperatorDescription description = itemControl.ComboBox != null ? itemControl.ComboBox.SelectedValue as FilterItemOperatorDescription : null;
                // An unticked row, or one with no operator chosen, clears both values but keeps
                // its previous Operator and OperatorText.
                if (!itemControl.CheckBox.Checked || description == null)
                {
                    filterItem.Value = null;
                    filterItem.Value2 = null;
                    continue;
                }
                filterItem.Value = ReadValue(filterItem, itemControl.FirstControl);
                // The second value is read only while its control is shown, so an operator that
                // uses one value stores null here.
                filterItem.Value2 = itemControl.SecondControl != null && itemControl.SecondControl.Visible ? ReadValue(filterItem, itemControl.SecondControl) : null;
                filterItem.Operator = description.OperatorType;
                filterItem.OperatorText = description.Description;
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Checks run in order. An absent or disabled control gives null, and a date picker gives
        /// its date without the time. A numeric box gives an Int32, since Convert.ToInt32 rounds to
        /// nearest (2.6 becomes 3). A combo for an enum type passes its selected value as a string
        /// to GetValueByDescription. Anything else gives Text.
        /// </summary>
        private static object ReadValue(FilterItem filterItem, Control control)
        {
            if (control == null || !control.Enabled)
                return null;
            if (control is DaltedorDateTimePicker)
                return (control as DaltedorDateTimePicker).Value.Date;
            if (control is DaltedorNumericUpDown)
                return Convert.ToInt32((control as DaltedorNumericUpDown).Value);
            if (control is DaltedorComboBox && filterItem.Type != null && filterItem.Type.IsEnum)
                return EVRIVIKEnumDescription.GetValueByDescription(filterItem.Type, Convert.ToString((control as DaltedorComboBox).SelectedValue));
            return control.Text;
        }

        /// <summary>
        /// buttonsPanel is added after rowsPanel, so it is docked first and the Fill panel takes
        /// only the space above it.
        /// </summary>
        private void InitializeComponent()
        {
            this.rowsPanel = new FlowLayoutPanel();
            this.buttonOK = new DaltedorButton();
            this.buttonCancel = new DaltedorButton();
            Panel buttonsPanel = new Panel();
            this.SuspendLayout();
            this.rowsPanel.Dock = DockStyle.Fill;
            this.rowsPanel.FlowDirection = FlowDirection.TopDown;
            this.rowsPanel.WrapContents = false;
            this.rowsPanel.AutoScroll = true;
            buttonsPanel.Dock = DockStyle.Bottom;
            buttonsPanel.Height = 36;
            this.buttonOK.Text = ControlsResources.InfoBoxOK;
            this.buttonOK.Size = new Size(78, 24);
            this.buttonOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonOK.Location = new Point(buttonsPanel.Width - 168, 6);
            this.buttonOK.Click += new EventHandler(OnButtonOKClick);
            this.buttonCancel.Text = ControlsResources.InfoBoxCancel;
            this.buttonCancel.Size = new Size(78, 24);
            this.buttonCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonCancel.Location = new Point(buttonsPanel.Width - 84, 6);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            buttonsPanel.Controls.Add(this.buttonOK);
            buttonsPanel.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.rowsPanel);
            this.Controls.Add(buttonsPanel);
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(520, 320);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = FilterItems._Filtr;
            this.Name = "DaltedorFilterPopup";
            this.ResumeLayout(false);
        }
    }
}
