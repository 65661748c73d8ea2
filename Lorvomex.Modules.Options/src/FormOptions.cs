namespace Lorvomex.Modules.Options
{
	using System;
	using System.Windows.Forms;


	/// <summary>
	/// Form that only hosts an DaltedorOptionsMasterDetailControl filling the client area.
	/// InitializeComponent leaves its DataSupplier null, so whoever opens the form has to set it.
	/// </summary>
	public class FormOptions : Common.UI.Controls.DaltedorForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DaltedorOptionsMasterDetailControl daltedorOptionsMasterDetailControl1;

		public FormOptions()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
		private void FormOptions_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{					
			this.daltedorOptionsMasterDetailControl1 = new DaltedorOptionsMasterDetailControl();
			this.SuspendLayout();
			// 
			// daltedorOptionsMasterDetailControl1
			// 
			this.daltedorOptionsMasterDetailControl1.DataSupplier = null;
			this.daltedorOptionsMasterDetailControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.daltedorOptionsMasterDetailControl1.Location = new System.Drawing.Point(0, 0);
			this.daltedorOptionsMasterDetailControl1.Name = "daltedorOptionsMasterDetailControl1";
			this.daltedorOptionsMasterDetailControl1.Size = new System.Drawing.Size(636, 528);
			this.daltedorOptionsMasterDetailControl1.TabIndex = 0;
			// 
			// FormOptions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(636, 528);
			this.Controls.Add(this.daltedorOptionsMasterDetailControl1);
			this.Name = "FormOptions";
			this.Load += new System.EventHandler(this.FormOptions_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
