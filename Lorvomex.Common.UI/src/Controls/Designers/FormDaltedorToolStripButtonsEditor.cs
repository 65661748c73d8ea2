/*
 * Edits a list of ToolStrip items in a dialog. The constructor copies the caller's array into the
 * working list items, and Load builds one list-view row per item, holding the item itself in the
 * row's Tag. The add handlers append a new item and rebuild the rows. Remove and move change the
 * rows and items together, so both keep the same order. Selecting a row shows its item in the
 * property grid, and renaming a row sets the item's Name. EditorResults reads the final order back
 * from the rows after the dialog closes with OK or Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.UI.Controls.Designers
{
    /// <summary>
    /// The attributes mark the form obsolete, and the message says that use of type editors is
    /// switched off.
    /// </summary>
    [System.Obsolete(@"Użycie edytorów typów zostało wyłączone.")]
    [ObsoleteFrom("14.3.103.0")]
    public class FormDaltedorToolStripButtonsEditor : Form
    {
        /// <summary>
        /// Working list that add, remove and refresh use. The move handlers reorder it together
        /// with the list view.
        /// </summary>
        List<ToolStripItem> items;

        private IContainer components;
        private DaltedorGroupBox daltedorGroupBox1;
        /// <summary>
        /// Each row's Tag holds the very ToolStripItem object from items, so edits made through a
        /// row or the property grid change the item that EditorResults returns.
        /// </summary>
        private DaltedorListView daltedorListViewButtons;
        private ColumnHeader columnHeader1;
        private DaltedorGroupBox daltedorGroupBox2;
        private DaltedorButton daltedorButtonOK;
        private DaltedorToolStrip daltedorToolStrip;
        private ToolStripSplitButton toolStripSplitButtonNew;
        private ToolStripMenuItem itemNewButton;
        private ToolStripMenuItem itemNewMenuItem;
        private ToolStripMenuItem itemNewTextBox;
        private ToolStripMenuItem itemNewDropDownButton;
        private ToolStripMenuItem itemNewLabel;
        private ToolStripMenuItem itemNewComboBox;
        private ToolStripButton toolStripButtonRemove;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton itemMoveUp;
        private ToolStripButton itemMoveDown;
        /// <summary>
        /// Shows whichever item was last selected on its own. Changes made in the grid are written
        /// straight into that item object.
        /// </summary>
        private PropertyGrid propertyGrid;
        private DaltedorButton daltedorButtonCancel;

        /// <summary>
        /// Copies the array into a new list, so adding or removing items leaves the caller's array
        /// unchanged. Null gives an empty list.
        /// </summary>
        public FormDaltedorToolStripButtonsEditor(ToolStripItem[] items)
        {
            // The rows are not built here. They are built in Load, after items has been assigned
            // below.
            InitializeComponent();
            if (items != null)
                this.items = new List<ToolStripItem>(items);
            else
                this.items = new List<ToolStripItem>();
        }

        /// <summary>
        /// Order is taken from the list view, which the move handlers reorder. The getter clears
        /// and refills items, so reading it also overwrites the working list; repeated reads
        /// return the same array.
        /// </summary>
        public ToolStripItem[] EditorResults
        {
            // Every read rebuilds items from the rows and returns a new array, so the result
            // follows the current row order at the moment of reading.
            get
            {
                items.Clear();

                foreach (ListViewItem listViewItem in daltedorListViewButtons.Items)
                {
                    items.Add(listViewItem.Tag as ToolStripItem);
                }

                return items.ToArray();
            }
        }

        /// <summary>
        /// Rebuilds every row from items. This discards the current selection, so after a rebuild
        /// no row is selected until the user picks one.
        /// </summary>
        void RefreshButtonsList()
        {
            try
            {
                // EndUpdate runs in finally, so an exception while adding rows cannot leave the
                // list view frozen.
                daltedorListViewButtons.BeginUpdate();

                daltedorListViewButtons.Items.Clear();

                foreach (ToolStripItem i in items)
                {
                    // The row text is the item's Name at rebuild time. Later edits to Name in the
                    // property grid are not reflected until the next rebuild.
                    ListViewItem lvi = new ListViewItem(i.Name);

                    lvi.Tag = i;

                    daltedorListViewButtons.Items.Add(lvi);
                }
            }
            finally
            {
                daltedorListViewButtons.EndUpdate();
            }
        }

        /// <summary>
        /// Each add handler follows the same pattern: create, name, append, rebuild. Any exception
        /// is shown to the user as a message instead of propagating out of the click.
        /// </summary>
        private void itemNewButton_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripButton newButton = new ToolStripButton();

                // The suffix is the list size plus one. Example: with 3 items the new one is named
                // daltedorToolStripButton4.
                newButton.Name = EVRIVIKUtility.FormatString("daltedorToolStripButton{0}", items.Count + 1);
                // Text starts equal to Name, so the new item shows its own name.
                newButton.Text = newButton.Name;

                items.Add(newButton);

                // The new item lands last in both items and the rows, but it is not selected, so
                // the property grid keeps showing the previous item.
                RefreshButtonsList();
            }
            catch (Exception ex)
            {
                UserInteraction.ShowMessage(ex.Message);
            }
        }

        private void itemNewMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                string newMenuItemName = EVRIVIKUtility.FormatString("daltedorToolStripMenuItem{0}", items.Count + 1);

                // The same string goes to the constructor and is then set as Name, so Name holds
                // it whatever the constructor does with it.
                DaltedorToolStripMenuItem newMenuItem = new DaltedorToolStripMenuItem(newMenuItemName);

                newMenuItem.Name = newMenuItemName;

                items.Add(newMenuItem);

                RefreshButtonsList();
            }
            catch (Exception ex)
            {
                UserInteraction.ShowMessage(ex.Message);
            }
        }

        private void itemNewTextBox_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripTextBox newTextBox = new ToolStripTextBox();

                newTextBox.Name = EVRIVIKUtility.FormatString("daltedorToolStripTextBox{0}", items.Count + 1);
                newTextBox.Text = newTextBox.Name;

                items.Add(newTextBox);

                RefreshButtonsList();
            }
            catch (Exception ex)
            {
                UserInteraction.ShowMessage(ex.Message);
            }
        }

        private void itemNewDropDownButton_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripDropDownButton newDropDownButton = new ToolStripDropDownButton();

                newDropDownButton.Name = EVRIVIKUtility.FormatString("daltedorToolStripDropDownButton{0}", items.Count + 1);
                newDropDownButton.Text = newDropDownButton.Name;

                items.Add(newDropDownButton);

                RefreshButtonsList();
            }
            catch (Exception ex)
            {
                UserInteraction.ShowMessage(ex.Message);
            }
        }

        private void itemNewLabel_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripLabel newItem = new ToolStripLabel();

                newItem.Name = EVRIVIKUtility.FormatString("daltedorToolStripLabel{0}", items.Count + 1);
                newItem.Text = newItem.Name;

                items.Add(newItem);

                RefreshButtonsList();
            }
            catch (Exception ex)
            {
                UserInteraction.ShowMessage(ex.Message);
            }
        }

        private void itemNewComboBox_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripComboBox newItem = new ToolStripComboBox();

                newItem.Name = EVRIVIKUtility.FormatString("daltedorToolStripComboBox{0}", items.Count + 1);
                newItem.Text = newItem.Name;

                items.Add(newItem);

                RefreshButtonsList();
            }
            catch (Exception ex)
            {
                UserInteraction.ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// Removes the row and its item from items, so a later RefreshButtonsList, which rebuilds
        /// from items, does not bring it back.
        /// </summary>
        private void toolStripButtonRemove_Click(object sender, EventArgs e)
        {
            // MultiSelect is false in InitializeComponent, so in practice this check rejects only
            // an empty selection.
            if (daltedorListViewButtons.SelectedItems.Count != 1)
            {
                UserInteraction.ShowMessage("Proszę wybrać elementy do usunięcia");
                return;
            }

            ListViewItem lvi = daltedorListViewButtons.SelectedItems[0];

            daltedorListViewButtons.Items.Remove(lvi);

            // The item is removed by reference, using the object held in the row's Tag.
            items.Remove(lvi.Tag as ToolStripItem);
        }

        /// <summary>
        /// Inserts at the captured index minus one. Example: the row at index 2 is removed and
        /// reinserted at 1. Index 0 is left alone.
        /// </summary>
        private void itemMoveUp_Click(object sender, EventArgs e)
        {
            if (daltedorListViewButtons.SelectedItems.Count != 1)
            {
                UserInteraction.ShowMessage("Proszę wybrać jeden element.");
                return;
            }

            // Row 0 is excluded because inserting at selectedIndex - 1 would give -1.
            if (daltedorListViewButtons.SelectedItems[0].Index > 0)
            {
                ListViewItem lvi = daltedorListViewButtons.SelectedItems[0];
                int selectedIndex = lvi.Index;
                daltedorListViewButtons.Items.Remove(lvi);
                daltedorListViewButtons.Items.Insert(selectedIndex - 1, lvi);
                // items is updated with the same indices as the rows. This stays correct only
                // while both keep the same order, which every handler here preserves.
                items.Remove(lvi.Tag as ToolStripItem);
                items.Insert(selectedIndex - 1, lvi.Tag as ToolStripItem);
            }
        }

        /// <summary>
        /// Captures the index before Remove, then inserts one slot lower. Example: of three rows,
        /// the one at index 1 is removed, leaving two, and is reinserted at index 2, so it ends up
        /// last.
        /// </summary>
        private void itemMoveDown_Click(object sender, EventArgs e)
        {
            if (daltedorListViewButtons.SelectedItems.Count != 1)
            {
                UserInteraction.ShowMessage("Proszę wybrać jeden element.");
                return;
            }

            // The last row is excluded. After Remove there would be Count - 1 rows, and inserting
            // at selectedIndex + 1 would be past the end.
            if (daltedorListViewButtons.SelectedItems[0].Index < daltedorListViewButtons.Items.Count - 1)
            {
                ListViewItem lvi = daltedorListViewButtons.SelectedItems[0];
                int selectedIndex = lvi.Index;
                daltedorListViewButtons.Items.Remove(lvi);
                daltedorListViewButtons.Items.Insert(selectedIndex + 1, lvi);
                items.Remove(lvi.Tag as ToolStripItem);
                items.Insert(selectedIndex + 1, lvi.Tag as ToolStripItem);
            }
        }

        private void daltedorListViewButtons_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid changes only when exactly one row is selected. When the selection is
            // cleared, it keeps showing the last item.
            if (daltedorListViewButtons.SelectedItems.Count > 0 && daltedorListViewButtons.SelectedItems.Count == 1)
            {
                // Tag always holds the ToolStripItem placed there by RefreshButtonsList.
                propertyGrid.SelectedObject = daltedorListViewButtons.SelectedItems[0].Tag;
            }
        }

        /// <summary>
        /// Fills the list first so that row 0 exists. Selecting it raises SelectedIndexChanged,
        /// which loads that item into the property grid.
        /// </summary>
        private void FormDaltedorToolStripButtonsEditor_Load(object sender, EventArgs e)
        {
            RefreshButtonsList();

            // With an empty list no row is selected, so the property grid stays empty.
            if (items.Count > 0)
            {
                daltedorListViewButtons.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Clicking the main part of the split button adds a plain ToolStripButton.
        /// </summary>
        private void toolStripSplitButtonNew_ButtonClick(object sender, EventArgs e)
        {
            // The sender and arguments are passed through unchanged, so this has the same effect
            // as choosing the first drop-down entry.
            itemNewButton_Click(sender, e);
        }

        private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {

        }

        /// <summary>
        /// The typed label becomes the item's Name, which is the text RefreshButtonsList shows for
        /// each row.
        /// </summary>
        private void daltedorListViewButtons_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // Label is null when the user cancels the edit, and the name is then left as it was.
            // LabelEdit is enabled in InitializeComponent, which is what allows this event to
            // fire.
            if (e.Label != null)
                (daltedorListViewButtons.Items[e.Item].Tag as ToolStripItem).Name = e.Label;
        }

        /// <summary>
        /// The base Form then disposes the child controls created in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the list view and its tool strip sit in the left group box, and the
        /// property grid sits in the right one. Layout is suspended while properties are set and
        /// resumed at the end. Images come from the form's resources. OK and Cancel carry
        /// DialogResult values and are also the Accept and Cancel buttons, so Enter and Esc close
        /// the dialog with the matching result.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormDaltedorToolStripButtonsEditor));
            this.daltedorGroupBox1 = new DaltedorGroupBox();
            this.daltedorListViewButtons = new DaltedorListView();
            this.columnHeader1 = new ColumnHeader();
            this.daltedorToolStrip = new DaltedorToolStrip();
            this.toolStripSplitButtonNew = new ToolStripSplitButton();
            this.itemNewButton = new ToolStripMenuItem();
            this.itemNewMenuItem = new ToolStripMenuItem();
            this.itemNewTextBox = new ToolStripMenuItem();
            this.itemNewDropDownButton = new ToolStripMenuItem();
            this.itemNewLabel = new ToolStripMenuItem();
            this.itemNewComboBox = new ToolStripMenuItem();
            this.toolStripButtonRemove = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.itemMoveUp = new ToolStripButton();
            this.itemMoveDown = new ToolStripButton();
            this.daltedorGroupBox2 = new DaltedorGroupBox();
            this.propertyGrid = new PropertyGrid();
            this.daltedorButtonOK = new DaltedorButton();
            this.daltedorButtonCancel = new DaltedorButton();
            this.daltedorGroupBox1.SuspendLayout();
            this.daltedorToolStrip.SuspendLayout();
            this.daltedorGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // daltedorGroupBox1
            // 
            this.daltedorGroupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.daltedorGroupBox1.Controls.Add(this.daltedorListViewButtons);
            this.daltedorGroupBox1.Controls.Add(this.daltedorToolStrip);
            this.daltedorGroupBox1.Location = new Point(12, 13);
            this.daltedorGroupBox1.Name = "daltedorGroupBox1";
            this.daltedorGroupBox1.Size = new Size(175, 262);
            this.daltedorGroupBox1.TabIndex = 0;
            this.daltedorGroupBox1.TabStop = false;
            this.daltedorGroupBox1.Text = "Elementy edytora";
            // 
            // daltedorListViewButtons
            // 
            this.daltedorListViewButtons.BorderStyle = BorderStyle.FixedSingle;
            this.daltedorListViewButtons.Columns.AddRange(new ColumnHeader[] { this.columnHeader1 });
            this.daltedorListViewButtons.Dock = DockStyle.Fill;
            this.daltedorListViewButtons.FullRowSelect = true;
            this.daltedorListViewButtons.LabelEdit = true;
            this.daltedorListViewButtons.Location = new Point(3, 41);
            this.daltedorListViewButtons.MultiSelect = false;
            this.daltedorListViewButtons.Name = "daltedorListViewButtons";
            this.daltedorListViewButtons.OwnerDraw = true;
            this.daltedorListViewButtons.Size = new Size(169, 218);
            this.daltedorListViewButtons.TabIndex = 0;
            this.daltedorListViewButtons.UseCompatibleStateImageBehavior = false;
            this.daltedorListViewButtons.View = View.Details;
            this.daltedorListViewButtons.SelectedIndexChanged += new EventHandler(this.daltedorListViewButtons_SelectedIndexChanged);
            this.daltedorListViewButtons.AfterLabelEdit += new LabelEditEventHandler(this.daltedorListViewButtons_AfterLabelEdit);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Element";
            this.columnHeader1.Width = 159;
            // 
            // daltedorToolStrip
            // 
            this.daltedorToolStrip.Items.AddRange(new ToolStripItem[] {
                this.toolStripSplitButtonNew,
                this.toolStripButtonRemove,
                this.toolStripSeparator1,
                this.itemMoveUp,
                this.itemMoveDown });
            this.daltedorToolStrip.Location = new Point(3, 16);
            this.daltedorToolStrip.Name = "daltedorToolStrip";
            this.daltedorToolStrip.Size = new Size(169, 25);
            this.daltedorToolStrip.TabIndex = 1;
            this.daltedorToolStrip.Text = "daltedorToolStrip1";
            // 
            // toolStripSplitButtonNew
            // 
            this.toolStripSplitButtonNew.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripSplitButtonNew.DropDownItems.AddRange(new ToolStripItem[] {
                this.itemNewButton,
                this.itemNewMenuItem,
                this.itemNewTextBox,
                this.itemNewDropDownButton,
                this.itemNewLabel,
                this.itemNewComboBox });
            this.toolStripSplitButtonNew.Image = (Image)resources.GetObject("toolStripSplitButtonNew.Image");
            this.toolStripSplitButtonNew.ImageTransparentColor = Color.Magenta;
            this.toolStripSplitButtonNew.Name = "toolStripSplitButtonNew";
            this.toolStripSplitButtonNew.Size = new Size(50, 22);
            this.toolStripSplitButtonNew.Text = "Nowy";
            this.toolStripSplitButtonNew.ButtonClick += new EventHandler(this.toolStripSplitButtonNew_ButtonClick);
            // 
            // itemNewButton
            // 
            this.itemNewButton.Name = "itemNewButton";
            this.itemNewButton.Size = new Size(226, 22);
            this.itemNewButton.Text = "DaltedorToolStripButton";
            this.itemNewButton.Click += new EventHandler(this.itemNewButton_Click);
            // 
            // itemNewMenuItem
            // 
            this.itemNewMenuItem.Name = "itemNewMenuItem";
            this.itemNewMenuItem.Size = new Size(226, 22);
            this.itemNewMenuItem.Text = "DaltedorToolStripMenuItem";
            this.itemNewMenuItem.Click += new EventHandler(this.itemNewMenuItem_Click);
            // 
            // itemNewTextBox
            // 
            this.itemNewTextBox.Name = "itemNewTextBox";
            this.itemNewTextBox.Size = new Size(226, 22);
            this.itemNewTextBox.Text = "DaltedorToolStripTextBox";
            this.itemNewTextBox.Click += new EventHandler(this.itemNewTextBox_Click);
            // 
            // itemNewDropDownButton
            // 
            this.itemNewDropDownButton.Name = "itemNewDropDownButton";
            this.itemNewDropDownButton.Size = new Size(226, 22);
            this.itemNewDropDownButton.Text = "DaltedorToolStripDropDownButton";
            this.itemNewDropDownButton.Click += new EventHandler(this.itemNewDropDownButton_Click);
            // 
            // itemNewLabel
            // 
            this.itemNewLabel.Name = "itemNewLabel";
            this.itemNewLabel.Size = new Size(226, 22);
            this.itemNewLabel.Text = "DaltedorToolStripLabel";
            this.itemNewLabel.Click += new EventHandler(this.itemNewLabel_Click);
            // 
            // itemNewComboBox
            // 
            this.itemNewComboBox.Name = "itemNewComboBox";
            this.itemNewComboBox.Size = new Size(226, 22);
            this.itemNewComboBox.Text = "DaltedorToolStripComboBox";
            this.itemNewComboBox.Click += new EventHandler(this.itemNewComboBox_Click);
            // 
            // toolStripButtonRemove
            // 
            this.toolStripButtonRemove.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButtonRemove.Image = (Image)resources.GetObject("toolStripButtonRemove.Image");
            this.toolStripButtonRemove.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonRemove.Name = "toolStripButtonRemove";
            this.toolStripButtonRemove.Size = new Size(35, 22);
            this.toolStripButtonRemove.Text = "Usuń";
            this.toolStripButtonRemove.Click += new EventHandler(this.toolStripButtonRemove_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // itemMoveUp
            // 
            this.itemMoveUp.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.itemMoveUp.Image = (Image)resources.GetObject("itemMoveUp.Image");
            this.itemMoveUp.ImageTransparentColor = Color.Magenta;
            this.itemMoveUp.Name = "itemMoveUp";
            this.itemMoveUp.Size = new Size(23, 22);
            this.itemMoveUp.Text = "toolStripButton1";
            this.itemMoveUp.Click += new EventHandler(this.itemMoveUp_Click);
            // 
            // itemMoveDown
            // 
            this.itemMoveDown.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.itemMoveDown.Image = (Image)resources.GetObject("itemMoveDown.Image");
            this.itemMoveDown.ImageTransparentColor = Color.Magenta;
            this.itemMoveDown.Name = "itemMoveDown";
            this.itemMoveDown.Size = new Size(23, 22);
            this.itemMoveDown.Text = "toolStripButton2";
            this.itemMoveDown.Click += new EventHandler(this.itemMoveDown_Click);
            // 
            // daltedorGroupBox2
            // 
            this.daltedorGroupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.daltedorGroupBox2.Controls.Add(this.propertyGrid);
            this.daltedorGroupBox2.Location = new Point(190, 12);
            this.daltedorGroupBox2.Name = "daltedorGroupBox2";
            this.daltedorGroupBox2.Size = new Size(200, 263);
            this.daltedorGroupBox2.TabIndex = 1;
            this.daltedorGroupBox2.TabStop = false;
            this.daltedorGroupBox2.Text = "Właściwości";
            // 
            // propertyGrid
            // 
            this.propertyGrid.Dock = DockStyle.Fill;
            this.propertyGrid.Location = new Point(3, 16);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.Size = new Size(194, 244);
            this.propertyGrid.TabIndex = 0;
            this.propertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
            // 
            // daltedorButtonOK
            // 
            this.daltedorButtonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.daltedorButtonOK.DialogResult = DialogResult.OK;
            this.daltedorButtonOK.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.daltedorButtonOK.Location = new Point(234, 284);
            this.daltedorButtonOK.Name = "daltedorButtonOK";
            this.daltedorButtonOK.RotationState = DaltedorSimpleRotationState.Horizontal;
            this.daltedorButtonOK.ShowFocusFrame = true;
            this.daltedorButtonOK.Size = new Size(75, 31);
            this.daltedorButtonOK.TabIndex = 2;
            this.daltedorButtonOK.Text = "OK";
            this.daltedorButtonOK.ToolbarButton = false;
            this.daltedorButtonOK.UseVisualStyleBackColor = true;
            // 
            // daltedorButtonCancel
            // 
            this.daltedorButtonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.daltedorButtonCancel.DialogResult = DialogResult.Cancel;
            this.daltedorButtonCancel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.daltedorButtonCancel.Location = new Point(315, 284);
            this.daltedorButtonCancel.Name = "daltedorButtonCancel";
            this.daltedorButtonCancel.RotationState = DaltedorSimpleRotationState.Horizontal;
            this.daltedorButtonCancel.ShowFocusFrame = true;
            this.daltedorButtonCancel.Size = new Size(75, 31);
            this.daltedorButtonCancel.TabIndex = 3;
            this.daltedorButtonCancel.Text = "Anuluj";
            this.daltedorButtonCancel.ToolbarButton = false;
            this.daltedorButtonCancel.UseVisualStyleBackColor = true;
            // 
            // FormDaltedorToolStripButtonsEditor
            // 
            this.AcceptButton = this.daltedorButtonOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.daltedorButtonCancel;
            this.ClientSize = new Size(398, 327);
            this.Controls.Add(this.daltedorButtonCancel);
            this.Controls.Add(this.daltedorButtonOK);
            this.Controls.Add(this.daltedorGroupBox2);
            this.Controls.Add(this.daltedorGroupBox1);
            this.MinimizeBox = false;
            this.Name = "FormDaltedorToolStripButtonsEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Edytor przycisków dla Edytorków Master-Detail Control";
            this.Load += new EventHandler(this.FormDaltedorToolStripButtonsEditor_Load);
            this.daltedorGroupBox1.ResumeLayout(false);
            this.daltedorGroupBox1.PerformLayout();
            this.daltedorToolStrip.ResumeLayout(false);
            this.daltedorToolStrip.PerformLayout();
            this.daltedorGroupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
