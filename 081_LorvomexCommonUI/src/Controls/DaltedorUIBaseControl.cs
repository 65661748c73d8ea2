using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lorvomex.Common.UI.Controls.Interfaces;

namespace Lorvomex.Common.UI.Controls
{
    /// <summary>
    /// Podstawa kontrolek interfejsu Daltedor: kontrolka użytkownika z własnym dostawcą błędów
    /// (ErrorProvider) i menedżerem pasków (barManager), tworzonymi razem z kontrolką.
    /// </summary>
    [ToolboxItem(false)]
    public class DaltedorUIBaseControl : XtraUserControl, IUIControl
    {
        protected ErrorProvider errorProvider;

        /// <summary>
        /// Menedżer pasków kontrolki (pasek narzędzi kontrolki, menu kontekstowe).
        /// </summary>
        protected DevExpress.XtraBars.BarManager barManager;

        public DaltedorUIBaseControl()
        {
            barManager = new DevExpress.XtraBars.BarManager();
            barManager.Form = this;
            errorProvider = new ErrorProvider(this);
        }

        /// <summary>
        /// Dostawca błędów walidacji kontrolki.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual ErrorProvider ErrorProvider
        {
            get { return errorProvider; }
        }

        /// <summary>
        /// Wstrzymuje układanie kontrolki na czas serii zmian (do EndUpdate).
        /// </summary>
        public void BeginUpdate()
        {
            SuspendLayout();
        }

        /// <summary>
        /// Kończy serię zmian rozpoczętą przez BeginUpdate i układa kontrolkę.
        /// </summary>
        public void EndUpdate()
        {
            ResumeLayout(true);
        }

        /// <summary>
        /// Kontrolka do osadzenia w oknie (ona sama).
        /// </summary>
        public virtual Control GetControl()
        {
            return this;
        }

        /// <summary>
        /// Obsługa skrótu klawiaturowego; zwraca prawdę, gdy skrót został obsłużony.
        /// </summary>
        protected virtual bool HandleKeyboardShortcut(KeyEventArgs e)
        {
            return false;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (HandleKeyboardShortcut(new KeyEventArgs(keyData)))
                return true;
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && errorProvider != null)
            {
                errorProvider.Dispose();
                errorProvider = null;
            }
            if (disposing && barManager != null)
            {
                barManager.Dispose();
                barManager = null;
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Panel pokazywany przez DaltedorMasterGrid zamiast siatki, gdy brak wyników.
    /// </summary>
    [ToolboxItem(false)]
    public class DaltedorNoResultsControl : UserControl
    {
        private readonly Label label;

        public DaltedorNoResultsControl()
        {
            label = new Label();
            label.Dock = DockStyle.Fill;
            label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            label.Text = ControlsResources.NoResults;
            Controls.Add(label);
        }
    }
}
