using Lorvomex.Common.UI.Controls;


namespace Lorvomex.Modules.Company
{
    partial class DBSelectForm
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta formularzy Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
			this.m_DBSelectCtrl = new Lorvomex.Modules.Company.DBSelectCtrl();
			this.SuspendLayout();
			// 
			// m_DBSelectCtrl
			// 
			this.m_DBSelectCtrl.ChangesCancelStyle = Lorvomex.Common.UI.Controls.ChangesCancelConfirmationStyle.AskForSaveDataAndProceed;
			this.m_DBSelectCtrl.DataSupplier = null;
			this.m_DBSelectCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_DBSelectCtrl.Label = "Label not set";
			this.m_DBSelectCtrl.Location = new System.Drawing.Point(0, 0);
			this.m_DBSelectCtrl.Name = "m_DBSelectCtrl";
			this.m_DBSelectCtrl.ParentUI = null;
			this.m_DBSelectCtrl.PreferredSize = new System.Drawing.Size(0, 0);
			this.m_DBSelectCtrl.SelectedName = "";
			this.m_DBSelectCtrl.Size = new System.Drawing.Size(223, 230);
			this.m_DBSelectCtrl.TabIndex = 0;
			this.m_DBSelectCtrl.Verbose = true;
			// 
			// DBSelectForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(223, 230);
			this.Controls.Add(this.m_DBSelectCtrl);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.Name = "DBSelectForm";
			this.ShowInTaskbar = true;
			this.Text = "Wybór firmy";
			this.ResumeLayout(false);

        }

        #endregion

        private DBSelectCtrl m_DBSelectCtrl;
    }
}
