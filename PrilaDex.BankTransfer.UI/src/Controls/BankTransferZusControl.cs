/*
 * Builds the ZUS transfer editor: payer and recipient groups on top, then a full-width payment
 * row, then a full-width group of ZUS payment data in two rows. The constructor fills the payment
 * type list with the enum's names after layout. Document hands its value to the base, then gives
 * bindingSourceExt control data for a ZUS document.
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
	/// Editor of a transfer to ZUS: payer, recipient, amount, realization date and the ZUS part (payer's
	/// NIP and identifier, payment type, period, declaration and decision numbers), bound both ways to
	/// the document through BankTransferZusControlData.
	/// </summary>
	public class BankTransferZusControl : BankTransferControl, IDocumentControl, IDocumentCreateControl
	{
		public BankTransferZusControl()
			: base()
		{
			InitializeComponent();
			// The payment type is one of the document's payment types, by name, as the control data takes it.
			this.PaymentType.Properties.Items.AddRange( Enum.GetNames( typeof( BankTransferZusDocument.TPaymentType ) ) );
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

					BankTransferZusDocument document = value as BankTransferZusDocument;
					// Null or another kind of document binds the bare type, so the fields stay
					// bound but empty.
					this.bindingSourceExt.DataSource = document != null ? new BankTransferZusControlData(document) : typeof( BankTransferZusControlData );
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
		private ComboBoxEdit PaymentType;

		/// <summary>
		/// The ZUS group's second row starts at y 48 (22 plus RowHeight 26). The payer identifier
		/// type takes a single character, and the payment type only a pick from its list.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.bindingSourceExt = new System.Windows.Forms.BindingSource( this.components );
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.PaymentType = new ComboBoxEdit();
			GroupBox groupControl1 = TransferEditorFields.Group( "groupControl1", "Dane wystawcy" );
			GroupBox groupControl2 = TransferEditorFields.Group( "groupControl2", "Dane odbiorcy" );
			GroupBox groupControl3 = TransferEditorFields.Group( "groupControl3", "Szczegóły płatności" );
			GroupBox groupControl4 = TransferEditorFields.Group( "groupControl4", "Dane płatności ZUS" );
			((System.ComponentModel.ISupportInitialize) ( this.bindingSource ) ).BeginInit();
			((System.ComponentModel.ISupportInitialize) ( this.bindingSourceExt ) ).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();

			this.bindingSource.DataSource = typeof( BankTransferZusDocument );
			this.bindingSourceExt.DataSource = typeof( BankTransferZusControlData );

			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 50F ) );
			this.tableLayoutPanel1.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 50F ) );
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add( new RowStyle( SizeType.Absolute, 145F ) );
			this.tableLayoutPanel1.RowStyles.Add( new RowStyle( SizeType.Absolute, 55F ) );
			this.tableLayoutPanel1.RowStyles.Add( new RowStyle( SizeType.Percent, 100F ) );
			this.tableLayoutPanel1.Controls.Add( groupControl1, 0, 0 );
			this.tableLayoutPanel1.Controls.Add( groupControl2, 1, 0 );
			this.tableLayoutPanel1.Controls.Add( groupControl3, 0, 1 );
			this.tableLayoutPanel1.SetColumnSpan( groupControl3, 2 );
			this.tableLayoutPanel1.Controls.Add( groupControl4, 0, 2 );
			this.tableLayoutPanel1.SetColumnSpan( groupControl4, 2 );
			this.tableLayoutPanel1.Dock = DockStyle.Fill;
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";

			this.PrincipalAccount = TransferEditorFields.AddPrincipal( groupControl1, this.bindingSourceExt );
			TransferEditorFields.AddRecipient( groupControl2, this.bindingSourceExt );

			TransferEditorFields.AddPayment( groupControl3, this.bindingSource, this.bindingSourceExt, 22 );

			TransferEditorFields.Add( groupControl4, "NIP płatnika:", new TextEdit(), "PayerNIPIdentifier", this.bindingSourceExt, "PayerNIPIdentifier", 8, 22, 110 );
			TransferEditorFields.Add( groupControl4, "Typ ident.:", new TextEdit(), "PayerIdentifierType", this.bindingSourceExt, "PayerIdentifierType", 220, 22, 40 ).Properties.MaxLength = 1;
			TransferEditorFields.Add( groupControl4, "Identyfikator:", new TextEdit(), "PayerIdentifier", this.bindingSourceExt, "PayerIdentifier", 360, 22, 200 );
			TransferEditorFields.Add( groupControl4, "Typ wpłaty:", this.PaymentType, "PaymentType", this.bindingSourceExt, "PaymentType", 8, 22 + TransferEditorFields.RowHeight, 110 ).Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			TransferEditorFields.Add( groupControl4, "Okres:", new TextEdit(), "Period", this.bindingSourceExt, "Period", 220, 22 + TransferEditorFields.RowHeight, 80 );
			TransferEditorFields.Add( groupControl4, "Deklaracja:", new TextEdit(), "DeclarationNumber", this.bindingSourceExt, "DeclarationNumber", 400, 22 + TransferEditorFields.RowHeight, 60 );
			TransferEditorFields.Add( groupControl4, "Nr decyzji:", new TextEdit(), "DecisionNumber", this.bindingSourceExt, "DecisionNumber", 560, 22 + TransferEditorFields.RowHeight, 200 );

			this.AutoScaleDimensions = new SizeF( 6F, 13F );
			this.Controls.Add( this.tableLayoutPanel1 );
			this.MinimumSize = new Size( 920, 300 );
			this.Name = "BankTransferZusControl";
			this.Size = new Size( 920, 300 );
			((System.ComponentModel.ISupportInitialize) ( this.bindingSource ) ).EndInit();
			((System.ComponentModel.ISupportInitialize) ( this.bindingSourceExt ) ).EndInit();
			this.tableLayoutPanel1.ResumeLayout( false );
			this.ResumeLayout( false );
		}
		#endregion
	}
}
