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

        /// <summary>
        /// Pasy dokowania menedżera pasków po czterech stronach kontrolki (kontrolki pochodne ustawiają
        /// w InitializeComponent tylko ich rozmiar i położenie).
        /// </summary>
        protected DevExpress.XtraBars.BarDockControl barDockControlTop;
        protected DevExpress.XtraBars.BarDockControl barDockControlBottom;
        protected DevExpress.XtraBars.BarDockControl barDockControlLeft;
        protected DevExpress.XtraBars.BarDockControl barDockControlRight;

        public DaltedorUIBaseControl()
        {
            barManager = new DevExpress.XtraBars.BarManager();
            barDockControlTop = CreateBarDockControl(DockStyle.Top);
            barDockControlBottom = CreateBarDockControl(DockStyle.Bottom);
            barDockControlLeft = CreateBarDockControl(DockStyle.Left);
            barDockControlRight = CreateBarDockControl(DockStyle.Right);
            barManager.Form = this;
            errorProvider = new ErrorProvider(this);
        }

        private DevExpress.XtraBars.BarDockControl CreateBarDockControl(DockStyle dock)
        {
            DevExpress.XtraBars.BarDockControl control = new DevExpress.XtraBars.BarDockControl();
            control.CausesValidation = false;
            control.Dock = dock;
            control.Manager = barManager;
            Controls.Add(control);
            return control;
        }

        /// <summary>
        /// Pasy dokowania zostają na końcu kolekcji kontrolek (dokowane jako pierwsze), tak jak gdy projektant
        /// dodaje je po zawartości, więc zawartość z Dock = Fill ich nie przykrywa.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is DevExpress.XtraBars.BarDockControl)
                return;
            foreach (DevExpress.XtraBars.BarDockControl control in new[] { barDockControlTop, barDockControlBottom, barDockControlLeft, barDockControlRight })
            {
                if (control != null && Controls.Contains(control))
                    Controls.SetChildIndex(control, Controls.Count - 1);
            }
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
