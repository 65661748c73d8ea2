/*
 * Shows a page of editable settings as a three-column grid of caption label, value text box and
 * folder button. The constructor registers the page as a data target of an
 * AdminOptionsMainSupplier. The first time the page becomes visible it reads the data once,
 * accepts it as the baseline and builds the rows. Text box edits go straight into the bound
 * KeyValues row, so Changed, ApplyChanges and CancelChanges work on that row data. Apply and
 * cancel do nothing before the first read.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Modules.Administration
{
    /// <summary>
    /// Settings page of the administration module: the settings AdminOptionsMainSupplier reads and
    /// writes (DSAdminOptionsMain.KeyValues), each as its caption, its value and a button that chooses
    /// the folder it names. Apply writes them, cancel rolls them back.
    /// </summary>
    public class AdminOptionsMain : DaltedorOptionsItem
    {
        /// <summary>
        /// Controls fill the cells in the order they are added, so each setting must add exactly
        /// three controls or every later row shifts by a column.
        /// </summary>
        private readonly TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, AutoScroll = true };
        /// <summary>
        /// Set on the first visible read and never reset, so showing the page again neither reads
        /// again nor overwrites edits made so far.
        /// </summary>
        private bool dataRead;

        public AdminOptionsMain()
        {
            Title = "Administracja systemem";
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            Controls.Add(layout);
            new AdminOptionsMainSupplier().AddDataTarget(this);
        }

        protected override object PrepareDataObject()
        {
            return new DSAdminOptionsMain();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // The read waits until the page is first shown, so a page that is never opened never
            // reads.
            if (Visible && !dataRead)
            {
                dataRead = true;
                _Show(ReadData(null));
                // What was read is the page's starting point: changes and cancel are measured from it.
                DSAdminOptionsMain data = ControlDataObject as DSAdminOptionsMain;
                if (data != null)
                    data.AcceptChanges();
                _ShowRows(data);
            }
        }

        public override void ApplyChanges()
        {
            if (dataRead)
                _Show(WriteData(null));
        }

        public override void CancelChanges()
        {
            if (dataRead)
            {
                _Show(CancelChanges(null));
                // Rebuilds the boxes from the data object after cancel, since the existing boxes
                // still hold the edited texts.
                _ShowRows(ControlDataObject as DSAdminOptionsMain);
            }
        }

        public override bool Changed()
        {
            return IsDataChanged(null);
        }

        /// <summary>
        /// A row of the page for each setting of the data read.
        /// </summary>
        private void _ShowRows(DSAdminOptionsMain data)
        {
            // Clearing first lets cancel rebuild the rows without duplicating them; with null data
            // the page stays empty.
            layout.Controls.Clear();
            if (data == null)
                return;
            foreach (DSAdminOptionsMain.KeyValuesRow row in data.KeyValues.Rows)
            {
                DSAdminOptionsMain.KeyValuesRow keyValue = row;
                TextBox value = new TextBox { Dock = DockStyle.Fill, Text = keyValue.Value };
                // Only a real difference is written to the row, so a box refilled with the row's
                // own value leaves the row as it is.
                value.TextChanged += (s, e) => { if (keyValue.Value != value.Text) keyValue.Value = value.Text; };
                Button choose = new Button { Text = keyValue.ButtonText, AutoSize = true };
                choose.Click += (s, e) =>
                {
                    using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = keyValue.Value })
                    {
                        // The chosen path goes into the text box, and its TextChanged handler then
                        // carries it into the row.
                        if (dialog.ShowDialog(this) == DialogResult.OK)
                            value.Text = dialog.SelectedPath;
                    }
                };
                layout.Controls.Add(new Label { Text = keyValue.Name, AutoSize = true, Anchor = AnchorStyles.Left });
                layout.Controls.Add(value);
                layout.Controls.Add(choose);
            }
        }

        /// <summary>
        /// Only failures are shown; a successful result is not reported.
        /// </summary>
        private static void _Show(IResult result)
        {
            if (result.Error)
                UserInteraction.ShowResult(result);
        }
    }
}
