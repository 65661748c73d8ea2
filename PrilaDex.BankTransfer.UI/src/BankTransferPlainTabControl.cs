/*
 * Builds a tabbed document view for a bank transfer. The first existing page receives the transfer
 * editing control, and its minimum size and back color are carried over to the page and the
 * surrounding controls. Attachments, links, read-only linked documents and history pages are then
 * appended in that fixed order. A subjects page is added last, and only when the configured
 * product line is Merlin, so the control has either five or six pages. Two of the pages are wired
 * to static authorization and permission handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrilaDex.Documents;
using PrilaDex.Documents.UI;
using PrilaDex.BankTransfer.Service;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects;
using PrilaDex.DocumentsRepository.BO;
using PrilaDex.DocumentsSystem.Services;
using Lorvomex.Common.Users;
using PrilaDex.DocumentsSystem.UI;
using PrilaDex.UI;


namespace PrilaDex.BankTransfer.UI
{
    public class BankTransferPlainTabControl : DocumentTabControl
    {
        /// <summary>
        /// Created in InitializeComponent and released in Dispose.
        /// </summary>
        private IContainer components = null;

        public BankTransferPlainTabControl()
        {
            InitializeComponent();

            // Page Transfer
            BankTransferPlainControl tabPageTransfer = new BankTransferPlainControl();
            tabPageTransfer.Dock = DockStyle.Fill;
            // Page 0 must already exist here, since the constructor adds no page before indexing
            // it.
            this.tabControl1.TabPages[0].Controls.Add(tabPageTransfer);
            // The page scrolls instead of squeezing the transfer control below its minimum size.
            this.tabControl1.TabPages[0].AutoScrollMinSize = tabPageTransfer.MinimumSize;
            // Copying one color to the control, the tab control and the page keeps all three
            // visually consistent with the transfer form.
            this.BackColor = tabPageTransfer.BackColor;
            this.tabControl1.BackColor = tabPageTransfer.BackColor;
            this.tabControl1.TabPages[0].BackColor = tabPageTransfer.BackColor;

            // Page Attachments
            TabPage tabPageAttachment = new TabPage(PrilaDex.DocumentsSystem.UI.DisplayResource.PageAttachments);
            PageDocAttachmentsControl tabPageTransferAttachment = new PageDocAttachmentsControl();
            tabPageTransferAttachment.Dock = DockStyle.Fill;
            tabPageAttachment.Controls.Add(tabPageTransferAttachment);
            this.tabControl1.TabPages.Add(tabPageAttachment);

            // Page Links
            TabPage tabPageLinks = new TabPage(PrilaDex.DocumentsSystem.UI.DisplayResource.PageLinks);
            PageDocLinksControl tabPageLinksControl = new PageDocLinksControl();
            tabPageLinksControl.Dock = DockStyle.Fill;
            tabPageLinks.Controls.Add(tabPageLinksControl);
            this.tabControl1.TabPages.Add(tabPageLinks);

            // PageLinkedDocs
            TabPage tabPageSubDocuments = new TabPage(PrilaDex.DocumentsSystem.UI.DisplayResource.PageLinkedDocs);
            PageDocSubDocsControlReadonly tabPageSubDocsControl = new PageDocSubDocsControlReadonly();
            tabPageSubDocsControl.Dock = DockStyle.Fill;
            // The sub-document list asks this handler, per document type Guid, whether that type
            // may appear; the handler returns the bool answer.
            tabPageSubDocsControl.AllowDocumentTypeOnSubdocumentList += new ReturnEventHandler<bool, Guid>(DocumentsSystemManager.CheckDocumentTypeAuthorization);

            tabPageSubDocuments.Controls.Add(tabPageSubDocsControl);
            this.tabControl1.TabPages.Add(tabPageSubDocuments);

            //PageDocHistory
            TabPage tabPageHistory = new TabPage(PrilaDex.DocumentsSystem.UI.DisplayResource.PageDocHistory);
            DocumentHistoryControl tabPageHistoryControl = new DocumentHistoryControl();
            tabPageHistoryControl.Dock = DockStyle.Fill;
            tabPageHistory.Controls.Add(tabPageHistoryControl);
            this.tabControl1.TabPages.Add(tabPageHistory);

            // Page Subjects
            if (FConfig.ConfigurationProductLine == EConfigurationProductLine.Merlin)
            {
                TabPage tabPageSubjects = new TabPage(PrilaDex.DocumentsSystem.UI.DisplayResource.PageSubjects);
                PageDocSubjectsControl tabPageSubjectsControl = new PageDocSubjectsControl();
                tabPageSubjectsControl.Dock = DockStyle.Fill;
                tabPageSubjects.Controls.Add(tabPageSubjectsControl);
                // Operations on the subjects page are checked through this permissions provider
                // before they run.
                tabPageSubjectsControl.CheckDocumentOperationPermissions += new DocumentPermissions(DocumentsSystemServiceProvider.PerformPermissionsCheck);
                this.tabControl1.TabPages.Add(tabPageSubjects);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing explicitly; base disposal runs
            // in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
