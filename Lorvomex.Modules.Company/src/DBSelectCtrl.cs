/*
 * Lets the user pick one name from a list box filled through AddName and reports the choice by
 * raising Selected or Cancelled from the two buttons. The Select button starts disabled and is
 * enabled only while the list shows a non-empty selection; after either event, callers read
 * SelectedName and AttachAnotherDB.
 */
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;
using System;
using System.Windows.Forms;


namespace Lorvomex.Modules.Company
{
    public partial class DBSelectCtrl : DaltedorUIControl
    {
        public event EventHandler<EventArgs> Selected;
        public event EventHandler<EventArgs> Cancelled;

        public DBSelectCtrl()
        {
            InitializeComponent();
        }

        public string SelectedName
        {
            get { return m_ListBox.Text; }
            set { m_ListBox.SelectedItem = value; }
        }

        public bool AttachAnotherDB
        {
            get { return m_AttachAnotherDB.Checked; }
        }

        public void AddName(string name)
        {
            m_ListBox.Items.Add(name);
        }

        private void m_ListBox_SelectedValueChanged(object sender, EventArgs e)
        {
            // This runs on every selection change, so losing the selection disables Select again.
            m_ButtonSelect.Enabled = m_ListBox.Text != null && m_ListBox.Text.Length > 0;
        }

        private void m_ButtonCancel_Click(object sender, EventArgs e)
        {
            Cancelled.Invoke(this, null);
        }

        private void m_ButtonSelect_Click(object sender, EventArgs e)
        {
            Selected.Invoke(this, null);
        }
    }
}
