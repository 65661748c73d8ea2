/*
 * Collects a user name, password and domain in a fixed dialog and hands them back as a
 * NetworkCredential, with an optional connection description on top. The constructor lays out a
 * two-column, five-row table: the description, three label-and-box rows from _Row, then the
 * buttons.
 */
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace PrilaDex.UI.Forms
{
    /// <summary>
    /// Okno logowania do zasobu sieciowego: użytkownik, hasło, domena
    /// </summary>
    public class NetAuthenticateForm : Form
    {
        private Label lblConnection;
        private TextBox txtUser;
        private TextBox txtPassword;
        private TextBox txtDomain;

        public NetAuthenticateForm()
        {
            TableLayoutPanel tlp = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 5, Padding = new Padding(8) };
            lblConnection = new Label { AutoSize = true };
            tlp.Controls.Add(lblConnection, 0, 0);
            tlp.SetColumnSpan(lblConnection, 2);
            txtUser = _Row(tlp, 1, "Użytkownik:");
            txtPassword = _Row(tlp, 2, "Hasło:");
            txtPassword.UseSystemPasswordChar = true;
            txtDomain = _Row(tlp, 3, "Domena:");
            // Right-to-left flow puts Cancel, added first, at the right edge, with OK beside it.
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.RightToLeft };
            Button cancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            tlp.Controls.Add(buttons, 0, 4);
            tlp.SetColumnSpan(buttons, 2);
            Controls.Add(tlp);
            AcceptButton = ok;
            CancelButton = cancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 170);
        }

        /// <summary>
        /// Puts the label in column 0 and a box filling column 1 of the given row, and returns the
        /// box so the caller can keep or adjust it, as is done for the password.
        /// </summary>
        private static TextBox _Row(TableLayoutPanel tlp, int row, string label)
        {
            tlp.Controls.Add(new Label { Text = label, AutoSize = true }, 0, row);
            TextBox txt = new TextBox { Dock = DockStyle.Fill };
            tlp.Controls.Add(txt, 1, row);
            return txt;
        }

        /// <summary>
        /// Opis połączenia nad polami
        /// </summary>
        public string ConnectionLabel
        {
            get { return lblConnection.Text; }
            set { lblConnection.Text = value; }
        }

        /// <summary>
        /// Dane logowania wpisane przez użytkownika
        /// </summary>
        public NetworkCredential Credential
        {
            // Builds a new credential from the current box texts on every read, with no checks, so
            // empty fields give empty strings.
            get { return new NetworkCredential(txtUser.Text, txtPassword.Text, txtDomain.Text); }
        }
    }
}
