namespace Lorvomex.Modules.Company
{
	partial class DBSelectCtrl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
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
			this.m_ListBox = new Lorvomex.Common.UI.Controls.DaltedorListBox();
			this.daltedorLabel1 = new Lorvomex.Common.UI.Controls.DaltedorLabel();
			this.m_ButtonSelect = new Lorvomex.Common.UI.Controls.DaltedorButton();
			this.m_ButtonCancel = new Lorvomex.Common.UI.Controls.DaltedorButton();
			this.m_AttachAnotherDB = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// m_ListBox
			// 
			this.m_ListBox.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right;
			this.m_ListBox.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.m_ListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.m_ListBox.FormattingEnabled = true;
			this.m_ListBox.Location = new System.Drawing.Point(3, 36);
			this.m_ListBox.Name = "m_ListBox";
			this.m_ListBox.Size = new System.Drawing.Size(239, 132);
			this.m_ListBox.TabIndex = 0;
			this.m_ListBox.SelectedValueChanged += new System.EventHandler(this.m_ListBox_SelectedValueChanged);
			// 
			// daltedorLabel1
			// 
			this.daltedorLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.daltedorLabel1.Location = new System.Drawing.Point(3, 10);
			this.daltedorLabel1.Name = "daltedorLabel1";
			this.daltedorLabel1.Size = new System.Drawing.Size(239, 23);
			this.daltedorLabel1.TabIndex = 1;
			this.daltedorLabel1.Text = "Proszę wybrać firmę (serwer i bazę danych):";
			// 
			// m_ButtonSelect
			// 
			this.m_ButtonSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_ButtonSelect.BackgroundStyle = Lorvomex.Common.UI.Controls.DaltedorAdvancedButtonStyle.WindowsXP;
			this.m_ButtonSelect.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_ButtonSelect.Enabled = false;
			this.m_ButtonSelect.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.m_ButtonSelect.InformAboutColorSchemeChange = true;
			this.m_ButtonSelect.Location = new System.Drawing.Point(167, 209);
			this.m_ButtonSelect.Name = "m_ButtonSelect";
			this.m_ButtonSelect.RotationState = Lorvomex.Common.UI.Controls.DaltedorSimpleRotationState.Normal;
			this.m_ButtonSelect.Shortcut = System.Windows.Forms.Keys.None;
			this.m_ButtonSelect.Size = new System.Drawing.Size(75, 23);
			this.m_ButtonSelect.TabIndex = 2;
			this.m_ButtonSelect.Text = "Zastosuj";
			this.m_ButtonSelect.ToolbarButton = false;
			this.m_ButtonSelect.UseVisualStyleBackColor = true;
			this.m_ButtonSelect.Click += new System.EventHandler(this.m_ButtonSelect_Click);
			// 
			// m_ButtonCancel
			// 
			this.m_ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.m_ButtonCancel.BackgroundStyle = Lorvomex.Common.UI.Controls.DaltedorAdvancedButtonStyle.WindowsXP;
			this.m_ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_ButtonCancel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.m_ButtonCancel.InformAboutColorSchemeChange = true;
			this.m_ButtonCancel.Location = new System.Drawing.Point(3, 209);
			this.m_ButtonCancel.Name = "m_ButtonCancel";
			this.m_ButtonCancel.RotationState = Lorvomex.Common.UI.Controls.DaltedorSimpleRotationState.Normal;
			this.m_ButtonCancel.Shortcut = System.Windows.Forms.Keys.None;
			this.m_ButtonCancel.Size = new System.Drawing.Size(75, 23);
			this.m_ButtonCancel.TabIndex = 5;
			this.m_ButtonCancel.Text = "Anuluj";
			this.m_ButtonCancel.ToolbarButton = false;
			this.m_ButtonCancel.UseVisualStyleBackColor = true;
			this.m_ButtonCancel.Click += new System.EventHandler(this.m_ButtonCancel_Click);
			// 
			// m_AttachAnotherDB
			// 
			this.m_AttachAnotherDB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.m_AttachAnotherDB.AutoSize = true;
			this.m_AttachAnotherDB.Location = new System.Drawing.Point(6, 182);
			this.m_AttachAnotherDB.Name = "m_AttachAnotherDB";
			this.m_AttachAnotherDB.Size = new System.Drawing.Size(148, 17);
			this.m_AttachAnotherDB.TabIndex = 6;
			this.m_AttachAnotherDB.Text = "Dołącz inną bazę danych";
			this.m_AttachAnotherDB.UseVisualStyleBackColor = true;
			// 
			// DBSelectCtrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.m_AttachAnotherDB);
			this.Controls.Add(this.m_ButtonCancel);
			this.Controls.Add(this.m_ButtonSelect);
			this.Controls.Add(this.daltedorLabel1);
			this.Controls.Add(this.m_ListBox);
			this.Name = "DBSelectCtrl";
			this.Size = new System.Drawing.Size(245, 235);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

        #endregion

        private Lorvomex.Common.UI.Controls.DaltedorListBox m_ListBox;
        private Lorvomex.Common.UI.Controls.DaltedorLabel daltedorLabel1;
        private Lorvomex.Common.UI.Controls.DaltedorButton m_ButtonSelect;
        private Lorvomex.Common.UI.Controls.DaltedorButton m_ButtonCancel;
        private System.Windows.Forms.CheckBox m_AttachAnotherDB;
	}
}
