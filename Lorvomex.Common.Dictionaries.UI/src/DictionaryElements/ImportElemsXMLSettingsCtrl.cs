/*
 * Settings panel for XML element import with one checkbox tied to ImportIdFk. The constructor
 * copies the flag into the checkbox and the OK button copies it back. Cancel writes nothing, so
 * the settings stay as they were.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.Dictionaries.UI.DictionaryElements
{
    /// <summary>
    /// Kontrolka wyświetlająca okno dialogowe dla ustawień importu elementów.
    /// </summary>
    public class ImportElemsXMLSettingsCtrl : DaltedorUIControl
    {
        ImportElemsSettings settings;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public ImportElemsXMLSettingsCtrl(ImportElemsSettings settings)
        {
            InitializeComponent();
            // A null argument is replaced by a new default instance, so the checkbox and the OK
            // handler always have settings to read and write.
            if (settings != null) this.settings = settings; else this.settings = new ImportElemsSettings();
            daltedorCheckBoxID.Checked = this.settings.ImportIdFk;            
        }

        /// <summary>
        /// Zatwierdzenie ustawień.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {            
            // The OK button also has DialogResult.OK, the value that SelectDataSource in
            // ImportElementsXMLFormat checks before it accepts the chosen file.
            settings.ImportIdFk = daltedorCheckBoxID.Checked;            
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.okButton = new Lorvomex.Common.UI.Controls.DaltedorButton();
            this.daltedorCheckBoxID = new Lorvomex.Common.UI.Controls.DaltedorCheckBox();
            this.cancelButton = new Lorvomex.Common.UI.Controls.DaltedorButton();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.daltedorCheckBoxID.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(60, 54);
            this.okButton.Name = "okButton";
            this.okButton.Shortcut = System.Windows.Forms.Keys.None;
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 8;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.button1_Click);
            // 
            // daltedorCheckBoxID
            // 
            this.daltedorCheckBoxID.Location = new System.Drawing.Point(20, 19);
            this.daltedorCheckBoxID.Name = "daltedorCheckBoxID";
            this.daltedorCheckBoxID.Properties.Caption = "Import z &numerem pozycji";
            this.daltedorCheckBoxID.Size = new System.Drawing.Size(185, 19);
            this.daltedorCheckBoxID.TabIndex = 6;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(149, 54);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Shortcut = System.Windows.Forms.Keys.None;
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "Anuluj";
            // 
            // ImportElemsXMLSettingsCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.daltedorCheckBoxID);
            this.Controls.Add(this.okButton);
            this.MinimumSize = new System.Drawing.Size(282, 92);
            this.Name = "ImportElemsXMLSettingsCtrl";
            this.Size = new System.Drawing.Size(282, 92);
            this.Controls.SetChildIndex(this.okButton, 0);
            this.Controls.SetChildIndex(this.daltedorCheckBoxID, 0);
            this.Controls.SetChildIndex(this.cancelButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.daltedorCheckBoxID.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private DaltedorButton okButton;
        private DaltedorCheckBox daltedorCheckBoxID;
        private DaltedorButton cancelButton;
        private System.ComponentModel.IContainer components;
     }
}
