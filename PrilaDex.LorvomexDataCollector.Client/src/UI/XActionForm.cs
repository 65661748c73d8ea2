/*
 * Builds a modal dialog from a CollectorAction's form definition by stacking one XFormRow per
 * definition row in a scrolling panel. Rows hand field values to SetValue through their DataSet
 * event, and Register fills the list that Verify walks. The form passes itself to each row, so
 * rows can reach it as the IVerification. Submit sets DialogResult to OK only after every
 * registration passes and all registered values have been written. Cancel and Skip set their
 * result at once, with no checking. Items reads the collected values back in the order their keys
 * first arrived.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using PrilaDex.LorvomexDataCollector.Client.Resources;

namespace PrilaDex.LorvomexDataCollector.Client.UI
{
    /// <summary>
    /// Okno formularza akcji zbierania danych, zbudowane z definicji (wiersze i kolumny). Zatwierdzenie
    /// sprawdza pola (wymagalność, wyrażenie regularne) i zamyka okno z OK; rezygnacja - z Cancel;
    /// pominięcie - z Ignore. Items to wartości pól formularza (klucz - nazwa pola).
    /// </summary>
    public class XActionForm : Form, IVerification
    {
        /// <summary>
        /// Used when the definition gives a width of zero or less.
        /// </summary>
        private const int DefaultWidth = 500;

        /// <summary>
        /// Holds the latest value per field name; the keys list beside it keeps the order in which
        /// each name first arrived, which a Dictionary does not promise.
        /// </summary>
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();
        private readonly List<string> keys = new List<string>();
        private readonly List<Registration> registrations = new List<Registration>();
        /// <summary>
        /// Shows one error icon per failing control; the form owns it and disposes it in Dispose.
        /// </summary>
        private readonly ErrorProvider errorProvider = new ErrorProvider();
        private readonly Panel panel = new Panel();

        public XActionForm(CollectorAction action, Dictionary<string, string> existingItems)
        {
            Action = action;
            CollectorForm definition = action.Form;

            SuspendLayout();
            Text = definition.Title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            // For example, a definition Width of 0 gives 500, while 320 is used as given.
            int width = definition.Width > 0 ? definition.Width : DefaultWidth;
            panel.Dock = DockStyle.Fill;
            panel.AutoScroll = true;
            Controls.Add(panel);

            int y = 0;
            if (definition.Rows != null)
            {
                foreach (FormRow row in definition.Rows)
                {
                    XFormRow ctrl = new XFormRow(row, width, this, existingItems);
                    ctrl.SubmitClicked += Submit;
                    // Cancel and Skip set the result directly and run no field checks.
                    ctrl.CancelClicked += () => { DialogResult = DialogResult.Cancel; };
                    ctrl.SkipClicked += () => { DialogResult = DialogResult.Ignore; };
                    ctrl.DataSet += SetValue;
                    // Rows are stacked top to bottom: with rows 40 and 60 high, the second row
                    // sits at y 40 and y ends at 100.
                    ctrl.Location = new Point(0, y);
                    panel.Controls.Add(ctrl);
                    y += ctrl.Height;
                }
            }
            // A definition Height of zero or less sizes the client area to the summed row heights,
            // 100 in the example above; a fixed height relies on the panel's AutoScroll for
            // overflow.
            ClientSize = new Size(width, definition.Height > 0 ? definition.Height : y);
            ResumeLayout(false);
        }

        public CollectorAction Action { get; private set; }

        /// <summary>
        /// Wartości pól w kolejności ich podania.
        /// </summary>
        public List<CollectorDataItem> Items
        {
            get
            {
                // A new list is built on every read; setting a, then b, then a again yields a then
                // b, with the latest value for a.
                return keys.ConvertAll((key) => { return new CollectorDataItem { Key = key, Value = values[key] }; });
            }
        }

        public void Register(Field field, Control control, Func<string> value)
        {
            registrations.Add(new Registration { Field = field, Control = control, Value = value });
        }

        private void SetValue(string key, string value)
        {
            // A null or empty key is dropped, so a field with an empty Name never reaches Items.
            if (string.IsNullOrEmpty(key)) { return; }
            // Only the first arrival of a key adds it to the order; later values overwrite it in
            // place.
            if (!values.ContainsKey(key)) { keys.Add(key); }
            values[key] = value;
        }

        private void Submit()
        {
            if (Verify())
            {
                DialogResult = DialogResult.OK;
            }
        }

        private bool Verify()
        {
            Control first = null;
            foreach (Registration r in registrations)
            {
                // A getter that returns null is treated as an empty value.
                string value = r.Value() ?? string.Empty;
                string error = string.Empty;
                // Whitespace-only input counts as missing for a required field.
                if (r.Field.Required && string.IsNullOrWhiteSpace(value))
                {
                    error = Params.FieldRequired;
                }
                else if (!string.IsNullOrEmpty(r.Field.Regex) && value.Length > 0 && !Regex.IsMatch(value, r.Field.Regex))
                {
                    // The pattern is checked only on non-empty input, so an optional empty field
                    // passes; Regex.IsMatch also matches anywhere in the value unless the pattern
                    // is anchored.
                    error = Params.FieldInvalid;
                }
                // An empty error string clears an icon left from an earlier failed submit.
                errorProvider.SetError(r.Control, error);
                // Every failing field gets its icon, but only the first in registration order
                // receives focus.
                if (error.Length > 0 && first == null)
                {
                    first = r.Control;
                }
            }
            if (first != null)
            {
                first.Focus();
                // On failure nothing is written to the values, and the dialog stays open.
                return false;
            }
            // Every registered field is handed over, also one left empty and never changed.
            foreach (Registration r in registrations)
            {
                SetValue(r.Field.Name, r.Value() ?? string.Empty);
            }
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The panel and the rows sit in Controls, so base.Dispose releases them; the
                // ErrorProvider is not a control and is released here.
                errorProvider.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Pairs a field definition with its control and a getter, which is called at each Verify
        /// so the current value is checked.
        /// </summary>
        private class Registration
        {
            public Field Field;
            public Control Control;
            public Func<string> Value;
        }
    }
}
