/*
 * Builds the SEPA transfer editor: payer and recipient groups sit side by side above a full-width
 * payment group that holds the title, amount and date. The amount and realization date bind to the
 * inherited bindingSource, and every other field binds to bindingSourceExt. Document refills
 * bindingSourceExt with control data for a SEPA document.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using PrilaDex.BankTransfer.Service;
using PrilaDex.BankTransfer.UI.BankTransfer;
using PrilaDex.BankTransfer.UI.Controls;
using PrilaDex.Documents;

namespace PrilaDex.BankTransfer.UI
{
	/// <summary>
	/// Editor of a SEPA transfer: payer, recipient, title, amount and realization date, bound both ways
	/// to the document through BankTransferSepaControlData.
	/// </summary>
	public class BankTransferSepaControl : BankTransferControl, IDocumentControl, IDocumentCreateControl
	{
		public BankTransferSepaControl()
			: base()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override IDocument Document
		{
			set
			{
				base.Document = value;

				try
				{
					// Rebinding is loading, not a user's edit.
					InternalDataSourceSetting = true;

					BankTransferSepaDocument document = value as BankTransferSepaDocument;
					// Any other value, null included, binds the bare type: the BindingSource keeps
					// its member list for the bindings but holds no item, so the fields show
					// empty.
					this.bindingSourceExt.DataSource = document != null ? new BankTransferSepaControlData(document) : typeof( BankTransferSepaControlData );
				}
				finally
				{
					InternalDataSourceSetting = false;
				}
			}
		}

		protected override ButtonEdit PrincipalAccountButtonEdit { get { return PrincipalAccount; } }

		#region Component Designer generated code
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.BindingSource bindingSourceExt;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private ButtonEdit PrincipalAccount;
		private MemoEdit TitleEdit;

		/// <summary>
		/// The title sits at y 22 and is 38 high, so AddPayment's row at y 70 starts just below it.
		/// With AcceptsReturn off, Enter moves to the next field instead of breaking the line.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.bindingSourceExt = new System.Windows.Forms.BindingSource( this.components );
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			GroupBox groupControl1 = TransferEditorFields.Group( "groupControl1", "Dane wystawcy" );
			GroupBox groupControl2 = TransferEditorFields.Group( "groupControl2", "Dane odbiorcy" );
			GroupBox groupControl3 = TransferEditorFields.Group( "groupControl3", "Szczegóły płatności" );
			((System.ComponentModel.ISupportInitialize) ( this.bindingSource ) ).BeginInit();
			((System.ComponentModel.ISupportInitialize) ( this.bindingSourceExt ) ).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();

			this.bindingSource.DataSource = typeof( BankTransferSepaDocument );
			this.bindingSourceExt.DataSource = typeof( BankTransferSepaControlData );

			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 50F ) );
			this.tableLayoutPanel1.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 50F ) );
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add( new RowStyle( SizeType.Absolute, 145F ) );
			this.tableLayoutPanel1.RowStyles.Add( new RowStyle( SizeType.Percent, 100F ) );
			this.tableLayoutPanel1.Controls.Add( groupControl1, 0, 0 );
			this.tableLayoutPanel1.Controls.Add( groupControl2, 1, 0 );
			this.tableLayoutPanel1.Controls.Add( groupControl3, 0, 1 );
			this.tableLayoutPanel1.SetColumnSpan( groupControl3, 2 );
			this.tableLayoutPanel1.Dock = DockStyle.Fill;
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";

			this.PrincipalAccount = TransferEditorFields.AddPrincipal( groupControl1, this.bindingSourceExt );
			TransferEditorFields.AddRecipient( groupControl2, this.bindingSourceExt );

			this.TitleEdit = TransferEditorFields.Add( groupControl3, "Tytułem:", new MemoEdit(), "TitleEdit", this.bindingSourceExt, "Title", 8, 22, 810 );
			this.TitleEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.TitleEdit.Size = new Size( 810, 38 );
			this.TitleEdit.Properties.MaxLength = 140;
			this.TitleEdit.Properties.AcceptsReturn = false;
			TransferEditorFields.AddPayment( groupControl3, this.bindingSource, this.bindingSourceExt, 70 );

			this.AutoScaleDimensions = new SizeF( 6F, 13F );
			this.Controls.Add( this.tableLayoutPanel1 );
			this.MinimumSize = new Size( 920, 260 );
			this.Name = "BankTransferSepaControl";
			this.Size = new Size( 920, 260 );
			((System.ComponentModel.ISupportInitialize) ( this.bindingSource ) ).EndInit();
			((System.ComponentModel.ISupportInitialize) ( this.bindingSourceExt ) ).EndInit();
			this.tableLayoutPanel1.ResumeLayout( false );
			this.ResumeLayout( false );
		}
		#endregion
	}
}
