using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Resources;
using Lorvomex.Common.Defs.Tracing;
using Lorvomex.Common.UI.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using AppResources = Lorvomex.Common.UI.DAL.DALResources;

namespace Lorvomex.Common.UI.DAL
{
    /// <summary>
    ///		Represents a list of failed logon attempts.
    /// </summary>
    [DaltedorADMHelp(HelpKeyWord = "176153")]
    public class LogonFailedListControl : TraceLogMasterControl
    {
        #region Constructor(s)

        /// <summary>
        /// Constructor
        /// </summary>
        public LogonFailedListControl()
        {
            Label = "Lista nieudanych logowań";

            int currentIndex = 1;
            IDaltedorToolStripItem m_ToolStripItem = m_ToolStripItems[currentIndex];
            m_ToolStripItems.RemoveRange(currentIndex, 2);

            foreach (IDaltedorToolStripItem item in m_ToolStripItems)
            {
                if (item.Text.Contains("Filtr"))
                {
                    m_ToolStripItem = item;
                }
            }
            RemoveToolStripItems(m_ToolStripItem);
        }

        #endregion

        #region Protected overriden method(s)

        protected override object PrepareDataObject()
        {
            DataSupplier = _OperationLogSupplier = new LogonFailedSupplier();
            return m_OperationLogBindingList;
        }

        protected override void ApplyColumnsStates()
        {
            base.ApplyColumnsStates();
            foreach (GridColumn column in View.Columns)
            {
                if (column.FieldName == nameof(TraceLogRecord.Message))
                {
                    column.Width = 600;
                }
                else if (column.FieldName == nameof(TraceLogRecord.EventID))
                {
                    column.Visible = false;
                    column.Width = 2;
                    column.MaxWidth = 2;
                    column.OptionsColumn.AllowSize = false;
                    column.OptionsColumn.FixedWidth = true;
                }
                else if (column.FieldName == nameof(TraceLogRecord.XmlExtraInfo))
                {
                    column.Visible = false;
                    column.Width = 2;
                    column.MaxWidth = 2;
                    column.OptionsColumn.AllowSize = false;
                    column.OptionsColumn.FixedWidth = true;
                }
                else if (column.FieldName == nameof(TraceLogRecord.DateTimeStamp))
                {
                    column.Width = 135;
                    column.MinWidth = 135;
                    column.OptionsColumn.AllowSize = false;
                    column.OptionsColumn.FixedWidth = true;
                }
                else if (column.FieldName == nameof(TraceLogRecord.EventType))
                {
                    column.Visible = false;
                    column.Width = 2;
                    column.MaxWidth = 2;
                    column.OptionsColumn.AllowSize = false;
                    column.OptionsColumn.FixedWidth = true;
                }
                else if (column.FieldName == nameof(TraceLogRecord.MachineName))
                {
                    column.Width = 120;
                    column.MinWidth = 120;
                }
                else if (column.FieldName == nameof(TraceLogRecord.UserName))
                {
                    column.Width = 160;
                    column.MinWidth = 100;
                }
                else if (column.FieldName == nameof(TraceLogRecord.EventSource))
                {
                    column.Visible = false;
                    column.Width = 2;
                    column.MaxWidth = 2;
                    column.OptionsColumn.AllowSize = false;
                    column.OptionsColumn.FixedWidth = true;
                }
            }
        }

        #endregion

        #region Protected auto-generated code, do not edit

        /// <exclude/>
        public override void InitializeComponent()
        {
            base.InitializeComponent();

            // 
            // LogonFailedListControl
            // 
            this.Name = "LogonFailedListControl";
        }

        #endregion
    }
}
