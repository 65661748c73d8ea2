/*
 * Base form that gives each derived window a help provider set up with the help file, a default
 * topic keyword, the application version and, when given, a module code. It also runs size-change
 * handling later through the message loop. Derived forms such as DetailsForm change the keyword
 * through HelpProvider.
 */
using System;
using System.Windows.Forms;
using Lorvomex.Common.UI.Controls;

namespace PrilaDex.UI.Forms
{
    /// <summary>
    /// Formatka bazowa z obsługą pomocy
    /// </summary>
    public class FormWithHelpCtrl : Form, IDaltedorHelpTarget
    {
        private DaltedorHelpProvider m_HelpProvider = new DaltedorHelpProvider();
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public FormWithHelpCtrl()
        {
            InitializeComponent();
            _ShowHelp();
        }

        /// <summary>
        /// Dostawca pomocy okna
        /// </summary>
        public HelpProvider HelpProvider
        {
            get { return m_HelpProvider; }
        }

        private void _ShowHelp()
        {
            HelpProvider.SetHelpNavigator(this, HelpNavigator.TopicId);
            HelpProvider.HelpNamespace = UIManager.HelpFile;
            HelpProvider.SetHelpKeyword(this, "150001");
            HelpProvider.SetShowHelp(this, true);
            // Dots in the readable application version are turned into underscores before it is
            // stored.
            m_HelpProvider.ModuleVersion = Lorvomex.Common.Defs.EVRIVIKUtility.GetReadableVersion(Lorvomex.Common.Application.FApplication.Info.ApplicationVersion).Replace('.', '_');
            // The module code is left at the provider's default when UIManager supplies none.
            if (UIManager.HelpModuleCode != "")
                m_HelpProvider.ModuleCode = UIManager.HelpModuleCode;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            if (this.IsHandleCreated)
            {
                // Base handling runs later via BeginInvoke; before the handle exists it does not
                // run at all, so SizeChanged is not raised then.
                this.BeginInvoke(new MethodInvoker(() => base.OnSizeChanged(e)));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            m_HelpProvider.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }
    }
}
