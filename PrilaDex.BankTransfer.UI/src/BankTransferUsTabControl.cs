/*
 * Builds the tabbed view for a US bank transfer document and adapts that document's fields to
 * string properties. The constructor puts a BankTransferUsControl on the first tab, then adds
 * attachment, link, linked-document and history pages in that order. The three middle pages get
 * their permission checks from DocumentsSystemServiceProvider.PerformPermissionsCheck.
 * BankTransferUsControlData hands the document to its base and keeps a typed reference, so each
 * property reads from and writes straight to the document.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lorvomex.Common.UI.Controls.Controls;
using PrilaDex.DocumentsSystem.UI;
using PrilaDex.DocumentsRepository.UI;
using PrilaDex.Documents.UI;
using PrilaDex.Documents;
using PrilaDex.DocumentsSystem.Services;
using Lorvomex.Common.StructTree.RightsManager;
using PrilaDex.DocumentsSystem.Definitions;
using PrilaDex.Defs;
using DevExpress.XtraEditors;
using PrilaDex.UI;

namespace PrilaDex.BankTransfer.UI
{
	public class BankTransferUsTabControl : DocumentTabControl
	{
		private System.ComponentModel.IContainer components = null;

		public BankTransferUsTabControl()
		{
			InitializeComponent();
			// The first tab page is not created here, so index 0 must already exist after
			// InitializeComponent or the indexer throws.
			BankTransferUsControl tabpage0 = new BankTransferUsControl();
			tabpage0.Dock = DockStyle.Fill;
			this.tabControl1.TabPages[0].Controls.Add( tabpage0 );
			// The page scrolls rather than squeezing the form below the control's MinimumSize.
			this.tabControl1.TabPages[0].AutoScrollMinSize = tabpage0.MinimumSize;
			// The outer control, the tab control and the first page take the form's colour so no
			// mismatched border shows around it.
			this.BackColor = tabpage0.BackColor;
			this.tabControl1.BackColor = tabpage0.BackColor;
			this.tabControl1.TabPages[0].BackColor = tabpage0.BackColor;

			// "Attachments" tab page
			TabPage page1 = new TabPage(DisplayResource.PageAttachments);
			PageDocAttachmentsControl tabpage1 = new PageDocAttachmentsControl();
			tabpage1.Dock = DockStyle.Fill;
			// The handler is attached before the page is added, so every operation on this page
			// asks the service provider for permission.
			tabpage1.CheckDocumentOperationPermissions += new DocumentPermissions(DocumentsSystemServiceProvider.PerformPermissionsCheck);
			page1.Controls.Add(tabpage1);
			this.tabControl1.TabPages.Add(page1);

			// "Links" tab page
			TabPage page2 = new TabPage(DisplayResource.PageLinks);
			PageDocLinksControl tabpage2 = new PageDocLinksControl();
			tabpage2.Dock = DockStyle.Fill;
			tabpage2.CheckDocumentOperationPermissions += new DocumentPermissions(DocumentsSystemServiceProvider.PerformPermissionsCheck);
			page2.Controls.Add(tabpage2);
			this.tabControl1.TabPages.Add(page2);

			// "Linked Documents" tab page
			TabPage page3 = new TabPage(DisplayResource.PageLinkedDocs);
			PageDocSubDocsControlReadonly tabpage3 = new PageDocSubDocsControlReadonly();
			tabpage3.Dock = DockStyle.Fill;
			tabpage3.CheckDocumentOperationPermissions += new DocumentPermissions(DocumentsSystemServiceProvider.PerformPermissionsCheck);
			// The linked-documents list also asks, per document type Guid, whether that type may
			// be listed; a false result excludes it.
			tabpage3.AllowDocumentTypeOnSubdocumentList += new ReturnEventHandler<bool, Guid>(DocumentsSystemManager.CheckDocumentTypeAuthorization);
			page3.Controls.Add(tabpage3);
			this.tabControl1.TabPages.Add(page3);

			// "Document history" tab page
			TabPage page4 = new TabPage(DisplayResource.PageDocHistory);
			// The history page gets no permission handler, unlike the three pages before it.
			DocumentHistoryControl tabpage4 = new DocumentHistoryControl();
			tabpage4.Dock = DockStyle.Fill;
			page4.Controls.Add(tabpage4);
			this.tabControl1.TabPages.Add(page4);
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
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
			components = new System.ComponentModel.Container();
			// 
			// BankTransferUsTabControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion
	}
	class BankTransferUsControlData : BankTransferControlData
	{
		/// <summary>
		/// The same instance goes to the base, and this typed copy reaches the US-only members
		/// without casts.
		/// </summary>
		Service.BankTransferUsDocument doc2;
		public BankTransferUsControlData( Service.BankTransferUsDocument document ) : base( document )
		{
			doc2 = document;
		}

		public string PrincipalIdentifierType
		{
			get { return doc2.PrincipalIdentifierType;}
			set { doc2.PrincipalIdentifierType = value; }
		}

		public string PrincipalIdentifier
		{
			get { return doc2.PrincipalIdentifier; }
			set { doc2.PrincipalIdentifier = value; }
		}

		public string PeriodValue
		{
			// Reads and writes go through doc2.PeriodType, so a null PeriodType object throws
			// here.
			get { return doc2.PeriodType.PeriodValue; }
			set { doc2.PeriodType.PeriodValue = value; }
		}

		public string PeriodType
		{
			get { return doc2.PeriodType.PeriodType.ToString(); }
			// Parsing ignores case, and the getter returns the enum name, so a value read can be
			// written back. A null value throws, and so does text that names no member.
			set { doc2.PeriodType.PeriodType = ( Service.BankTransferUsDocument.TPeriodType ) Enum.Parse(typeof(Service.BankTransferUsDocument.TPeriodType), value, true ); }
		}

		public string FormSymbol
		{
			get { return doc2.FormSymbol; }
			set { doc2.FormSymbol = value; }
		}

		public string ObligationIdentification
		{
			get { return doc2.ObligationIdentification; }
			set { doc2.ObligationIdentification = value; }
		}
	}
}
