// Stand-in for the host's documents system (PrilaDex.Documents.UI.DocumentTabControl, not in this repository): the
// document window's tab control; the plug-in's document windows derive from it and fill its pages.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrilaDex.Documents.UI
{
    /// <summary>
    /// Tabs of a document: the first page (the document's own editor) exists from the start, derived controls add the
    /// other pages. The document set on it goes to every document control placed on a page; a change on any of them
    /// (from the moment it is placed, whoever sets the document) is reported as a change of the document.
    /// </summary>
    public class DocumentTabControl : UserControl, IDocumentControl
    {
        protected TabControl tabControl1;
        private IDocument document;

        public DocumentTabControl()
        {
            tabControl1 = new TabControl();
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.ControlAdded += (sender, e) => e.Control.ControlAdded += PageControlAdded;
            tabControl1.TabPages.Add(new TabPage("Ogólne"));
            Controls.Add(tabControl1);
        }

        public IDocument Document
        {
            get { return document; }
            set
            {
                document = value;
                foreach (IDocumentControl control in PageControls())
                    control.Document = value;
            }
        }

        public Control DocumentControl
        {
            get { return this; }
        }

        public event EventHandler<DocumentChangedEventArgs> DocumentChanged;

        public void SetDocumentUnchanged()
        {
            foreach (IDocumentControl control in PageControls())
                control.SetDocumentUnchanged();
        }

        /// <summary>
        /// The size the first page's document control needs (none: the tab control's own minimum size).
        /// </summary>
        public Size MinimalRequiredSize
        {
            get
            {
                foreach (Control control in tabControl1.TabPages[0].Controls)
                {
                    IDocumentControl documentControl = control as IDocumentControl;
                    if (documentControl != null)
                        return documentControl.MinimalRequiredSize;
                }
                return MinimumSize;
            }
        }

        public void ForceDocumentChanged()
        {
            if (DocumentChanged != null)
                DocumentChanged(this, new DocumentChangedEventArgs(Document));
        }

        private void PageControlAdded(object sender, ControlEventArgs e)
        {
            IDocumentControl control = e.Control as IDocumentControl;
            if (control != null)
                control.DocumentChanged += PageDocumentChanged;
        }

        private void PageDocumentChanged(object sender, DocumentChangedEventArgs e)
        {
            if (DocumentChanged != null)
                DocumentChanged(this, e);
        }

        private System.Collections.Generic.IEnumerable<IDocumentControl> PageControls()
        {
            foreach (TabPage page in tabControl1.TabPages)
                foreach (Control control in page.Controls)
                    if (control is IDocumentControl && !ReferenceEquals(control, this))
                        yield return (IDocumentControl)control;
        }
    }
}
