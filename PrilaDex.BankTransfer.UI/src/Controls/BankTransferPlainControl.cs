/*
 * Edits a plain transfer document through two binding sources: bindingSource, set to the document
 * type, and bindingSourceExt, bound to a BankTransferPlainControlData wrapper built for each
 * assigned document. Setting Document builds the new wrapper, moves the PropertyChanged
 * subscription from the old wrapper to the new one and rebinds. A document of any other type
 * leaves the wrapper null. The white-list caption is recomputed when the wrapper reports a
 * white-list change and whenever the data source changes.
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
	/// Editor of a plain (domestic) transfer: payer, recipient, title, amount and realization date, and
	/// the split payment (VAT) part, bound both ways to the document through BankTransferPlainControlData.
	/// </summary>
	public class BankTransferPlainControl : BankTransferControl, IDocumentControl, IDocumentCreateControl
	{
		private BankTransferPlainControlData data;

		public BankTransferPlainControl()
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

					// Unsubscribing the old wrapper stops a replaced document's changes from
					// updating this control's caption.
					if ( data != null )
						data.PropertyChanged -= Data_PropertyChanged;
					BankTransferPlainDocument document = value as BankTransferPlainDocument;
					data = document != null ? new BankTransferPlainControlData( document ) : null;
					if ( data != null )
						data.PropertyChanged += Data_PropertyChanged;
					// Without a wrapper the source gets only the type, so the bindings keep their
					// schema but have no item to show.
					this.bindingSourceExt.DataSource = data != null ? data : typeof( BankTransferPlainControlData );

					// A split payment may be switched only while the transfer is neither executed nor sent.
					this.VatTransfer.Enabled = data != null && data.CanChangeVatTtransfer;
				}
				finally
				{
					InternalDataSourceSetting = false;
				}
			}
		}

		protected override ButtonEdit PrincipalAccountButtonEdit { get { return PrincipalAccount; } }

		/// <summary>
		/// The white list result is reset by the control data when the account or the tax number
		/// changes; its caption follows.
		/// </summary>
		private void Data_PropertyChanged( object sender, PropertyChangedEventArgs e )
		{
			if ( e.PropertyName == "WhiteList" || e.PropertyName == "WhiteListDate" )
				this.WhiteList.Text = WhiteListText( data );
		}

		private static string WhiteListText( BankTransferPlainControlData data )
		{
			if ( data == null || data.WhiteList == null )
				return "Biała lista: nie sprawdzono";
			// Example: with WhiteList true and a date set, the caption is the on-list text
			// followed by the short date in parentheses; with no date, nothing is appended.
			string date = data.WhiteListDate.HasValue ? " (" + data.WhiteListDate.Value.ToShortDateString() + ")" : "";
			return ( data.WhiteList.Value ? "Biała lista: rachunek na liście" : "Biała lista: rachunku nie ma na liście" ) + date;
		}

		/// <summary>
		/// This fires when Document assigns the new source; data has already been replaced by then,
		/// so the caption matches the new document.
		/// </summary>
		private void BindingSourceExt_DataSourceChanged( object sender, EventArgs e )
		{
			this.WhiteList.Text = WhiteListText( data );
		}

		#region Component Designer generated code
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.BindingSource bindingSourceExt;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private ButtonEdit PrincipalAccount;
		private MemoEdit TitleEdit;
		private CheckEdit VatTransfer;
		private LabelControl WhiteList;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.bindingSourceExt = new System.Windows.Forms.BindingSource( this.components );
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			GroupBox groupControl1 = TransferEditorFields.Group( "groupControl1", "Dane wystawcy" );
			GroupBox groupControl2 = TransferEditorFields.Group( "groupControl2", "Dane odbiorcy" );
			GroupBox groupControl3 = TransferEditorFields.Group( "groupControl3", "Szczegóły płatności" );
			GroupBox groupControl4 = TransferEditorFields.Group( "groupControl4", "Mechanizm podzielonej płatności" );
			((System.ComponentModel.ISupportInitialize) ( this.bindingSource ) ).BeginInit();
			((System.ComponentModel.ISupportInitialize) ( this.bindingSourceExt ) ).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();

			this.bindingSource.DataSource = typeof( BankTransferPlainDocument );
			this.bindingSourceExt.DataSource = typeof( BankTransferPlainControlData );
			this.bindingSourceExt.DataSourceChanged += new EventHandler( this.BindingSourceExt_DataSourceChanged );

			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 50F ) );
			this.tableLayoutPanel1.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 50F ) );
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add( new RowStyle( SizeType.Absolute, 145F ) );
			this.tableLayoutPanel1.RowStyles.Add( new RowStyle( SizeType.Absolute, 110F ) );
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

			this.TitleEdit = TransferEditorFields.Add( groupControl3, "Tytułem:", new MemoEdit(), "TitleEdit", this.bindingSourceExt, "Title", 8, 22, 810 );
			this.TitleEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.TitleEdit.Size = new Size( 810, 38 );
			this.TitleEdit.Properties.MaxLength = 140;
			this.TitleEdit.Properties.AcceptsReturn = false;
			TransferEditorFields.AddPayment( groupControl3, this.bindingSource, this.bindingSourceExt, 70 );

			this.VatTransfer = new CheckEdit();
			this.VatTransfer.Location = new Point( 8, 22 );
			this.VatTransfer.Name = "VatTransfer";
			this.VatTransfer.Properties.Caption = "Przelew w mechanizmie podzielonej płatności";
			this.VatTransfer.Size = new Size( 300, 20 );
			this.VatTransfer.TabIndex = 0;
			this.VatTransfer.DataBindings.Add( new Binding( "EditValue", this.bindingSourceExt, "VatTransfer", true, DataSourceUpdateMode.OnPropertyChanged ) );
			groupControl4.Controls.Add( this.VatTransfer );
			TransferEditorFields.Add( groupControl4, "Kwota VAT:", new CalcEdit(), "VatTransferAmount", this.bindingSource, "VatTransferAmount", 8, 48, 116, "N2" ).Properties.Precision = 2;
			TransferEditorFields.Add( groupControl4, "NIP:", new TextEdit(), "VatTransferNIP", this.bindingSourceExt, "VatTransferNIP", 290, 48, 110 );
			TransferEditorFields.Add( groupControl4, "Nr faktury:", new TextEdit(), "VatTransferInvoiceNumber", this.bindingSourceExt, "VatTransferInvoiceNumber", 520, 48, 200 );
			this.WhiteList = new LabelControl();
			this.WhiteList.Location = new Point( 320, 25 );
			this.WhiteList.Name = "WhiteList";
			groupControl4.Controls.Add( this.WhiteList );

			this.AutoScaleDimensions = new SizeF( 6F, 13F );
			this.Controls.Add( this.tableLayoutPanel1 );
			this.MinimumSize = new Size( 920, 350 );
			this.Name = "BankTransferPlainControl";
			this.Size = new Size( 920, 350 );
			((System.ComponentModel.ISupportInitialize) ( this.bindingSource ) ).EndInit();
			((System.ComponentModel.ISupportInitialize) ( this.bindingSourceExt ) ).EndInit();
			this.tableLayoutPanel1.ResumeLayout( false );
			this.ResumeLayout( false );
		}
		#endregion
	}
}
