/*
 * Builds the window for a currency bank transfer document as a set of tabs on the base class's
 * tabControl1. The constructor places the main editing form on the first existing tab page, then
 * appends tabs for attachments, links, linked documents and history in that order. A subjects tab
 * is appended last only for the Trade product line. Tab order follows the order of the Add calls,
 * and the code relies on the base class providing tabControl1 with at least one page.
 */
using System;
using System.Windows.Forms;

using PrilaDex.Documents;
using PrilaDex.Documents.UI;
using PrilaDex.DocumentsSystem.UI;
using PrilaDex.DocumentsSystem.Services;
using PrilaDex.Defs;
using PrilaDex.BankTransfer.Service;
using Lorvomex.Common.Defs;
using PrilaDex.UI;

namespace PrilaDex.BankTransfer.UI
{
    /// <summary>
    /// Okno dokumentu BankTransferCurrency
    /// </summary>
    public class BankTransferCurrencyTabControl : DocumentTabControl
    {
        #region Komponenty

        /// <summary>
        /// Kontener dla komponentów
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Zwolnienie zasobów
        /// </summary>
        /// <param name="disposing">Prawda, gdy należy zwolnić również zasoby zarządzane</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is created in InitializeComponent; it is released only on
            // explicit disposal, not on the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base is always called so that DocumentTabControl releases its own resources,
            // whether or not components was set.
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Inicjalizacja komponentów
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #region Constructors
        /// <summary>
        /// Konstruktor okna BankTransferCurrency
        /// </summary>
        public BankTransferCurrencyTabControl()
        {
            // This must run first so that the components container exists before anything else
            // uses this control.
            InitializeComponent();

            BankTransferCurrencyControl form = new BankTransferCurrencyControl();
            form.Dock = DockStyle.Fill;
            tabControl1.TabPages[0].Controls.Add(form);
            // The page scrolls once it is smaller than the form's minimum size, instead of
            // squeezing the docked form below that size.
            tabControl1.TabPages[0].AutoScrollMinSize = form.MinimumSize;

            // The form's background colour is copied to the control, the tab control and the first
            // page so that all three match.
            this.BackColor = form.BackColor;
            tabControl1.BackColor = form.BackColor;
            tabControl1.TabPages[0].BackColor = form.BackColor;

            #region PageAttachments
            TabPage pageAttachments = new TabPage(DisplayResource.PageAttachments);

            PageDocAttachmentsControl pageAttachmentsForm = new PageDocAttachmentsControl();
            pageAttachmentsForm.Dock = DockStyle.Fill;

            pageAttachments.Controls.Add(pageAttachmentsForm);

            tabControl1.TabPages.Add(pageAttachments);
            #endregion

            #region PageLinksControl
            TabPage pageLinks = new TabPage(DisplayResource.PageLinks);

            PageDocLinksControl pageLinksForm = new PageDocLinksControl();
            pageLinksForm.Dock = DockStyle.Fill;
            pageLinks.Controls.Add(pageLinksForm);

            tabControl1.TabPages.Add(pageLinks);
            #endregion

            #region PageLinkedDocsControl
            TabPage pageLinkedDocs = new TabPage(DisplayResource.PageLinkedDocs);

            PageDocSubDocsControlReadonly pageLinkedDocsForm = new PageDocSubDocsControlReadonly();
            pageLinkedDocsForm.Dock = DockStyle.Fill;
            // The read-only linked-documents list delegates its document-type decision to
            // DocumentsSystemManager.CheckDocumentTypeAuthorization through this handler.
            pageLinkedDocsForm.AllowDocumentTypeOnSubdocumentList +=
                new ReturnEventHandler<bool, Guid>(DocumentsSystemManager.CheckDocumentTypeAuthorization);

            pageLinkedDocs.Controls.Add(pageLinkedDocsForm);

            tabControl1.TabPages.Add(pageLinkedDocs);
            #endregion

            #region Document history
            TabPage pageDocHistory = new TabPage(DisplayResource.PageDocHistory);

            DocumentHistoryControl pageDocHistoryForm = new DocumentHistoryControl();
            pageDocHistoryForm.Dock = DockStyle.Fill;

            pageDocHistory.Controls.Add(pageDocHistoryForm);

            tabControl1.TabPages.Add(pageDocHistory);
            #endregion

            #region Page Subjects
            // On other product lines this tab is never created, so the window has one tab fewer.
            if (Lorvomex.Common.Defs.FConfig.ConfigurationProductLine == EConfigurationProductLine.Trade)
            {
                TabPage pageDocSubjects = new TabPage(DisplayResource.PageSubjects);

                PageDocSubjectsControl form1 = new PageDocSubjectsControl();
                form1.Dock = DockStyle.Fill;

                pageDocSubjects.Controls.Add(form1);
                // Permission checks for operations on subjects are delegated to
                // DocumentsSystemServiceProvider.PerformPermissionsCheck.
                form1.CheckDocumentOperationPermissions +=
                    new DocumentPermissions(DocumentsSystemServiceProvider.PerformPermissionsCheck);


                tabControl1.TabPages.Add(pageDocSubjects);
            }
            #endregion

        }
        #endregion
    }
}
