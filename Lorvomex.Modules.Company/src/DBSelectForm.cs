/*
 * Shows the selection control as a dialog. The constructor subscribes to its Selected and
 * Cancelled events, and each handler sets DialogResult to OK or Cancel before closing. A caller of
 * ShowDialog therefore gets the outcome, then reads the choice through Control.
 */
using System;
using Lorvomex.Common.UI.Controls;
using System.Windows.Forms;


namespace Lorvomex.Modules.Company
{
    public partial class DBSelectForm : DaltedorForm
    {
        public DBSelectForm()
        {
            InitializeComponent();
            m_DBSelectCtrl.Selected += new EventHandler<EventArgs>(m_DBSelectCtrl_Selected);
            m_DBSelectCtrl.Cancelled += new EventHandler<EventArgs>(m_DBSelectCtrl_Cancelled);
        }

        void m_DBSelectCtrl_Cancelled(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        void m_DBSelectCtrl_Selected(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            Close();
        }       

        public DBSelectCtrl Control
        {
            get { return m_DBSelectCtrl; }
        }
    }
}
