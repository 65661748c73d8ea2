// Stand-in for the host's documents system (PrilaDex.Documents, not in this repository): the contracts of the controls
// the document window hosts (the bank transfer plug-in's editors and pages implement them).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrilaDex.Documents
{
    /// <summary>
    /// A control showing (and editing) a document in the document window.
    /// </summary>
    public interface IDocumentControl
    {
        IDocument Document { get; set; }

        Control DocumentControl { get; }

        /// <summary>Raised when the user changes the document.</summary>
        event EventHandler<DocumentChangedEventArgs> DocumentChanged;

        /// <summary>The document was saved (or reloaded): no unsaved changes.</summary>
        void SetDocumentUnchanged();

        Size MinimalRequiredSize { get; }

        void ForceDocumentChanged();
    }

    /// <summary>
    /// A control a new document is made in.
    /// </summary>
    public interface IDocumentCreateControl
    {
        Control NewDocumentControl { get; }

        bool IsDocumentNew { get; set; }

        /// <summary>Sets the subject of the new document (lockChange: the user may not change it).</summary>
        void PreselectSubject(IDocumentSubject documentSubject, bool lockChange);

        /// <summary>Validates the data of the new document.</summary>
        bool Validate();
    }
}
