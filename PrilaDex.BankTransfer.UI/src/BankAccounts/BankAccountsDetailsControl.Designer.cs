namespace PrilaDex.BankTransfer.UI.BankAccounts
{
	partial class BankAccountsDetailsControl
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.comboBoxCurrency = new DevExpress.XtraEditors.LookUpEdit();
			this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
			this.textEditSWIFTBIC = new DevExpress.XtraEditors.TextEdit();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.lookUpEditBankName = new DevExpress.XtraEditors.LookUpEdit();
			this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
			this.comboBoxBankSystem = new DevExpress.XtraEditors.LookUpEdit();
			this.buttonEditTransfersFolder = new DevExpress.XtraEditors.ButtonEdit();
			this.buttonEditStatementsFolder = new DevExpress.XtraEditors.ButtonEdit();
			this.transferLabel = new DevExpress.XtraEditors.LabelControl();
			this.statementLabel = new DevExpress.XtraEditors.LabelControl();
			this.bankSystemLabel = new DevExpress.XtraEditors.LabelControl();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.checkEditActive = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditElectronic = new DevExpress.XtraEditors.CheckEdit();
			this.textEditAccountName = new DevExpress.XtraEditors.TextEdit();
			this.textEditAccountNo = new DevExpress.XtraEditors.TextEdit();
			this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
			this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
			this.checkEditVat = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxCurrency.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditSWIFTBIC.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditBankName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxBankSystem.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEditTransfersFolder.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEditStatementsFolder.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditActive.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditElectronic.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditAccountName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditAccountNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditVat.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// comboBoxCurrency
			// 
			this.comboBoxCurrency.Location = new System.Drawing.Point(106, 107);
			this.comboBoxCurrency.Name = "comboBoxCurrency";
			this.comboBoxCurrency.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxCurrency.Properties.NullText = "";
			this.comboBoxCurrency.Properties.ShowFooter = false;
			this.comboBoxCurrency.Properties.ShowHeader = false;
			this.comboBoxCurrency.Properties.UseDropDownRowsAsMaxCount = true;
			this.comboBoxCurrency.Size = new System.Drawing.Size(301, 20);
			this.comboBoxCurrency.TabIndex = 4;
			this.comboBoxCurrency.EditValueChanged += new System.EventHandler(this.comboBoxCurrency_EditValueChanged);
			// 
			// labelControl7
			// 
			this.labelControl7.Location = new System.Drawing.Point(3, 110);
			this.labelControl7.Name = "labelControl7";
			this.labelControl7.Size = new System.Drawing.Size(38, 13);
			this.labelControl7.TabIndex = 14;
			this.labelControl7.Text = "Waluta:";
			// 
			// labelControl6
			// 
			this.labelControl6.Location = new System.Drawing.Point(3, 84);
			this.labelControl6.Name = "labelControl6";
			this.labelControl6.Size = new System.Drawing.Size(57, 13);
			this.labelControl6.TabIndex = 13;
			this.labelControl6.Text = "SWIFT/BIC:";
			// 
			// textEditSWIFTBIC
			// 
			this.textEditSWIFTBIC.Location = new System.Drawing.Point(106, 81);
			this.textEditSWIFTBIC.Name = "textEditSWIFTBIC";
			this.textEditSWIFTBIC.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.textEditSWIFTBIC.Properties.MaxLength = 50;
			this.textEditSWIFTBIC.Size = new System.Drawing.Size(301, 20);
			this.textEditSWIFTBIC.TabIndex = 3;
			this.textEditSWIFTBIC.TextChanged += new System.EventHandler(this.textEditSWIFTBIC_TextChanged);
			// 
			// labelControl5
			// 
			this.labelControl5.Location = new System.Drawing.Point(3, 58);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size(68, 13);
			this.labelControl5.TabIndex = 12;
			this.labelControl5.Text = "Nazwa banku:";
			// 
			// lookUpEditBankName
			// 
			this.lookUpEditBankName.Location = new System.Drawing.Point(106, 55);
			this.lookUpEditBankName.Name = "lookUpEditBankName";
			this.lookUpEditBankName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lookUpEditBankName.Properties.MaxLength = 50;
			this.lookUpEditBankName.Properties.NullText = "";
			this.lookUpEditBankName.Properties.ShowFooter = false;
			this.lookUpEditBankName.Properties.ShowHeader = false;
			this.lookUpEditBankName.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.lookUpEditBankName.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoFilter;
			this.lookUpEditBankName.Size = new System.Drawing.Size(301, 20);
			this.lookUpEditBankName.TabIndex = 2;
			this.lookUpEditBankName.EditValueChanged += new System.EventHandler(this.lookUpEditBankName_EditValueChanged);
			this.lookUpEditBankName.Leave += new System.EventHandler(this.lookUpEditBankName_Leave);
			// 
			// labelControl8
			// 
			this.labelControl8.Location = new System.Drawing.Point(3, 198);
			this.labelControl8.Name = "labelControl8";
			this.labelControl8.Size = new System.Drawing.Size(67, 13);
			this.labelControl8.TabIndex = 15;
			this.labelControl8.Text = "Elektroniczny:";
			// 
			// comboBoxBankSystem
			// 
			this.comboBoxBankSystem.Location = new System.Drawing.Point(106, 221);
			this.comboBoxBankSystem.Name = "comboBoxBankSystem";
			this.comboBoxBankSystem.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxBankSystem.Properties.NullText = "";
			this.comboBoxBankSystem.Properties.ShowFooter = false;
			this.comboBoxBankSystem.Properties.ShowHeader = false;
			this.comboBoxBankSystem.Size = new System.Drawing.Size(302, 20);
			this.comboBoxBankSystem.TabIndex = 7;
			this.comboBoxBankSystem.EditValueChanged += new System.EventHandler(this.comboBoxBankSystem_SelectedValueChanged);
			// 
			// buttonEditTransfersFolder
			// 
			this.buttonEditTransfersFolder.Location = new System.Drawing.Point(106, 273);
			this.buttonEditTransfersFolder.Name = "buttonEditTransfersFolder";
			this.buttonEditTransfersFolder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.buttonEditTransfersFolder.Size = new System.Drawing.Size(302, 20);
			this.buttonEditTransfersFolder.TabIndex = 9;
			this.buttonEditTransfersFolder.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditTransfersFolder_ButtonClick);
			this.buttonEditTransfersFolder.TextChanged += new System.EventHandler(this.buttonEditTransfersFolder_TextChanged);
			// 
			// buttonEditStatementsFolder
			// 
			this.buttonEditStatementsFolder.Location = new System.Drawing.Point(106, 247);
			this.buttonEditStatementsFolder.Name = "buttonEditStatementsFolder";
			this.buttonEditStatementsFolder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.buttonEditStatementsFolder.Size = new System.Drawing.Size(302, 20);
			this.buttonEditStatementsFolder.TabIndex = 8;
			this.buttonEditStatementsFolder.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditStatementsFolder_ButtonClick);
			this.buttonEditStatementsFolder.TextChanged += new System.EventHandler(this.buttonEditStatementsFolder_TextChanged);
			// 
			// transferLabel
			// 
			this.transferLabel.Location = new System.Drawing.Point(3, 276);
			this.transferLabel.Name = "transferLabel";
			this.transferLabel.Size = new System.Drawing.Size(88, 13);
			this.transferLabel.TabIndex = 19;
			this.transferLabel.Text = "Folder przelewów:";
			// 
			// statementLabel
			// 
			this.statementLabel.Location = new System.Drawing.Point(3, 250);
			this.statementLabel.Name = "statementLabel";
			this.statementLabel.Size = new System.Drawing.Size(84, 13);
			this.statementLabel.TabIndex = 18;
			this.statementLabel.Text = "Folder wyciągów:";
			// 
			// bankSystemLabel
			// 
			this.bankSystemLabel.Location = new System.Drawing.Point(3, 223);
			this.bankSystemLabel.Name = "bankSystemLabel";
			this.bankSystemLabel.Size = new System.Drawing.Size(85, 13);
			this.bankSystemLabel.TabIndex = 17;
			this.bankSystemLabel.Text = "System bankowy:";
			// 
			// labelControl4
			// 
			this.labelControl4.Location = new System.Drawing.Point(3, 136);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(46, 13);
			this.labelControl4.TabIndex = 16;
			this.labelControl4.Text = "Aktywny:";
			// 
			// labelControl3
			// 
			this.labelControl3.Location = new System.Drawing.Point(3, 32);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(83, 13);
			this.labelControl3.TabIndex = 11;
			this.labelControl3.Text = "Nazwa rachunku:";
			// 
			// labelControl2
			// 
			this.labelControl2.Location = new System.Drawing.Point(3, 6);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(82, 13);
			this.labelControl2.TabIndex = 10;
			this.labelControl2.Text = "Numer rachunku:";
			// 
			// labelControl1
			// 
			this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl1.LineVisible = true;
			this.labelControl1.Location = new System.Drawing.Point(3, 176);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(419, 18);
			this.labelControl1.TabIndex = 20;
			// 
			// checkEditActive
			// 
			this.checkEditActive.EditValue = true;
			this.checkEditActive.Location = new System.Drawing.Point(104, 133);
			this.checkEditActive.Name = "checkEditActive";
			this.checkEditActive.Properties.Caption = "";
			this.checkEditActive.Size = new System.Drawing.Size(75, 19);
			this.checkEditActive.TabIndex = 6;
			this.checkEditActive.CheckedChanged += new System.EventHandler(this.checkEditActive_CheckedChanged);
			// 
			// checkEditElectronic
			// 
			this.checkEditElectronic.EditValue = true;
			this.checkEditElectronic.Location = new System.Drawing.Point(104, 195);
			this.checkEditElectronic.Name = "checkEditElectronic";
			this.checkEditElectronic.Properties.Caption = "";
			this.checkEditElectronic.Size = new System.Drawing.Size(78, 19);
			this.checkEditElectronic.TabIndex = 5;
			this.checkEditElectronic.CheckedChanged += new System.EventHandler(this.checkEditElectronic_CheckedChanged);
			// 
			// textEditAccountName
			// 
			this.textEditAccountName.Location = new System.Drawing.Point(106, 29);
			this.textEditAccountName.Name = "textEditAccountName";
			this.textEditAccountName.Properties.MaxLength = 50;
			this.textEditAccountName.Size = new System.Drawing.Size(301, 20);
			this.textEditAccountName.TabIndex = 1;
			this.textEditAccountName.EditValueChanged += new System.EventHandler(this.textEditAccountName_EditValueChanged);
			this.textEditAccountName.TextChanged += new System.EventHandler(this.textEditAccountName_TextChanged);
			this.textEditAccountName.Leave += new System.EventHandler(this.textEditAccountName_Leave);
			// 
			// textEditAccountNo
			// 
			this.textEditAccountNo.Location = new System.Drawing.Point(106, 3);
			this.textEditAccountNo.Name = "textEditAccountNo";
			this.textEditAccountNo.Properties.MaxLength = 50;
			this.textEditAccountNo.Size = new System.Drawing.Size(301, 20);
			this.textEditAccountNo.TabIndex = 0;
			this.textEditAccountNo.TextChanged += new System.EventHandler(this.textEditAccountNo_TextChanged);
			this.textEditAccountNo.Enter += new System.EventHandler(this.textEditAccountNo_Enter);
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// labelControl9
			// 
			this.labelControl9.Location = new System.Drawing.Point(3, 160);
			this.labelControl9.Name = "labelControl9";
			this.labelControl9.Size = new System.Drawing.Size(73, 13);
			this.labelControl9.TabIndex = 22;
			this.labelControl9.Text = "Rachunek VAT:";
			// 
			// checkEditVat
			// 
			this.checkEditVat.EditValue = false;
			this.checkEditVat.Location = new System.Drawing.Point(104, 157);
			this.checkEditVat.Name = "checkEditVat";
			this.checkEditVat.Properties.Caption = "";
			this.checkEditVat.Size = new System.Drawing.Size(75, 19);
			this.checkEditVat.TabIndex = 21;
			this.checkEditVat.CheckedChanged += new System.EventHandler(this.checkEditVat_CheckedChanged);
			// 
			// BankAccountsDetailsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.labelControl9);
			this.Controls.Add(this.checkEditVat);
			this.Controls.Add(this.comboBoxCurrency);
			this.Controls.Add(this.labelControl7);
			this.Controls.Add(this.labelControl6);
			this.Controls.Add(this.textEditSWIFTBIC);
			this.Controls.Add(this.labelControl5);
			this.Controls.Add(this.lookUpEditBankName);
			this.Controls.Add(this.labelControl8);
			this.Controls.Add(this.comboBoxBankSystem);
			this.Controls.Add(this.buttonEditTransfersFolder);
			this.Controls.Add(this.buttonEditStatementsFolder);
			this.Controls.Add(this.transferLabel);
			this.Controls.Add(this.statementLabel);
			this.Controls.Add(this.bankSystemLabel);
			this.Controls.Add(this.labelControl4);
			this.Controls.Add(this.labelControl3);
			this.Controls.Add(this.labelControl2);
			this.Controls.Add(this.labelControl1);
			this.Controls.Add(this.checkEditActive);
			this.Controls.Add(this.checkEditElectronic);
			this.Controls.Add(this.textEditAccountName);
			this.Controls.Add(this.textEditAccountNo);
			this.Name = "BankAccountsDetailsControl";
			this.Size = new System.Drawing.Size(425, 304);
			((System.ComponentModel.ISupportInitialize)(this.comboBoxCurrency.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditSWIFTBIC.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditBankName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxBankSystem.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEditTransfersFolder.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEditStatementsFolder.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditActive.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditElectronic.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditAccountName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditAccountNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditVat.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private DevExpress.XtraEditors.TextEdit textEditAccountNo;
		private DevExpress.XtraEditors.TextEdit textEditAccountName;
		private DevExpress.XtraEditors.CheckEdit checkEditActive;
		private DevExpress.XtraEditors.CheckEdit checkEditElectronic;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.ButtonEdit buttonEditStatementsFolder;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.LabelControl bankSystemLabel;
		private DevExpress.XtraEditors.LabelControl statementLabel;
		private DevExpress.XtraEditors.LabelControl transferLabel;
		private DevExpress.XtraEditors.ButtonEdit buttonEditTransfersFolder;
		private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
		private DevExpress.XtraEditors.LookUpEdit comboBoxBankSystem;
		private DevExpress.XtraEditors.LabelControl labelControl8;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditBankName;
		private DevExpress.XtraEditors.LabelControl labelControl6;
		private DevExpress.XtraEditors.TextEdit textEditSWIFTBIC;
		private DevExpress.XtraEditors.LabelControl labelControl7;
		private DevExpress.XtraEditors.LookUpEdit comboBoxCurrency;
		private DevExpress.XtraEditors.LabelControl labelControl9;
		private DevExpress.XtraEditors.CheckEdit checkEditVat;
	}
}
