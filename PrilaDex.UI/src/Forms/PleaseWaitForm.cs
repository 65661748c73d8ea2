/*
 * Shows a centered message in a fixed window with no control box and no taskbar button. The
 * Message property reads and writes the label text; the form never shows or closes itself.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PrilaDex.UI.Forms
{
    /// <summary>
    /// Okno "proszę czekać" z komunikatem (pokazywane przez <see cref="MessengerUIPlugin.StartWaiterForm"/>)
    /// </summary>
    public class PleaseWaitForm : Form
    {
        private Label lblMessage;

        public PleaseWaitForm()
        {
            lblMessage = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            Controls.Add(lblMessage);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 80);
        }

        /// <summary>
        /// Komunikat okna
        /// </summary>
        public string Message
        {
            get { return lblMessage.Text; }
            set { lblMessage.Text = value; }
        }
    }
}
