using System.Windows.Forms;

using PrilaDex.DocumentsSystem.Services;
using PrilaDex.DocumentsSystem.UI;
using PrilaDex.Documents.UI;
using PrilaDex.Documents;
using PrilaDex.DocumentsSystem.UI.Controls;
using PrilaDex.DocumentsSystem.Definitions;
using PrilaDex.Documents.UI.Dialogs;

namespace PrilaDex.BankTransfer.UI {
    /// <summary>
    /// Control wyświetlania płatności na rzecz ZUS.
    /// </summary>
    public class BankTransferZusTabControl : DocumentTabControl {
        #region Members

        /// <summary>
        /// Wymagane przez projektanta zmienne.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor, initializes components controls.
        /// </summary>
        public BankTransferZusTabControl ()
            : base () {
            InitializeComponent ();
            BankTransferZusControl control = new BankTransferZusControl();
            control.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.TabPages [0].Controls.Add(control);
            //minimalny rozmiar
            this.tabControl1.TabPages [0].AutoScrollMinSize = control.MinimumSize;
            this.BackColor = control.BackColor;
            this.tabControl1.BackColor = control.BackColor;
            this.tabControl1.TabPages [0].BackColor = control.BackColor;
            
            TabPage tabPageAttachm = new TabPage(DisplayResource.PageAttachments);
            PageDocAttachmentsControl attachmControl = new PageDocAttachmentsControl();
            attachmControl.Dock = System.Windows.Forms.DockStyle.Fill;
            attachmControl.CheckDocumentOperationPermissions += DocumentsSystemServiceProvider.PerformPermissionsCheck;
            tabPageAttachm.Controls.Add(attachmControl);
            this.tabControl1.TabPages.Add(tabPageAttachm);

            TabPage tabPageLinks = new TabPage(DisplayResource.PageLinks);
            PageDocLinksControl linksControl = new PageDocLinksControl();
            linksControl.Dock = DockStyle.Fill;
            linksControl.CheckDocumentOperationPermissions += DocumentsSystemServiceProvider.PerformPermissionsCheck;
            tabPageLinks.Controls.Add(linksControl);
            this.tabControl1.TabPages.Add(tabPageLinks);
            
            TabPage tabPageSubDoc = new TabPage(DisplayResource.PageLinkedDocs);
            PageDocSubDocsControlReadonly subDocsControl = new PageDocSubDocsControlReadonly();
            subDocsControl.Dock = DockStyle.Fill; 
            subDocsControl.CheckDocumentOperationPermissions += DocumentsSystemServiceProvider.PerformPermissionsCheck;
            subDocsControl.AllowDocumentTypeOnSubdocumentList += DocumentsSystemManager.CheckDocumentTypeAuthorization;
            tabPageSubDoc.Controls.Add(subDocsControl);
            tabControl1.TabPages.Add(tabPageSubDoc);

            TabPage tabPageHistory = new TabPage(DisplayResource.PageDocHistory);
            DocumentHistoryControl historyControl = new DocumentHistoryControl();
            historyControl.Dock = DockStyle.Fill;
            tabPageHistory.Controls.Add(historyControl);
            tabControl1.TabPages.Add(tabPageHistory);
            
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose (bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose ();
            }
            base.Dispose (disposing);
        }

        /// <summary>
        /// Metoda generowana przez kreator.
        /// </summary>
        private void InitializeComponent () {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        
        #endregion
    }
}
