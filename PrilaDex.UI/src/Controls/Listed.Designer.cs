namespace PrilaDex.UI.Controls
{
	partial class Listed
	{
		/// <summary>
		/// Wymagana zmienna projektanta.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Wyczyść wszystkie używane zasoby.
		/// </summary>
		/// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			if (lvMain != null)
				lvMain.Dispose();

			base.Dispose(disposing);
		}

		#region Kod generowany przez Projektanta składników
		/// <summary>
		/// Metoda wymagana do obsługi projektanta — nie należy modyfikować
		/// jej zawartości w edytorze kodu.
		/// </summary>
		private void InitializeComponent()
		{
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.pnlList = new System.Windows.Forms.Panel();
            this.lvMain = new PrilaDex.UI.Controls.ListedList();
            this.pnlBottomBorder = new System.Windows.Forms.Panel();
            this.pnlStatus = new System.Windows.Forms.Panel();
            this.tlpStatus = new System.Windows.Forms.TableLayoutPanel();
            this.lblElements = new System.Windows.Forms.Label();
            this.lblFilter = new System.Windows.Forms.Label();
            this.pnlAction = new System.Windows.Forms.Panel();
            this.pnlActionData = new System.Windows.Forms.Panel();
            this.tsCommon = new System.Windows.Forms.ToolStrip();
            this.tsActions = new System.Windows.Forms.ToolStrip();
            this.tlpMain.SuspendLayout();
            this.pnlList.SuspendLayout();
            this.pnlBottomBorder.SuspendLayout();
            this.pnlStatus.SuspendLayout();
            this.tlpStatus.SuspendLayout();
            this.pnlAction.SuspendLayout();
            this.pnlActionData.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.pnlList, 0, 1);
            this.tlpMain.Controls.Add(this.pnlAction, 0, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(391, 194);
            this.tlpMain.TabIndex = 2;
            // 
            // pnlList
            // 
            this.pnlList.Controls.Add(this.lvMain);
            this.pnlList.Controls.Add(this.pnlBottomBorder);
            this.pnlList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlList.Location = new System.Drawing.Point(0, 32);
            this.pnlList.Margin = new System.Windows.Forms.Padding(0);
            this.pnlList.Name = "pnlList";
            this.pnlList.Padding = new System.Windows.Forms.Padding(1);
            this.pnlList.Size = new System.Drawing.Size(391, 162);
            this.pnlList.TabIndex = 2;
            // 
            // lvMain
            // 
            this.lvMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvMain.Location = new System.Drawing.Point(1, 1);
            this.lvMain.Name = "lvMain";
            this.lvMain.Size = new System.Drawing.Size(389, 138);
            this.lvMain.TabIndex = 1;
            this.lvMain.SelectionChanged += new PrilaDex.UI.NotifyEventHandler(this.lvMain_SelectionChanged);
            this.lvMain.ElementClicked += new PrilaDex.UI.NotifyEventHandler(this.lvMain_ElementClicked);
            this.lvMain.ElementDoubleClicked += new PrilaDex.UI.NotifyEventHandler(this.lvMain_ElementDoubleClicked);
            // 
            // pnlBottomBorder
            // 
            this.pnlBottomBorder.Controls.Add(this.pnlStatus);
            this.pnlBottomBorder.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottomBorder.Location = new System.Drawing.Point(1, 139);
            this.pnlBottomBorder.Name = "pnlBottomBorder";
            this.pnlBottomBorder.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.pnlBottomBorder.Size = new System.Drawing.Size(389, 22);
            this.pnlBottomBorder.TabIndex = 3;
            // 
            // pnlStatus
            // 
            this.pnlStatus.Controls.Add(this.tlpStatus);
            this.pnlStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlStatus.Location = new System.Drawing.Point(0, 1);
            this.pnlStatus.Margin = new System.Windows.Forms.Padding(0);
            this.pnlStatus.Name = "pnlStatus";
            this.pnlStatus.Padding = new System.Windows.Forms.Padding(16, 2, 16, 2);
            this.pnlStatus.Size = new System.Drawing.Size(389, 21);
            this.pnlStatus.TabIndex = 3;
            // 
            // tlpStatus
            // 
            this.tlpStatus.ColumnCount = 4;
            this.tlpStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpStatus.Controls.Add(this.lblElements, 3, 0);
            this.tlpStatus.Controls.Add(this.lblFilter, 0, 0);
            this.tlpStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpStatus.Location = new System.Drawing.Point(16, 2);
            this.tlpStatus.Margin = new System.Windows.Forms.Padding(0);
            this.tlpStatus.Name = "tlpStatus";
            this.tlpStatus.RowCount = 1;
            this.tlpStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpStatus.Size = new System.Drawing.Size(357, 17);
            this.tlpStatus.TabIndex = 5;
            // 
            // lblElements
            // 
            this.lblElements.AutoSize = true;
            this.lblElements.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblElements.Location = new System.Drawing.Point(354, 0);
            this.lblElements.Name = "lblElements";
            this.lblElements.Size = new System.Drawing.Size(1, 17);
            this.lblElements.TabIndex = 5;
            this.lblElements.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFilter
            // 
            this.lblFilter.AutoSize = true;
            this.lblFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFilter.Location = new System.Drawing.Point(3, 0);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new System.Drawing.Size(1, 17);
            this.lblFilter.TabIndex = 2;
            this.lblFilter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlAction
            // 
            this.pnlAction.Controls.Add(this.pnlActionData);
            this.pnlAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAction.Location = new System.Drawing.Point(0, 0);
            this.pnlAction.Margin = new System.Windows.Forms.Padding(0);
            this.pnlAction.Name = "pnlAction";
            this.pnlAction.Padding = new System.Windows.Forms.Padding(1);
            this.pnlAction.Size = new System.Drawing.Size(391, 32);
            this.pnlAction.TabIndex = 3;
            // 
            // pnlActionData
            // 
            this.pnlActionData.Controls.Add(this.tsCommon);
            this.pnlActionData.Controls.Add(this.tsActions);
            this.pnlActionData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlActionData.Location = new System.Drawing.Point(1, 1);
            this.pnlActionData.Name = "pnlActionData";
            this.pnlActionData.Padding = new System.Windows.Forms.Padding(1, 2, 1, 1);
            this.pnlActionData.Size = new System.Drawing.Size(389, 30);
            this.pnlActionData.TabIndex = 0;
            // 
            // tsCommon
            // 
            this.tsCommon.Dock = System.Windows.Forms.DockStyle.Right;
            this.tsCommon.Enabled = false;
            this.tsCommon.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.tsCommon.Location = new System.Drawing.Point(277, 2);
            this.tsCommon.Name = "tsCommon";
            this.tsCommon.Size = new System.Drawing.Size(111, 27);
            this.tsCommon.TabIndex = 1;
            this.tsCommon.TabStop = true;
            this.tsCommon.Text = "toolStrip1";
            // 
            // tsActions
            // 
            this.tsActions.Dock = System.Windows.Forms.DockStyle.Left;
            this.tsActions.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.tsActions.Location = new System.Drawing.Point(1, 2);
            this.tsActions.Name = "tsActions";
            this.tsActions.Padding = new System.Windows.Forms.Padding(0);
            this.tsActions.Size = new System.Drawing.Size(111, 27);
            this.tsActions.TabIndex = 0;
            this.tsActions.TabStop = true;
            // 
            // Listed
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "Listed";
            this.Size = new System.Drawing.Size(391, 194);
            this.Load += new System.EventHandler(this.Listed_Load);
            this.tlpMain.ResumeLayout(false);
            this.pnlList.ResumeLayout(false);
            this.pnlBottomBorder.ResumeLayout(false);
            this.pnlStatus.ResumeLayout(false);
            this.tlpStatus.ResumeLayout(false);
            this.tlpStatus.PerformLayout();
            this.pnlAction.ResumeLayout(false);
            this.pnlActionData.ResumeLayout(false);
            this.pnlActionData.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Panel pnlList;
        internal ListedList lvMain;
        private System.Windows.Forms.Panel pnlAction;
        private System.Windows.Forms.Panel pnlActionData;
        private System.Windows.Forms.ToolStrip tsActions;
        private System.Windows.Forms.ToolStrip tsCommon;
        private System.Windows.Forms.Panel pnlBottomBorder;
        private System.Windows.Forms.Panel pnlStatus;
        private System.Windows.Forms.TableLayoutPanel tlpStatus;
        private System.Windows.Forms.Label lblElements;
        private System.Windows.Forms.Label lblFilter;
	}
}
