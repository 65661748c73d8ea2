namespace Lorvomex.Common.UI.Controls {
	partial class OperationProgressBarForm {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.operationProgressBarControl1 = new OperationProgressBarControl();
			this.tableLayoutPanel1 = new DaltedorTableLayoutPanel();
			this.panel1 = new DaltedorPanel();
			this.closeButton = new DaltedorButton();
			this.pauseButton = new DaltedorButton();
			this.stopButton = new DaltedorButton();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// operationProgressBarControl1
			// 
			this.operationProgressBarControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.operationProgressBarControl1.ButtonMoreVisible = true;
			this.operationProgressBarControl1.DataSupplier = null;
			this.operationProgressBarControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.operationProgressBarControl1.Label = "Label not set";
			this.operationProgressBarControl1.Location = new System.Drawing.Point(5, 5);
			this.operationProgressBarControl1.Margin = new System.Windows.Forms.Padding(5);
			this.operationProgressBarControl1.MaximumSize = new System.Drawing.Size(2048, 2048);
			this.operationProgressBarControl1.Name = "operationProgressBarControl1";
			this.operationProgressBarControl1.PreferredSize = new System.Drawing.Size(0, 0);
			this.operationProgressBarControl1.Size = new System.Drawing.Size(498, 410);
			this.operationProgressBarControl1.Subscribe = false;
			this.operationProgressBarControl1.TabIndex = 0;
			this.operationProgressBarControl1.Verbose = true;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.operationProgressBarControl1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(508, 460);
			this.tableLayoutPanel1.TabIndex = 1;
			// 
			// panel1
			// 
			this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panel1.Controls.Add(this.stopButton);
			this.panel1.Controls.Add(this.pauseButton);
			this.panel1.Controls.Add(this.closeButton);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(3, 423);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(502, 34);
			this.panel1.TabIndex = 1;
			// 
			// closeButton
			// 
			this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.closeButton.Location = new System.Drawing.Point(215, 3);
			this.closeButton.Name = "closeButton";
			this.closeButton.Shortcut = System.Windows.Forms.Keys.None;
			this.closeButton.Size = new System.Drawing.Size(75, 23);
			this.closeButton.TabIndex = 0;
			this.closeButton.Text = "Zamknij";
			this.closeButton.Click += new System.EventHandler(this.button1_Click);
			// 
			// pauseButton
			// 
			this.pauseButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pauseButton.Location = new System.Drawing.Point(300, 3);
			this.pauseButton.Name = "pauseButton";
			this.pauseButton.Shortcut = System.Windows.Forms.Keys.None;
			this.pauseButton.Size = new System.Drawing.Size(75, 23);
			this.pauseButton.TabIndex = 1;
			this.pauseButton.Text = "Wstrzymaj";
			this.pauseButton.Click += new System.EventHandler(this.pauseButton_Click);
			// 
			// stopButton
			// 
			this.stopButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.stopButton.Location = new System.Drawing.Point(410, 3);
			this.stopButton.Name = "stopButton";
			this.stopButton.Shortcut = System.Windows.Forms.Keys.None;
			this.stopButton.Size = new System.Drawing.Size(75, 23);
			this.stopButton.TabIndex = 2;
			this.stopButton.Text = "Przerwij";
			this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
			// 
			// OperationProgressBarForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(508, 460);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(419, 160);
			this.Name = "OperationProgressBarForm";
			this.m_HelpProvider.SetShowHelp(this, false);
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "";
			this.Load += new System.EventHandler(this._Load);
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private OperationProgressBarControl operationProgressBarControl1;
		private DaltedorTableLayoutPanel tableLayoutPanel1;
		private DaltedorPanel panel1;
		private DaltedorButton closeButton;
		private DaltedorButton pauseButton;
		private DaltedorButton stopButton;
	}
}
