// Stand-in for DevExpress.Xpf.RichEdit.RichEditControl (DevExpress WPF rich text editor): replaces it with a WPF
// RichTextBox; Document gives the DevExpress-style view of its content that the project reads (IsEmpty).
using System.Windows.Controls;
using System.Windows.Documents;

namespace DevExpress.Xpf.RichEdit
{
    public class RichEditControl : RichTextBox
    {
        /// <summary>The content of the editor.</summary>
        public new RichEditDocument Document
        {
            get { return new RichEditDocument(base.Document); }
        }
    }

    public class RichEditDocument
    {
        private readonly FlowDocument document;

        internal RichEditDocument(FlowDocument document)
        {
            this.document = document;
        }

        /// <summary>True when the document holds no text (white space only counts as empty).</summary>
        public bool IsEmpty
        {
            get { return string.IsNullOrWhiteSpace(new TextRange(document.ContentStart, document.ContentEnd).Text); }
        }
    }
}
