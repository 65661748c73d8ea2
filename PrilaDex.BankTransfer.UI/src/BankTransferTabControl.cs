/*
 * Builds the tabbed editor for a bank transfer document and exposes it as a single document
 * control. The first page holds a BankTransferRootControl, followed by attachments, links,
 * read-only linked documents, history and, for the CDNXL product line, subjects. Setting Document
 * pushes the same document to every page. Reading it asks only the control on the currently
 * selected tab.
 */
using System.ComponentModel;
using System.Windows.Forms;
using PrilaDex.BankTransfer.UI.BankTransfer;
using PrilaDex.Documents;
using PrilaDex.Documents.Service;
using PrilaDex.Documents.UI;
using PrilaDex.DocumentsSystem.Services;
using PrilaDex.DocumentsSystem.UI;
using Lorvomex.Common.Defs;

namespace PrilaDex.BankTransfer.UI
{
	public class BankTransferTabControl : DocumentTabControl, IDocumentControl
	{
		private IContainer components = null;

		public BankTransferTabControl()
		{
			InitializeComponent();

			var bankTransferControl = new BankTransferRootControl {Dock = DockStyle.Fill};
			tabControl1.TabPages[0].Controls.Add(bankTransferControl);
			// The page starts scrolling once it is smaller than the root control's minimum size,
			// instead of the docked control shrinking further.
			tabControl1.TabPages[0].AutoScrollMinSize = bankTransferControl.MinimumSize;
			BackColor = bankTransferControl.BackColor;
			tabControl1.BackColor = bankTransferControl.BackColor;
			tabControl1.TabPages[0].BackColor = bankTransferControl.BackColor;

			var attachmentsTabPage = new TabPage(DisplayResource.PageAttachments);
			var attachmentsControl = new PageDocAttachmentsControl { Dock = DockStyle.Fill };
			// Attachment operations are checked by
			// DocumentsSystemServiceProvider.PerformPermissionsCheck, and the links,
			// linked-documents and subjects pages below hook the same check.
			attachmentsControl.CheckDocumentOperationPermissions += DocumentsSystemServiceProvider.PerformPermissionsCheck;
			attachmentsTabPage.Controls.Add(attachmentsControl);
			tabControl1.TabPages.Add(attachmentsTabPage);

			var documentLinksTabPage = new TabPage(DisplayResource.PageLinks);
			var documentLinksControl = new PageDocLinksControl { Dock = DockStyle.Fill };
			documentLinksControl.CheckDocumentOperationPermissions += DocumentsSystemServiceProvider.PerformPermissionsCheck;
			documentLinksTabPage.Controls.Add(documentLinksControl);
			tabControl1.TabPages.Add(documentLinksTabPage);

			var docSubDocsTabPage = new TabPage(DisplayResource.PageLinkedDocs);
			var docSubDocsControl = new PageDocSubDocsControlReadonly { Dock = DockStyle.Fill };
			docSubDocsControl.CheckDocumentOperationPermissions += DocumentsSystemServiceProvider.PerformPermissionsCheck;
			// Which document types may appear in the linked-documents list is decided by
			// DocumentsSystemManager.CheckDocumentTypeAuthorization.
			docSubDocsControl.AllowDocumentTypeOnSubdocumentList += DocumentsSystemManager.CheckDocumentTypeAuthorization;
			docSubDocsTabPage.Controls.Add(docSubDocsControl);
			tabControl1.TabPages.Add(docSubDocsTabPage);

			var historyTabPage = new TabPage(DisplayResource.PageDocHistory);
			var docHistoryControl = new DocumentHistoryControl { Dock = DockStyle.Fill };
			historyTabPage.Controls.Add(docHistoryControl);
			tabControl1.TabPages.Add(historyTabPage);

			if (FConfig.ConfigurationProductLine == EConfigurationProductLine.CDNXL)
			{
				var subjectsTabPage = new TabPage(DisplayResource.PageSubjects);
				var subjectsControl = new PageDocSubjectsControl { Dock = DockStyle.Fill };
				subjectsTabPage.Controls.Add(subjectsControl);
				subjectsControl.CheckDocumentOperationPermissions += DocumentsSystemServiceProvider.PerformPermissionsCheck;
				tabControl1.TabPages.Add(subjectsTabPage);
			}
		}

		public IDocument Document
		{
			// The result depends on the selected tab: if that tab has no IDocumentControl directly
			// on it, this returns null even after a document was set.
			get { return (DocumentControl != null) ? ((IDocumentControl)DocumentControl).Document : null; }
			set { SetDocumentForTabPages(value); }
		}

		public Control DocumentControl
		{
			get
			{
				// Only direct children of the selected page are inspected, and the first one
				// implementing IDocumentControl is returned.
				foreach (Control control in tabControl1.SelectedTab.Controls)
				{
					if (control is IDocumentControl)
						return control;
				}
				return null;
			}
		}

		private void SetDocumentForTabPages(IDocument document)
		{
			foreach (TabPage tabPage in tabControl1.TabPages)
			{
				// Nested controls are not searched. This still reaches the page controls because
				// each one is added straight onto its page in the constructor. Pages without an
				// IDocumentControl are skipped.
				foreach (Control control in tabPage.Controls)
				{
					if (control is IDocumentControl)
						(control as IDocumentControl).Document = document;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			AutoScaleMode = AutoScaleMode.Font;
		}
	}
}
