/*
 * Shows a modal dialog, either a plain message or the outcome of an operation, and turns the
 * button the user clicked into a MessengerResult. ShowMessage sets the icon, the button labels and
 * an optional "apply to all" checkbox around a text. ShowResult builds a headline from an IResult.
 * With no subresults it hands that headline to ShowMessage; otherwise it fills a tree of
 * subresults, exceptions and warnings and shows the dialog itself. Both reset the shared _btn to
 * 0, open the window through ShowDialogWindow, and after it returns map _btn through the same
 * button table. _ResizeWindow fits the window on Shown and each time the tree is toggled, and _res
 * backs the save-to-file button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using PrilaDex.Resources;

namespace PrilaDex.UI.Forms
{
    internal class ResultInfoBox : FormWithHelpCtrl
    {
        /// <summary>
        /// Result that the save button writes. ShowResult sets it only when it actually opens the
        /// dialog, and ShowMessage sets it to null, so it is non-null only while a result dialog
        /// with details is showing.
        /// </summary>
        IResult _res;
        /// <summary>
        /// Index of the button last clicked: 1 = btnDefault, 2 = btnSecond, 3 = btnThird, 0 = none.
        /// Each show call resets it to 0 before the dialog opens and reads it afterwards.
        /// </summary>
        int _btn;

        private System.Windows.Forms.ImageList ilResult;
        private System.Windows.Forms.SaveFileDialog dlgSave;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Panel pnlMessage;
        private System.Windows.Forms.PictureBox pbMain;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnThird;
        private System.Windows.Forms.Button btnSecond;
        private System.Windows.Forms.Button btnDefault;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnMore;
        private System.Windows.Forms.Panel pnlResult;
        private System.Windows.Forms.TreeView tvResult;
        private System.Windows.Forms.Panel pnlRemember;
        private System.Windows.Forms.CheckBox chkRemember;
        private System.Windows.Forms.Panel pnlLabel;
        private System.Windows.Forms.Label lblMessage;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The help keyword is read once here, so a HelpNumberScope value set after construction
        /// does not change this instance's help topic.
        /// </summary>
        internal ResultInfoBox()
        {
            InitializeComponent();

            _res = null;
            _btn = 0;

            HelpProvider.SetHelpKeyword(this, HelpKeyword);
        }

        /// <summary>
        /// lblMessage is AutoSize, so setting the text changes the label's width and height, which
        /// _ResizeWindow then measures. ShowResult also reads this back to decide whether to show
        /// the dialog at all.
        /// </summary>
        internal string Message
        {
            get
            {
                return lblMessage.Text;
            }
            set
            {
                lblMessage.Text = value;
            }
        }

        /// <summary>
        /// Read from the resource manager on every show, so both show methods always get the
        /// current header text.
        /// </summary>
        private string _Title
        {
            get
            {
                return Tools.ApplicationLineResourcesManager.DialogWindowHeaderText;
            }
        }

        /// <summary>
        /// Pobierz numer działu pomocy z jaki związany jest ten formularz
        /// </summary>
        private string HelpKeyword
        {
            get
            {
                // Falls back to a fixed help keyword when the current scope sets none.
                return !string.IsNullOrEmpty(HelpNumberScope.HelpNumber) ? HelpNumberScope.HelpNumber : "150001";
            }
        }

        /// <summary>
        /// The steps run in order: set up the controls, block in ShowDialogWindow, then translate
        /// _btn. The form is reused between calls, so every piece of state a previous call could
        /// leave behind is set again here.
        /// </summary>
        internal MessengerResult ShowMessage(IWin32Window ownerWindow, MessengerButtons buttons, MessengerIcon icon, string message, bool showMessageRemember, string personalizedRememberMessage, out bool remember)
        {
            // Hiding btnMore also hides the tree through btnMore_VisibleChanged, so details left
            // open by an earlier ShowResult do not carry over into a plain message.
            btnSave.Visible = false;
            btnMore.Visible = false;
            // Unchecked on every call so an earlier answer is never pre-selected.
            chkRemember.Checked = false;

            if (showMessageRemember)
            {
                // Row 1 is the checkbox row, and 32 matches its designer height.
                tlpMain.RowStyles[1].Height = 32.0f;
                if (string.IsNullOrWhiteSpace(personalizedRememberMessage))
                {
                    chkRemember.Text = "Zastosuj do wszystkich";
                }
                else
                {
                    chkRemember.Text = personalizedRememberMessage;
                }
            }
            else
            {
                // A zero-height row collapses the checkbox area, so the buttons sit directly under
                // the message.
                tlpMain.RowStyles[1].Height = 0.0f;
            }
            // remember is false unless the checkbox row was shown, so callers get no stale value
            // from an earlier call.
            remember = false;

            // Information and any value not listed here fall through to the info image.
            switch (icon)
            {
                case MessengerIcon.Error:
                    pbMain.Image = Resources.CoreImageResource.Error_64;
                    break;

                case MessengerIcon.Question:
                    pbMain.Image = Resources.CoreImageResource.Question_64;
                    break;

                case MessengerIcon.Warning:
                    pbMain.Image = Resources.CoreImageResource.Warning_64;
                    break;

                case MessengerIcon.Information:
                default:
                    pbMain.Image = Resources.CoreImageResource.Info_64;
                    break;

            }

            // btnDefault is the rightmost button, then btnSecond, then btnThird. The rightmost
            // visible answer is therefore Cancel, No or the lone OK, and a hidden btnThird only
            // empties space on the left.
            switch (buttons)
            {
                case MessengerButtons.YesNoCancel:
                    btnThird.Visible = true;
                    btnThird.Text = PublicTextResource.Yes;
                    btnSecond.Visible = true;
                    btnSecond.Text = PublicTextResource.No;
                    btnDefault.Visible = true;
                    btnDefault.Text = PublicTextResource.Cancel;
                    break;

                case MessengerButtons.YesNo:
                    btnThird.Visible = false;
                    btnSecond.Visible = true;
                    btnSecond.Text = PublicTextResource.Yes;
                    btnDefault.Visible = true;
                    btnDefault.Text = PublicTextResource.No;
                    break;

                case MessengerButtons.OKCancel:
                    btnThird.Visible = false;
                    btnSecond.Visible = true;
                    btnSecond.Text = PublicTextResource.OK;
                    btnDefault.Visible = true;
                    btnDefault.Text = PublicTextResource.Cancel;
                    break;

                case MessengerButtons.OK:
                default:
                    btnThird.Visible = false;
                    btnSecond.Visible = false;
                    btnDefault.Visible = true;
                    btnDefault.Text = PublicTextResource.OK;
                    break;
            }
            // Clearing _res keeps a result left over from an earlier ShowResult from being saved
            // from a plain message.
            _res = null;
            // The title and message are set after the button layout and before _btn is reset, so
            // the Shown resize measures the final label text.
            this.Text = _Title;
            Message = message;
            _btn = 0;



            // Returns only after a button handler hides the form or the window is closed, which is
            // why _btn is read afterwards and not in the handlers.
            ShowDialogWindow(ownerWindow);

            MessengerResult res = MessengerResult.Cancel;

            // 0 means the dialog closed without a button click (title bar close or Esc), which
            // maps to Cancel. 1 is btnDefault, 2 is btnSecond and 3 is btnThird, and what each
            // means depends on how the buttons were labelled above. For example, with YesNoCancel
            // btnDefault reads Cancel, btnSecond reads No and btnThird reads Yes.
            switch (_btn)
            {
                case 1:
                    switch (buttons)
                    {
                        case MessengerButtons.YesNoCancel:
                            res = MessengerResult.Cancel;
                            break;

                        case MessengerButtons.YesNo:
                            res = MessengerResult.No;
                            break;

                        case MessengerButtons.OKCancel:
                            res = MessengerResult.Cancel;
                            break;

                        case MessengerButtons.OK:
                            res = MessengerResult.OK;
                            break;

                        default:
                            res = MessengerResult.Cancel;
                            break;
                    }
                    break;

                case 2:
                    switch (buttons)
                    {
                        case MessengerButtons.YesNoCancel:
                            res = MessengerResult.No;
                            break;

                        case MessengerButtons.YesNo:
                            res = MessengerResult.Yes;
                            break;

                        case MessengerButtons.OKCancel:
                            res = MessengerResult.OK;
                            break;

                        default:
                            res = MessengerResult.Cancel;
                            break;
                    }
                    break;

                // btnThird is made visible only for YesNoCancel, where it reads Yes, so 3 always
                // maps to Yes.
                case 3:
                    res = MessengerResult.Yes;
                    break;

                case 0:
                default:
                    res = MessengerResult.Cancel;
                    break;
            }
            // This is read whichever way the dialog closed. For example, with the box ticked and
            // the window closed without a button, the call returns Cancel and remember is true.
            if (showMessageRemember)
            {
                remember = chkRemember.Checked;
            }
            return res;
        }

        /// <summary>
        /// buttons and icon are nullable so a caller can keep the defaults set below. With null
        /// data nothing is configured or shown, and result comes back null.
        /// </summary>
        internal MessengerResult ShowResult(MessengerButtons? buttons, MessengerIcon? icon, IWin32Window ownerWindow, IResult data, string success, string failure, bool alwaysShowAsError, bool showSuccessWarnings, bool skipResultMessage, out IResult result)
        {
            // The input result is handed back unchanged in every path.
            result = data;
            if (data != null)
            {
                // Defaults applied before the optional buttons switch. btnThird and btnSecond are
                // hidden and btnDefault reads OK, so null buttons leave a single OK answer. No
                // shown code hides btnDefault.
                btnThird.Visible = false;
                btnSecond.Visible = false;
                btnSave.Visible = false;
                // The details toggle starts in its "show more" state whenever a result is given.
                btnMore.Text = PublicTextResource.ShowMore;
                btnMore.Visible = true;
                btnDefault.Text = PublicTextResource.OK;

                // Row 1 holds the "apply to all" checkbox. A height of 0 hides it, and 32 shows
                // it.
                tlpMain.RowStyles[1].Height = 0.0f;

                if (icon != null)
                {
                    switch (icon)
                    {
                        case MessengerIcon.Error:

                            pbMain.Image = Resources.CoreImageResource.Error_64;
                            break;

                        case MessengerIcon.Question:

                            pbMain.Image = Resources.CoreImageResource.Question_64;
                            break;

                        case MessengerIcon.Warning:

                            pbMain.Image = Resources.CoreImageResource.Warning_64;
                            break;

                        case MessengerIcon.Information:
                        default:

                            pbMain.Image = Resources.CoreImageResource.Info_64;
                            break;
                    }
                }

                if (buttons != null)
                {
                    switch (buttons)
                    {
                        case MessengerButtons.YesNoCancel:
                            btnThird.Visible = true;
                            btnThird.Text = PublicTextResource.Yes;
                            btnSecond.Visible = true;
                            btnSecond.Text = PublicTextResource.No;
                            btnDefault.Visible = true;
                            btnDefault.Text = PublicTextResource.Cancel;
                            break;

                        case MessengerButtons.YesNo:
                            btnThird.Visible = false;
                            btnSecond.Visible = true;
                            btnSecond.Text = PublicTextResource.Yes;
                            btnDefault.Visible = true;
                            btnDefault.Text = PublicTextResource.No;
                            break;

                        case MessengerButtons.OKCancel:
                            btnThird.Visible = false;
                            btnSecond.Visible = true;
                            btnSecond.Text = PublicTextResource.OK;
                            btnDefault.Visible = true;
                            btnDefault.Text = PublicTextResource.Cancel;
                            break;

                        case MessengerButtons.OK:
                        default:
                            btnThird.Visible = false;
                            btnSecond.Visible = false;
                            btnDefault.Visible = true;
                            btnDefault.Text = PublicTextResource.OK;
                            break;
                    }
                }

                if (data.Error || alwaysShowAsError)
                {

                    string err;
                    // The flag passed to FindUserMessage differs between a real error and a result
                    // only forced to show as an error. When no user message is found, the result's
                    // own text is used.
                    if (data.Error) //wyjątek
                    {
                        err = Messenger.FindUserMessage(data, false);
                    }
                    else //błąd, komunikat.
                    {
                        err = Messenger.FindUserMessage(data, true);
                    }
                    if (err == "") err = data.ToString();

                    // The headline and detail are joined as "headline:\r\ndetail", for example
                    // "Import failed" and "x" give "Import failed:\r\nx". skipResultMessage drops
                    // the detail only when a headline is given.
                    if (skipResultMessage && failure != null)
                        Message = failure;
                    else if (failure == null)
                        Message = err;
                    else
                        Message = String.Format("{0}:\r\n{1}", failure, err);

                    // With no subresults there is nothing to show in the tree, so the plain
                    // message box is used instead. The Message already built is passed in, and the
                    // icon falls back to Error.
                    if (data.Subresults.Count == 0)
                    {
                        bool remember;
                        // ShowMessage hides btnMore, which also hides the tree, and clears _res,
                        // so no details or save option are offered. It also maps null buttons to
                        // OK. The checkbox row is hidden and its remember output is ignored.
                        return ShowMessage(ownerWindow, buttons == null ? MessengerButtons.OK : ((MessengerButtons)buttons), icon == null ? MessengerIcon.Error : ((MessengerIcon)icon), Message, false, null, out remember);
                    }

                    // This runs after the icon switch above, so when subresults exist the error
                    // image replaces any icon the caller passed.
                    pbMain.Image = Resources.CoreImageResource.Error_64;
                }
                else
                {
                    // Starts empty, so a success with a headline and no shown warnings gives, for
                    // example, "Saved" becomes "Saved:\r\n", which leaves a blank second line.
                    string warnings = "";
                    // A result whose State is not warning, or whose warnings were not asked for,
                    // gets the info image. Its Warnings can still appear as warning nodes in the
                    // tree, because the tree builder checks Warnings.Length and not State.
                    if (data.State == EResultStatus.warning && showSuccessWarnings)
                    {
                        pbMain.Image = Resources.CoreImageResource.Warning_64;
                        warnings = Messenger.FindUserMessage(data, true);
                    }
                    else
                        pbMain.Image = Resources.CoreImageResource.Info_64;

                    // Same rule as the failure branch. Here warnings stays "" unless the result
                    // finished with warnings and showSuccessWarnings is set, so a plain success
                    // with no headline leaves Message empty and no dialog appears.
                    if (skipResultMessage && success != null)
                        Message = success;
                    else if (success == null)
                        Message = warnings;
                    else
                        Message = String.Format("{0}:\r\n{1}", success, warnings);
                }

                // With an empty message the dialog is not shown at all, and the result comes only
                // from the current value of _btn.
                if (Message != null && Message != "")
                {
                    // _res is assigned only here, just before the dialog opens, which is what lets
                    // btnSave appear once the details are expanded.
                    _res = data;
                    this.Text = _Title;
                    _btn = 0;

                    //TreeView
                    tvResult.Nodes.Clear();
                    // The tree is cleared first, so each call shows exactly one root, the result
                    // itself, and nothing from an earlier result is left in it. The nodes are
                    // built before the dialog opens, while the tree may still be hidden.
                    tvResult.Nodes.Add(_CreateNodeWithParse(_res));

                    ShowDialogWindow(ownerWindow);
                }
            }
            MessengerResult res = MessengerResult.Cancel;

            // This repeats the mapping in ShowMessage, but switches on the nullable buttons. When
            // buttons is null, cases 1 and 2 fall to default and give Cancel.
            switch (_btn)
            {
                case 1:
                    switch (buttons)
                    {
                        case MessengerButtons.YesNoCancel:
                            res = MessengerResult.Cancel;
                            break;

                        case MessengerButtons.YesNo:
                            res = MessengerResult.No;
                            break;

                        case MessengerButtons.OKCancel:
                            res = MessengerResult.Cancel;
                            break;

                        case MessengerButtons.OK:
                            res = MessengerResult.OK;
                            break;

                        default:
                            res = MessengerResult.Cancel;
                            break;
                    }
                    break;

                case 2:
                    switch (buttons)
                    {
                        case MessengerButtons.YesNoCancel:
                            res = MessengerResult.No;
                            break;

                        case MessengerButtons.YesNo:
                            res = MessengerResult.Yes;
                            break;

                        case MessengerButtons.OKCancel:
                            res = MessengerResult.OK;
                            break;

                        default:
                            res = MessengerResult.Cancel;
                            break;
                    }
                    break;

                case 3:
                    res = MessengerResult.Yes;
                    break;

                case 0:
                default:
                    res = MessengerResult.Cancel;
                    break;
            }

            return res;
        }

        /// <summary>
        /// Inner exceptions become nested children. Only the top exception carries the "Wyjątek: "
        /// prefix, because the recursive call passes false.
        /// </summary>
        private TreeNode _CreateNodeWithParse(Exception result, bool showExceptionMark)
        {
            // Exceptions always get the error image, index 2. The recursion goes one level deeper
            // for each InnerException, so a chain of three exceptions becomes three nested nodes.
            TreeNode res = _CreateSimpleNode((showExceptionMark ? "Wyjątek: " : "") + result.Message, _GetImageIndex(true, false));

            if (result.InnerException != null)
                res.Nodes.Add(_CreateNodeWithParse(result.InnerException, false));

            res.Expand();
            return res;
        }

        private TreeNode _CreateNodeWithParse(EVRIVIKWarning warning)
        {
            // The warning is read through its Exception base for the message and inner exception,
            // and it gets the warning image.
            TreeNode res = _CreateSimpleNode(warning.Message, _GetImageIndex(false, true));

            // The warning's inner exception is built by the exception overload with no prefix, so
            // it shows the error image under a warning-image parent.
            if (warning.InnerException != null)
                res.Nodes.Add(_CreateNodeWithParse(warning.InnerException, false));

            res.Expand();
            return res;
        }

        /// <summary>
        /// Builds the subtree recursively: subresults first, then exceptions for an errored result,
        /// or warnings otherwise, never both. Only errored nodes are expanded, so the path to a
        /// failure is open when the tree is shown.
        /// </summary>
        private TreeNode _CreateNodeWithParse(IResult result)
        {
            // Warnings is read through .Length here and below, so it must be a non-null array. For
            // example, a result with Error false and two warnings gets image 1 and two warning
            // children.
            TreeNode res = _CreateSimpleNode(result.FinishedOperationDescription, _GetImageIndex(result.Error, result.Warnings.Length != 0));

            // Subresults come first among the children, so nested operations are listed above this
            // result's own exceptions or warnings.
            foreach (IResult subresult in result.Subresults)
                res.Nodes.Add(_CreateNodeWithParse(subresult));

            if (result.Error)
            {
                foreach (Exception e in result.Exceptions)
                    res.Nodes.Add(_CreateNodeWithParse(e, true));
            }
            else if (result.Warnings.Length != 0)
            {
                foreach (EVRIVIKWarning w in result.Warnings)
                    res.Nodes.Add(_CreateNodeWithParse(w));
            }
            if (result.Error)
                res.Expand();

            return res;
        }

        /// <summary>
        /// The returned indexes must match the ilResult order: 0 info, 1 warning, 2 error. Error
        /// wins over warning.
        /// </summary>
        private int _GetImageIndex(bool error, bool warning)
        {
            if (error)
                return 2;
            else if (warning)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// The same index is used for the normal and selected image, so selecting a node does not
        /// change its icon.
        /// </summary>
        private TreeNode _CreateSimpleNode(string title, int imageIndex)
        {
            return new TreeNode(title, imageIndex, imageIndex);
        }

        /// <summary>
        /// Sizes the window to fit the message label, then centres it on the working area of the
        /// screen that holds the label. It runs on Shown and every time the tree is shown or
        /// hidden.
        /// </summary>
        private void _ResizeWindow()
        {
            // The current width is kept as a floor, so toggling the tree never makes the window
            // narrower.
            int minWidth = this.ClientSize.Width;
            // The minimum size is cleared first so ClientSize can shrink below the previous lock
            // set at the end of this method. The maximum is capped to the screen's working area.
            MinimumSize = new Size(0, 0);
            // The working area of the screen that holds the label bounds the window and is also
            // used below to centre it.
            Rectangle r = Screen.GetWorkingArea(lblMessage);
            MaximumSize = new Size(r.Width, r.Height);

            // For example, a 300 px label with pnlLabel.Left 82 gives 398, which is raised to the
            // 400 minimum.
            int iw = lblMessage.Width + pnlLabel.Left + 16;
            if (iw < 400) iw = 400;
            if (iw < minWidth) iw = minWidth;

            // The message row is the label height plus 16. For example, a 96 px label gives 112,
            // which is kept because it is above 88.
            int ih = lblMessage.Height + 16;
            // 88 is the designer height of row 0, which fits the 64 px icon plus its 12 px
            // margins.
            if (ih < 88) ih = 88;
            tlpMain.RowStyles[0].Height = ih;

            // The tree's panel gets a 400 by 200 floor, and the client height runs to the bottom
            // of row 3. Without the tree, the client area ends at the bottom of the buttons row,
            // which cuts row 3 off.
            if (tvResult.Visible == true)
            {
                pnlResult.MinimumSize = new Size(400, 200);
                this.ClientSize = new Size(iw, pnlResult.Top + pnlResult.Height);
            }
            else
            {
                this.ClientSize = new Size(iw, pnlButtons.Top + pnlButtons.Height);
            }

            // When the label still overflows its panel, a scrollbar appears, and both the row and
            // the window grow by 24.
            if (pnlLabel.VerticalScroll.Enabled && pnlLabel.VerticalScroll.Visible)
            {
                tlpMain.RowStyles[0].Height = ih + 24;
                this.ClientSize = new Size(this.ClientSize.Width, this.ClientSize.Height + 24);
            }

            // The size is locked from below. Without the tree it is also locked from above, so
            // only the expanded view can be resized.
            this.MinimumSize = new Size(this.Width, this.Height);
            if (!tvResult.Visible) this.MaximumSize = this.Size;
            // The window is centred on the working area. For example, an area of 1920 by 1040 at
            // the origin and a 500 by 300 window give a location of 710, 370.
            this.Location = new System.Drawing.Point(r.Left + (r.Width - this.Width) / 2, r.Top + (r.Height - this.Height) / 2);
        }

        /// <summary>
        /// Only a Form owner is checked for marshalling. Any other IWin32Window, or null, goes
        /// straight to ShowDialog on the calling thread.
        /// </summary>
        void ShowDialogWindow(IWin32Window ownerWindow)
        {
            // When the owner form needs marshalling, ShowDialog is run through Invoke rather than
            // called directly from this thread.
            Form ownerForm = ownerWindow as Form;

            if (ownerForm != null && ownerForm.InvokeRequired)
            {
                WindowDialog method = new WindowDialog(this.ShowDialog);
                // Invoke runs ShowDialog(ownerForm) on the owner's thread and blocks until it
                // returns, so the caller still reads _btn after the dialog has closed.
                ownerForm.Invoke(method, new object[] { ownerForm });
            }
            else
            {
                this.ShowDialog(ownerWindow);
            }
        }

        /// <summary>
        /// Hiding the button also hides the tree, which resizes the window through
        /// tvResult_VisibleChanged.
        /// </summary>
        private void btnMore_VisibleChanged(object sender, EventArgs e)
        {
            if (btnMore.Visible == false)
                tvResult.Visible = false;
        }

        /// <summary>
        /// The label is switched before visibility flips, so it always names the next action: "show
        /// less" while the tree is open.
        /// </summary>
        private void btnMore_Click(object sender, EventArgs e)
        {
            if (tvResult.Visible == true)
                btnMore.Text = PublicTextResource.ShowMore;
            else
                btnMore.Text = PublicTextResource.ShowLess;

            // This flip raises tvResult_VisibleChanged, which resizes the window to include or
            // drop the tree.
            tvResult.Visible = !tvResult.Visible;

            // Saving is offered only while details are visible and a result is held. ShowMessage
            // clears _res, so plain messages never offer it.
            btnSave.Visible = tvResult.Visible && (_res != null);
        }

        private void tvResult_VisibleChanged(object sender, EventArgs e)
        {
            _ResizeWindow();
        }

        /// <summary>
        /// All answer buttons have DialogResult Cancel, so ShowDialog returns either way. _btn is
        /// what tells them apart.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Hiding the form ends the ShowDialog loop. The form is not disposed, so the same
            // instance, and its fields, are reused on the next show call.
            _btn = 1;

            this.Hide();
        }

        private void btnSecond_Click(object sender, EventArgs e)
        {
            _btn = 2;

            this.Hide();
        }

        private void btnThird_Click(object sender, EventArgs e)
        {
            _btn = 3;

            this.Hide();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The folder is set before the _res check, so the dialog opens in the last folder
            // used.
            dlgSave.InitialDirectory = Tools.FileTools.DefaultDocumentPath;

            if (_res != null)
                if (dlgSave.ShowDialog(this) == DialogResult.OK)
                {
                    // The file is written before the folder is remembered, so the default path
                    // changes only after a save that did not throw.
                    Tools.ResultLogWriter.WriteLogFile(_res, dlgSave.FileName);

                    System.IO.FileInfo fi = new System.IO.FileInfo(dlgSave.FileName);

                    // Remembers the folder the user chose as the default for the next save.
                    if (Tools.FileTools.DefaultDocumentPath != fi.DirectoryName)
                        Tools.FileTools.DefaultDocumentPath = fi.DirectoryName;
                }
        }

        /// <summary>
        /// By Shown the controls have their real sizes, so the first fit measures the actual label
        /// and not the designer values.
        /// </summary>
        private void ResultInfoBox_Shown(object sender, EventArgs e)
        {
            _ResizeWindow();
        }

        /// <summary>
        /// components holds the image list, which was created with this container. The other
        /// controls are disposed through the form's Controls by the base class.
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
        /// The RowStyles indexes used in the code depend on the row order set here: 0 is the
        /// message, 1 the remember checkbox, 2 the buttons and 3 the tree panel. The tree and
        /// btnSave start hidden, and all three answer buttons use DialogResult Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultInfoBox));
            this.ilResult = new System.Windows.Forms.ImageList(this.components);
            this.dlgSave = new System.Windows.Forms.SaveFileDialog();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.pnlRemember = new System.Windows.Forms.Panel();
            this.chkRemember = new System.Windows.Forms.CheckBox();
            this.pnlMessage = new System.Windows.Forms.Panel();
            this.pnlLabel = new System.Windows.Forms.Panel();
            this.lblMessage = new System.Windows.Forms.Label();
            this.pbMain = new System.Windows.Forms.PictureBox();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnThird = new System.Windows.Forms.Button();
            this.btnSecond = new System.Windows.Forms.Button();
            this.btnDefault = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnMore = new System.Windows.Forms.Button();
            this.pnlResult = new System.Windows.Forms.Panel();
            this.tvResult = new System.Windows.Forms.TreeView();
            this.tlpMain.SuspendLayout();
            this.pnlRemember.SuspendLayout();
            this.pnlMessage.SuspendLayout();
            this.pnlLabel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbMain)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.pnlResult.SuspendLayout();
            this.SuspendLayout();
            // 
            // ilResult
            // 
            this.ilResult.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilResult.ImageStream")));
            this.ilResult.TransparentColor = System.Drawing.Color.Transparent;
            this.ilResult.Images.SetKeyName(0, "info16.png");
            this.ilResult.Images.SetKeyName(1, "warning16.png");
            this.ilResult.Images.SetKeyName(2, "error16.png");
            // 
            // dlgSave
            // 
            this.dlgSave.DefaultExt = "txt";
            this.dlgSave.Filter = "pliki tekstowe|*.txt|Wszystkie pliki|*.*";
            this.dlgSave.SupportMultiDottedExtensions = true;
            this.dlgSave.Title = "Zapisz wynik operacji jako plik";
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.pnlRemember, 0, 1);
            this.tlpMain.Controls.Add(this.pnlMessage, 0, 0);
            this.tlpMain.Controls.Add(this.pnlButtons, 0, 2);
            this.tlpMain.Controls.Add(this.pnlResult, 0, 3);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 4;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 88F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(569, 436);
            this.tlpMain.TabIndex = 9;
            // 
            // pnlRemember
            // 
            this.pnlRemember.Controls.Add(this.chkRemember);
            this.pnlRemember.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRemember.Location = new System.Drawing.Point(0, 88);
            this.pnlRemember.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRemember.Name = "pnlRemember";
            this.pnlRemember.Padding = new System.Windows.Forms.Padding(8);
            this.pnlRemember.Size = new System.Drawing.Size(569, 32);
            this.pnlRemember.TabIndex = 8;
            // 
            // chkRemember
            // 
            this.chkRemember.AutoSize = true;
            this.chkRemember.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            this.chkRemember.Location = new System.Drawing.Point(15, 8);
            this.chkRemember.Name = "chkRemember";
            this.chkRemember.Size = new System.Drawing.Size(158, 21);
            this.chkRemember.TabIndex = 8;
            this.chkRemember.Text = "Zastosuj do wszystkich";
            this.chkRemember.UseVisualStyleBackColor = true;
            // 
            // pnlMessage
            // 
            this.pnlMessage.BackColor = System.Drawing.Color.White;
            this.pnlMessage.Controls.Add(this.pnlLabel);
            this.pnlMessage.Controls.Add(this.pbMain);
            this.pnlMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMessage.Location = new System.Drawing.Point(0, 0);
            this.pnlMessage.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMessage.Name = "pnlMessage";
            this.pnlMessage.Size = new System.Drawing.Size(569, 88);
            this.pnlMessage.TabIndex = 5;
            // 
            // pnlLabel
            // 
            this.pnlLabel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.pnlLabel.AutoScroll = true;
            this.pnlLabel.Controls.Add(this.lblMessage);
            this.pnlLabel.Location = new System.Drawing.Point(82, 12);
            this.pnlLabel.Name = "pnlLabel";
            this.pnlLabel.Size = new System.Drawing.Size(475, 62);
            this.pnlLabel.TabIndex = 5;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            this.lblMessage.Location = new System.Drawing.Point(0, 0);
            this.lblMessage.Margin = new System.Windows.Forms.Padding(0);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(162, 96);
            this.lblMessage.TabIndex = 3;
            this.lblMessage.Text = "To jest message\r\nWielolinijkowy - a jakże\r\n\r\n\r\n\r\nto jest ostatnia linia.";
            // 
            // pbMain
            // 
            this.pbMain.Location = new System.Drawing.Point(12, 12);
            this.pbMain.Name = "pbMain";
            this.pbMain.Size = new System.Drawing.Size(64, 64);
            this.pbMain.TabIndex = 3;
            this.pbMain.TabStop = false;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnThird);
            this.pnlButtons.Controls.Add(this.btnSecond);
            this.pnlButtons.Controls.Add(this.btnDefault);
            this.pnlButtons.Controls.Add(this.btnSave);
            this.pnlButtons.Controls.Add(this.btnMore);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlButtons.Location = new System.Drawing.Point(0, 120);
            this.pnlButtons.Margin = new System.Windows.Forms.Padding(0);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Padding = new System.Windows.Forms.Padding(12);
            this.pnlButtons.Size = new System.Drawing.Size(569, 47);
            this.pnlButtons.TabIndex = 6;
            // 
            // btnThird
            // 
            this.btnThird.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnThird.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnThird.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnThird.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            this.btnThird.Location = new System.Drawing.Point(313, 12);
            this.btnThird.Name = "btnThird";
            this.btnThird.Size = new System.Drawing.Size(77, 23);
            this.btnThird.TabIndex = 11;
            this.btnThird.Text = "OK";
            this.btnThird.UseVisualStyleBackColor = true;
            this.btnThird.Click += new System.EventHandler(this.btnThird_Click);
            // 
            // btnSecond
            // 
            this.btnSecond.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnSecond.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSecond.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSecond.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            this.btnSecond.Location = new System.Drawing.Point(396, 12);
            this.btnSecond.Name = "btnSecond";
            this.btnSecond.Size = new System.Drawing.Size(77, 23);
            this.btnSecond.TabIndex = 10;
            this.btnSecond.Text = "OK";
            this.btnSecond.UseVisualStyleBackColor = true;
            this.btnSecond.Click += new System.EventHandler(this.btnSecond_Click);
            // 
            // btnDefault
            // 
            this.btnDefault.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnDefault.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnDefault.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDefault.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            this.btnDefault.Location = new System.Drawing.Point(479, 12);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(75, 23);
            this.btnDefault.TabIndex = 9;
            this.btnDefault.Text = "OK";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            this.btnSave.Location = new System.Drawing.Point(96, 12);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 8;
            this.btnSave.Text = "Zapisz";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Visible = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnMore
            // 
            this.btnMore.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnMore.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            this.btnMore.Location = new System.Drawing.Point(15, 12);
            this.btnMore.Name = "btnMore";
            this.btnMore.Size = new System.Drawing.Size(75, 23);
            this.btnMore.TabIndex = 7;
            this.btnMore.Text = "Więcej >>";
            this.btnMore.UseVisualStyleBackColor = true;
            this.btnMore.VisibleChanged += new System.EventHandler(this.btnMore_VisibleChanged);
            this.btnMore.Click += new System.EventHandler(this.btnMore_Click);
            // 
            // pnlResult
            // 
            this.pnlResult.Controls.Add(this.tvResult);
            this.pnlResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlResult.Location = new System.Drawing.Point(0, 167);
            this.pnlResult.Margin = new System.Windows.Forms.Padding(0);
            this.pnlResult.Name = "pnlResult";
            this.pnlResult.Padding = new System.Windows.Forms.Padding(12, 0, 12, 12);
            this.pnlResult.Size = new System.Drawing.Size(569, 269);
            this.pnlResult.TabIndex = 7;
            // 
            // tvResult
            // 
            this.tvResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvResult.ImageIndex = 0;
            this.tvResult.ImageList = this.ilResult;
            this.tvResult.Location = new System.Drawing.Point(12, 0);
            this.tvResult.Name = "tvResult";
            this.tvResult.SelectedImageIndex = 0;
            this.tvResult.Size = new System.Drawing.Size(545, 257);
            this.tvResult.StateImageList = this.ilResult;
            this.tvResult.TabIndex = 6;
            this.tvResult.Visible = false;
            this.tvResult.VisibleChanged += new System.EventHandler(this.tvResult_VisibleChanged);
            // 
            // ResultInfoBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(569, 436);
            this.Controls.Add(this.tlpMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ResultInfoBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Shown += new System.EventHandler(this.ResultInfoBox_Shown);
            this.tlpMain.ResumeLayout(false);
            this.pnlRemember.ResumeLayout(false);
            this.pnlRemember.PerformLayout();
            this.pnlMessage.ResumeLayout(false);
            this.pnlLabel.ResumeLayout(false);
            this.pnlLabel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbMain)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.pnlResult.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }

}
