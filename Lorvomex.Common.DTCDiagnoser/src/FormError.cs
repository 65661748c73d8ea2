/*
 * Modal dialog showing a failed diagnostics step. Its text combines the caller's step description
 * with the full exception text. A single OK button both confirms and cancels, so the caller's
 * ShowDialog returns DialogResult.OK however the user closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvomex.Common.DTCDiagnoser
{
  /// <summary>
  /// Dialog showing a diagnostics failure: the description of the failed step and the exception
  /// details.
  /// </summary>
  public class FormError : Form
  {
    private readonly TextBox textBoxDetails;
    private readonly Button buttonOK;

    public FormError(Exception exception, string info)
    {
      this.Text = Resources.DTCDiagnostics;
      this.StartPosition = FormStartPosition.CenterParent;
      this.ClientSize = new Size(520, 320);
      this.MinimizeBox = false;
      this.MaximizeBox = false;
      this.ShowInTaskbar = false;

      this.textBoxDetails = new TextBox();
      this.textBoxDetails.Multiline = true;
      this.textBoxDetails.ReadOnly = true;
      this.textBoxDetails.ScrollBars = ScrollBars.Both;
      this.textBoxDetails.WordWrap = false;
      // Fill lets the text box take whatever space the bottom-docked button leaves.
      this.textBoxDetails.Dock = DockStyle.Fill;
      // A null info gives an empty first part. A null exception leaves only the info. Otherwise
      // ToString adds the exception type, message and stack after a blank line.
      this.textBoxDetails.Text = (info ?? string.Empty)
        + (exception != null ? Environment.NewLine + Environment.NewLine + exception.ToString() : string.Empty);

      this.buttonOK = new Button();
      this.buttonOK.Text = "OK";
      this.buttonOK.DialogResult = DialogResult.OK;
      this.buttonOK.Dock = DockStyle.Bottom;

      this.Controls.Add(this.textBoxDetails);
      this.Controls.Add(this.buttonOK);
      this.AcceptButton = this.buttonOK;
      // With the same button set as AcceptButton and CancelButton, both Enter and Esc close the
      // dialog with OK.
      this.CancelButton = this.buttonOK;
    }
  }
}
