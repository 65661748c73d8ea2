using System;
using System.ComponentModel;
using System.Windows.Forms;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.UI.Controls
{
    /// <summary>
    /// Podstawowa formatka Daltedor: okno, w którym FOGS uruchamia kontrolki DaltedorUIControl,
    /// z dostawcą pomocy i zapamiętywaniem parametrów (jak DaltedorUIControl).
    /// </summary>
    public class DaltedorForm : Form, IControlRunnable, IDaltedorHelpTarget, IDaltedorParametrizedObject
    {
        protected DaltedorHelpProvider m_HelpProvider = new DaltedorHelpProvider();
        private DaltedorUIControl mainControl;
        private bool isInClosing;

        public DaltedorForm()
        {
            // Help settings come from the form type's DaltedorHelpSettingsAttribute (as for
            // DaltedorUIControl); callers may change them afterwards.
            HelpHelper.ApplyHelpSettings(this);
        }

        #region IControlRunnable Members

        /// <summary>
        /// Osadza kontrolkę w oknie (wypełnia całe okno); kontrolka staje się kontrolką główną okna.
        /// </summary>
        public virtual void HostControl(DaltedorUIControl controlToHost)
        {
            if (controlToHost == null)
                throw new ArgumentNullException("controlToHost");

            SuspendLayout();
            try
            {
                controlToHost.Dock = DockStyle.Fill;
                Controls.Add(controlToHost);
                mainControl = controlToHost;
            }
            finally
            {
                ResumeLayout();
            }
        }

        /// <summary>
        /// Typ kontrolki głównej okna albo null, gdy okno nie ma kontrolki głównej.
        /// </summary>
        public virtual Type MainControlType()
        {
            return mainControl != null ? mainControl.GetType() : null;
        }

        #endregion

        #region IDaltedorHelpTarget Members

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HelpProvider HelpProvider
        {
            get { return m_HelpProvider; }
        }

        #endregion

        /// <summary>
        /// Prawda od chwili rozpoczęcia zamykania okna (o ile zamknięcie nie zostało anulowane).
        /// </summary>
        [Browsable(false)]
        public bool IsInClosing
        {
            get { return isInClosing; }
        }

        #region IDaltedorParametrizedObject Members

        [Browsable(false)]
        public virtual string ObjectClassId
        {
            get { return GetType().FullName; }
        }

        [Browsable(false)]
        public virtual string ObjectInstanceId
        {
            get { return Name; }
        }

        [Browsable(false)]
        public virtual ParametrizationLevel ParametrizationLevel
        {
            get { return ParametrizationLevel.DoesntMatter; }
        }

        protected virtual void OnLoadParameters()
        {
            if (!FCommonServer.CurrentSessionOpened || DesignMode)
                return;
            FParametersHelper.LoadObjectParameters(this);
        }

        protected virtual void OnStoreParameters()
        {
            if (!FCommonServer.CurrentSessionOpened || DesignMode)
                return;
            FParametersHelper.StoreObjectParameters(this);
        }

        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!DesignMode)
                OnLoadParameters();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            isInClosing = true;
            base.OnFormClosing(e);
            if (e.Cancel)
                isInClosing = false;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            OnStoreParameters();
            base.OnFormClosed(e);
        }
    }
}
