/*
 * Wraps a single OperationProgressBarControl that fills the whole control, giving a wizard page a
 * place to show operation progress. The constructor runs the designer layout first and only then
 * hides the progress bar's extra button. Disposal releases the designer container, if any, before
 * the base control.
 */
using System.Data.SqlClient;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.Utils;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.UI.DAL;

namespace Lorvomex.Modules.DALPlugin.MSSQL.UI
{
    public class CompanyProgressCtrl : DaltedorUIControl
    {
        private System.ComponentModel.IContainer components;
        Lorvomex.Common.UI.Controls.OperationProgressBarControl progressCtrl;


        public CompanyProgressCtrl()
            : base()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // progressCtrl is null until InitializeComponent has run, so this must stay after that
            // call.
            progressCtrl.ButtonMoreVisible = false;
        }



        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs whether or not disposing is true, so the base control always releases its own
            // resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressCtrl = new Lorvomex.Common.UI.Controls.OperationProgressBarControl();
            this.SuspendLayout();
            // 
            // progressCtrl
            // 
            this.progressCtrl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.progressCtrl.ChangesCancelStyle = Lorvomex.Common.UI.Controls.ChangesCancelConfirmationStyle.DontAskForAnythingAndProceed;
            this.progressCtrl.DataSupplier = null;
            this.progressCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressCtrl.Label = "Label not set";
            this.progressCtrl.Location = new System.Drawing.Point(0, 0);
            this.progressCtrl.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.progressCtrl.Name = "progressCtrl";
            this.progressCtrl.ParentUI = null;
            this.progressCtrl.PreferredSize = new System.Drawing.Size(0, 0);
            this.progressCtrl.Size = new System.Drawing.Size(396, 229);
            this.progressCtrl.TabIndex = 0;
            this.progressCtrl.Verbose = false;
            // 
            // CreateCompanyCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.progressCtrl);
            this.Name = "CreateCompanyCtrl";
            this.Size = new System.Drawing.Size(401, 234);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
