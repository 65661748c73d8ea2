/*
 * Lets the user enter the name of the new database in a titled group box that hosts one DBNewCtrl.
 * After the designer layout, the constructor turns off editing of the server name and of
 * integrated login on that inner control. Callers reach the inner control through the DBNewCtrl
 * property to set the server name and read the entered values. Validate turns the inner control's
 * check into a result that records exceptions instead of throwing.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.Utils;

using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.DAL;

namespace Lorvomex.Modules.DALPlugin.MSSQL.UI
{
	public class NewDBCtrl : DaltedorUIControl
	{
        private System.ComponentModel.IContainer components;
        private DBNewCtrl dbNewCtrl;
        private Lorvomex.Common.UI.Controls.DaltedorGroupBox daltedorGroupBox1;


        /// <summary>
        /// Chains to the main constructor with no ErrorProvider.
        /// </summary>
        public NewDBCtrl()
            : this(null)
		{
		}

        public NewDBCtrl(ErrorProvider errorProvider)
            : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            this.Verbose = false;
            // Must follow InitializeComponent, which sets EnableServerName to true; in the reverse
            // order the server name would stay editable.
            dbNewCtrl.EnableServerName = false;
            dbNewCtrl.EnableIntegrated = false;
		}

        /// <summary>
        /// Kontrolka zawieraj¹ca informacje o dbname, username, password i jego podmiana.
        /// </summary>
        public DBNewCtrl DBNewCtrl
        {
            get { return dbNewCtrl; }
        }

        public string GroupTitle
        {
            get { return daltedorGroupBox1.Text; }
            set { this.daltedorGroupBox1.Text = value; }
        }

        public IResult Validate(out bool valid)
        {
            CResult res = new CResult("Validate");
            valid = true;
            try
            {
                // valid becomes false when the inner control rejects its input; an exception goes
                // into the result instead.
                valid = valid & dbNewCtrl.Validate();
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dbNewCtrl = new Lorvomex.Modules.DALPlugin.MSSQL.UI.DBNewCtrl();
            this.daltedorGroupBox1 = new Lorvomex.Common.UI.Controls.DaltedorGroupBox();
            this.daltedorGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dbNewCtrl
            // 
            this.dbNewCtrl.DataSupplier = null;
            this.dbNewCtrl.DBName = "";
            this.dbNewCtrl.EnableIntegrated = false;
            this.dbNewCtrl.EnableServerName = true;
            this.dbNewCtrl.ErrorMessage = "";
            this.dbNewCtrl.Integrated = false;
            this.dbNewCtrl.Label = "Label not set";
            this.dbNewCtrl.Location = new System.Drawing.Point(7, 20);
            this.dbNewCtrl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.dbNewCtrl.Name = "dbNewCtrl";
            this.dbNewCtrl.ParentUI = null;
            this.dbNewCtrl.Password = "";
            this.dbNewCtrl.PreferredSize = new System.Drawing.Size(0, 0);
            this.dbNewCtrl.ServerName = "";
            this.dbNewCtrl.ShowDBUserCtrl = false;
            this.dbNewCtrl.Size = new System.Drawing.Size(381, 79);
            this.dbNewCtrl.TabIndex = 0;
            this.dbNewCtrl.User = "";
            this.dbNewCtrl.Verbose = false;
            // 
            // daltedorGroupBox1
            // 
            this.daltedorGroupBox1.Controls.Add(this.dbNewCtrl);
            this.daltedorGroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.daltedorGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.daltedorGroupBox1.Name = "daltedorGroupBox1";
            this.daltedorGroupBox1.Size = new System.Drawing.Size(401, 109);
            this.daltedorGroupBox1.TabIndex = 0;
            this.daltedorGroupBox1.TabStop = false;
            this.daltedorGroupBox1.Text = "Proszę wprowadzić nazwę bazy danych";
            // 
            // NewDBCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.daltedorGroupBox1);
            this.Name = "NewDBCtrl";
            this.Size = new System.Drawing.Size(401, 117);
            this.daltedorGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
