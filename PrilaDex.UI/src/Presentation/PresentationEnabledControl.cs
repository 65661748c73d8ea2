using System.Windows.Forms;

namespace PrilaDex.UI.Presentation
{

    /// <summary>
    ///  Klasa bazowa dla kontrolek na prezentacji
    /// </summary>
    public class PresentationEnabledControl : UserControl, IPresentationEnabled
    {
        /// <summary>
        /// Records whether the constructor registered with ControlPresentationManager, so Dispose
        /// unregisters only in that case.
        /// </summary>
        private bool _auto;
        /// <summary>
        ///  Inicjalizator
        /// </summary>
        public PresentationEnabledControl()
            : this(false)
        {
        }
        /// <summary>
        ///  Inicjalizator
        /// </summary>
        /// <param name="presentationChangeAutoApply">true -  jeœli kontrolka ma reagowac na zdarzenie zmiany presentacji</param>
        protected PresentationEnabledControl(bool presentationChangeAutoApply)
        {
            _auto = presentationChangeAutoApply;
            if (_auto)
                ControlPresentationManager.RegisterEnabledControl(this);
            // Runs inside the base constructor, so an override sees derived-class fields before
            // the derived constructor body has set them.
            ComponentsInitialize();
            // Presentation is applied on Load, just before the control is first shown, not in the
            // constructor.
            Load += new System.EventHandler(PresentationEnabledControl_Load);
        }

        /// <summary>
        ///  Metoda do wywołania w celu wykonania operacji na prezentacji
        /// </summary>
        public void PerformPresentation()
        {
            // Public entry point; it can be called again to reapply the presentation after a
            // change.
            _PerformPresentation();
        }
        /// <summary>
        /// Metoda, w której wykonywane są operacje przypisania prezentacji
        /// </summary>
        protected virtual void _PerformPresentation()
        {
            // wyszczególnienie w każdej kontrolce wszystkich typów kontrolek zależnych 
            // (DataGrid, Label, Text, RichText itp...)
        }
        /// <summary>
        /// Rejestracja wszystkich potrzebnych rzeczy
        /// </summary>
        protected virtual void ComponentsInitialize()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (_auto)
                ControlPresentationManager.UnregisterEnabledControl(this);
            base.Dispose(disposing);
        }
        private void PresentationEnabledControl_Load(object sender, System.EventArgs e)
        {
            PerformPresentation();
        }
    }
}
