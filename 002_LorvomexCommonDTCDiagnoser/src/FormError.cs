using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvomex.Common.DTCDiagnoser
{
  /// <summary>
  /// Okno błędu diagnostyki DTC: komunikat wyjątku (jeśli jest) i tekst z przebiegu testu lub
  /// konfiguracji. Treść można zaznaczyć i skopiować.
  /// </summary>
  public class FormError : Form
  {
    private TextBox textBoxDetails;
    private Label labelMessage;
    private Button btnOK;

    public FormError(Exception exception, string info)
    {
      InitializeComponent();

      labelMessage.Text = exception != null ? exception.Message : Resources.ErrorWithoutException;
      textBoxDetails.Text = (info ?? string.Empty).Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
      if (exception != null)
      {
        textBoxDetails.AppendText(Environment.NewLine + exception.ToString());
      }
    }

    private void InitializeComponent()
    {
      this.labelMessage = new Label();
      this.textBoxDetails = new TextBox();
      this.btnOK = new Button();
      this.SuspendLayout();
      // 
      // labelMessage
      // 
      this.labelMessage.AutoSize = false;
      this.labelMessage.Location = new Point(12, 9);
      this.labelMessage.Name = "labelMessage";
      this.labelMessage.Size = new Size(460, 40);
      this.labelMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      // 
      // textBoxDetails
      // 
      this.textBoxDetails.Location = new Point(12, 52);
      this.textBoxDetails.Multiline = true;
      this.textBoxDetails.Name = "textBoxDetails";
      this.textBoxDetails.ReadOnly = true;
      this.textBoxDetails.ScrollBars = ScrollBars.Both;
      this.textBoxDetails.WordWrap = false;
      this.textBoxDetails.Size = new Size(460, 220);
      this.textBoxDetails.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      // 
      // btnOK
      // 
      this.btnOK.DialogResult = DialogResult.OK;
      this.btnOK.Location = new Point(397, 282);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new Size(75, 23);
      this.btnOK.Text = "OK";
      this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      // 
      // FormError
      // 
      this.AcceptButton = this.btnOK;
      this.CancelButton = this.btnOK;
      this.ClientSize = new Size(484, 316);
      this.Controls.Add(this.labelMessage);
      this.Controls.Add(this.textBoxDetails);
      this.Controls.Add(this.btnOK);
      this.MinimizeBox = false;
      this.Name = "FormError";
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = Resources.ErrorCaption;
      this.TopMost = true;
      this.ResumeLayout(false);
    }
  }
}
