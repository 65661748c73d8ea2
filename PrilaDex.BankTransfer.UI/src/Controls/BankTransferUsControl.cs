/*
 * Builds the tax-office transfer editor: payer and recipient groups on top, then a full-width
 * payment row, then a full-width tax obligation group. The constructor fills the period type list
 * only after layout has created the combo. Document hands its value to the base, then gives
 * bindingSourceExt control data for a tax-office document.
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
	/// Editor of a transfer to a tax office: payer, recipient (the office), amount, realization date and
	/// the tax obligation (payer's identifier, period, form symbol, obligation), bound both ways to the
	/// document through BankTransferUsControlData.
	/// </summary>
	public class BankTransferUsControl : BankTransferControl, IDocumentControl, IDocumentCreateControl
	{
		public BankTransferUsControl()
			: base()
		{
			InitializeComponent();
			// The period type is one of the document's period types, by name, as the control data takes it.
			this.PeriodType.Properties.Items.AddRange( Enum.GetNames( typeof( BankTransferUsDocument.TPeriodType ) ) );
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

					BankTransferUsDocument document = value as BankTransferUsDocument;
					// Null or a document of another kind binds the bare type, so the fields keep
					// valid bindings but stay empty.
					this.bindingSourceExt.DataSource = document != null ? new BankTransferUsControlData(document) : typeof( BankTransferUsControlData );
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
		private ComboBoxEdit PeriodType;

		/// <summary>
		/// The second table row is 55 high to fit the single payment row at y 22. The obligation
		/// group's second row sits one RowHeight lower, at y 48 (22 plus 26). The period type combo
		/// only allows a pick from its list.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.bindingSourceExt = new System.Windows.Forms.BindingSource( this.components );
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.PeriodType = new ComboBoxEdit();
			GroupBox groupControl1 = TransferEditorFields.Group( "groupControl1", "Dane wystawcy" );
			GroupBox groupControl2 = TransferEditorFields.Group( "groupControl2", "Dane odbiorcy" );
			GroupBox groupControl3 = TransferEditorFields.Group( "groupControl3", "Szczegóły płatności" );
			GroupBox groupControl4 = TransferEditorFields.Group( "groupControl4", "Zobowiązanie podatkowe" );
			((System.ComponentModel.ISupportInitialize) ( this.bindingSource ) ).BeginInit();
			((System.ComponentModel.ISupportInitialize) ( this.bindingSourceExt ) ).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();

			this.bindingSource.DataSource = typeof( BankTransferUsDocument );
			this.bindingSourceExt.DataSource = typeof( BankTransferUsControlData );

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

			TransferEditorFields.Add( groupControl4, "Typ ident.:", new TextEdit(), "PrincipalIdentifierType", this.bindingSourceExt, "PrincipalIdentifierType", 8, 22, 40 ).Properties.MaxLength = 1;
			TransferEditorFields.Add( groupControl4, "Identyfikator:", new TextEdit(), "PrincipalIdentifier", this.bindingSourceExt, "PrincipalIdentifier", 150, 22, 200 );
			TransferEditorFields.Add( groupControl4, "Formularz:", new TextEdit(), "FormSymbol", this.bindingSourceExt, "FormSymbol", 450, 22, 100 );
			TransferEditorFields.Add( groupControl4, "Typ okresu:", this.PeriodType, "PeriodType", this.bindingSourceExt, "PeriodType", 8, 22 + TransferEditorFields.RowHeight, 100 ).Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			TransferEditorFields.Add( groupControl4, "Okres:", new TextEdit(), "PeriodValue", this.bindingSourceExt, "PeriodValue", 210, 22 + TransferEditorFields.RowHeight, 80 );
			TransferEditorFields.Add( groupControl4, "Zobowiązanie:", new TextEdit(), "ObligationIdentification", this.bindingSourceExt, "ObligationIdentification", 390, 22 + TransferEditorFields.RowHeight, 300 );

			this.AutoScaleDimensions = new SizeF( 6F, 13F );
			this.Controls.Add( this.tableLayoutPanel1 );
			this.MinimumSize = new Size( 920, 300 );
			this.Name = "BankTransferUsControl";
			this.Size = new Size( 920, 300 );
			((System.ComponentModel.ISupportInitialize) ( this.bindingSource ) ).EndInit();
			((System.ComponentModel.ISupportInitialize) ( this.bindingSourceExt ) ).EndInit();
			this.tableLayoutPanel1.ResumeLayout( false );
			this.ResumeLayout( false );
		}
		#endregion
	}
}
