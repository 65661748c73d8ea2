namespace Lorvomex.Common.Dictionaries.UI
{
	partial class DictionaryElementsDetailControl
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DictionaryElementsDetailControl));
			this.groupControl = new Lorvomex.Common.UI.Controls.DaltedorGroupControl();
			this.attributesControl = new DictionaryElementAttributesControl();
			this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.nameTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.colShortcut = new DevExpress.XtraGrid.Columns.GridColumn();
			this.shortcutTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.colActive = new DevExpress.XtraGrid.Columns.GridColumn();
			this.chkEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.colAccountNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.accountNoTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.descriptionTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
			((System.ComponentModel.ISupportInitialize)(this.daltedorXtraGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_BindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl)).BeginInit();
			this.groupControl.SuspendLayout();
			this.attributesControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nameTextEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shortcutTextEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.accountNoTextEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.descriptionTextEdit)).BeginInit();
			this.SuspendLayout();
			// 
			// daltedorXtraGrid
			// 
			this.daltedorXtraGrid.Dock = System.Windows.Forms.DockStyle.Top;
			this.daltedorXtraGrid.Size = new System.Drawing.Size(397, 187);
			// 
			// gridView
			// 
			this.gridView.CardCaptionFormat = "Element: {1}";
			this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colShortcut,
            this.colActive,
            this.colAccountNo,
            this.colDescription,
            this.colAccountNo});
			this.gridView.MaximumCardColumns = 1;
			this.gridView.MaximumCardRows = 1;
			this.gridView.OptionsBehavior.AllowExpandCollapse = false;
			this.gridView.OptionsBehavior.AutoHorzWidth = true;
			this.gridView.OptionsBehavior.AutoPopulateColumns = false;
			this.gridView.OptionsBehavior.Editable = false;
			this.gridView.OptionsBehavior.FieldAutoHeight = true;
			this.gridView.OptionsBehavior.UseTabKey = true;
			this.gridView.OptionsView.ShowCardExpandButton = false;
			this.gridView.OptionsView.ShowHorzScrollBar = false;
			this.gridView.OptionsView.ShowLines = false;
			this.gridView.OptionsView.ShowQuickCustomizeButton = false;
			this.gridView.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Auto;
			// 
			// groupControl
			// 
			this.groupControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupControl.Controls.Add(this.attributesControl);
			this.groupControl.Location = new System.Drawing.Point(0, 217);
			this.groupControl.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
			this.groupControl.Name = "groupControl";
			this.groupControl.Padding = new System.Windows.Forms.Padding(12, 12, 20, 12);
			this.groupControl.Size = new System.Drawing.Size(397, 260);
			this.groupControl.TabIndex = 1;
			this.groupControl.Text = "Atrybuty dodatkowe";
			this.groupControl.SizeChanged += new System.EventHandler(this.groupControl_SizeChanged);
			// 
			// dictionaryElementDetailAttrControl
			// 
			this.attributesControl.AddDeleteButtonsLocation = Lorvomex.Common.UI.Controls.DaltedorToolStripItemLocation.External;
			this.attributesControl.CloseButtonLocation = Lorvomex.Common.UI.Controls.DaltedorToolStripItemLocation.Internal;
			this.attributesControl.ColumnsStates = ((System.Collections.Generic.Dictionary<string, Lorvomex.Common.UI.Controls.DaltedorStoredColumnState>)(resources.GetObject("dictionaryElementDetailAttrControl.ColumnsStates")));
			this.attributesControl.Cursor = System.Windows.Forms.Cursors.Default;
			this.attributesControl.DetailsButtonLocation = Lorvomex.Common.UI.Controls.DaltedorToolStripItemLocation.Internal;
			this.attributesControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.attributesControl.EditMode = Lorvomex.Common.UI.Controls.EditModeType.ExplicitEditMode;
			this.attributesControl.ExplicitEditMode = true;
			this.attributesControl.Icon = null;
			this.attributesControl.ImageIndex = 0;
			this.attributesControl.ImageKey = null;
			this.attributesControl.IsMainDetailControl = false;
			this.attributesControl.IsMasterControl = false;
			this.attributesControl.ItemSelectionDelay = 50;
			this.attributesControl.Label = "A&trybuty elementu";
			this.attributesControl.LoadOnEnter = false;
			this.attributesControl.Location = new System.Drawing.Point(12, 30);
			this.attributesControl.MaximumSize = new System.Drawing.Size(2048, 2048);
			this.attributesControl.MinimumSize = new System.Drawing.Size(150, 200);
			this.attributesControl.Name = "dictionaryElementDetailAttrControl";
			this.attributesControl.PreferredSize = new System.Drawing.Size(0, 0);
			this.attributesControl.ReadOnLoad = false;
			this.attributesControl.ReadOnly = false;
			this.attributesControl.SaveCancelButtonsLocation = Lorvomex.Common.UI.Controls.DaltedorToolStripItemLocation.Internal;
			this.attributesControl.SelectButtonsLocation = Lorvomex.Common.UI.Controls.DaltedorToolStripItemLocation.Internal;
			this.attributesControl.Size = new System.Drawing.Size(365, 250);
			this.attributesControl.TabIndex = 0;
			this.attributesControl.UseButtonLocation = Lorvomex.Common.UI.Controls.DaltedorToolStripItemLocation.Internal;
			this.attributesControl.Verbose = true;
			this.attributesControl.WorkAsSelectionWindow = Lorvomex.Common.UI.Controls.WorkAsSelectionWindowMode.No;
			// 
			// colName
			// 
			this.colName.Caption = "Nazwa";
			this.colName.ColumnEdit = this.nameTextEdit;
			this.colName.FieldName = "Title";
			this.colName.Name = "colName";
			this.colName.Visible = true;
			this.colName.VisibleIndex = 0;
			// 
			// nameTextEdit
			// 
			this.nameTextEdit.Name = "nameTextEdit";
			// 
			// colShortcut
			// 
			this.colShortcut.Caption = "Skrót";
			this.colShortcut.ColumnEdit = this.shortcutTextEdit;
			this.colShortcut.FieldName = "Shortcut";
			this.colShortcut.Name = "colShortcut";
			this.colShortcut.Visible = true;
			this.colShortcut.VisibleIndex = 1;
			// 
			// shortcutTextEdit
			// 
			this.shortcutTextEdit.Name = "shortcutTextEdit";
			// 
			// colActive
			// 
			this.colActive.Caption = "Aktywny";
			this.colActive.ColumnEdit = this.chkEdit;
			this.colActive.FieldName = "Active";
			this.colActive.Name = "colActive";
			this.colActive.OptionsColumn.AllowEdit = true;
			this.colActive.Visible = true;
			this.colActive.VisibleIndex = 2;
			// 
			// chkEdit
			// 
			this.chkEdit.Caption = "";
			this.chkEdit.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.chkEdit.Name = "chkEdit";
			// 
			// colAccountNo
			// 
			this.colAccountNo.Caption = "Pozycja";
			this.colAccountNo.ColumnEdit = this.accountNoTextEdit;
			this.colAccountNo.FieldName = "AccountNo";
			this.colAccountNo.Name = "colAccountNo";
			this.colAccountNo.Visible = true;
			this.colAccountNo.VisibleIndex = 4;
			// 
			// accountNoTextEdit
			// 
			this.accountNoTextEdit.Mask.EditMask = "######";
			this.accountNoTextEdit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.accountNoTextEdit.Name = "accountNoTextEdit";
			// 
			// colDescription
			// 
			this.colDescription.Caption = "Opis";
			this.colDescription.ColumnEdit = this.descriptionTextEdit;
			this.colDescription.FieldName = "Description";
			this.colDescription.Name = "colDescription";
			this.colDescription.Visible = true;
			this.colDescription.VisibleIndex = 5;
			// 
			// descriptionTextEdit
			// 
			this.descriptionTextEdit.LinesCount = 5;
			this.descriptionTextEdit.Name = "descriptionTextEdit";
			// 
			// DictionaryElementsDetailControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.groupControl);
			this.MinimumSize = new System.Drawing.Size(200, 200);
			this.Name = "DictionaryElementsDetailControl";
			this.Size = new System.Drawing.Size(397, 479);
			this.Controls.SetChildIndex(this.daltedorXtraGrid, 0);
			this.Controls.SetChildIndex(this.groupControl, 0);
			((System.ComponentModel.ISupportInitialize)(this.daltedorXtraGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_BindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl)).EndInit();
			this.groupControl.ResumeLayout(false);
			this.attributesControl.ResumeLayout(false);
			this.attributesControl.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nameTextEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shortcutTextEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.accountNoTextEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.descriptionTextEdit)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
