/*
 * Hosts exactly one type-specific bank transfer editor, chosen by the document's type Guid: plain,
 * US, ZUS, currency or SEPA. The incoming document is wrapped in the matching document type and
 * handed to that editor. Each editor is created on first use and then reused. Change events from
 * the active editor are raised again as this control's own, with this control as sender. On
 * Validating, edits are copied back into the document that was set from outside, so setting
 * Document must come before validation for anything to be written back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using PrilaDex.BankTransfer.UI.Controls;
using PrilaDex.Documents;
using PrilaDex.Documents.Controls;
using PrilaDex.DocumentsSystem;
using PrilaDex.DocumentsSystem.Controls;
using PrilaDex.Defs;
using PrilaDex.BankTransfer.Service;
using Lorvomex.Common.Subjects.UI.ValidationRules;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.Lookups.Controls;
using PrilaDex.UI.ErrorHandling;
using System.Windows.Forms.ComponentModel;
using PrilaDex.BankDocuments.Service;
using PrilaDex.BankTransfer.Service.BankDocumentsHierarchy;

namespace PrilaDex.BankTransfer.UI.BankTransfer
{
	/// <summary>
	/// Root user control for Bank transfer plain.
	/// </summary>
	public class BankTransferRootControl : XtraUserControl, IDocumentControl
	{
		/// <summary>
		/// One cached instance per transfer type. Each is created lazily and kept after being
		/// swapped out.
		/// </summary>
		private BankTransferPlainControl bankTransferPlainControl = null;
		private BankTransferUsControl bankTransferUsControl = null;
		private BankTransferZusControl bankTransferZusControl = null;
		private BankTransferCurrencyControl bankTransferCurrencyControl = null;
		private BankTransferSepaControl bankTransferSepaControl = null;
		/// <summary>
		/// The document that was set from outside, kept only while a matching editor shows it.
		/// Validating copies edits into it.
		/// </summary>
		private BankTransferDocument docToSave = null;

		private System.ComponentModel.IContainer components = null;

		public BankTransferRootControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The editor currently docked in this control. It stays null until a document of a known
		/// type arrives.
		/// </summary>
		private BankTransferControl BankTransferControl { get; set; }

		private void SelectBankTransferControlByDocument( BankTransferDocument doc )
		{
			try
			{
				if ( doc == null )
					return;
				BankTransferControl from = BankTransferControl;
				BankTransferControl to = null;
				// The type Guid selects the editor. The editor gets a new type-specific document
				// built from doc, not doc itself. An unknown type leaves to as null.
				if (doc.TypeId.GuidId == BankDocumentsHierarchy.Types.Bank.BankTransfer.BankTransferPlain.Guid)
				{
					to = BankTransferPlainControl;
					((BankTransferPlainControl)to).Document = new BankTransferPlainDocument( doc );
				}
                else if (doc.TypeId.GuidId == BankDocumentsHierarchy.Types.Bank.BankTransfer.BankTransferUS.Guid)
                {
                    to = BankTransferUsControl;
                    ((BankTransferUsControl)to).Document = new BankTransferUsDocument(doc);
                }
                else if (doc.TypeId.GuidId == BankDocumentsHierarchy.Types.Bank.BankTransfer.BankTransferZUS.Guid)
                {
                    to = BankTransferZusControl;
                    ((BankTransferZusControl)to).Document = new BankTransferZusDocument(doc);
                }
				else if ( doc.TypeId.GuidId == BankDocumentsHierarchy.Types.Bank.BankTransfer.BankTransferCurrency.Guid)
				{
					to = BankTransferCurrencyControl;
					((BankTransferCurrencyControl)to).Document = new BankTransferCurrencyDocument( doc );
				}
				else if ( doc.TypeId.GuidId == BankDocumentsHierarchy.Types.Bank.BankTransfer.BankTransferSepa.Guid )
				{
					to = BankTransferSepaControl;
					((BankTransferSepaControl) to).Document = new BankTransferSepaDocument( doc );
				}

				// The swap is skipped when the same editor is chosen again. This keeps its
				// DocumentChanged subscription single while only its document is replaced.
				if ( from != to )
				{
					try
					{
						this.SuspendLayout();
						// The new editor is subscribed, docked and added before the old one is
						// unsubscribed and removed. Layout is suspended so the switch happens in
						// one pass.
						if ( to != null )
						{
							to.DocumentChanged += OnDocumentChanged;
							to.Dock = DockStyle.Fill;
							Controls.Add( to );
							BankTransferControl = to;
						}
						if ( from != null )
						{
							from.DocumentChanged -= OnDocumentChanged;
							Controls.Remove( from );
						}
					}
					finally
					{
						this.ResumeLayout();
					}
				}
				// Without a matching editor there is nothing to write back, so the saved reference
				// is cleared.
				docToSave = to != null ? doc : null;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Created on first access and reused afterwards, so switching back to this type shows the
		/// same instance.
		/// </summary>
		private BankTransferPlainControl BankTransferPlainControl
		{
			get
			{
				if ( bankTransferPlainControl == null )
					bankTransferPlainControl = new BankTransferPlainControl();
				return bankTransferPlainControl;
			}
		}
		private BankTransferUsControl BankTransferUsControl
		{
			get
			{
				if ( bankTransferUsControl == null )
					bankTransferUsControl = new BankTransferUsControl();
				return bankTransferUsControl;
			}
		}

        private BankTransferZusControl BankTransferZusControl
        {
            get
            {
                if ( bankTransferZusControl == null )
                    bankTransferZusControl = new BankTransferZusControl();
                return bankTransferZusControl;
            }
        }

		private BankTransferCurrencyControl BankTransferCurrencyControl
		{
			get
			{
				if ( bankTransferCurrencyControl == null )
					bankTransferCurrencyControl = new BankTransferCurrencyControl();
				return bankTransferCurrencyControl;
			}
		}

		private BankTransferSepaControl BankTransferSepaControl
		{
			get
			{
				if ( bankTransferSepaControl == null )
					bankTransferSepaControl = new BankTransferSepaControl();
				return bankTransferSepaControl;
			}
		}

		[System.ComponentModel.Browsable( false)]
		[System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual IDocument Document
		{
			get
			{
				// Returns the active editor's type-specific document, not the object that was
				// assigned.
				return BankTransferControl != null ? BankTransferControl.Document : null;
			}
			set
			{
				
				// Cleared here; the incoming document is kept once its editor is shown, so edits
				// made on the type-specific copy can be written back to it on validation.
				docToSave = null;

				SelectBankTransferControlByDocument( value as BankTransferDocument );
			}
		}
		[System.ComponentModel.Browsable( false )]
		[System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual Control DocumentControl
		{
			get
			{
				return this;
			}
		}

		
		public event EventHandler<DocumentChangedEventArgs> DocumentChanged;
		/// <summary>
		/// Raises the event again with this control as sender, carrying the active editor's
		/// document.
		/// </summary>
		private void OnDocumentChanged( object sender, EventArgs e )
		{
			if ( DocumentChanged != null )
				DocumentChanged( this, new DocumentChangedEventArgs( Document ) );
		}

		public void SetDocumentUnchanged()
		{
			if ( BankTransferControl != null )
				BankTransferControl.SetDocumentUnchanged();
		}

		/// <summary>
		/// A fixed minimum of 900 by 350 pixels, whichever editor is active.
		/// </summary>
		public Size MinimalRequiredSize
		{
			get
			{
				return new Size( 900, 350 );
			}
		}

		/// <summary>
		/// Lets callers raise the change event without any edit. The event carries the same
		/// document as a relayed change.
		/// </summary>
		public void ForceDocumentChanged()
		{
			if ( DocumentChanged != null )
				DocumentChanged( this, new DocumentChangedEventArgs( Document ) );
		}

		/// <summary>
		/// Exceptions thrown by the editor's validation are added to the result instead of
		/// propagating. With no active editor, the result stays empty.
		/// </summary>
		public Lorvomex.Common.Defs.IResult SavingValidate()
		{
			var res = new Lorvomex.Common.Defs.CResult( "SavingValidate" );

			try
			{
				if ( BankTransferControl != null )
					res.Add( BankTransferControl.SavingValidate() );
			}
			catch (Exception e)
			{
				res.Add( e );
			}

			return res;
		}

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// BankTransferRootControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "BankTransferRootControl";
			this.Validating += new System.ComponentModel.CancelEventHandler( this.BankTransferRootControl_Validating );
			this.ResumeLayout( false );

		}
		#endregion

		private void BankTransferRootControl_Validating( object sender, CancelEventArgs e )
		{
			// Copies back only when an editor is active, reports changes, and has a saved
			// document. This handler never cancels validation.
			if ( BankTransferControl != null && BankTransferControl.IsDocumentChanged && docToSave != null )
			{
				BankTransferDocument doc = BankTransferControl.Document as BankTransferDocument;
				if ( doc != null )
				{
					
					docToSave.CopyFrom( doc );			// przepisujemy dane z kontrolki do kopii dokumentu przekazanego od kontrolki, poniewaz to robimy, rodzic w przypadku wykrycia zmian w zwierconym dokumencie pobiera jego kopię (IsChanged) i zapisuje
														// jako własną wersje dokumentu 

				}
			}
		}
	}
}
