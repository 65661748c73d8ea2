/*
 * Lets the user edit an ImportElemsSettings object for element import: separator, header row,
 * MS-DOS ASCII text, text qualifier and whether entry numbers are imported. The constructor copies
 * the settings into the radio buttons, check boxes and qualifier list, and the OK button's handler
 * copies the choices back into that same object. The caller keeps the control, and after the
 * dialog closes it reads the result through Settings.
 */
using System;
using System.Windows.Forms;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.Dictionaries.UI.DictionaryElements
{
    public class ImportElemsFKSettingsCtrl : DaltedorUIControl
    {
        /// <summary>
        /// The constructor always replaces this null, so the OK handler and the Settings getter can
        /// use it without a check.
        /// </summary>
        ImportElemsSettings settings = null;

        /// <summary>
        /// Takes ownership of the given settings object and writes the user's choices back into it
        /// on OK; a null argument gets fresh defaults instead.
        /// </summary>
        public ImportElemsFKSettingsCtrl(ImportElemsSettings settings)
        {
            InitializeComponent();
            if (settings != null)
                this.settings = settings;
            else
                this.settings = new ImportElemsSettings();
            // Item order matters: indexes 0 and 1 are real qualifiers and index 2 means none,
            // which the OK handler relies on.
            comboBox1.Items.AddRange(new string[]{"\"","'","Brak"});
            // This is only a starting selection; the qualifier check further down may replace it.
            comboBox1.SelectedIndex = 0;
            // This separator-to-radio mapping must mirror the one in button1_Click. For example,
            // ';' checks the semicolon radio, and OK then stores ';' again.
            if (this.settings.Separator == ',')
            {
                commaRadio.Checked = true;
            }
            else if (this.settings.Separator == ' ')
            {
                spaceRadio.Checked = true;
            }
            else if (this.settings.Separator == ';')
            {
                semiCollonRadio.Checked = true;
            }
            else
            {
                // Any separator other than comma, space or semicolon shows as tab, so an unknown
                // value is saved back as tab on OK.
                tabRadio.Checked = true;
            }
            FieldNamesCheckBox.Checked = this.settings.FieldNames;
            msDosAsciiCheckBox.Checked = this.settings.Msdosascii;
            // An empty qualifier selects index 2, so the dialog shows none.
            if (!string.IsNullOrEmpty(this.settings.TextQualifier))
                comboBox1.SelectedValue = this.settings.TextQualifier;
            else
                comboBox1.SelectedIndex = 2;
            daltedorCheckBoxID.Checked = this.settings.ImportIdFk;
        }

        /// <summary>
        /// Returns the object given to the constructor, or the fresh default, so after OK the
        /// caller reads the user's choices here without any copying.
        /// </summary>
        public ImportElemsSettings Settings
        {
            get { return settings; }
        }

        /// <summary>
        /// Runs only from the OK button; cancel leaves the settings object untouched.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // The radios are tested in this fixed order and the first checked one wins. Tab is
            // stored when none of the other three is checked.
            if (commaRadio.Checked)
            {
                settings.Separator = ',';
            }
            else if (spaceRadio.Checked)
            {
                settings.Separator = ' ';
            }
            else if (semiCollonRadio.Checked)
            {
                settings.Separator = ';';
            }
            else
            {
                settings.Separator = '\t';
            }
            settings.FieldNames = FieldNamesCheckBox.Checked;
            settings.Msdosascii = msDosAsciiCheckBox.Checked;
            // Index 2 or no selected value stores an empty qualifier, meaning text is not quoted.
            if ((comboBox1.SelectedIndex < 2) && (comboBox1.SelectedValue != null))
                settings.TextQualifier = comboBox1.SelectedValue.ToString();
            else
                settings.TextQualifier = string.Empty;
            settings.ImportIdFk = daltedorCheckBoxID.Checked;
        }

        #region [o# Windows Form Designer generated code #o]

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer-built layout. okButton and cancelButton set DialogResult OK and Cancel, and
        /// only okButton is wired to button1_Click, which is why cancelling never writes to the
        /// settings. MinimumSize is also the size a hosting form can use for its client area.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new Lorvomex.Common.UI.Controls.DaltedorGroupBox();
            this.commaRadio = new Lorvomex.Common.UI.Controls.DaltedorRadioButton();
            this.spaceRadio = new Lorvomex.Common.UI.Controls.DaltedorRadioButton();
            this.semiCollonRadio = new Lorvomex.Common.UI.Controls.DaltedorRadioButton();
            this.tabRadio = new Lorvomex.Common.UI.Controls.DaltedorRadioButton();
            this.FieldNamesCheckBox = new Lorvomex.Common.UI.Controls.DaltedorCheckBox();
            this.msDosAsciiCheckBox = new Lorvomex.Common.UI.Controls.DaltedorCheckBox();
            this.label1 = new Lorvomex.Common.UI.Controls.DaltedorLabel();
            this.okButton = new Lorvomex.Common.UI.Controls.DaltedorButton();
            this.comboBox1 = new Lorvomex.Common.UI.Controls.DaltedorComboBox();
            this.daltedorCheckBoxID = new Lorvomex.Common.UI.Controls.DaltedorCheckBox();
            this.cancelButton = new Lorvomex.Common.UI.Controls.DaltedorButton();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commaRadio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spaceRadio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.semiCollonRadio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabRadio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FieldNamesCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.msDosAsciiCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.daltedorCheckBoxID.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(235)), ((byte)(236)), ((byte)(239)));
            this.groupBox1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((byte)(32)), ((byte)(31)), ((byte)(53)));
            this.groupBox1.Appearance.Options.UseBackColor = true;
            this.groupBox1.Appearance.Options.UseForeColor = true;
            this.groupBox1.AppearanceCaption.ForeColor = System.Drawing.Color.FromArgb(((byte)(32)), ((byte)(31)), ((byte)(53)));
            this.groupBox1.AppearanceCaption.Options.UseForeColor = true;
            this.groupBox1.Controls.Add(this.commaRadio);
            this.groupBox1.Controls.Add(this.spaceRadio);
            this.groupBox1.Controls.Add(this.semiCollonRadio);
            this.groupBox1.Controls.Add(this.tabRadio);
            this.groupBox1.Location = new System.Drawing.Point(14, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(256, 85);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.Text = "Ograniczniki";
            // 
            // commaRadio
            // 
            this.commaRadio.Location = new System.Drawing.Point(147, 51);
            this.commaRadio.Name = "commaRadio";
            this.commaRadio.Properties.Caption = "Przecinek";
            this.commaRadio.Size = new System.Drawing.Size(72, 19);
            this.commaRadio.TabIndex = 3;
            // 
            // spaceRadio
            // 
            this.spaceRadio.Location = new System.Drawing.Point(14, 51);
            this.spaceRadio.Name = "spaceRadio";
            this.spaceRadio.Properties.Caption = "Spacja";
            this.spaceRadio.Size = new System.Drawing.Size(58, 19);
            this.spaceRadio.TabIndex = 2;
            // 
            // semiCollonRadio
            // 
            this.semiCollonRadio.EditValue = true;
            this.semiCollonRadio.Location = new System.Drawing.Point(147, 19);
            this.semiCollonRadio.Name = "semiCollonRadio";
            this.semiCollonRadio.Properties.Caption = "Średnik";
            this.semiCollonRadio.Size = new System.Drawing.Size(61, 19);
            this.semiCollonRadio.TabIndex = 1;
            // 
            // tabRadio
            // 
            this.tabRadio.Location = new System.Drawing.Point(14, 19);
            this.tabRadio.Name = "tabRadio";
            this.tabRadio.Properties.Caption = "Tabulacja";
            this.tabRadio.Size = new System.Drawing.Size(72, 19);
            this.tabRadio.TabIndex = 0;
            // 
            // FieldNamesCheckBox
            // 
            this.FieldNamesCheckBox.EditValue = true;
            this.FieldNamesCheckBox.Location = new System.Drawing.Point(20, 150);
            this.FieldNamesCheckBox.Name = "FieldNamesCheckBox";
            this.FieldNamesCheckBox.Properties.Caption = "Pierwszy wiersz na &nazwy pól";
            this.FieldNamesCheckBox.Size = new System.Drawing.Size(164, 19);
            this.FieldNamesCheckBox.TabIndex = 5;
            // 
            // msDosAsciiCheckBox
            // 
            this.msDosAsciiCheckBox.Location = new System.Drawing.Point(20, 200);
            this.msDosAsciiCheckBox.Name = "msDosAsciiCheckBox";
            this.msDosAsciiCheckBox.Properties.Caption = "&Znaki w formacie MS-DOS  ASCII";
            this.msDosAsciiCheckBox.Size = new System.Drawing.Size(185, 19);
            this.msDosAsciiCheckBox.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.label1.Location = new System.Drawing.Point(17, 117);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Kwalifikator tekstu";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(61, 232);
            this.okButton.Name = "okButton";
            this.okButton.Shortcut = System.Windows.Forms.Keys.None;
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 8;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.button1_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.comboBox1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.ItemHeight = 0;
            this.comboBox1.Location = new System.Drawing.Point(111, 114);
            this.comboBox1.MaxDropDownItems = 7;
            this.comboBox1.MenuManager = this.barManager;
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBox1.Properties.ShowToolTipForTrimmedText = DevExpress.Utils.DefaultBoolean.True;
            this.comboBox1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBox1.SelectedValue = null;
            this.comboBox1.Size = new System.Drawing.Size(122, 20);
            this.comboBox1.TabIndex = 4;
            // 
            // daltedorCheckBoxID
            // 
            this.daltedorCheckBoxID.Location = new System.Drawing.Point(20, 174);
            this.daltedorCheckBoxID.Name = "daltedorCheckBoxID";
            this.daltedorCheckBoxID.Properties.Caption = "Import z &numerem pozycji";
            this.daltedorCheckBoxID.Size = new System.Drawing.Size(185, 19);
            this.daltedorCheckBoxID.TabIndex = 6;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(148, 232);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Shortcut = System.Windows.Forms.Keys.None;
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "Anuluj";
            // 
            // ImportElemsFKSettingsCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.daltedorCheckBoxID);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.msDosAsciiCheckBox);
            this.Controls.Add(this.FieldNamesCheckBox);
            this.Controls.Add(this.groupBox1);
            this.MinimumSize = new System.Drawing.Size(282, 270);
            this.Name = "ImportElemsFKSettingsCtrl";
            this.Size = new System.Drawing.Size(282, 270);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.FieldNamesCheckBox, 0);
            this.Controls.SetChildIndex(this.msDosAsciiCheckBox, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.okButton, 0);
            this.Controls.SetChildIndex(this.comboBox1, 0);
            this.Controls.SetChildIndex(this.daltedorCheckBoxID, 0);
            this.Controls.SetChildIndex(this.cancelButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.commaRadio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spaceRadio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.semiCollonRadio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabRadio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FieldNamesCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.msDosAsciiCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.daltedorCheckBoxID.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private Lorvomex.Common.UI.Controls.DaltedorGroupBox groupBox1;
        private Lorvomex.Common.UI.Controls.DaltedorRadioButton commaRadio;
        private Lorvomex.Common.UI.Controls.DaltedorRadioButton spaceRadio;
        private Lorvomex.Common.UI.Controls.DaltedorRadioButton semiCollonRadio;
        private Lorvomex.Common.UI.Controls.DaltedorRadioButton tabRadio;
        private Lorvomex.Common.UI.Controls.DaltedorCheckBox FieldNamesCheckBox;
        private Lorvomex.Common.UI.Controls.DaltedorCheckBox msDosAsciiCheckBox;
        private Lorvomex.Common.UI.Controls.DaltedorLabel label1;
        private Lorvomex.Common.UI.Controls.DaltedorButton okButton;
        private Lorvomex.Common.UI.Controls.DaltedorComboBox comboBox1;
        private Lorvomex.Common.UI.Controls.DaltedorCheckBox daltedorCheckBoxID;
        private Lorvomex.Common.UI.Controls.DaltedorButton cancelButton;
    }
}
