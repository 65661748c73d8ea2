using System.Windows.Forms;

namespace PrilaDex.UI.Controls
{
    /// <summary>
    /// A control with a single-line border around one embedded control, which fills it.
    /// </summary>
    public class BorderedControl : UserControl
    {
        public BorderedControl()
        {
            BorderStyle = BorderStyle.FixedSingle;
        }

        /// <summary>
        /// Puts the control inside the border, in place of whatever was embedded before.
        /// </summary>
        protected void EmbedControl(Control control)
        {
            SuspendLayout();
            Controls.Clear();
            control.Dock = DockStyle.Fill;
            control.Margin = new Padding(0);
            Controls.Add(control);
            ResumeLayout(true);
        }
    }
}
