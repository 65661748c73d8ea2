/*
 * Builds a collapsible editor for a group of yes/no parameters. SetParameters clears the inner
 * table and calls AddOperation for each parameter, which adds a DPI-scaled row with a name label,
 * a description tooltip and a checkbox tagged with that parameter's ParameterValue.
 * check_CheckedChanged writes each checkbox state back through the tag and raises RowEdited, and
 * CheckAll and UncheckAll reach it through the same event. The plus/minus button toggles the row
 * table and reports the signed height change through HeightChanged, while the ShowRows and
 * ShowHeader setters change visibility without that event. The two width setters keep the outer
 * second column equal to both inner columns plus 3 pixels.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrilaDex.UI.Presentation;

namespace PrilaDex.UI.Controls 
{
    /// <summary>
    /// Collapsible group of yes/no parameters. Each row has a name label with the description as
    /// tooltip, and a checkbox that writes back into the row's ParameterValue. RowEdited fires on
    /// each change and HeightChanged on collapse or expand.
    /// </summary>
    public class CheckboxParametersGroupEditor : UserControl
    {
        private Label lbGroupName;
        /// <summary>
        /// Inner two-column table with names in column 0 and checkboxes in column 1. After
        /// SetParameters it has one row style per parameter.
        /// </summary>
        private CustomTableLayout ctlParameters;
        /// <summary>
        /// This label and cbParameter form the designer's sample row, which the first SetParameters
        /// call removes.
        /// </summary>
        private Label lblParameter;
        private CheckBox cbParameter;
        /// <summary>
        /// Its State follows row visibility: Minus while rows show, Plus while collapsed. The click
        /// handler reads it to decide which way to toggle.
        /// </summary>
        private PlusMinusSquare plusMinusButton;
        private TableLayoutPanel tlpMain;
        private Panel pHeader;
        private Panel pMargin;
        /// <summary>
        /// pHeaderBorder and pMarginBorder have a dark back color, and their padding lets it show
        /// as a thin line around the panel inside.
        /// </summary>
        private Panel pHeaderBorder;
        private Panel pMarginBorder;

        /// <summary>
        /// Row height at 96 DPI, before AddOperation scales it.
        /// </summary>
        float rowHeight = 20;

        private IContainer components = null;

        /// <summary>
        /// The argument is the signed change in the row area's height, in pixels.
        /// </summary>
        public event NotifyEventHandler<int> HeightChanged;
        /// <summary>
        /// Raised after a checkbox state has been copied into its ParameterValue. It carries no
        /// row, so subscribers read the values themselves.
        /// </summary>
        public event NotifyEventHandler RowEdited;

        public CheckboxParametersGroupEditor()
        {
            InitializeComponent();

            // Runs after InitializeComponent because it styles panels that method creates.
            _InitializeControlStyle();
            // AddRows lets Controls.Add with a row index past RowCount append rows instead of
            // throwing.
            ctlParameters.GrowStyle = TableLayoutPanelGrowStyle.AddRows;
        }

        private void _InitializeControlStyle()
        {
            ControlPresentationManager.PerformSimplePresentation(pHeader, SpecificAppElementKind.CheckboxParameterEditorGroupHeaderIndentions);
            ControlPresentationManager.PerformSimplePresentation(ctlParameters, SpecificAppElementKind.CheckboxParameterEditorRowIndentions);
            ControlPresentationManager.PerformSimplePresentation(pMargin, SpecificAppElementKind.CheckboxParameterEditorMarginIndentions);
        }
        
        /// <summary>
        /// Appends one row for the parameter. It reads parameter.Definition and parameter.Value
        /// directly, so a null in either fails here after the row style has been added.
        /// </summary>
        private void AddOperation(ParameterData parameter)
        {            
            // DPI scale relative to 96. At 144 DPI the factor is 1.5, so the default row height 20
            // becomes 30 pixels.
            float resizeCoeff = CreateGraphics().DpiX / 96;
            
            // The row style is added first, so RowStyles.Count - 1 below is the index of this new
            // row.
            ctlParameters.RowStyles.Add(new RowStyle(SizeType.Absolute, rowHeight * resizeCoeff));

            Label emptyParameter = new Label();
            emptyParameter.Dock = DockStyle.Fill;
            emptyParameter.Text = parameter.Definition.Name;
            emptyParameter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            emptyParameter.Margin = new Padding(3, 3, 3, 3);
            
            ToolTip tooltip = new System.Windows.Forms.ToolTip();
            tooltip.BackColor = Color.Yellow;
            tooltip.SetToolTip(emptyParameter, parameter.Definition.Description);
            // Goes in column 0 of the row whose style was just added.
            ctlParameters.Controls.Add(emptyParameter, 0, ctlParameters.RowStyles.Count - 1);

            CheckBox cb = new CheckBox();
            // The tag holds the ParameterValue reference, so check_CheckedChanged updates the same
            // object the caller passed in.
            cb.Tag = parameter.Value;
            // Checked is set before the handler is attached, so loading a row neither writes back
            // nor raises RowEdited.
            cb.Checked = parameter.Value.Value;
            cb.Text = "";
            cb.MaximumSize = new Size(40, 20);
            cb.CheckedChanged += new EventHandler(check_CheckedChanged);
            // Column 1 of the same row, next to its label.
            ctlParameters.Controls.Add(cb, 1, ctlParameters.RowStyles.Count - 1);

            ctlParameters.Refresh();
        }

        /// <summary>
        /// Does no painting of its own and only defers to the base class.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
        }

        /// <summary>
        /// Zaznacza wszystkie wartości
        /// </summary>
        public void CheckAll()
        {
            // Each box whose state actually changes raises CheckedChanged, so RowEdited fires once
            // per changed row.
            foreach (Control c in ctlParameters.Controls)
            {
                // The as-cast skips the name labels, so only checkboxes are changed.
                CheckBox cb = c as CheckBox;
                if (cb != null)
                {
                    cb.Checked = true;
                }
            }
        }

        /// <summary>
        /// Odznacza wszystkie wartości
        /// </summary>
        public void UncheckAll()
        {
            // Mirrors CheckAll. Only boxes that are checked at the moment raise CheckedChanged,
            // write false back and fire RowEdited.
            foreach (Control c in ctlParameters.Controls)
            {
                CheckBox cb = c as CheckBox;
                if (cb != null)
                {
                    cb.Checked = false;
                }
            }
        }

        /// <summary>
        /// ustawia grupę parametrów w edytorze
        /// </summary>
        /// <param name="groupData"></param>
        public void SetParameters(ParametersGroupData groupData)
        {
            // On null nothing is cleared and the previous rows stay.
            if (groupData == null) throw new InvalidOperationException(@"Nieokreślona wartość parametru 'groupData'.");
            lbGroupName.Text = groupData.GroupName;
            // Clearing styles and controls together restarts row indexes at 0. The first call also
            // drops the designer's sample row.
            ctlParameters.RowStyles.Clear();
            ctlParameters.Controls.Clear();
            // Rows follow the order of groupData.Parameters. An empty collection leaves the table
            // with no rows and keeps the new group name.
            foreach (ParameterData op in groupData.Parameters)
            {
                AddOperation(op);
            }
        }
        
        private void check_CheckedChanged(object sender, EventArgs e)
        {
            // Only checkbox senders are handled. This handler is attached in AddOperation only.
            CheckBox cb = sender as CheckBox;
            if (cb != null)
            {
                ParameterValue pv = cb.Tag as ParameterValue;
                // Only boxes tagged with a ParameterValue write back. The designer's sample
                // checkbox has no tag.
                if (pv != null)
                {
                    // This sets the shared object, so the caller's ParameterData sees the change
                    // without a separate save step.
                    pv.Value = cb.Checked;
                    if (RowEdited != null)
                    {
                        RowEdited();
                    }
                }
            }
        }

        // w przypadku rozwijania zwiększa wysokość, w przypadku zwijania zmniejsza ją.
        private void plusMinusButton_Click(object sender, EventArgs e)
        {
            try
            {
                tlpMain.SuspendLayout();
                // Read before visibility changes. Subscribers get a signed delta: +height on
                // expand, -height on collapse.
                int oldValue = ctlParameters.Size.Height;
                // Plus means collapsed, so this branch expands.
                if (plusMinusButton.State == PlusMinusSquareState.Plus)
                {
                    ctlParameters.Visible = true;
                    plusMinusButton.State = PlusMinusSquareState.Minus;                    
                    if (HeightChanged != null)
                    {
                        // On expand the delta is positive. For example, a row area 66 pixels high
                        // reports 66.
                        HeightChanged(oldValue);
                    }
                    // The 1-pixel top padding lets the dark border panel show as a line above the
                    // margin only while rows are visible.
                    pMarginBorder.Padding = new Padding(0, 1, 0, 0);
                }
                else
                {
                    ctlParameters.Visible = false;
                    plusMinusButton.State = PlusMinusSquareState.Plus;
                    if (HeightChanged != null)
                    {
                        // On collapse the same height is sent negated, so 66 becomes -66. A
                        // subscriber that adds the values gets back to its starting size.
                        HeightChanged(-oldValue);
                    }
                    pMarginBorder.Padding = new Padding(0, 0, 0, 0);
                }
            }
            finally
            {
                // In finally so layout resumes even if a HeightChanged handler throws.
                tlpMain.ResumeLayout();
            }
        }

        #region implementacja interfejsu

        /// <summary>
        /// This and the following color properties store nothing. They forward to the inner panels
        /// or table, so a value is read straight back from those controls.
        /// </summary>
        [Category("Colors")]
        public Color RowBackColor
        {
            get { return ctlParameters.BackColor; }
            set { ctlParameters.BackColor = value; }
        }

        [Category("Colors")]
        public Color RowForeColor
        {
            get { return ctlParameters.ForeColor; }
            set { ctlParameters.ForeColor = value; }
        }

        [Category("Colors")]
        public Color MarginColor
        {
            get { return pMargin.BackColor; }
            set { pMargin.BackColor = value; }
        }

        [Category("Colors")]
        public Color GroupHeaderColor
        {
            get { return pHeader.BackColor; }
            set { pHeader.BackColor = value; }
        }

        [Category("Colors")]
        public Color GroupHeaderForeColor
        {
            get { return pHeader.ForeColor; }
            set { pHeader.ForeColor = value; }
        }

        /// <summary>
        /// Shown as the background of the header panel behind the group name and the button.
        /// </summary>
        public Image GroupHeaderImage
        {
            get { return pHeader.BackgroundImage; }
            set { pHeader.BackgroundImage = value; }
        }

        /// <summary>
        /// Used only when rows are added, so it affects rows from later SetParameters calls, not
        /// existing ones.
        /// </summary>
        [Category("Size")]
        /// <summary>
        /// wysokość wierszy w pikselach
        /// </summary>
        public float RowHeight
        {
            // Read by AddOperation for each new row and multiplied by the DPI factor there.
            get { return rowHeight; }
            set { rowHeight = value; }
        }

        [Category("Size")]
        /// <summary>
        /// rozmiar wcięcia grupy parametrów
        /// </summary>
        public float GroupIndentionSize
        {
            // Outer column 0 is the indent strip beside the rows. The designer sets it to an
            // absolute width of 20, so the value is in pixels.
            get { return tlpMain.ColumnStyles[0].Width; }
            set { tlpMain.ColumnStyles[0].Width = value; }
        }

        [Category("Size")]
        /// <summary>
        /// rozmiar komórki z nazwą operacji
        /// </summary>
        public float OperationCellSize
        {
            // Reads the inner name column, which the designer sets to 400.
            get { return ctlParameters.ColumnStyles[0].Width; }
            set {
                // Absolute so the width is read as pixels.
                ctlParameters.ColumnStyles[0].SizeType = SizeType.Absolute;
                ctlParameters.ColumnStyles[0].Width = value;
                // The outer column spans both inner columns plus 3. For example, 400 + 135 + 3 =
                // 538.
                tlpMain.ColumnStyles[1].Width = value + CheckBoxColumnSize + 3;
            }
        }

        [Category("Size")]
        /// <summary>
        /// szerokość wartości CheckBox
        /// </summary>
        public float CheckBoxColumnSize
        {
            // Inner checkbox column, 135 in the designer.
            get { return ctlParameters.ColumnStyles[1].Width; }
            set
            {
                ctlParameters.ColumnStyles[1].Width = value;
                // Same rule as OperationCellSize, with the other column's current width. With the
                // designer values, 135 + 400 + 3 = 538.
                tlpMain.ColumnStyles[1].Width = value + OperationCellSize + 3;
            }
        }

        [Category("Font")]
        public Font GroupHeaderFont
        {
            get { return pHeader.Font; }
            set { pHeader.Font = value; }
        }

        /// <summary>
        /// Określa, czy pokazywany jest nagłówek grupy.
        /// </summary>
        public bool ShowHeader
        {
            get
            {
                // Reads the header panel inside the border.
                return pHeader.Visible;
            }
            set
            {
                // Hides the border panel, which also hides the header panel and button inside it.
                pHeaderBorder.Visible = value;
                // Without a header there is no plus/minus button to expand the rows again, so
                // hiding it forces them expanded.
                if (value == false)
                {
                    plusMinusButton.State = PlusMinusSquareState.Minus;
                    ctlParameters.Visible = true;
                }
            }
        }

        /// <summary>
        /// Określa, czy pokazywane są wiersze z parametrami.
        /// </summary>
        public bool ShowRows
        {
            get
            {
                return ctlParameters.Visible;
            }
            set
            {
                // Setting this directly skips the plus/minus handler, so no HeightChanged
                // subscriber is told of the change.
                ctlParameters.Visible = value;
                // Keeps button state and margin border in step with visibility. Unlike the button
                // click, this raises no HeightChanged.
                if (value == true)
                {
                    plusMinusButton.State = PlusMinusSquareState.Minus;
                    pMarginBorder.Padding = new Padding(0, 1, 0, 0);
                }
                else
                {
                    plusMinusButton.State = PlusMinusSquareState.Plus;
                    pMarginBorder.Padding = new Padding(0, 0, 0, 0);
                }
            }
        }
        #endregion

        #region kod programu

        /// <summary> 
        /// Clean up any resources being used.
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
        /// Lays out a 2×2 outer table. The header border spans row 0, the margin strip sits in
        /// column 0 of row 1, and the parameter table with its one sample row sits in column 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbGroupName = new System.Windows.Forms.Label();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.pMarginBorder = new System.Windows.Forms.Panel();
            this.pMargin = new System.Windows.Forms.Panel();
            this.pHeaderBorder = new System.Windows.Forms.Panel();
            this.pHeader = new System.Windows.Forms.Panel();
            this.plusMinusButton = new PrilaDex.UI.Controls.PlusMinusSquare();
            this.ctlParameters = new PrilaDex.UI.Controls.CustomTableLayout();
            this.cbParameter = new System.Windows.Forms.CheckBox();
            this.lblParameter = new System.Windows.Forms.Label();
            this.tlpMain.SuspendLayout();
            this.pMarginBorder.SuspendLayout();
            this.pHeaderBorder.SuspendLayout();
            this.pHeader.SuspendLayout();
            this.ctlParameters.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbGroupName
            // 
            this.lbGroupName.AutoSize = true;
            this.lbGroupName.BackColor = System.Drawing.Color.Transparent;
            this.lbGroupName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbGroupName.Location = new System.Drawing.Point(0, 0);
            this.lbGroupName.Margin = new System.Windows.Forms.Padding(0);
            this.lbGroupName.Name = "lbGroupName";
            this.lbGroupName.Padding = new System.Windows.Forms.Padding(20, 2, 0, 0);
            this.lbGroupName.Size = new System.Drawing.Size(60, 15);
            this.lbGroupName.TabIndex = 0;
            this.lbGroupName.Text = "Nazwa";
            this.lbGroupName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tlpMain
            // 
            this.tlpMain.AutoSize = true;
            this.tlpMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 456F));
            this.tlpMain.Controls.Add(this.pMarginBorder, 0, 1);
            this.tlpMain.Controls.Add(this.pHeaderBorder, 0, 0);
            this.tlpMain.Controls.Add(this.ctlParameters, 1, 1);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.Size = new System.Drawing.Size(476, 42);
            this.tlpMain.TabIndex = 4;
            // 
            // pMarginBorder
            // 
            this.pMarginBorder.AutoSize = true;
            this.pMarginBorder.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pMarginBorder.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pMarginBorder.Controls.Add(this.pMargin);
            this.pMarginBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pMarginBorder.Location = new System.Drawing.Point(0, 20);
            this.pMarginBorder.Margin = new System.Windows.Forms.Padding(0);
            this.pMarginBorder.Name = "pMarginBorder";
            this.pMarginBorder.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.pMarginBorder.Size = new System.Drawing.Size(20, 22);
            this.pMarginBorder.TabIndex = 0;
            // 
            // pMargin
            // 
            this.pMargin.AutoSize = true;
            this.pMargin.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pMargin.BackColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(182)), ((byte)(182)));
            this.pMargin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pMargin.Location = new System.Drawing.Point(0, 1);
            this.pMargin.Margin = new System.Windows.Forms.Padding(0);
            this.pMargin.Name = "pMargin";
            this.pMargin.Size = new System.Drawing.Size(20, 21);
            this.pMargin.TabIndex = 2;
            // 
            // pHeaderBorder
            // 
            this.pHeaderBorder.BackColor = System.Drawing.SystemColors.ControlDark;
            this.tlpMain.SetColumnSpan(this.pHeaderBorder, 2);
            this.pHeaderBorder.Controls.Add(this.pHeader);
            this.pHeaderBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pHeaderBorder.Location = new System.Drawing.Point(0, 0);
            this.pHeaderBorder.Margin = new System.Windows.Forms.Padding(0);
            this.pHeaderBorder.Name = "pHeaderBorder";
            this.pHeaderBorder.Padding = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.pHeaderBorder.Size = new System.Drawing.Size(476, 20);
            this.pHeaderBorder.TabIndex = 4;
            // 
            // pHeader
            // 
            this.pHeader.AutoSize = true;
            this.pHeader.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pHeader.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.pHeader.Controls.Add(this.plusMinusButton);
            this.pHeader.Controls.Add(this.lbGroupName);
            this.pHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pHeader.Location = new System.Drawing.Point(1, 1);
            this.pHeader.Name = "pHeader";
            this.pHeader.Size = new System.Drawing.Size(474, 19);
            this.pHeader.TabIndex = 0;
            // 
            // plusMinusButton
            // 
            this.plusMinusButton.Location = new System.Drawing.Point(3, 3);
            this.plusMinusButton.Name = "plusMinusButton";
            this.plusMinusButton.Size = new System.Drawing.Size(11, 11);
            this.plusMinusButton.State = PrilaDex.UI.Controls.PlusMinusSquareState.Minus;
            this.plusMinusButton.TabIndex = 3;
            this.plusMinusButton.Click += new System.EventHandler(this.plusMinusButton_Click);
            // 
            // ctlParameters
            // 
            this.ctlParameters.AutoSize = true;
            this.ctlParameters.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ctlParameters.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.ctlParameters.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.ctlParameters.ColumnCount = 2;
            this.ctlParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 400F));
            this.ctlParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 135F));
            this.ctlParameters.Controls.Add(this.cbParameter, 1, 0);
            this.ctlParameters.Controls.Add(this.lblParameter, 0, 0);
            this.ctlParameters.Location = new System.Drawing.Point(20, 20);
            this.ctlParameters.Margin = new System.Windows.Forms.Padding(0);
            this.ctlParameters.Name = "ctlParameters";
            this.ctlParameters.RemoveLowBorder = true;
            this.ctlParameters.RemoveTopBorder = false;
            this.ctlParameters.RowCount = 1;
            this.ctlParameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ctlParameters.Size = new System.Drawing.Size(456, 22);
            this.ctlParameters.TabIndex = 1;
            // 
            // cbParameter
            // 
            this.cbParameter.AutoSize = true;
            this.cbParameter.Location = new System.Drawing.Point(405, 4);
            this.cbParameter.Name = "cbParameter";
            this.cbParameter.Size = new System.Drawing.Size(15, 14);
            this.cbParameter.TabIndex = 3;
            this.cbParameter.UseVisualStyleBackColor = true;
            // 
            // lblParameter
            // 
            this.lblParameter.AutoSize = true;
            this.lblParameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblParameter.Location = new System.Drawing.Point(4, 4);
            this.lblParameter.Margin = new System.Windows.Forms.Padding(3);
            this.lblParameter.Name = "lblParameter";
            this.lblParameter.Size = new System.Drawing.Size(394, 14);
            this.lblParameter.TabIndex = 1;
            this.lblParameter.Text = "Nazwa";
            this.lblParameter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CheckboxParametersGroupEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tlpMain);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CheckboxParametersGroupEditor";
            this.Size = new System.Drawing.Size(476, 42);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.pMarginBorder.ResumeLayout(false);
            this.pMarginBorder.PerformLayout();
            this.pHeaderBorder.ResumeLayout(false);
            this.pHeaderBorder.PerformLayout();
            this.pHeader.ResumeLayout(false);
            this.pHeader.PerformLayout();
            this.ctlParameters.ResumeLayout(false);
            this.ctlParameters.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
