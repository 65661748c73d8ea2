/*
 * Sets up the tabbed view for a bank document. The inherited first tab gets a general details
 * control, and attachments, links and document history tabs are appended in that order.
 * InitializeComponent must run first because it creates the components container, which Dispose
 * releases before handing off to the base class.
 */
using Lorvomex.Common.Defs;
using PrilaDex.DocumentsSystem.UI;
using System.Windows.Forms;
using PrilaDex.DocumentsSystem.UI.Controls;
using PrilaDex.Documents.UI;
using PrilaDex.DocumentsSystem.Services;

namespace PrilaDex.BankTransfer.UI
{
    public class BankDocumentTabControl : PrilaDex.Documents.UI.DocumentTabControl
    {
        #region Private Members
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Construction

        public BankDocumentTabControl()
        {
            InitializeComponent();

            // The details control fills the first tab page, which is inherited from the base
            // control.
            PageUnknownDocDetailsControl c = new PageUnknownDocDetailsControl();
            c.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControl1.TabPages[0].Controls.Add(c);
            // The page's minimum scroll size is set to the control's minimum size, so a small page
            // scrolls instead of squeezing the control.
            tabControl1.TabPages[0].AutoScrollMinSize = c.MinimumSize;

            //1
            TabPage page1 = new TabPage(DisplayResource.PageAttachments);
            PageDocAttachmentsControl page1control = new PageDocAttachmentsControl();
            page1control.Dock = DockStyle.Fill;
            // The attachments and links pages both route their operation permission checks to the
            // shared provider. The history page gets no such handler.
            page1control.CheckDocumentOperationPermissions += DocumentsSystemServiceProvider.PerformPermissionsCheck;
            page1.Controls.Add(page1control);
            tabControl1.TabPages.Add(page1);
            //2
            TabPage page2 = new TabPage(DisplayResource.PageLinks);
            PageDocLinksControl page2control = new PageDocLinksControl();
            page2control.Dock = DockStyle.Fill;
            page2control.CheckDocumentOperationPermissions += DocumentsSystemServiceProvider.PerformPermissionsCheck;
            page2.Controls.Add(page2control);
            tabControl1.TabPages.Add(page2);
            //3
            TabPage page3 = new TabPage(DisplayResource.PageDocHistory);
            DocumentHistoryControl docHistoryControl = new DocumentHistoryControl();
            docHistoryControl.Dock = DockStyle.Fill;
            page3.Controls.Add(docHistoryControl);
            tabControl1.TabPages.Add(page3);

           
        }

        #endregion

        #region Protected Methods
        /// <summary>
        /// Releases the designer container only when disposing explicitly, then always calls the
        /// base Dispose.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing
                && components != null )
            {
                components.Dispose( );
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for DevX component designer support - 
        /// do not modify this code through the code editor!.
        /// </summary>
        private void InitializeComponent( )
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
