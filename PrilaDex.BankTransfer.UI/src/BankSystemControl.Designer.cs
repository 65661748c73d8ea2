namespace PrilaDex.BankTransfer.UI
{
    partial class BankSystemControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            detailsControl.Dispose();
            dataGridViewStatementInParameters.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.detailsControl = new PrilaDex.BankTransfer.UI.BankSystem.BankSystemDetailsControl();
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tpDetails = new System.Windows.Forms.TabPage();
            this.tpStatementInFormatParameters = new System.Windows.Forms.TabPage();
            this.dataGridViewStatementInParameters = new System.Windows.Forms.DataGridView();
            this.ColStatementInDisplayName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStatementInValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStatementInInfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStatementInValueBack = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tpTransferOutFormatParameters = new System.Windows.Forms.TabPage();
            this.dataGridViewTransferOutParameters = new System.Windows.Forms.DataGridView();
            this.ColTransferOutDisplayName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTransferOutValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTransferOutInfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTransferOutValueBack = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.textBoxTransferOutFormatParameters = new System.Windows.Forms.TextBox();
            this.tcMain.SuspendLayout();
            this.tpDetails.SuspendLayout();
            this.tpStatementInFormatParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStatementInParameters)).BeginInit();
            this.tpTransferOutFormatParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTransferOutParameters)).BeginInit();
            this.SuspendLayout();
            // 
            // detailsControl
            // 
            this.detailsControl.BankSystem = null;
            this.detailsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailsControl.Editable = true;
            this.detailsControl.Location = new System.Drawing.Point(3, 3);
            this.detailsControl.Name = "detailsControl";
            this.detailsControl.Size = new System.Drawing.Size(440, 134);
            this.detailsControl.TabIndex = 0;
            this.detailsControl.UnsavedChanges = false;
            this.detailsControl.DataChanged += new System.EventHandler(this.detailsControl_DataChanged);
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tpDetails);
            this.tcMain.Controls.Add(this.tpStatementInFormatParameters);
            this.tcMain.Controls.Add(this.tpTransferOutFormatParameters);
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMain.Location = new System.Drawing.Point(0, 0);
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(454, 166);
            this.tcMain.TabIndex = 1;
            this.tcMain.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tcMain_Selecting);
            // 
            // tpDetails
            // 
            this.tpDetails.Controls.Add(this.detailsControl);
            this.tpDetails.Location = new System.Drawing.Point(4, 22);
            this.tpDetails.Name = "tpDetails";
            this.tpDetails.Padding = new System.Windows.Forms.Padding(3);
            this.tpDetails.Size = new System.Drawing.Size(446, 140);
            this.tpDetails.TabIndex = 0;
            this.tpDetails.Text = "Szczegóły";
            this.tpDetails.UseVisualStyleBackColor = true;
            // 
            // tpStatementInFormatParameters
            // 
            this.tpStatementInFormatParameters.Controls.Add(this.dataGridViewStatementInParameters);
            this.tpStatementInFormatParameters.Location = new System.Drawing.Point(4, 22);
            this.tpStatementInFormatParameters.Name = "tpStatementInFormatParameters";
            this.tpStatementInFormatParameters.Padding = new System.Windows.Forms.Padding(3);
            this.tpStatementInFormatParameters.Size = new System.Drawing.Size(446, 140);
            this.tpStatementInFormatParameters.TabIndex = 1;
            this.tpStatementInFormatParameters.Text = "Wyciągi";
            this.tpStatementInFormatParameters.UseVisualStyleBackColor = true;
            // 
            // dataGridViewStatementInParameters
            // 
            this.dataGridViewStatementInParameters.AllowUserToAddRows = false;
            this.dataGridViewStatementInParameters.AllowUserToDeleteRows = false;
            this.dataGridViewStatementInParameters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewStatementInParameters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewStatementInParameters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColStatementInDisplayName,
            this.ColStatementInValue,
            this.ColStatementInInfo,
            this.ColStatementInValueBack});
            this.dataGridViewStatementInParameters.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewStatementInParameters.Location = new System.Drawing.Point(-1, 0);
            this.dataGridViewStatementInParameters.MultiSelect = false;
            this.dataGridViewStatementInParameters.Name = "dataGridViewStatementInParameters";
            this.dataGridViewStatementInParameters.RowHeadersVisible = false;
            this.dataGridViewStatementInParameters.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewStatementInParameters.Size = new System.Drawing.Size(448, 141);
            this.dataGridViewStatementInParameters.TabIndex = 0;
            // 
            // ColStatementInDisplayName
            // 
            this.ColStatementInDisplayName.HeaderText = "Parametr";
            this.ColStatementInDisplayName.Name = "ColStatementInDisplayName";
            this.ColStatementInDisplayName.ReadOnly = true;
            this.ColStatementInDisplayName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColStatementInDisplayName.Width = 200;
            // 
            // ColStatementInValue
            // 
            this.ColStatementInValue.HeaderText = "Wartość";
            this.ColStatementInValue.Name = "ColStatementInValue";
            this.ColStatementInValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColStatementInValue.Width = 300;
            // 
            // ColStatementInInfo
            // 
            this.ColStatementInInfo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColStatementInInfo.HeaderText = "Opis";
            this.ColStatementInInfo.Name = "ColStatementInInfo";
            this.ColStatementInInfo.ReadOnly = true;
            this.ColStatementInInfo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColStatementInValueBack
            // 
            this.ColStatementInValueBack.HeaderText = "";
            this.ColStatementInValueBack.Name = "ColStatementInValueBack";
            this.ColStatementInValueBack.ReadOnly = true;
            this.ColStatementInValueBack.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColStatementInValueBack.Visible = false;
            // 
            // tpTransferOutFormatParameters
            // 
            this.tpTransferOutFormatParameters.Controls.Add(this.dataGridViewTransferOutParameters);
            this.tpTransferOutFormatParameters.Controls.Add(this.textBoxTransferOutFormatParameters);
            this.tpTransferOutFormatParameters.Location = new System.Drawing.Point(4, 22);
            this.tpTransferOutFormatParameters.Name = "tpTransferOutFormatParameters";
            this.tpTransferOutFormatParameters.Padding = new System.Windows.Forms.Padding(3);
            this.tpTransferOutFormatParameters.Size = new System.Drawing.Size(446, 140);
            this.tpTransferOutFormatParameters.TabIndex = 2;
            this.tpTransferOutFormatParameters.Text = "Przelewy";
            this.tpTransferOutFormatParameters.UseVisualStyleBackColor = true;
            // 
            // dataGridViewTransferOutParameters
            // 
            this.dataGridViewTransferOutParameters.AllowUserToAddRows = false;
            this.dataGridViewTransferOutParameters.AllowUserToDeleteRows = false;
            this.dataGridViewTransferOutParameters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewTransferOutParameters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewTransferOutParameters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColTransferOutDisplayName,
            this.ColTransferOutValue,
            this.ColTransferOutInfo,
            this.ColTransferOutValueBack});
            this.dataGridViewTransferOutParameters.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewTransferOutParameters.Location = new System.Drawing.Point(-1, 0);
            this.dataGridViewTransferOutParameters.MultiSelect = false;
            this.dataGridViewTransferOutParameters.Name = "dataGridViewTransferOutParameters";
            this.dataGridViewTransferOutParameters.RowHeadersVisible = false;
            this.dataGridViewTransferOutParameters.RowHeadersWidth = 10;
            this.dataGridViewTransferOutParameters.Size = new System.Drawing.Size(447, 140);
            this.dataGridViewTransferOutParameters.TabIndex = 4;
            // 
            // ColTransferOutDisplayName
            // 
            this.ColTransferOutDisplayName.HeaderText = "Parametr";
            this.ColTransferOutDisplayName.Name = "ColTransferOutDisplayName";
            this.ColTransferOutDisplayName.ReadOnly = true;
            this.ColTransferOutDisplayName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColTransferOutDisplayName.Width = 200;
            // 
            // ColTransferOutValue
            // 
            this.ColTransferOutValue.HeaderText = "Wartość";
            this.ColTransferOutValue.Name = "ColTransferOutValue";
            this.ColTransferOutValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColTransferOutValue.Width = 300;
            // 
            // ColTransferOutInfo
            // 
            this.ColTransferOutInfo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColTransferOutInfo.HeaderText = "Opis";
            this.ColTransferOutInfo.Name = "ColTransferOutInfo";
            this.ColTransferOutInfo.ReadOnly = true;
            this.ColTransferOutInfo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColTransferOutValueBack
            // 
            this.ColTransferOutValueBack.HeaderText = "";
            this.ColTransferOutValueBack.Name = "ColTransferOutValueBack";
            this.ColTransferOutValueBack.ReadOnly = true;
            this.ColTransferOutValueBack.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColTransferOutValueBack.Visible = false;
            // 
            // textBoxTransferOutFormatParameters
            // 
            this.textBoxTransferOutFormatParameters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTransferOutFormatParameters.Location = new System.Drawing.Point(6, -1340);
            this.textBoxTransferOutFormatParameters.Multiline = true;
            this.textBoxTransferOutFormatParameters.Name = "textBoxTransferOutFormatParameters";
            this.textBoxTransferOutFormatParameters.Size = new System.Drawing.Size(0, 22);
            this.textBoxTransferOutFormatParameters.TabIndex = 1;
            // 
            // BankSystemControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tcMain);
            this.Name = "BankSystemControl";
            this.Size = new System.Drawing.Size(454, 166);
            this.tcMain.ResumeLayout(false);
            this.tpDetails.ResumeLayout(false);
            this.tpStatementInFormatParameters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStatementInParameters)).EndInit();
            this.tpTransferOutFormatParameters.ResumeLayout(false);
            this.tpTransferOutFormatParameters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTransferOutParameters)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tcMain;
        private System.Windows.Forms.TabPage tpDetails;
        private PrilaDex.BankTransfer.UI.BankSystem.BankSystemDetailsControl detailsControl;
        private System.Windows.Forms.TabPage tpStatementInFormatParameters;
        private System.Windows.Forms.TabPage tpTransferOutFormatParameters;
        private System.Windows.Forms.TextBox textBoxTransferOutFormatParameters;
        private System.Windows.Forms.DataGridView dataGridViewTransferOutParameters;
        private System.Windows.Forms.DataGridView dataGridViewStatementInParameters;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStatementInDisplayName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStatementInValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStatementInInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStatementInValueBack;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTransferOutDisplayName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTransferOutValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTransferOutInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTransferOutValueBack;
    }
}
