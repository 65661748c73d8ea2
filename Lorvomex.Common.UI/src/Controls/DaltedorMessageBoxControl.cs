/*
 * Fills a message dialog with an icon, text, an optional check-box and up to three buttons chosen
 * by a MessageBoxButtons value. SetValues runs before the control is shown: it sets the texts and,
 * through SetButton, the DialogResult each button stands for. A button click copies the check-box
 * state back into the caller's CheckBoxOptions and sets that result on the hosting form, which
 * closes it when shown modally.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvomex.Common.UI.Controls
{
    /// <summary>
    /// Treść okna komunikatu (DaltedorMessageBoxForm, DaltedorMessageBoxGeneralForm): ikona, tekst,
    /// opcjonalny check-box i do trzech przycisków wg MessageBoxButtons. Naciśnięcie przycisku ustawia
    /// wynik okna, w którym kontrolka jest osadzona.
    /// </summary>
    [ToolboxItem(true)]
    public class DaltedorMessageBoxControl : DaltedorUIControl
    {
        protected PictureBox pictureBoxIcon;
        protected Label labelMessage;
        protected CheckBox checkBoxZastosuj;
        protected DaltedorButton daltedorButton1;
        protected DaltedorButton daltedorButton2;
        protected DaltedorButton daltedorButton3;

        /// <summary>
        /// Results the three buttons give; SetValues overwrites them for the buttons it uses, and
        /// OnButtonClick hands them to the form.
        /// </summary>
        private DialogResult button1Meaning = DialogResult.OK;
        private DialogResult button2Meaning = DialogResult.Cancel;
        private DialogResult button3Meaning = DialogResult.Cancel;
        /// <summary>
        /// Kept from SetValues so the click handler can write the check-box state back into the
        /// same object; null means no write-back.
        /// </summary>
        private CheckBoxOptions checkOptions;

        public DaltedorMessageBoxControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stan check-boxa okna.
        /// </summary>
        [Browsable(false)]
        public bool Checked
        {
            get { return checkBoxZastosuj.Checked; }
        }

        /// <summary>
        /// Ustawia treść komunikatu, ikonę, przyciski (z przyciskiem domyślnym) i check-box.
        /// </summary>
        public void SetValues(IWin32Window owner, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon,
                              MessageBoxDefaultButton defaultbutton, MessageBoxOptions options, CheckBoxOptions checkOptions)
        {
            this.checkOptions = checkOptions;
            labelMessage.Text = message;
            pictureBoxIcon.Image = GetIcon(icon);
            // MessageBoxIcon.None, and any value GetIcon does not map, hides the picture box.
            pictureBoxIcon.Visible = pictureBoxIcon.Image != null;

            if (checkOptions != null && checkOptions.ShowCheckBox)
            {
                checkBoxZastosuj.Visible = true;
                checkBoxZastosuj.Checked = checkOptions.Checked;
                checkBoxZastosuj.Text = checkOptions.ChekBoxLabel;
            }
            else
            {
                checkBoxZastosuj.Visible = false;
            }

            // Buttons 2 and 3 are made visible first because an earlier call may have hidden them.
            // Each case then hides the ones it does not use; YesNo, for example, gives Yes and No
            // and hides button 3.
            daltedorButton2.Visible = daltedorButton3.Visible = true;
            switch (buttons)
            {
                case MessageBoxButtons.OK:
                    SetButton(daltedorButton1, ref button1Meaning, DialogResult.OK, ControlsResources.InfoBoxOK);
                    daltedorButton2.Visible = daltedorButton3.Visible = false;
                    break;
                case MessageBoxButtons.OKCancel:
                    SetButton(daltedorButton1, ref button1Meaning, DialogResult.OK, ControlsResources.InfoBoxOK);
                    SetButton(daltedorButton2, ref button2Meaning, DialogResult.Cancel, ControlsResources.InfoBoxCancel);
                    daltedorButton3.Visible = false;
                    break;
                case MessageBoxButtons.AbortRetryIgnore:
                    SetButton(daltedorButton1, ref button1Meaning, DialogResult.Abort, ControlsResources.InfoBoxAbort);
                    SetButton(daltedorButton2, ref button2Meaning, DialogResult.Retry, ControlsResources.InfoBoxRetry);
                    SetButton(daltedorButton3, ref button3Meaning, DialogResult.Ignore, ControlsResources.InfoBoxIgnore);
                    break;
                case MessageBoxButtons.YesNoCancel:
                    SetButton(daltedorButton1, ref button1Meaning, DialogResult.Yes, ControlsResources.InfoBoxYes);
                    SetButton(daltedorButton2, ref button2Meaning, DialogResult.No, ControlsResources.InfoBoxNo);
                    SetButton(daltedorButton3, ref button3Meaning, DialogResult.Cancel, ControlsResources.InfoBoxCancel);
                    break;
                case MessageBoxButtons.YesNo:
                    SetButton(daltedorButton1, ref button1Meaning, DialogResult.Yes, ControlsResources.InfoBoxYes);
                    SetButton(daltedorButton2, ref button2Meaning, DialogResult.No, ControlsResources.InfoBoxNo);
                    daltedorButton3.Visible = false;
                    break;
                case MessageBoxButtons.RetryCancel:
                    SetButton(daltedorButton1, ref button1Meaning, DialogResult.Retry, ControlsResources.InfoBoxRetry);
                    SetButton(daltedorButton2, ref button2Meaning, DialogResult.Cancel, ControlsResources.InfoBoxCancel);
                    daltedorButton3.Visible = false;
                    break;
            }

            // Button2 or Button3 counts only when that button is shown; otherwise the first button
            // gets focus, so OKCancel with Button3 selects OK.
            DaltedorButton defaultButton = defaultbutton == MessageBoxDefaultButton.Button2 && daltedorButton2.Visible ? daltedorButton2
                : defaultbutton == MessageBoxDefaultButton.Button3 && daltedorButton3.Visible ? daltedorButton3
                : daltedorButton1;
            defaultButton.Select();
        }

        /// <summary>
        /// Always the first button, whatever SetValues selected as default.
        /// </summary>
        public override IButtonControl AcceptButton()
        {
            return daltedorButton1;
        }

        /// <summary>
        /// meaning is passed by ref so one helper sets both a button's text and that button's
        /// result field.
        /// </summary>
        private static void SetButton(DaltedorButton button, ref DialogResult meaning, DialogResult result, string text)
        {
            meaning = result;
            button.Text = text;
        }

        /// <summary>
        /// Hand and Stop share Error's value, Exclamation shares Warning's and Asterisk shares
        /// Information's, so those names land in these cases too.
        /// </summary>
        private static Image GetIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error:
                    return SystemIcons.Error.ToBitmap();
                case MessageBoxIcon.Warning:
                    return SystemIcons.Warning.ToBitmap();
                case MessageBoxIcon.Question:
                    return SystemIcons.Question.ToBitmap();
                case MessageBoxIcon.Information:
                    return SystemIcons.Information.ToBitmap();
                default:
                    return null;
            }
        }

        private void OnButtonClick(object sender, EventArgs e)
        {
            // Written before the form closes so the caller can read the final tick from its
            // CheckBoxOptions afterwards.
            if (checkOptions != null)
                checkOptions.Checked = checkBoxZastosuj.Checked;

            Form form = FindForm();
            // Outside a form there is nothing to close, so only the check state is saved.
            if (form == null)
                return;
            if (sender == daltedorButton1)
                form.DialogResult = button1Meaning;
            else if (sender == daltedorButton2)
                form.DialogResult = button2Meaning;
            else if (sender == daltedorButton3)
                form.DialogResult = button3Meaning;
        }

        /// <summary>
        /// Buttons are 78 px wide at x 6, 90 and 174, which leaves 6 px gaps and a 6 px right
        /// margin in the 258 px width. Bottom-right anchors keep them in that corner as the control
        /// grows, while the label stretches with it.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBoxIcon = new PictureBox();
            this.labelMessage = new Label();
            this.checkBoxZastosuj = new CheckBox();
            this.daltedorButton1 = new DaltedorButton();
            this.daltedorButton2 = new DaltedorButton();
            this.daltedorButton3 = new DaltedorButton();
            this.SuspendLayout();
            this.pictureBoxIcon.Location = new Point(8, 8);
            this.pictureBoxIcon.Size = new Size(32, 32);
            this.pictureBoxIcon.SizeMode = PictureBoxSizeMode.CenterImage;
            this.labelMessage.Location = new Point(47, 8);
            this.labelMessage.Size = new Size(203, 36);
            this.labelMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            this.checkBoxZastosuj.Location = new Point(47, 46);
            this.checkBoxZastosuj.AutoSize = true;
            this.checkBoxZastosuj.Visible = false;
            this.daltedorButton1.Location = new Point(6, 71);
            this.daltedorButton1.Size = new Size(78, 24);
            this.daltedorButton1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.daltedorButton1.Click += new EventHandler(OnButtonClick);
            this.daltedorButton2.Location = new Point(90, 71);
            this.daltedorButton2.Size = new Size(78, 24);
            this.daltedorButton2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.daltedorButton2.Click += new EventHandler(OnButtonClick);
            this.daltedorButton3.Location = new Point(174, 71);
            this.daltedorButton3.Size = new Size(78, 24);
            this.daltedorButton3.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.daltedorButton3.Click += new EventHandler(OnButtonClick);
            this.Controls.Add(this.pictureBoxIcon);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.checkBoxZastosuj);
            this.Controls.Add(this.daltedorButton1);
            this.Controls.Add(this.daltedorButton2);
            this.Controls.Add(this.daltedorButton3);
            this.Name = "DaltedorMessageBoxControl";
            this.Size = new Size(258, 99);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
