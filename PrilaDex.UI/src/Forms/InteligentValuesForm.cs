/*
 * Shows an InteligentValues control in a fixed modal dialog with OK and Cancel, and returns the
 * entered values. The private constructor only builds the layout; ShowFormValues creates,
 * initializes, sizes, shows and disposes the form, and reads the values only after OK.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using PrilaDex.UI.Controls;

namespace PrilaDex.UI.Forms
{
    /// <summary>
    /// Okno z wartościami do wpisania przez użytkownika (kontrolka <see cref="InteligentValues"/>)
    /// </summary>
    public class InteligentValuesForm : FormWithHelpCtrl
    {
        private InteligentValues ctrlValues;

        private InteligentValuesForm()
        {
            ctrlValues = new InteligentValues { Dock = DockStyle.Top };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button cancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(ctrlValues);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Pokazuje okno z wartościami; po OK zwraca wpisane wartości według ich identyfikatorów.
        /// </summary>
        public static DialogResult ShowFormValues(string label, string helpKeyWord, List<IInteligentTextValue> values, out Dictionary<string, string> returnDatas)
        {
            // Stays null whenever initialization fails or the user cancels, so callers must check
            // the returned DialogResult before using it.
            returnDatas = null;
            using (InteligentValuesForm form = new InteligentValuesForm())
            {
                form.Text = label;
                form.HelpProvider.SetHelpKeyword(form, helpKeyWord);
                if (Messenger.ShowResult(form.ctrlValues.Initialize(values)).Error)
                    return DialogResult.Cancel;
                // Width is at least 360 and height adds the 36-pixel button strip, so a 300×200
                // control gives a 360×236 client area.
                form.ClientSize = new System.Drawing.Size(System.Math.Max(360, form.ctrlValues.Width), form.ctrlValues.Height + 36);
                DialogResult dr = form.ShowDialog();
                // An error while reading the values turns OK into Cancel, so OK is returned only
                // when the values were read successfully.
                if (dr == DialogResult.OK && Messenger.ShowResult(form.ctrlValues.GetReturnValues(out returnDatas)).Error)
                    return DialogResult.Cancel;
                return dr;
            }
        }
    }
}
