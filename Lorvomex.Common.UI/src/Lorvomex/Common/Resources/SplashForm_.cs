using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvomex.Common.Resources
{
    /// <summary>
    /// Prosty ekran powitalny (Splash) z nazwą modułu; pokazywany na własnym wątku przez
    /// Splash.ShowSplash_ i zamykany przez Splash.CloseSplash_ z dowolnego wątku.
    /// </summary>
    public class SplashForm_ : Form
    {
        private readonly Label labelModuleName;

        public SplashForm_()
            : this(string.Empty)
        {
        }

        public SplashForm_(string moduleName)
        {
            labelModuleName = new Label();
            labelModuleName.Dock = DockStyle.Fill;
            labelModuleName.TextAlign = ContentAlignment.MiddleCenter;
            labelModuleName.Font = new Font(Font.FontFamily, 14f, FontStyle.Bold);
            labelModuleName.Text = moduleName;
            Controls.Add(labelModuleName);

            Text = moduleName;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Size = new Size(400, 250);
        }

        /// <summary>
        /// Pokazuje okno i obsługuje jego komunikaty na bieżącym wątku aż do zamknięcia.
        /// </summary>
        public void ShowSplash()
        {
            System.Windows.Forms.Application.Run(this);
        }

        /// <summary>
        /// Zamyka okno; wywołane z innego wątku przekazuje zamknięcie do wątku okna.
        /// </summary>
        public void CloseSplash()
        {
            if (IsDisposed)
                return;
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(Close));
            else
                Close();
        }
    }
}
