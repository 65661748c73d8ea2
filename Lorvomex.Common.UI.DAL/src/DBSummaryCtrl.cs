/*
 * A WinForms user control that shows read-only summary text below a title label, plus a button
 * that copies both to the clipboard. Setting SummaryText measures the new text to choose the
 * editor's scrollbar mode before assigning it. The copy handler builds its text from the TitleText
 * and SummaryText properties and shows clipboard failures in an error dialog instead of letting
 * them escape. The constructor must run InitializeComponent first, because every property reads or
 * writes a child control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Lorvomex.Common.Defs;
using Lorvomex.Common.Resources;
using Lorvomex.Common.UI.Controls;


namespace Lorvomex.Common.UI.DAL
{
    /// <summary>
    /// Read-only summary text under a title label that can be hidden, with a button that copies the
    /// title and summary to the clipboard.
    /// </summary>
    public class DBSummaryCtrl : DaltedorUIControl
    {
        /// <summary>
        /// Owns the image list and tooltip, which are created with this container, and is disposed
        /// in Dispose; the controls added to Controls are disposed by the base class.
        /// </summary>
        private IContainer components;
        private DaltedorMemoEdit _textBoxSummary;
        private DaltedorLabel _labelTitle;
        private ImageList imageListSmall;
        private DaltedorButton btnCopyToClipboard;
        private Panel panel;
        private ToolTip toolTip;

        public DBSummaryCtrl()
        {
            this.InitializeComponent();
        }

        public string SummaryText
        {
            get
            {
                return this._textBoxSummary.Text;
            }
            set
            {
                // The scrollbar mode is chosen from the new text's wrapped height at the editor's
                // current width, so it is only right for the size at the time of assignment; a
                // later resize does not re-measure.
                if (this.CreateGraphics().MeasureString(value, this._textBoxSummary.Font, this._textBoxSummary.Width).Height > _textBoxSummary.Height)
                {
    	            // For example, with the editor 210 high, text that measures 250 high gets a
    	            // vertical bar.
    	            this._textBoxSummary.ScrollBars = RichTextBoxScrollBars.Vertical;	
	            }
                else
                {
    	            this._textBoxSummary.ScrollBars = RichTextBoxScrollBars.None;
	            }
                // The text is assigned after the scrollbar mode is set.
                this._textBoxSummary.Text = value;
            }
        }

        public string TitleText
        {
            get
            {
                return this._labelTitle.Text;
            }
            set
            {
                this._labelTitle.Text = value;
            }
        }

        public bool TitleTextVisible
        {
            get
            {
                return this._labelTitle.Visible;
            }
            set
            {
                // When the title is hidden, the fill-docked editor takes over the title's 19-pixel
                // strip.
                this._labelTitle.Visible = value;
            }
        }

        private void btnCopyToClipboard_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty or null title is left out, so only the summary is copied, with no
                // leading blank lines.
                if (!string.IsNullOrEmpty(this.TitleText))
                {
                    // For example, title "A" and summary "B" copy as "A\r\n\r\nB", with one blank
                    // line between them.
                    Clipboard.SetText(string.Format("{0}\r\n\r\n{1}", this.TitleText, this.SummaryText), TextDataFormat.UnicodeText);
                }
                else
                {
                    Clipboard.SetText(string.Format("{0}", this.SummaryText), TextDataFormat.UnicodeText);
                }
            }
            catch (Exception ex)
            {
                UserInteraction.ShowMessage(ex.Message, "Błąd kopiowania do schowka systemowego", PossibleInteractions.OK, InteractionType.Error);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
        	    this.components.Dispose();	
            }
        	base.Dispose(disposing);
        }

        /// <summary>
        /// The panel covers the top 210 of the control's 245 height and is anchored on all sides,
        /// so it grows with the control. The bottom-right button stays in the strip below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DBSummaryCtrl));
            this._textBoxSummary = new DaltedorMemoEdit();
            this._labelTitle = new DaltedorLabel();
            this.imageListSmall = new ImageList(this.components);
            this.btnCopyToClipboard = new DaltedorButton();
            this.panel = new Panel();
            this.toolTip = new ToolTip(this.components);
            this.panel.SuspendLayout();
            this.SuspendLayout();
            this._textBoxSummary.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._textBoxSummary.Dock = DockStyle.Fill;
            this._textBoxSummary.Location = new System.Drawing.Point(0, 0);
            this._textBoxSummary.Margin = new Padding(2);
            this._textBoxSummary.Name = "_textBoxSummary";
            this._textBoxSummary.ReadOnly = true;
            this._textBoxSummary.Size = new System.Drawing.Size(270, 210);
            this._textBoxSummary.TabIndex = 0;
            this._labelTitle.Dock = DockStyle.Top;
            this._labelTitle.Location = new System.Drawing.Point(0, 0);
            this._labelTitle.Margin = new Padding(2, 0, 2, 0);
            this._labelTitle.Name = "_labelTitle";
            this._labelTitle.Size = new System.Drawing.Size(270, 19);
            this._labelTitle.TabIndex = 1;
            this._labelTitle.Text = "Podsumowanie";
            this.imageListSmall.ImageStream = (ImageListStreamer)resources.GetObject("imageListSmall.ImageStream");
            this.imageListSmall.TransparentColor = System.Drawing.Color.Black;
            this.imageListSmall.Images.SetKeyName(0, "CopyHS.bmp");
            this.imageListSmall.Images.SetKeyName(1, "copy.ico");
            this.btnCopyToClipboard.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCopyToClipboard.BackgroundStyle = DaltedorAdvancedButtonStyle.Default;
            this.btnCopyToClipboard.DialogResult = DialogResult.None;
            this.btnCopyToClipboard.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.btnCopyToClipboard.ImageIndex = 1;
            this.btnCopyToClipboard.ImageList = this.imageListSmall;
            this.btnCopyToClipboard.InformAboutColorSchemeChange = true;
            this.btnCopyToClipboard.Location = new System.Drawing.Point(242, 215);
            this.btnCopyToClipboard.Name = "btnCopyToClipboard";
            this.btnCopyToClipboard.RotationState = DaltedorSimpleRotationState.Normal;
            this.btnCopyToClipboard.Shortcut = Keys.None;
            this.btnCopyToClipboard.Size = new System.Drawing.Size(25, 25);
            this.btnCopyToClipboard.TabIndex = 2;
            this.btnCopyToClipboard.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnCopyToClipboard.ToolbarButton = false;
            this.toolTip.SetToolTip(this.btnCopyToClipboard, "Kopiuj do schowka");
            this.btnCopyToClipboard.UseVisualStyleBackColor = true;
            this.btnCopyToClipboard.Click += new EventHandler(this.btnCopyToClipboard_Click);
            this.panel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel.Controls.Add(this._labelTitle);
            this.panel.Controls.Add(this._textBoxSummary);
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(270, 210);
            this.panel.TabIndex = 3;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.btnCopyToClipboard);
            this.Controls.Add(this.panel);
            this.Margin = new Padding(2);
            this.Name = "DBSummaryCtrl";
            this.Size = new System.Drawing.Size(270, 245);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
