/*
 * Displays the body of a message dialog for an operation result. It shows a message with a large
 * icon, a tree of user-facing infos, a technical tree that is hidden at first, and up to three
 * answer buttons. SetValues stores the display limits in fields, picks the icon, button captions
 * and meanings, and fills both trees through the recursive AddNodesFromIResult and
 * AddNodesFromException; any tree left empty gets a placeholder root. The Expanded property shows
 * or hides the technical panel by resizing the parent, and the answer buttons close the hosting
 * form with the stored DialogResult. The copy actions turn the trees into indented text through
 * GiveTextRepresentation and put it on the clipboard.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Drawing;
using System.Collections.Generic;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;
using Lorvomex.Common.Resources;
using Lorvomex.Common.UI.Platform;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;
using Lorvomex.Common.UI.Controls;
using System.ComponentModel;

namespace Lorvomex.Common.UI.Controls
{
	/// <summary>
	/// Kontolka wyświetlająca informacje pochodzące z metody ShowMessage typu IResult.
	/// </summary>
	public class DaltedorInfoBoxControl : DaltedorUIControl
    {
        #region content

        /// <summary>
        /// Główny typ ikonki - Asterisk
        /// </summary>
        private const int indexAsterisk = 0;
        /// <summary>
        /// Błąd
        /// </summary>
        private const int indexError = 1;
        /// <summary>
        /// Ostrzeżenie
        /// </summary>
        private const int indexExclamation = 2;
        /// <summary>
        /// Pytanie
        /// </summary>
        private const int indexQuestion = 3;
        /// <summary>
        /// Ikonka czaszki
        /// </summary>
        private const int indexSkull = 4;

        /// <summary>
        /// Domyślny przycisk
        /// </summary>
        System.Windows.Forms.MessageBoxDefaultButton defButt;

        /// <summary>
        /// Zmienne globalne dla przechowywania ikonek
        /// </summary>
        private System.Drawing.Icon imgError;
        private System.Drawing.Icon imgQuestion;
        private System.Drawing.Icon imgExclamation;
        private System.Drawing.Icon imgAsterisk;

        /// <summary>
        /// Dialog results po wciśnięciu przycisków
        /// </summary>
        private System.Windows.Forms.DialogResult button1Meaning;
        /// <summary>
        /// Buttons 2 and 3 get a meaning only in the button layouts that show them; otherwise they
        /// keep their previous or default value.
        /// </summary>
        private System.Windows.Forms.DialogResult button2Meaning;
        private System.Windows.Forms.DialogResult button3Meaning;

        /// <summary>
        /// Display limits copied in by SetValues and read by the recursive tree builders. A
        /// negative count means no limit, as the depth checks in AddNodesFromIResult and
        /// AddNodesFromException show.
        /// </summary>
        private bool m_bShowSubIResults;
        private bool m_bShowInnerExceptions;
        private int m_iCountSubResultsToShow;
        private int m_iCountInnerExceptionsToShow;

        /// <summary>
        /// Stored so that CopyAllInfoToClipboard can put a prefix naming the kind of message before
        /// the copied text.
        /// </summary>
        private System.Windows.Forms.MessageBoxIcon mainIcon;

        /// <summary>
        /// Disposed in Dispose(bool) only when it has been set.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DaltedorTableLayoutPanel daltedorTableLayoutPanel1;
        private DaltedorGroupBox daltedorGroupBox1;
        /// <summary>
        /// Read-only memo that serves as the message label. SetValues decides its scroll bars from
        /// the measured height of the wrapped text.
        /// </summary>
        private DaltedorMemoEdit textBoxLabel;
        private DaltedorPictureBox daltedorPictureBox1;
        private DaltedorGroupBox daltedorGroupBox2;
        private DaltedorPanel daltedorPanel1;
        /// <summary>
        /// User-facing tree. Nodes keep the IResult they came from in Tag, and their image index
        /// points into the image list shared with the technical tree.
        /// </summary>
        private DaltedorXtraTree daltedorTreeViewInfos;
        private DaltedorButton daltedorButtonMore;
        private DaltedorButton daltedorButton3;
        private DaltedorButton daltedorButton2;
        private DaltedorButton daltedorButton1;
        private DaltedorContextMenuStrip daltedorContextMenuStripCopyUserInfo;
        private DaltedorContextMenuItem kopiujToolStripMenuItem;
        private DaltedorContextMenuItem kopiujWszystkoToolStripMenuItem;
        private DaltedorContextMenuStrip daltedorContextMenuStripCopyTechInfo;
        private DaltedorContextMenuItem kopiujToolStripMenuItem1;
        private DaltedorContextMenuItem kopiujWszystkoToolStripMenuItem1;
        private DaltedorButton daltedorButtonCopy;
        private TreeListColumn columnText;
        private DaltedorToolTip daltedorTreeToolTip;
        private DaltedorSplitter daltedorSplitter1;
        private DaltedorTableLayoutPanel daltedorTableLayoutPanel2;
        private DaltedorGroupBox daltedorGroupBox3;
        /// <summary>
        /// Technical tree holding finished operation descriptions, exceptions and warnings. It sits
        /// in daltedorGroupBox3 inside the second table, which is visible only while Expanded is
        /// true.
        /// </summary>
        private DaltedorXtraTree daltedorTreeViewTech;
        private TreeListColumn ColumnTextTech;

        #endregion



        /// <summary>
        /// The icons are loaded before InitializeComponent, so they are ready whenever SetValues
        /// runs.
        /// </summary>
        public DaltedorInfoBoxControl()
        {
            // Double buffering reduces flicker while the control is resized during expand and
            // retract.
            DoubleBuffered = true;

            // The 48x48 icons are for the large picture at the message. The tree uses the 16x16
            // image list built below.
            imgError = new Icon(FResources.ErrorIcon, new System.Drawing.Size(48, 48));
            imgQuestion = new Icon(FResources.QuestionIcon, new System.Drawing.Size(48, 48));
            imgExclamation = new Icon(FResources.WarningIcon, new System.Drawing.Size(48, 48));
            imgAsterisk = new Icon(FResources.InfoIcon, new System.Drawing.Size(48, 48));

            ImageList imageList = new ImageList();
            imageList.ColorDepth = ColorDepth.Depth32Bit;
            imageList.ImageSize = new Size(16, 16);
            // The order of these images must match the index constants at the top of the class,
            // since nodes refer to images only by position.
            imageList.Images.Add(FResources.InfoIcon);
            imageList.Images.Add(FResources.ErrorIcon);
            imageList.Images.Add(FResources.WarningIcon);
            imageList.Images.Add(FResources.QuestionIcon);
            imageList.Images.Add(ControlsResources.ImageSmallSkull);
            

            // Must run before the following lines, because they use the trees and the table that
            // it creates.
            InitializeComponent();
            daltedorTreeViewInfos.ImageList = imageList;
            daltedorTreeViewTech.ImageList = imageList;
            // A right click moves focus to the node under the cursor, so that copying the selected
            // node acts on the node that was clicked.
            daltedorTreeViewInfos.MouseClick += OnMouseClick;
            daltedorTreeViewTech.MouseClick += OnMouseClick;

            //technical infos are hidden by default
            daltedorTableLayoutPanel1.Controls.Remove(daltedorGroupBox3);
            // The main table keeps three rows: message, user info and buttons. The technical tree
            // lives in the second table, which is shown only when expanded.
            daltedorTableLayoutPanel1.RowCount = 3;
        }

        /// <summary>
        /// Overrides the base class's parametrization level with PerClass; what that level does is
        /// decided in the base class.
        /// </summary>
        public override ParametrizationLevel ParametrizationLevel => ParametrizationLevel.PerClass;

        /// <summary>
        /// Wyświetlanie szczegółów technicznych błędów
        /// </summary>
        public bool Expanded
        {
            // The splitter's visibility stands for the expanded state. The setter changes it
            // first, and both branches keep the second table in step with it.
            get { return (daltedorSplitter1.Visible); }
            set
            {
                // Without a parent nothing changes, and the getter keeps reporting the splitter's
                // current visibility.
                if (Parent != null)
                {
                    daltedorSplitter1.Visible = value;

                    // The parent's layout is suspended so that the docking change and the client
                    // size change take effect together at ResumeLayout.
                    Parent.SuspendLayout();
                    if (value)
                    {
                        // expand
                        int iTableHeightBefore = daltedorTableLayoutPanel1.Height;
                        // After switching to top docking, the table's measured height is written
                        // back so that the message and the user tree keep their size. For example,
                        // with a table 213 pixels high and a technical panel that prefers 208, the
                        // parent's client area becomes 421 pixels high.
                        daltedorTableLayoutPanel1.Dock = DockStyle.Top;
                        daltedorTableLayoutPanel1.Size = new Size(daltedorTableLayoutPanel1.Width, iTableHeightBefore);

                        // The parent grows by the preferred height of the technical panel, so the
                        // upper part keeps its size.
                        Parent.ClientSize = new Size(daltedorTableLayoutPanel1.Width, daltedorTableLayoutPanel1.Height + daltedorTableLayoutPanel2.PreferredSize.Height);
                        daltedorTableLayoutPanel2.Visible = true;
                    }
                    else
                    {
                        // retract
                        daltedorTableLayoutPanel2.Visible = false;

                        // The parent shrinks back to the table's height, and fill docking then
                        // lets the table take the whole area again.
                        Parent.ClientSize = new Size(daltedorTableLayoutPanel1.Width, daltedorTableLayoutPanel1.Height);
                        daltedorTableLayoutPanel1.Dock = DockStyle.Fill;
                    }


                    // Resumes the layout suspended above, so the parent lays out the new sizes
                    // once.
                    Parent.ResumeLayout();

                    // update button
                    daltedorButtonMore.Text = (daltedorSplitter1.Visible == false) ? ControlsResources.InfoBoxMoreBtn : ControlsResources.InfoBoxLessBtn;
                }
            }
        }

        #region button callbacks

        private void daltedorButton1_Click(System.Object sender, System.EventArgs e)
        {
            // FindForm is used directly, so these handlers expect the control to be hosted on a
            // form. Setting DialogResult before Close makes it the value the caller receives.
            Form parentForm = this.FindForm();
            parentForm.DialogResult = button1Meaning;
            parentForm.Close();
        }

        /// <summary>
        /// Works like the button 1 handler, but closes the form with button2Meaning.
        /// </summary>
        private void daltedorButton2_Click(System.Object sender, System.EventArgs e)
        {
            Form parentForm = this.FindForm();
            parentForm.DialogResult = button2Meaning;
            parentForm.Close();
        }

        /// <summary>
        /// Works like the button 1 handler, but closes the form with button3Meaning.
        /// </summary>
        private void daltedorButton3_Click(System.Object sender, System.EventArgs e)
        {
            Form parentForm = this.FindForm();
            parentForm.DialogResult = button3Meaning;
            parentForm.Close();
        }

        /// <summary>
        /// Toggling through the property also switches this button's caption between the "more" and
        /// "less" texts.
        /// </summary>
        private void daltedorButtonMore_Click(System.Object sender, System.EventArgs e)
        {
            Expanded = !Expanded;
        }

        /// <summary>
        /// Copies the window title, the message, both trees and environment details, not just one
        /// tree.
        /// </summary>
        private void daltedorButtonCopy_Click(System.Object sender, System.EventArgs e)
        {
            CopyAllInfoToClipboard();
        }

        private void OnMouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Wskaznik myszki sprawa ze zaznaczana pozycja
                DaltedorXtraTree t = sender as DaltedorXtraTree;
                if (t != null)
                {
                    // CalcHitInfo finds the node under the cursor. A click on empty space yields
                    // no node and leaves the focus where it was.
                    DaltedorTreeListNode n = t.CalcHitInfo(e.Location).Node as DaltedorTreeListNode;
                    if (n != null)
                    {
                        t.SetFocusedNode(n);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Tworzy plasterek drzewka z nodami na podstawie danych iresulta
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="message"></param>
        /// <param name="title"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        /// <param name="defaultbutton"></param>
        /// <param name="result"></param>
        /// <param name="bShowSubIResults"></param>
        /// <param name="iCountSubResultsToShow"></param>
        /// <param name="bShowInnerExceptions"></param>
        /// <param name="iCountInnerExceptionsToShow"></param>
        public void SetValues(IWin32Window owner, string message, string title, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon, System.Windows.Forms.MessageBoxDefaultButton defaultbutton, IResult result, bool bShowSubIResults, int iCountSubResultsToShow, bool bShowInnerExceptions, int iCountInnerExceptionsToShow)
        {
            // The trace level comes from the result state when a result is given, otherwise from
            // the icon. Question is traced as Information.
            EVRIVIKTraceEventType tt = EVRIVIKTraceEventType.NotSpecified;
            if (result != null)
            {
                switch (result.State)
                {
                    case EResultStatus.error: tt = EVRIVIKTraceEventType.Error; break;
                    case EResultStatus.warning: tt = EVRIVIKTraceEventType.Warning; break;
                    // A failure state is traced as Critical, one level above an error.
                    case EResultStatus.failure: tt = EVRIVIKTraceEventType.Critical; break;
                    case EResultStatus.success: tt = EVRIVIKTraceEventType.Information; break;
                    default: tt = EVRIVIKTraceEventType.NotSpecified; break;
                }
            }
            else
            {
                switch (icon)
                {
                    case MessageBoxIcon.Error: tt = EVRIVIKTraceEventType.Error; break;
                    case MessageBoxIcon.Warning: tt = EVRIVIKTraceEventType.Warning; break;
                    case MessageBoxIcon.Question:
                    case MessageBoxIcon.Information: tt = EVRIVIKTraceEventType.Information; break;
                    default: tt = EVRIVIKTraceEventType.NotSpecified; break;
                }
            }
            // An empty message is replaced by the top-level user info of the result.
            if (string.IsNullOrEmpty(message))
            {
                message = result.GetTopLevelUserInfo();
            }


            // The traced text is the final message, after any substitution above, and the result
            // is passed as the only extra argument.
            FTrace.TraceEvent(tt, "DaltedorInfoBox.SetValues", message, new object[] { result });


            // These limits have to be stored before the trees are built below, because
            // AddNodesFromIResult and AddNodesFromException read them from the fields rather than
            // from parameters.
            m_bShowSubIResults = bShowSubIResults;
            m_bShowInnerExceptions = bShowInnerExceptions;
            m_iCountSubResultsToShow = iCountSubResultsToShow;
            m_iCountInnerExceptionsToShow = iCountInnerExceptionsToShow;
            mainIcon = icon;

            // With no icon the picture box is hidden. Icon values not listed here leave the image
            // unchanged.
            if (icon == System.Windows.Forms.MessageBoxIcon.None)
            {
                // Only the picture box is hidden. The memo keeps its designer position to the
                // right of where the icon was.
                daltedorPictureBox1.Hide();
            }
            else if (icon == System.Windows.Forms.MessageBoxIcon.Error)
            {
                // ToBitmap turns the 48x48 icon loaded in the constructor into an image the
                // picture box can show.
                daltedorPictureBox1.Image = imgError.ToBitmap();
            }
            else if (icon == System.Windows.Forms.MessageBoxIcon.Question)
            {
                daltedorPictureBox1.Image = imgQuestion.ToBitmap();
            }
            else if (icon == System.Windows.Forms.MessageBoxIcon.Warning)
            {
                daltedorPictureBox1.Image = imgExclamation.ToBitmap();
            }
            else if (icon == System.Windows.Forms.MessageBoxIcon.Information)
            {
                daltedorPictureBox1.Image = imgAsterisk.ToBitmap();
            }

            // UpdateDefaultButton reads this later to decide which button receives focus.
            defButt = defaultbutton;


            // Buttons are laid out right to left, so button 1 is the rightmost. Unused buttons are
            // hidden through HideButtons.
            switch (buttons)
            {
                // OK shows only button 1. HideButtons(2) removes the other two from view.
                case System.Windows.Forms.MessageBoxButtons.OK:
                    button1Meaning = System.Windows.Forms.DialogResult.OK;
                    daltedorButton1.Text = ControlsResources.InfoBoxOK;
                    HideButtons(2);
                    break;
                // Two-button layouts put the affirmative answer on button 1 and the second answer
                // on button 2, then hide button 3.
                case System.Windows.Forms.MessageBoxButtons.OKCancel:
                    button1Meaning = System.Windows.Forms.DialogResult.OK;
                    daltedorButton1.Text = ControlsResources.InfoBoxOK;
                    button2Meaning = System.Windows.Forms.DialogResult.Cancel;
                    daltedorButton2.Text = ControlsResources.InfoBoxCancel;
                    HideButtons(3);
                    break;
                // Three-button layouts call no HideButtons, so all three buttons keep their
                // designer visibility. A MessageBoxButtons value not listed in this switch leaves
                // the captions and meanings untouched.
                case System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore:
                    button1Meaning = System.Windows.Forms.DialogResult.Abort;
                    daltedorButton1.Text = ControlsResources.InfoBoxAbort;
                    button2Meaning = System.Windows.Forms.DialogResult.Retry;
                    daltedorButton2.Text = ControlsResources.InfoBoxRetry;
                    button3Meaning = System.Windows.Forms.DialogResult.Ignore;
                    daltedorButton3.Text = ControlsResources.InfoBoxIgnore;
                    break;
                case System.Windows.Forms.MessageBoxButtons.YesNoCancel:
                    button1Meaning = System.Windows.Forms.DialogResult.Yes;
                    daltedorButton1.Text = ControlsResources.InfoBoxYes;
                    button2Meaning = System.Windows.Forms.DialogResult.No;
                    daltedorButton2.Text = ControlsResources.InfoBoxNo;
                    button3Meaning = System.Windows.Forms.DialogResult.Cancel;
                    daltedorButton3.Text = ControlsResources.InfoBoxCancel;
                    break;
                case System.Windows.Forms.MessageBoxButtons.YesNo:
                    button1Meaning = System.Windows.Forms.DialogResult.Yes;
                    daltedorButton1.Text = ControlsResources.InfoBoxYes;
                    button2Meaning = System.Windows.Forms.DialogResult.No;
                    daltedorButton2.Text = ControlsResources.InfoBoxNo;
                    HideButtons(3);
                    break;
                case System.Windows.Forms.MessageBoxButtons.RetryCancel:
                    button1Meaning = System.Windows.Forms.DialogResult.Retry;
                    daltedorButton1.Text = ControlsResources.InfoBoxRetry;
                    button2Meaning = System.Windows.Forms.DialogResult.Cancel;
                    daltedorButton2.Text = ControlsResources.InfoBoxCancel;
                    HideButtons(3);
                    break;
            }


            // The memo gets the final message, which may be the substituted user info.
            textBoxLabel.Text = message;
            // ------ scroll bars
            SizeF size = textBoxLabel.CreateGraphics().MeasureString(message, textBoxLabel.Font, textBoxLabel.Width);

            // MeasureString wraps at the memo's width, so the height is that of the wrapped text.
            // For example, a message that needs 68 pixels in the 51-pixel memo forces a vertical
            // scroll bar, while one that needs 34 shows none.
            if (size.Height > textBoxLabel.Height)
            {
                textBoxLabel.ScrollBars = RichTextBoxScrollBars.ForcedVertical;
            }
            else
            {
                textBoxLabel.ScrollBars = RichTextBoxScrollBars.None;
            }

            // Both trees are filled from the result only when subresults are requested. Otherwise
            // each gets just the placeholder below.
            if (result != null && m_bShowSubIResults)
            {
                // Each tree is built from depth 0 with no parent node, so the result's own nodes
                // become roots.
                AddNodesFromIResult(daltedorTreeViewInfos, result, null, 0, InfoToBuild.UserFriendlyInfo);
                AddNodesFromIResult(daltedorTreeViewTech, result, null, 0, InfoToBuild.TechnicalInfo);
            }

            // A tree that is still empty, because subresults are off, no result was given or the
            // result produced no text, gets a single informational placeholder root.
            if (daltedorTreeViewInfos.Nodes.Count == 0)
            {
                GiveNode(ControlsResources.InfoBoxNoMoreUserInfo, indexAsterisk, null, daltedorTreeViewInfos, null);
            }
            if (daltedorTreeViewTech.Nodes.Count == 0)
            {
                GiveNode(ControlsResources.InfoBoxNoMoreTechInfo, indexAsterisk, null, daltedorTreeViewTech, null);
            }

            // Every node is expanded first, so the loop below can then collapse chosen nodes.
            daltedorTreeViewInfos.ExpandAll();
            daltedorTreeViewTech.ExpandAll();

            // Nodes[0] always exists here, because the placeholder nodes above guarantee each tree
            // has at least one root. Only the direct children of that first technical root are
            // checked. A successful subresult starts collapsed, so its details are hidden until
            // the user expands it.
            foreach (DaltedorTreeListNode tn in daltedorTreeViewTech.Nodes[0].Nodes)
            {
                IResult internalResult = tn.Tag as IResult;
                if (internalResult != null && internalResult.State == EResultStatus.success)
                {
                    tn.Expanded = false;
                }
            }

            // Matching the control's background makes the read-only memo look like a label.
            textBoxLabel.BackColor = this.BackColor;
            // Button 1 is selected now; UpdateDefaultButton can later move the focus to the chosen
            // default.
            daltedorButton1.Select();
        }

        /// <summary>
        /// Ukrycie N buttonów
        /// </summary>
        /// <param name="nButts"></param>
        private void HideButtons(int nButts)
        {
            // HideButtons(2) hides buttons 2 and 3, and HideButtons(3) hides only button 3. Button
            // 1 is never hidden.
            if (nButts <= 2)
            {
                daltedorButton2.Visible = false;
            }
            // A value of 1 or less acts like 2, and a value above 3 hides nothing.
            if (nButts <= 3)
            {
                daltedorButton3.Visible = false;
            }
        }

        /// <summary>
        /// fokus na default button
        /// </summary>
        protected override void UpdateDefaultButton()
        {
            // The base implementation runs first, so the focus set in the switch below takes
            // effect.
            base.UpdateDefaultButton();

            // Focus goes to the button named as default. Other values keep whatever focus the base
            // class set.
            switch (defButt)
            {
                case System.Windows.Forms.MessageBoxDefaultButton.Button1:
                    daltedorButton1.Focus();
                    break;
                case System.Windows.Forms.MessageBoxDefaultButton.Button2:
                    daltedorButton2.Focus();
                    break;
                case System.Windows.Forms.MessageBoxDefaultButton.Button3:
                    daltedorButton3.Focus();
                    break;
            }
        }

        /// <summary>
        /// True suspends layout of each control. False resumes it without forcing an immediate
        /// layout.
        /// </summary>
        private void SuspendLayout(bool action, params Control[] controls)
        {
            // Every call with true needs a later call with false for the same controls, since
            // WinForms controls do not lay out while suspended.
            if (action)
            {
                foreach (Control control in controls)
                {
                    control.SuspendLayout();
                }
            }
            else
            {
                foreach (Control control in controls)
                {
                    control.ResumeLayout(false);
                }
            }
        }

        /// <summary>
        /// Adds a node at the root when parentNodes is null, otherwise under it. All three image
        /// indexes get the same value so the icon does not change on selection.
        /// </summary>
        private DaltedorTreeListNode GiveNode(string title, int imageIndex, object tag, DaltedorXtraTree tree, DaltedorTreeListNode parentNodes)
        {
            DaltedorTreeListNode xxx;
            if (parentNodes == null)
            {
                // Nodes.Add takes the column values in order, and the single value fills the Text
                // column.
                xxx = tree.Nodes.Add(new object[] { title });
            }
            else
            {
                xxx = parentNodes.Nodes.Add(new object[] { title });
            }

            // The tag is stored as given; the placeholders from SetValues pass null, so the
            // collapse loop never sees an IResult on them.
            xxx.StateImageIndex = xxx.SelectImageIndex = xxx.ImageIndex = imageIndex;
            xxx.Tag = tag;

            return xxx;
        }

        /// <summary>
        /// Entries are joined with no separator other than the semicolon, and there is no trailing
        /// newline.
        /// </summary>
        private string ListOfObjectsToString(System.Collections.Generic.IEnumerable<object> objects)
        {
            StringBuilder builder = new StringBuilder();

            int i = 0;
            foreach (var obj in objects)
            {
                // The output is "#0 = a;#1 = b;" for the objects a and b.
                builder.AppendFormat("#{0} = {1};", i++, obj);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Repeated user infos are dropped, keeping the first occurrence in order. Each line ends
        /// with ". ".
        /// </summary>
        private String GetUserInfo(IResult res)
        {
            // The list keeps the order in which strings first appear, and Contains scans it
            // linearly for each new string.
            StringBuilder sb = new StringBuilder();
            List<string> messages = new List<string>();
            foreach (string s in res.UsersInfos)
            {
                if (!messages.Contains(s))
                    messages.Add(s);
            }

            foreach (string s in messages)
            {
                // AppendLine adds a newline after each ". ", so the text spans several lines. For
                // the infos a, b, a the result is "a. " and then "b. " on two lines.
                sb.AppendLine(string.Format("{0}. ", s));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Wypełniamy drzewko infos
        /// </summary>
        /// <param name="treeView"></param>
        /// <param name="result"></param>
        /// <param name="parentNode"></param>
        /// <param name="depth"></param>
        /// <param name="infoToBuild"></param>
        private void AddNodesFromIResult(DaltedorXtraTree treeView, IResult result, DaltedorTreeListNode parentNode, int depth, InfoToBuild infoToBuild)
        {
            // The technical tree shows the finished operation description. The user tree shows the
            // joined user infos, or nothing when there are none.
            string strText = infoToBuild == InfoToBuild.TechnicalInfo ? result.FinishedOperationDescription :
                (result.UsersInfos.Length > 0 ? GetUserInfo(result) : string.Empty);
            // The default icon follows the result: success gives info, Warning gives exclamation,
            // anything else gives error. In the user tree it is replaced per user info below, with
            // exceptions taking priority over warnings.
            int iIcon = result.Success ? indexAsterisk : result.State == EResultStatus.warning ? indexExclamation : indexError;


            // Becomes the parent for this result's children: a node added here, the incoming
            // parent, or null, which means the tree root.
            DaltedorTreeListNode newParentNode = null;

            // Example: a root result with user infos A and B and one failed subresult adds root
            // nodes A and B. The subresult is then built under B, and because its parentNode is
            // not null it adds its own infos but no deeper levels.
            if (infoToBuild == InfoToBuild.UserFriendlyInfo && result.UsersInfos.Length > 0)
            {
                // niepowtorzony is reset for each user info and cleared when a node with the same
                // display text already exists at that level.
                bool niepowtorzony = true;
                // Each entry of EVRIVIKUserInfos becomes a separate node with its own icon; the
                // joined strText is not used on this branch.
                foreach (var userInfo in result.EVRIVIKUserInfos)
                {
                    var info = userInfo as EVRIVIKUserInfo;
                    if (info.HasExceptions)
                    {
                        iIcon = indexError;
                    }
                    else if (info.HasWarnings)
                    {
                        iIcon = indexExclamation;
                    }
                    else
                    {
                        iIcon = indexAsterisk;
                    }
                    // Line breaks are stripped so that the text compared against existing nodes is
                    // on one line, matching how a node shows it.
                    string text = info.ToString().Replace("\r", string.Empty).Replace("\n", string.Empty);
                    niepowtorzony = true;
                    // Duplicates are found by display text among the siblings only. The same text
                    // under a different parent is still added.
                    if (parentNode != null)
                    {
                        foreach (DaltedorTreeListNode daltedorNod in parentNode.Nodes)
                        {
                            // GetDisplayText reads the Text column as shown. This sibling scan
                            // goes on after a match, while the root scan below stops at the first
                            // one; the result is the same.
                            if (daltedorNod.GetDisplayText("Text") == text)
                                niepowtorzony = false;
                        }
                    }
                    else
                    {
                        foreach (DaltedorTreeListNode daltedorNod in treeView.Nodes)
                        {
                            if (daltedorNod.GetDisplayText("Text") == text)
                            {
                                niepowtorzony = false;
                                break;
                            }
                        }
                    }
                    if (niepowtorzony && !string.IsNullOrEmpty(text))
                    {
                        // newParentNode ends up as the last node added in this loop, so subresults
                        // are hung under the last user info. If every text was empty or already
                        // present, it stays null and subresults go to the tree root.
                        newParentNode = AddNode(treeView, parentNode, text, result, iIcon);
                    }
                }
            }
            else if (strText != string.Empty)
            {
                // Only the technical tree reaches this branch, because in the user tree strText is
                // empty whenever there are no user infos.
                newParentNode = AddNode(treeView, parentNode, strText, result, iIcon);
            }
            else
            {
                // When no text exists for this result, its children attach to the same parent
                // instead of to an empty node.
                newParentNode = parentNode;
            }

            // The user tree recurses only from calls where parentNode is null. A nested call that
            // received a real node stops there. A nested call that received null, because its
            // parent added no node, keeps descending under the root.
            if (infoToBuild == InfoToBuild.UserFriendlyInfo && parentNode == null)
            {
                foreach (IResult subResult in result.Subresults)
                {
                    // The bitwise | evaluates both sides, and a negative limit means no depth
                    // limit. With a limit of 2, the root is at depth 0 and subresults at depths 1
                    // and 2 are added, while children of a depth-2 subresult are not. Subresults
                    // in the OK state are never listed in the user tree.
                    if (subResult.State != EResultStatus.success
                        && (depth < this.m_iCountSubResultsToShow | m_iCountSubResultsToShow < 0))
                    {
                        // Passing depth + 1 makes the limit check count levels from the root
                        // result.
                        AddNodesFromIResult(treeView, subResult, newParentNode, depth + 1, infoToBuild);
                    }
                }
            }
            else if (infoToBuild == InfoToBuild.TechnicalInfo)
            {
                // wyjątki
                if (this.m_bShowInnerExceptions)
                {
                    // Exceptions and then warnings are added under this result's node before its
                    // subresults, so they come first among its children. When newParentNode is
                    // null they become roots of the technical tree.
                    foreach (Exception ex in result.Exceptions)
                    {
                        // A limit of 0 turns off exception and warning nodes, even when showing
                        // them is enabled.
                        if (m_iCountInnerExceptionsToShow != 0)
                        {
                            // Exceptions start at depth 1, so with a limit of 3 an exception and
                            // two nested inner exceptions are shown. A negative limit follows the
                            // whole inner chain.
                            AddNodesFromException(ex, newParentNode, 1);
                        }
                    }

                    foreach (EVRIVIKWarning w in result.Warnings)
                    {
                        if (m_iCountInnerExceptionsToShow != 0)
                        {
                            AddNodesFromException(w, newParentNode, 1);
                        }
                    }
                }

                // wyniki
                foreach (IResult subResult in result.Subresults)
                {
                    // Unlike the user tree, successful subresults are included here; SetValues
                    // then collapses those directly under the first root.
                    if (depth < this.m_iCountSubResultsToShow | m_iCountSubResultsToShow < 0)
                    {
                        AddNodesFromIResult(treeView, subResult, newParentNode, depth + 1, infoToBuild);
                    }
                }
            }
        }

        /// <summary>
        /// Wyjątki 
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="parentNode"></param>
        /// <param name="depth"></param>
        private void AddNodesFromException(Exception ex, DaltedorTreeListNode parentNode, int depth)
        {
            // Warnings are passed in as exceptions here and get the exclamation icon. Every other
            // exception gets the error icon.
            int iIcon = ex is EVRIVIKWarning ? indexExclamation : indexError;
            // With no parent node the exception becomes a root of the technical tree. This method
            // always writes to the technical tree, whatever tree the caller is filling.
            DaltedorTreeListNode n = parentNode != null ? parentNode.Nodes.Add(new object[] { ex.Message }) : daltedorTreeViewTech.Nodes.Add(new object[] { ex.Message });
            n.ImageIndex = n.SelectImageIndex = n.StateImageIndex = iIcon;
            if (ex.InnerException != null)
            {
                // The recursion follows only InnerException, so each level adds at most one child.
                if (depth < m_iCountInnerExceptionsToShow | m_iCountInnerExceptionsToShow < 0)
                {
                    AddNodesFromException(ex.InnerException, n, depth + 1);
                }
            }
        }


        /// <summary>
        /// Metoda dodaje nodes i parentNodes w zależności od głębokości. Będzie używana do wyświetlania technicznych informacji błędu.
        /// </summary>
        /// <param name="treeView"></param>
        /// <param name="parentNode"></param>
        /// <param name="strText"></param>
        /// <param name="result"></param>
        /// <param name="iIcon"></param>
        /// <returns></returns>
        private DaltedorTreeListNode AddNode(DaltedorXtraTree treeView, DaltedorTreeListNode parentNode, String strText, IResult result, int iIcon)
        {
            // Like GiveNode, but the tag is always the result, which SetValues reads back to
            // collapse successful subresults.
            DaltedorTreeListNode newNode;
            if (parentNode == null)
                newNode = treeView.Nodes.Add(new object[] { strText });
            else
                newNode = parentNode.Nodes.Add(new object[] { strText });

            newNode.Tag = result;
            newNode.ImageIndex = newNode.SelectImageIndex = newNode.StateImageIndex = iIcon;

            return newNode;
        }

        /// <summary>
        /// The key is written where ListOfObjectsToString writes a running index.
        /// </summary>
        private string DictOfObjectsToString(Dictionary<string, object> dictionary)
        {
            StringBuilder builder = new StringBuilder();

            foreach (var par in dictionary)
            {
                // Produces "#key = value;" for each entry, in the dictionary's enumeration order.
                builder.AppendFormat("#{0} = {1};", par.Key, par.Value);
            }

            return builder.ToString();
        }

        /// <summary>
        /// zwraca text repezentation bez tabeli
        /// </summary>
        /// <returns></returns>
        public string GiveTextRepresentation()
        {
            // Renders the technical tree only; CopyAllInfoToClipboard calls the private overload
            // for both trees.
            return GiveTextRepresentation(daltedorTreeViewTech);

        }

        /// <summary>
        /// Zwraca text repezentation 
        /// </summary>
        /// <param name="tv"></param>
        /// <returns></returns>
        private string GiveTextRepresentation(DaltedorXtraTree tv)
        {
            // A null tree yields an empty string before any walk starts.
            if (tv == null) return string.Empty;
            try
            {
                // The walk starts at the first root and follows NextVisibleNode, so nodes under a
                // collapsed node are left out; the details of a collapsed successful subresult do
                // not appear in the text.
                StringBuilder sb = new StringBuilder();

                //Loop trough tv
                for (DaltedorTreeListNode n = tv.Nodes.Count > 0 ? tv.Nodes[0] : null; n != null; n = n.NextVisibleNode)
                {
                    // Indents by one space per tree level.
                    sb.Append(' ', n.Level);

                    // 0, 1 and 2 match the info, error and exclamation indexes. The question icon
                    // falls into the default "[?]" marker.
                    switch (n.ImageIndex)
                    {
                        case 0: sb.Append("[i]: "); break;
                        case 1: sb.Append("[x]: "); break;
                        case 2: sb.Append("[!]: "); break;
                        case indexSkull: sb.Append("[$]: "); break;
                        default: sb.Append("[?]: "); break;
                    }
                    // Each line is made of the indent, the marker, "- " and the node text. For
                    // example, an error node at level 1 with the text Timeout gives " [x]: -
                    // Timeout".
                    sb.Append("- ");
                    sb.AppendLine(n["Text"].ToString());
                }
                return sb.ToString();
            }
            catch (Exception)
            {
                // Any failure while walking the tree yields an empty string instead of an
                // exception.
                return string.Empty;
            }
        }

        private void CopySelectedNodeToClipboard(DaltedorXtraTree tv)
        {
            if (tv == null) return;
            try
            {
                // With no focused node the clipboard is left unchanged.
                if (tv.FocusedNode == null) return;
                // A node with empty text clears the clipboard instead of copying nothing.
                if (tv.FocusedNode["Text"].ToString() != string.Empty)
                {
                    Clipboard.SetText(tv.FocusedNode["Text"].ToString(), TextDataFormat.UnicodeText);
                }
                else
                {
                    Clipboard.Clear();
                }
            }
            catch (Exception ex)
            {
                // Clipboard errors, such as the clipboard being held by another process, are shown
                // to the user instead of being thrown out of the menu handler.
                UserInteraction.ShowMessage(ex.Message, ControlsResources.InfoBox_EX_CANNOT_COPY_TO_CLIPBOARD, PossibleInteractions.OK, InteractionType.Error);
            }
        }

        /// <summary>
        /// Dunkcja kopiująca do clipboarda
        /// </summary>
        private void CopyAllInfoToClipboard()
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                // Without a hosting form the title line is left out.
                Form parentForm = this.FindForm();
                if (parentForm != null)
                {
                    sb.AppendLine(parentForm.Text);
                }

                // Information and no icon add no prefix before the message.
                switch (mainIcon)
                {
                    case MessageBoxIcon.Error:
                        sb.Append("Błąd: ");
                        break;
                    case MessageBoxIcon.Question:
                        sb.Append("Pytanie: ");
                        break;
                    case MessageBoxIcon.Warning:
                        sb.Append("Ostrzeżenie: ");
                        break;
                }

                // Sections are written in this order: window title, message, user info tree,
                // technical tree, then date, machine name and version.
                sb.AppendLine(this.textBoxLabel.Text);

                sb.AppendLine();
                sb.AppendLine("Informacje dla użytkownika:");
                // GiveTextRepresentation returns an empty string when it fails, so a section can
                // be blank without stopping the copy.
                sb.AppendLine(GiveTextRepresentation(this.daltedorTreeViewInfos));

                sb.AppendLine();
                sb.AppendLine("Szczegóły techniczne:");
                sb.AppendLine(GiveTextRepresentation(this.daltedorTreeViewTech));

                sb.AppendLine();
                sb.Append("Data: ");
                // The date is formatted with the current culture's default format.
                sb.AppendLine(DateTime.Now.ToString());

                sb.Append("Komputer: ");
                sb.AppendLine(Environment.MachineName);

                sb.Append("Wersja: ");
                sb.AppendLine(FEnvironment.Commons.Version.ToString());

                // The whole report is written as Unicode text in a single clipboard call.
                Clipboard.SetText(sb.ToString(), TextDataFormat.UnicodeText);
            }
            catch (Exception ex)
            {
                UserInteraction.ShowMessage(ex.Message, ControlsResources.InfoBox_EX_CANNOT_COPY_TO_CLIPBOARD, PossibleInteractions.OK, InteractionType.Error);
            }
        }

        private void CopyWholeTreeToClipboard(DaltedorXtraTree tv)
        {
            if (tv == null) return;
            try
            {
                string tekst = GiveTextRepresentation(tv);
                // An empty representation, including one from a failed walk, clears the clipboard.
                if (tekst.Length > 0)
                {
                    Clipboard.SetText(tekst, TextDataFormat.UnicodeText);
                }
                else
                {
                    Clipboard.Clear();
                }
            }
            catch (Exception ex)
            {
                UserInteraction.ShowMessage(ex.Message, ControlsResources.InfoBox_EX_CANNOT_COPY_TO_CLIPBOARD, PossibleInteractions.OK, InteractionType.Error);
            }
        }

        /// <summary>
        /// The context menu items ending in 1 do the same for the technical tree; the others act on
        /// the user tree.
        /// </summary>
        private void kopiujToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopySelectedNodeToClipboard(this.daltedorTreeViewInfos);
        }

        private void kopiujWszystkoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopyWholeTreeToClipboard(this.daltedorTreeViewInfos);
        }

        private void kopiujToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            CopySelectedNodeToClipboard(this.daltedorTreeViewTech);
        }

        private void kopiujWszystkoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            CopyWholeTreeToClipboard(this.daltedorTreeViewTech);
        }

        /// <summary>
        /// Obsluga tooltipa dla XtraTreeList
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTreeToolTipShow(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            //// Determine the current selected treeview
            if (e.SelectedControl != null)
            {
                // Both trees share this tooltip controller, so the sender tells which tree is
                // under the mouse.
                DaltedorXtraTree tv = e.SelectedControl as DaltedorXtraTree;
                if (tv != null)
                {
                    TreeListHitInfo info = tv.CalcHitInfo(e.ControlMousePosition);
                    // Only a hit on a cell gets a tooltip, and it shows the full text of that
                    // node.
                    if (info.HitInfoType == HitInfoType.Cell)
                    {
                        // The cell tooltip info ties the tooltip to the node and column that were
                        // hit, and the node's full text becomes the tooltip text.
                        TreeListCellToolTipInfo toolTipInfo = new TreeListCellToolTipInfo(info.Node, info.Column, null);
                        e.Info = new ToolTipControlInfo(toolTipInfo, info.Node["Text"].ToString());
                    }
                }
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components are disposed only on explicit disposal; the base call runs in both
            // cases.
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a main table with the message group, the user tree group and the
        /// button panel, a top-docked splitter, and a second table holding the technical tree
        /// group. Both trees use one Text column, share the tooltip controller and are not
        /// editable.
        /// </summary>
        private void InitializeComponent()
        {
            daltedorTableLayoutPanel1 = new DaltedorTableLayoutPanel();
            daltedorGroupBox1 = new DaltedorGroupBox();
            textBoxLabel = new DaltedorMemoEdit();
            daltedorPictureBox1 = new DaltedorPictureBox();
            daltedorGroupBox2 = new DaltedorGroupBox();
            daltedorTreeViewInfos = new DaltedorXtraTree();
            columnText = new TreeListColumn();
            daltedorTreeToolTip = new DaltedorToolTip();
            daltedorPanel1 = new DaltedorPanel();
            daltedorButton3 = new DaltedorButton();
            daltedorButton2 = new DaltedorButton();
            daltedorButton1 = new DaltedorButton();
            daltedorButtonCopy = new DaltedorButton();
            daltedorButtonMore = new DaltedorButton();
            daltedorContextMenuStripCopyUserInfo = new DaltedorContextMenuStrip();
            kopiujToolStripMenuItem = new DaltedorContextMenuItem();
            kopiujWszystkoToolStripMenuItem = new DaltedorContextMenuItem();
            daltedorContextMenuStripCopyTechInfo = new DaltedorContextMenuStrip();
            kopiujToolStripMenuItem1 = new DaltedorContextMenuItem();
            kopiujWszystkoToolStripMenuItem1 = new DaltedorContextMenuItem();
            daltedorSplitter1 = new DaltedorSplitter();
            daltedorTableLayoutPanel2 = new DaltedorTableLayoutPanel();
            daltedorGroupBox3 = new DaltedorGroupBox();
            daltedorTreeViewTech = new DaltedorXtraTree();
            ColumnTextTech = new TreeListColumn();
            daltedorTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)daltedorGroupBox1).BeginInit();
            daltedorGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)textBoxLabel.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)daltedorPictureBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)daltedorPictureBox1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)daltedorGroupBox2).BeginInit();
            daltedorGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)daltedorTreeViewInfos).BeginInit();
            ((System.ComponentModel.ISupportInitialize)daltedorPanel1).BeginInit();
            daltedorPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)daltedorContextMenuStripCopyUserInfo).BeginInit();
            ((System.ComponentModel.ISupportInitialize)daltedorContextMenuStripCopyTechInfo).BeginInit();
            daltedorTableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)daltedorGroupBox3).BeginInit();
            daltedorGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)daltedorTreeViewTech).BeginInit();
            SuspendLayout();
            // 
            // daltedorTableLayoutPanel1
            // 
            daltedorTableLayoutPanel1.BorderStyle = BorderStyle.FixedSingle;
            daltedorTableLayoutPanel1.ColumnCount = 1;
            daltedorTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            daltedorTableLayoutPanel1.Controls.Add(daltedorGroupBox1, 0, 0);
            daltedorTableLayoutPanel1.Controls.Add(daltedorGroupBox2, 0, 1);
            daltedorTableLayoutPanel1.Controls.Add(daltedorPanel1, 0, 2);
            daltedorTableLayoutPanel1.Dock = DockStyle.Fill;
            daltedorTableLayoutPanel1.Location = new Point(0, 0);
            daltedorTableLayoutPanel1.Margin = new Padding(4);
            daltedorTableLayoutPanel1.Name = "daltedorTableLayoutPanel1";
            daltedorTableLayoutPanel1.RowCount = 3;
            daltedorTableLayoutPanel1.RowStyles.Add(new RowStyle());
            daltedorTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
            daltedorTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 37F));
            daltedorTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 70F));
            daltedorTableLayoutPanel1.Size = new Size(496, 213);
            daltedorTableLayoutPanel1.TabIndex = 4;
            // 
            // daltedorGroupBox1
            // 
            daltedorGroupBox1.Controls.Add(textBoxLabel);
            daltedorGroupBox1.Controls.Add(daltedorPictureBox1);
            daltedorGroupBox1.Dock = DockStyle.Fill;
            daltedorGroupBox1.Location = new Point(4, 4);
            daltedorGroupBox1.Margin = new Padding(4);
            daltedorGroupBox1.Name = "daltedorGroupBox1";
            daltedorGroupBox1.Padding = new Padding(4);
            daltedorGroupBox1.Size = new Size(486, 82);
            daltedorGroupBox1.TabIndex = 0;
            daltedorGroupBox1.Text = "Komunikat";
            // 
            // textBoxLabel
            // 
            textBoxLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            textBoxLabel.EditValue = "";
            textBoxLabel.Location = new Point(64, 23);
            textBoxLabel.Margin = new Padding(4);
            textBoxLabel.MaxLength = 0;
            textBoxLabel.Name = "textBoxLabel";
            textBoxLabel.Properties.Appearance.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
            textBoxLabel.Properties.Appearance.Options.UseFont = true;
            textBoxLabel.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            textBoxLabel.Properties.ReadOnly = true;
            textBoxLabel.Properties.ScrollBars = ScrollBars.None;
            textBoxLabel.ReadOnly = true;
            textBoxLabel.ScrollBars = RichTextBoxScrollBars.None;
            textBoxLabel.SelectionColor = Color.Empty;
            textBoxLabel.SelectionFont = new Font("Tahoma", 8.25F);
            textBoxLabel.Size = new Size(418, 51);
            textBoxLabel.TabIndex = 1;
            // 
            // daltedorPictureBox1
            // 
            daltedorPictureBox1.Anchor = AnchorStyles.Left;
            daltedorPictureBox1.Cursor = Cursors.Default;
            daltedorPictureBox1.Location = new Point(8, 23);
            daltedorPictureBox1.Margin = new Padding(4);
            daltedorPictureBox1.Name = "daltedorPictureBox1";
            daltedorPictureBox1.Properties.ReadOnly = true;
            daltedorPictureBox1.Size = new Size(48, 48);
            daltedorPictureBox1.TabIndex = 0;
            // 
            // daltedorGroupBox2
            // 
            daltedorGroupBox2.Controls.Add(daltedorTreeViewInfos);
            daltedorGroupBox2.Dock = DockStyle.Fill;
            daltedorGroupBox2.Location = new Point(4, 94);
            daltedorGroupBox2.Margin = new Padding(4);
            daltedorGroupBox2.Name = "daltedorGroupBox2";
            daltedorGroupBox2.Padding = new Padding(4);
            daltedorGroupBox2.Size = new Size(486, 76);
            daltedorGroupBox2.TabIndex = 1;
            daltedorGroupBox2.Text = "Informacje dla użytkownika";
            // 
            // daltedorTreeViewInfos
            // 
            daltedorTreeViewInfos.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            daltedorTreeViewInfos.Columns.AddRange(new TreeListColumn[] { columnText });
            daltedorTreeViewInfos.Dock = DockStyle.Fill;
            daltedorTreeViewInfos.FocusedNode = null;
            daltedorTreeViewInfos.ImageList = null;
            daltedorTreeViewInfos.Location = new Point(6, 25);
            daltedorTreeViewInfos.Margin = new Padding(4);
            daltedorTreeViewInfos.Name = "daltedorTreeViewInfos";
            daltedorTreeViewInfos.OptionsBehavior.Editable = false;
            daltedorTreeViewInfos.OptionsSelection.EnableAppearanceFocusedCell = false;
            daltedorTreeViewInfos.ToolTipController = daltedorTreeToolTip;
            daltedorTreeViewInfos.OptionsView.ShowColumns = false;
            daltedorTreeViewInfos.OptionsView.ShowHorzLines = false;
            daltedorTreeViewInfos.OptionsView.ShowIndicator = false;
            daltedorTreeViewInfos.OptionsView.ShowVertLines = false;
            daltedorTreeViewInfos.ShowNodeToolTips = true;
            daltedorTreeViewInfos.Size = new Size(474, 45);
            daltedorTreeViewInfos.TabIndex = 0;
            // 
            // columnText
            // 
            columnText.Caption = "Text";
            columnText.FieldName = "Text";
            columnText.Name = "columnText";
            columnText.Visible = true;
            columnText.VisibleIndex = 0;
            // 
            // daltedorTreeToolTip
            // 
            daltedorTreeToolTip.GetActiveObjectInfo += OnTreeToolTipShow;
            // 
            // daltedorPanel1
            // 
            daltedorPanel1.AutoSize = true;
            daltedorPanel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            daltedorPanel1.Controls.Add(daltedorButton3);
            daltedorPanel1.Controls.Add(daltedorButton2);
            daltedorPanel1.Controls.Add(daltedorButton1);
            daltedorPanel1.Controls.Add(daltedorButtonCopy);
            daltedorPanel1.Controls.Add(daltedorButtonMore);
            daltedorPanel1.Dock = DockStyle.Fill;
            daltedorPanel1.Location = new Point(0, 174);
            daltedorPanel1.Margin = new Padding(0);
            daltedorPanel1.Name = "daltedorPanel1";
            daltedorPanel1.Size = new Size(494, 37);
            daltedorPanel1.TabIndex = 2;
            // 
            // daltedorButton3
            // 
            daltedorButton3.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            daltedorButton3.Location = new Point(230, 8);
            daltedorButton3.Margin = new Padding(4);
            daltedorButton3.Name = "daltedorButton3";
            daltedorButton3.Shortcut = Keys.None;
            daltedorButton3.Size = new Size(80, 25);
            daltedorButton3.TabIndex = 3;
            daltedorButton3.Text = "daltedorButton3";
            daltedorButton3.Click += daltedorButton3_Click;
            // 
            // daltedorButton2
            // 
            daltedorButton2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            daltedorButton2.Location = new Point(318, 8);
            daltedorButton2.Margin = new Padding(4);
            daltedorButton2.Name = "daltedorButton2";
            daltedorButton2.Shortcut = Keys.None;
            daltedorButton2.Size = new Size(80, 25);
            daltedorButton2.TabIndex = 2;
            daltedorButton2.Text = "daltedorButton2";
            daltedorButton2.Click += daltedorButton2_Click;
            // 
            // daltedorButton1
            // 
            daltedorButton1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            daltedorButton1.Location = new Point(406, 8);
            daltedorButton1.Margin = new Padding(4);
            daltedorButton1.Name = "daltedorButton1";
            daltedorButton1.Shortcut = Keys.None;
            daltedorButton1.Size = new Size(80, 25);
            daltedorButton1.TabIndex = 1;
            daltedorButton1.Text = "daltedorButton1";
            daltedorButton1.Click += daltedorButton1_Click;
            // 
            // daltedorButtonCopy
            // 
            daltedorButtonCopy.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            daltedorButtonCopy.Location = new Point(81, 8);
            daltedorButtonCopy.Margin = new Padding(4);
            daltedorButtonCopy.Name = "daltedorButtonCopy";
            daltedorButtonCopy.Shortcut = Keys.None;
            daltedorButtonCopy.Size = new Size(120, 25);
            daltedorButtonCopy.TabIndex = 0;
            daltedorButtonCopy.Text = "Kopiuj do schowka";
            daltedorButtonCopy.Click += daltedorButtonCopy_Click;
            // 
            // daltedorButtonMore
            // 
            daltedorButtonMore.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            daltedorButtonMore.Location = new Point(4, 8);
            daltedorButtonMore.Margin = new Padding(4);
            daltedorButtonMore.Name = "daltedorButtonMore";
            daltedorButtonMore.Shortcut = Keys.None;
            daltedorButtonMore.Size = new Size(69, 25);
            daltedorButtonMore.TabIndex = 0;
            daltedorButtonMore.Text = "Więcej >>";
            daltedorButtonMore.Click += daltedorButtonMore_Click;
            // 
            // daltedorContextMenuStripCopyUserInfo
            // 
            daltedorContextMenuStripCopyUserInfo.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(kopiujToolStripMenuItem), new DevExpress.XtraBars.LinkPersistInfo(kopiujWszystkoToolStripMenuItem) });
            daltedorContextMenuStripCopyUserInfo.Manager = barManager;
            daltedorContextMenuStripCopyUserInfo.Name = "daltedorContextMenuStripCopyUserInfo";
            // 
            // kopiujToolStripMenuItem
            // 
            kopiujToolStripMenuItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            kopiujToolStripMenuItem.Caption = "Kopiuj";
            kopiujToolStripMenuItem.Checked = false;
            kopiujToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            kopiujToolStripMenuItem.Hidden = false;
            kopiujToolStripMenuItem.Id = 0;
            kopiujToolStripMenuItem.Image = null;
            kopiujToolStripMenuItem.Location = DaltedorToolStripItemLocation.Internal;
            kopiujToolStripMenuItem.Name = "kopiujToolStripMenuItem";
            kopiujToolStripMenuItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            kopiujToolStripMenuItem.Size = new Size(0, 0);
            kopiujToolStripMenuItem.Text = "Kopiuj";
            kopiujToolStripMenuItem.ToolTipText = "";
            kopiujToolStripMenuItem.Visible = true;
            kopiujToolStripMenuItem.Click += kopiujToolStripMenuItem_Click;
            // 
            // kopiujWszystkoToolStripMenuItem
            // 
            kopiujWszystkoToolStripMenuItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            kopiujWszystkoToolStripMenuItem.Caption = "Kopiuj wszystko";
            kopiujWszystkoToolStripMenuItem.Checked = false;
            kopiujWszystkoToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            kopiujWszystkoToolStripMenuItem.Hidden = false;
            kopiujWszystkoToolStripMenuItem.Id = 1;
            kopiujWszystkoToolStripMenuItem.Image = null;
            kopiujWszystkoToolStripMenuItem.Location = DaltedorToolStripItemLocation.Internal;
            kopiujWszystkoToolStripMenuItem.Name = "kopiujWszystkoToolStripMenuItem";
            kopiujWszystkoToolStripMenuItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            kopiujWszystkoToolStripMenuItem.Size = new Size(0, 0);
            kopiujWszystkoToolStripMenuItem.Text = "Kopiuj wszystko";
            kopiujWszystkoToolStripMenuItem.ToolTipText = "";
            kopiujWszystkoToolStripMenuItem.Visible = true;
            kopiujWszystkoToolStripMenuItem.Click += kopiujWszystkoToolStripMenuItem_Click;
            // 
            // daltedorContextMenuStripCopyTechInfo
            // 
            daltedorContextMenuStripCopyTechInfo.Manager = barManager;
            daltedorContextMenuStripCopyTechInfo.Name = "daltedorContextMenuStripCopyTechInfo";
            // 
            // kopiujToolStripMenuItem1
            // 
            kopiujToolStripMenuItem1.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            kopiujToolStripMenuItem1.Caption = "Kopiuj";
            kopiujToolStripMenuItem1.Checked = false;
            kopiujToolStripMenuItem1.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            kopiujToolStripMenuItem1.Hidden = false;
            kopiujToolStripMenuItem1.Id = -1;
            kopiujToolStripMenuItem1.Image = null;
            kopiujToolStripMenuItem1.Location = DaltedorToolStripItemLocation.Internal;
            kopiujToolStripMenuItem1.Name = "kopiujToolStripMenuItem1";
            kopiujToolStripMenuItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            kopiujToolStripMenuItem1.Size = new Size(0, 0);
            kopiujToolStripMenuItem1.Text = "Kopiuj";
            kopiujToolStripMenuItem1.ToolTipText = "";
            kopiujToolStripMenuItem1.Visible = true;
            kopiujToolStripMenuItem1.Click += kopiujToolStripMenuItem1_Click;
            // 
            // kopiujWszystkoToolStripMenuItem1
            // 
            kopiujWszystkoToolStripMenuItem1.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            kopiujWszystkoToolStripMenuItem1.Caption = "Kopiuj wszystko";
            kopiujWszystkoToolStripMenuItem1.Checked = false;
            kopiujWszystkoToolStripMenuItem1.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            kopiujWszystkoToolStripMenuItem1.Hidden = false;
            kopiujWszystkoToolStripMenuItem1.Id = -1;
            kopiujWszystkoToolStripMenuItem1.Image = null;
            kopiujWszystkoToolStripMenuItem1.Location = DaltedorToolStripItemLocation.Internal;
            kopiujWszystkoToolStripMenuItem1.Name = "kopiujWszystkoToolStripMenuItem1";
            kopiujWszystkoToolStripMenuItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            kopiujWszystkoToolStripMenuItem1.Size = new Size(0, 0);
            kopiujWszystkoToolStripMenuItem1.Text = "Kopiuj wszystko";
            kopiujWszystkoToolStripMenuItem1.ToolTipText = "";
            kopiujWszystkoToolStripMenuItem1.Visible = true;
            kopiujWszystkoToolStripMenuItem1.Click += kopiujWszystkoToolStripMenuItem1_Click;
            // 
            // daltedorSplitter1
            // 
            daltedorSplitter1.Dock = DockStyle.Top;
            daltedorSplitter1.Location = new Point(0, 0);
            daltedorSplitter1.MarkLength = 50;
            daltedorSplitter1.Name = "daltedorSplitter1";
            daltedorSplitter1.Size = new Size(496, 5);
            daltedorSplitter1.TabIndex = 5;
            daltedorSplitter1.TabStop = false;
            daltedorSplitter1.Visible = false;
            // 
            // daltedorTableLayoutPanel2
            // 
            daltedorTableLayoutPanel2.ColumnCount = 1;
            daltedorTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            daltedorTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            daltedorTableLayoutPanel2.Controls.Add(daltedorGroupBox3, 0, 0);
            daltedorTableLayoutPanel2.Dock = DockStyle.Fill;
            daltedorTableLayoutPanel2.Location = new Point(0, 5);
            daltedorTableLayoutPanel2.Name = "daltedorTableLayoutPanel2";
            daltedorTableLayoutPanel2.RowCount = 1;
            daltedorTableLayoutPanel2.RowStyles.Add(new RowStyle());
            daltedorTableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 141F));
            daltedorTableLayoutPanel2.Size = new Size(496, 208);
            daltedorTableLayoutPanel2.TabIndex = 9;
            daltedorTableLayoutPanel2.Visible = false;
            // 
            // daltedorGroupBox3
            // 
            daltedorGroupBox3.Controls.Add(daltedorTreeViewTech);
            daltedorGroupBox3.Dock = DockStyle.Fill;
            daltedorGroupBox3.Location = new Point(4, 4);
            daltedorGroupBox3.Margin = new Padding(4);
            daltedorGroupBox3.Name = "daltedorGroupBox3";
            daltedorGroupBox3.Padding = new Padding(4);
            daltedorGroupBox3.Size = new Size(499, 200);
            daltedorGroupBox3.TabIndex = 4;
            daltedorGroupBox3.Text = "Szczegóły techniczne";
            // 
            // daltedorTreeViewTech
            // 
            daltedorTreeViewTech.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            daltedorTreeViewTech.Columns.AddRange(new TreeListColumn[] { ColumnTextTech });
            daltedorTreeViewTech.Dock = DockStyle.Fill;
            daltedorTreeViewTech.FocusedNode = null;
            daltedorTreeViewTech.ImageList = null;
            daltedorTreeViewTech.Location = new Point(6, 25);
            daltedorTreeViewTech.Margin = new Padding(4);
            daltedorTreeViewTech.Name = "daltedorTreeViewTech";
            daltedorTreeViewTech.OptionsBehavior.Editable = false;
            daltedorTreeViewTech.OptionsSelection.EnableAppearanceFocusedCell = false;
            daltedorTreeViewTech.ToolTipController = daltedorTreeToolTip;
            daltedorTreeViewTech.OptionsView.ShowColumns = false;
            daltedorTreeViewTech.OptionsView.ShowHorzLines = false;
            daltedorTreeViewTech.OptionsView.ShowIndicator = false;
            daltedorTreeViewTech.OptionsView.ShowVertLines = false;
            daltedorTreeViewTech.ShowNodeToolTips = true;
            daltedorTreeViewTech.Size = new Size(487, 169);
            daltedorTreeViewTech.TabIndex = 0;
            // 
            // ColumnTextTech
            // 
            ColumnTextTech.Caption = "Text";
            ColumnTextTech.FieldName = "Text";
            ColumnTextTech.Name = "ColumnTextTech";
            ColumnTextTech.Visible = true;
            ColumnTextTech.VisibleIndex = 0;
            // 
            // DaltedorInfoBoxControl
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(daltedorTableLayoutPanel2);
            Controls.Add(daltedorSplitter1);
            Controls.Add(daltedorTableLayoutPanel1);
            Margin = new Padding(5);
            MinimumSize = new Size(496, 213);
            Name = "DaltedorInfoBoxControl";
            Size = new Size(496, 213);
            Controls.SetChildIndex(daltedorTableLayoutPanel1, 0);
            Controls.SetChildIndex(daltedorSplitter1, 0);
            Controls.SetChildIndex(daltedorTableLayoutPanel2, 0);
            daltedorTableLayoutPanel1.ResumeLayout(false);
            daltedorTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)daltedorGroupBox1).EndInit();
            daltedorGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)textBoxLabel.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)daltedorPictureBox1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)daltedorPictureBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)daltedorGroupBox2).EndInit();
            daltedorGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)daltedorTreeViewInfos).EndInit();
            ((System.ComponentModel.ISupportInitialize)daltedorPanel1).EndInit();
            daltedorPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)daltedorContextMenuStripCopyUserInfo).EndInit();
            ((System.ComponentModel.ISupportInitialize)daltedorContextMenuStripCopyTechInfo).EndInit();
            daltedorTableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)daltedorGroupBox3).EndInit();
            daltedorGroupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)daltedorTreeViewTech).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Selects which tree AddNodesFromIResult fills and which text it takes from a result.
        /// </summary>
        private enum InfoToBuild
        {
            /// <summary>
            /// UserFriendlyInfo fills the user tree from user infos; TechnicalInfo fills the
            /// technical tree with descriptions, exceptions, warnings and every subresult within
            /// the limit.
            /// </summary>
            UserFriendlyInfo, TechnicalInfo
        }
    }

}
