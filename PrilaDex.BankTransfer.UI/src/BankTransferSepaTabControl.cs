/*
 * Builds the document tab control for a SEPA bank transfer. The first tab holds the transfer edit
 * control. Tabs for attachments, links, linked documents, history and, on one product line,
 * subjects are then appended in that order, which is the order they appear. Handlers hook the
 * linked-documents page to the document type authorization check and the subjects page to the
 * permission check.
 */
using PrilaDex.DocumentsSystem.Services;
using PrilaDex.DocumentsSystem.UI;
using PrilaDex.Documents.UI;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using PrilaDex.UI;

namespace PrilaDex.BankTransfer.UI
{
  public class BankTransferSepaTabControl : DocumentTabControl
  {
    private System.ComponentModel.IContainer components = null;

    public BankTransferSepaTabControl()
    {
      // Creates the components container that Dispose later releases and sets font-based scaling.
      InitializeComponent();
      BankTransferSepaControl data = new BankTransferSepaControl();
      data.Dock = DockStyle.Fill;

      tabControl1.TabPages[0].Controls.Add(data);
      // Setting the page's scroll minimum to the control's minimum size makes the page scroll
      // instead of squeezing the docked control below that size.
      tabControl1.TabPages[0].AutoScrollMinSize = data.MinimumSize;

      // The control, the tab control and the first page take the edit control's background colour
      // so the area around it matches.
      this.BackColor = data.BackColor;
      tabControl1.BackColor = data.BackColor;
      tabControl1.TabPages[0].BackColor = data.BackColor;

      TabPage attachments = new TabPage(DisplayResource.PageAttachments);
      PageDocAttachmentsControl attachmentsData = new PageDocAttachmentsControl();
      attachmentsData.Dock = DockStyle.Fill;
      attachments.Controls.Add(attachmentsData);
      tabControl1.TabPages.Add(attachments);

      TabPage links = new TabPage(DisplayResource.PageLinks);
      PageDocLinksControl linksData = new PageDocLinksControl();
      linksData.Dock = DockStyle.Fill;
      links.Controls.Add(linksData);
      tabControl1.TabPages.Add(links);

      TabPage lseqDocs = new TabPage(DisplayResource.PageLinkedDocs);
      PageDocSubDocsControlReadonly lSeqDocsData = new PageDocSubDocsControlReadonly();
      lSeqDocsData.Dock = DockStyle.Fill;
      // The read-only linked-documents page calls this handler with a document type Guid to learn
      // whether that type may appear on the subdocument list.
      lSeqDocsData.AllowDocumentTypeOnSubdocumentList += new ReturnEventHandler<bool, Guid>(DocumentsSystemManager.CheckDocumentTypeAuthorization);
      lseqDocs.Controls.Add(lSeqDocsData);
      tabControl1.TabPages.Add(lseqDocs);

      TabPage docHistory = new TabPage(DisplayResource.PageDocHistory);
      DocumentHistoryControl docHistoryData = new DocumentHistoryControl();
      docHistoryData.Dock = DockStyle.Fill;
      docHistory.Controls.Add(docHistoryData);
      tabControl1.TabPages.Add(docHistory);

      // The subjects tab is added only when the configured product line is OrganizerPL.
      if (FConfig.ConfigurationProductLine == EConfigurationProductLine.OrganizerPL)
      {
        TabPage subject = new TabPage(DisplayResource.PageSubjects);
        PageDocSubjectsControl subjectData = new PageDocSubjectsControl();
        subjectData.Dock = DockStyle.Fill;
        subject.Controls.Add(subjectData);
        subjectData.CheckDocumentOperationPermissions += DocumentsSystemServiceProvider.PerformPermissionsCheck;
        tabControl1.TabPages.Add(subject);
      }
    }

    protected override void Dispose(bool disposing)
    {
      // Only the managed disposal pass releases the components container, and only if it was
      // created; the base dispose runs in either case.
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
      this.components = new System.ComponentModel.Container();
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    }
    #endregion Component Designer generated code
  }
}
