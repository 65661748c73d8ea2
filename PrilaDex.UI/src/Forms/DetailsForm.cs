/*
 * Hosts one detail control inside three nested docked panels, sizes the window to that control's
 * minimum and decides at closing time whether the window may close. The constructor that takes a
 * control sorts it by type once, FormClosing relies on that result, and FormClosed unregisters the
 * form from DetailedWindowManagement. Each instance gets its own Guid, exposed as FormIdentifier.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using PrilaDex.UI.Controls;
using PrilaDex.UI.Presentation;

namespace PrilaDex.UI.Forms
{
    /// <summary>
    /// Formatka z kontrolką wyświetlania szczegółów
    /// </summary>
    public partial class DetailsForm : FormWithHelpCtrl
    {
        Guid _identifier;
        ISizeControlledElement _elem;
        IListedDetailedControl _control;
        DetailedControlWithActions _actions;
        bool _ForceClose;
        /// <summary>
        /// Konstruktor
        /// </summary>
        public DetailsForm()
        {
            InitializeComponent();
            _identifier = Guid.NewGuid();
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="ctr">Kontrolka wyświetlająca</param>
        /// <param name="label">Tytuł okna</param>
        public DetailsForm(Control ctr, string label):this()
        {
            // Each cast yields null when ctr lacks that type, so any mix of the three may be set;
            // FormClosing asks _control first and _actions only when _control is null.
            _elem = ctr as ISizeControlledElement;
            _control = ctr as IListedDetailedControl;
            _actions = ctr as DetailedControlWithActions;
            SetDetailsControl(ctr, label);
            if (_elem != null && _elem.MinimalRequiredSize != Size.Empty)
            {
                // The 16 pixels cover pnlBack's 8-pixel padding on both sides, e.g. a minimum of
                // 400x300 gives a client size of 416x316; an empty size keeps the designer's
                // 563x351.
                ClientSize = new Size(_elem.MinimalRequiredSize.Width + 16, _elem.MinimalRequiredSize.Height + 16);
            }
        }


        /// <summary>
        /// Ustawia kontrolkę do wyswietlania szczegółów
        /// </summary>
        /// <param name="ctr">Kontrolka wyświetlająca</param>
        /// <param name="label">Tytuł okna</param>
        public void SetDetailsControl(Control ctr, string label)
        {
            // pnlMain holds only the current detail control, so earlier ones are disposed before
            // the collection is cleared.
            foreach (Control c in pnlMain.Controls) c.Dispose();
            pnlMain.Controls.Clear();
            ctr.Dock = DockStyle.Fill;
            ctr.Margin = new Padding(0);
            pnlMain.Controls.Add(ctr);
            this.Text = label;
            // Without IHelpInfo the form keeps the default keyword set by FormWithHelpCtrl.
            if (ctr is IHelpInfo) HelpProvider.SetHelpKeyword(this, (ctr as IHelpInfo).HelpKeyWord);
        }

        private void DetailsForm_Load(object sender, EventArgs e)
        {
            ControlPresentationManager.PerformSimplePresentation(pnlBack, SpecificAppElementKind.DialogWindow);
            // pnlBorder has 1-pixel padding around pnlMain, so its presentation shows as a thin
            // frame.
            ControlPresentationManager.PerformSimplePresentation(pnlBorder, SpecificAppElementKind.DialogWindowBorder);
            ControlPresentationManager.PerformSimplePresentation(pnlMain, SpecificAppElementKind.DialogWindow);
        }

        /// <summary>
        /// Identyfikator okienka
        /// </summary>
        public Guid FormIdentifier
        {
            get { return _identifier; }
        }

        public bool ForceClose
        {
            get { return _ForceClose; }
            set { _ForceClose = value; }
        }

        private void DetailsForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            DetailedWindowManagement.UnregisterDetailForm(this);
        }

        private void DetailsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // ForceClose skips both checks, so the window closes even if the hosted control would
            // object.
            if (ForceClose) return;
            if (_control != null)
            {
                bool cancel;
                bool close;
                // A true cancel output from SetElement keeps the window open.
                _control.SetElement(null, null, out cancel, out close);
                if (cancel)
                {
                    e.Cancel = true;
                }
            }
            else if (_actions != null)
            {
                e.Cancel = _actions.CheckCancelClose();
            }

        }


    }
}
