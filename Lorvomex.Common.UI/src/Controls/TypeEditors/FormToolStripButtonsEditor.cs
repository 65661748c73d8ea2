/*
 * A dialog that edits a list of tool strip items. The user can add items of six kinds, remove or
 * reorder them, rename them in the list, and change their properties in a property grid. The
 * constructor copies the given array into items, and Load fills the list view from it. Each row's
 * Tag holds the item object itself, so the list, the grid and items all work on the same objects.
 * Add handlers append to items and rebuild every row, while remove and move handlers change the
 * rows and items in step. The caller reads EditorResults once the dialog has closed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.UI.Controls.TypeEditors
{
    [Obsolete("Użycie edytorów typów zostało wyłączone.")]
    [ObsoleteFrom("14.3.103.0")]
    public class FormToolStripButtonsEditor : Form
    {
        /// <summary>
        /// The working list, kept in the same order as the list view rows. It holds the same item
        /// objects as the caller's array, but adding or removing entries never changes that array.
        /// </summary>
        List<ToolStripItem> items = null;

        private IContainer components = null;
        private DaltedorGroupBox daltedorGroupBox1;
        /// <summary>
        /// Each row shows an item's Name and keeps the item in its Tag. The remove, move, rename
        /// and selection handlers all reach the item through that Tag.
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
        private PropertyGrid propertyGrid;
        private DaltedorButton daltedorButtonCancel;

        public FormToolStripButtonsEditor(ToolStripItem[] items)
        {
            InitializeComponent();

            // A null array opens an empty editor instead of throwing.
            if (items != null)
            {
                this.items = new List<ToolStripItem>(items);
            }
            else
            {
                this.items = new List<ToolStripItem>();
            }
        }

        /// <summary>
        /// Each read rebuilds items from the list view's current order, which moving an entry up
        /// or down keeps matched with items. Read before Load has filled the list, it returns an
        /// empty array and leaves items empty.
        /// </summary>
        public ToolStripItem[] EditorResults
        {
            get
            {
                items.Clear();
                foreach (var item in daltedorListViewButtons.Items)
                {
                    items.Add((item as ListViewItem).Tag as ToolStripItem);
                }
                return items.ToArray();
            }
        }

        /// <summary>
        /// Clears and rebuilds every row from items, which drops the current selection. The
        /// property grid keeps showing whatever it last showed. Row text is read from Name only
        /// here, so a name changed through the grid shows up at the next rebuild. EndUpdate sits in
        /// finally so that an exception while adding rows still lets the list repaint.
        /// </summary>
        void RefreshButtonsList()
        {
            try
            {
                daltedorListViewButtons.BeginUpdate();
                daltedorListViewButtons.Items.Clear();
                foreach (var item in items)
                {
                    ListViewItem lvi = new ListViewItem(item.Name);
                    lvi.Tag = item;
                    daltedorListViewButtons.Items.Add(lvi);
                }
            }
            finally
            {
                daltedorListViewButtons.EndUpdate();
            }
        }

        private void itemNewButton_Click(object sender, EventArgs e)
        {
            try
            {
                var newItem = new ToolStripButton();
                // The number comes from the count, not from existing names. With 3 items, the new
                // one is named daltedorToolStripButton4.
                newItem.Name = EVRIVIKUtility.FormatString("daltedorToolStripButton{0}", items.Count + 1);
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
        /// The name is passed to the item's constructor, and unlike the other add handlers, Text is
        /// not assigned here.
        /// </summary>
        private void itemNewMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                string name = EVRIVIKUtility.FormatString("daltedorToolStripMenuItem{0}", items.Count + 1);

                var newItem = new DaltedorToolStripMenuItem(name);
                newItem.Name = name;

                items.Add(newItem);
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
                var newItem = new ToolStripTextBox();
                newItem.Name = EVRIVIKUtility.FormatString("daltedorToolStripTextBox{0}", items.Count + 1);
                newItem.Text = newItem.Name;

                items.Add(newItem);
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
                var newItem = new ToolStripDropDownButton();
                newItem.Name = EVRIVIKUtility.FormatString("daltedorToolStripDropDownButton{0}", items.Count + 1);
                newItem.Text = newItem.Name;

                items.Add(newItem);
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
                var newItem = new ToolStripLabel();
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
                var newItem = new ToolStripComboBox();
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
        /// MultiSelect is off, so the count is 0 or 1, and 0 brings the message. The row and the
        /// item are removed by reference. The grid may still show the removed item.
        /// </summary>
        private void toolStripButtonRemove_Click(object sender, EventArgs e)
        {
            if (daltedorListViewButtons.SelectedItems.Count != 1)
            {
                UserInteraction.ShowMessage("Proszę wybrać elementy do usunięcia");
                return;
            }

            ListViewItem item = daltedorListViewButtons.SelectedItems[0];
            daltedorListViewButtons.Items.Remove(item);
            items.Remove(item.Tag as ToolStripItem);
        }

        /// <summary>
        /// For example, with rows A, B, C and B selected at index 1, B is removed and reinserted at
        /// 0, giving B, A, C. The same two steps on items keep it matched to the rows. With the top
        /// row selected, nothing happens and no message is shown.
        /// </summary>
        private void itemMoveUp_Click(object sender, EventArgs e)
        {
            if (daltedorListViewButtons.SelectedItems.Count != 1)
            {
                UserInteraction.ShowMessage("Proszę wybrać jeden element.");
                return;
            }

            if (daltedorListViewButtons.SelectedItems[0].Index > 0)
            {
                ListViewItem itemToMove = daltedorListViewButtons.SelectedItems[0];
                int startIndex = itemToMove.Index;
                daltedorListViewButtons.Items.Remove(itemToMove);
                daltedorListViewButtons.Items.Insert(startIndex - 1, itemToMove);
                items.Remove(itemToMove.Tag as ToolStripItem);
                items.Insert(startIndex - 1, itemToMove.Tag as ToolStripItem);
            }
        }

        /// <summary>
        /// For example, with rows A, B, C and B at index 1, 1 is less than 2, so B is reinserted at
        /// 2, giving A, C, B. With the bottom row selected, nothing happens.
        /// </summary>
        private void itemMoveDown_Click(object sender, EventArgs e)
        {
            if (daltedorListViewButtons.SelectedItems.Count != 1)
            {
                UserInteraction.ShowMessage("Proszę wybrać jeden element.");
                return;
            }

            if (daltedorListViewButtons.SelectedItems[0].Index < daltedorListViewButtons.Items.Count - 1)
            {
                ListViewItem itemToMove = daltedorListViewButtons.SelectedItems[0];
                int startIndex = itemToMove.Index;
                daltedorListViewButtons.Items.Remove(itemToMove);
                daltedorListViewButtons.Items.Insert(startIndex + 1, itemToMove);
                items.Remove(itemToMove.Tag as ToolStripItem);
                items.Insert(startIndex + 1, itemToMove.Tag as ToolStripItem);
            }
        }

        /// <summary>
        /// With no row selected the grid is left unchanged, so it goes on showing the last item
        /// picked.
        /// </summary>
        private void daltedorListViewButtons_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (daltedorListViewButtons.SelectedItems.Count <= 0) return;

            if (daltedorListViewButtons.SelectedItems.Count == 1)
            {
                this.propertyGrid.SelectedObject = daltedorListViewButtons.SelectedItems[0].Tag;
            }
        }

        /// <summary>
        /// Selecting the first row raises SelectedIndexChanged, so the grid opens on the first
        /// item. With an empty list, nothing is selected and the grid stays empty.
        /// </summary>
        private void FormDaltedorToolStripButtonsEditor_Load(object sender, EventArgs e)
        {
            RefreshButtonsList();
            if (items.Count > 0)
            {
                daltedorListViewButtons.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Clicking the main part of the split button adds a plain button, the same as its first
        /// menu entry.
        /// </summary>
        private void toolStripSplitButtonNew_ButtonClick(object sender, EventArgs e)
        {
            this.itemNewButton_Click(sender, e);
        }

        /// <summary>
        /// The grid writes straight into the selected item, so there is nothing to copy back. The
        /// row text for a changed Name refreshes only when the rows are rebuilt.
        /// </summary>
        private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
        }

        /// <summary>
        /// Label is null when the edit is cancelled or the text is unchanged. In that case the item
        /// keeps its Name.
        /// </summary>
        private void daltedorListViewButtons_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            if (e.Label == null) return;

            ((this.daltedorListViewButtons.Items[e.Item].Tag) as ToolStripItem).Name = e.Label;
        }

        /// <summary>
        /// Disposes designer components along with the form.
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
        /// Builds the layout and wires every handler used above, including Load, which fills the
        /// list. OK and Cancel carry DialogResult values and are also the form's AcceptButton and
        /// CancelButton, so Enter and Esc close the dialog with those results.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormToolStripButtonsEditor));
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
            this.daltedorGroupBox1.Size = new Size(187, 270);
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
            this.daltedorListViewButtons.Size = new Size(181, 226);
            this.daltedorListViewButtons.TabIndex = 0;
            this.daltedorListViewButtons.UseCompatibleStateImageBehavior = false;
            this.daltedorListViewButtons.View = View.Details;
            this.daltedorListViewButtons.SelectedIndexChanged += new EventHandler(this.daltedorListViewButtons_SelectedIndexChanged);
            this.daltedorListViewButtons.AfterLabelEdit += new LabelEditEventHandler(this.daltedorListViewButtons_AfterLabelEdit);
            //
            // columnHeader1
            //
            this.columnHeader1.Text = "Element";
            this.columnHeader1.Width = 157;
            //
            // daltedorToolStrip
            //
            this.daltedorToolStrip.Items.AddRange(new ToolStripItem[] {
                this.toolStripSplitButtonNew,
                this.toolStripButtonRemove,
                this.toolStripSeparator1,
                this.itemMoveUp,
                this.itemMoveDown});
            this.daltedorToolStrip.Location = new Point(3, 16);
            this.daltedorToolStrip.Name = "daltedorToolStrip";
            this.daltedorToolStrip.Size = new Size(181, 25);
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
                this.itemNewComboBox});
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
            this.daltedorGroupBox2.Location = new Point(205, 12);
            this.daltedorGroupBox2.Name = "daltedorGroupBox2";
            this.daltedorGroupBox2.Size = new Size(214, 271);
            this.daltedorGroupBox2.TabIndex = 1;
            this.daltedorGroupBox2.TabStop = false;
            this.daltedorGroupBox2.Text = "Właściwości";
            //
            // propertyGrid
            //
            this.propertyGrid.Dock = DockStyle.Fill;
            this.propertyGrid.Location = new Point(3, 16);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.Size = new Size(208, 252);
            this.propertyGrid.TabIndex = 0;
            this.propertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
            //
            // daltedorButtonOK
            //
            this.daltedorButtonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.daltedorButtonOK.DialogResult = DialogResult.OK;
            this.daltedorButtonOK.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.daltedorButtonOK.Location = new Point(260, 289);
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
            this.daltedorButtonCancel.Location = new Point(341, 289);
            this.daltedorButtonCancel.Name = "daltedorButtonCancel";
            this.daltedorButtonCancel.RotationState = DaltedorSimpleRotationState.Horizontal;
            this.daltedorButtonCancel.ShowFocusFrame = true;
            this.daltedorButtonCancel.Size = new Size(75, 31);
            this.daltedorButtonCancel.TabIndex = 3;
            this.daltedorButtonCancel.Text = "Anuluj";
            this.daltedorButtonCancel.ToolbarButton = false;
            this.daltedorButtonCancel.UseVisualStyleBackColor = true;
            //
            // FormToolStripButtonsEditor
            //
            this.AcceptButton = this.daltedorButtonOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.daltedorButtonCancel;
            this.ClientSize = new Size(431, 332);
            this.Controls.Add(this.daltedorButtonCancel);
            this.Controls.Add(this.daltedorButtonOK);
            this.Controls.Add(this.daltedorGroupBox2);
            this.Controls.Add(this.daltedorGroupBox1);
            this.MinimizeBox = false;
            this.Name = "FormToolStripButtonsEditor";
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
