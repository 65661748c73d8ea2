// Stand-in for the host's documents system (PrilaDex.Documents, not in this repository): the document contract the
// bank transfer plug-in (PrilaDex.BankTransfer.UI) and its service read and write, with its subjects, type and history entries.
using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;

namespace PrilaDex.Documents
{
    /// <summary>
    /// A document of the documents system: identity, type, internal state, subjects (contractors etc. in a role),
    /// history of what was done with it, attachments, links and linked (sub)documents.
    /// </summary>
    public interface IDocument
    {
        IIdentifier Id { get; }

        /// <summary>Identifier of the document type (an element of the documents hierarchy).</summary>
        IIdentifier TypeId { get; }

        /// <summary>The document type with its parents.</summary>
        IDocumentType DocumentsType { get; }

        /// <summary>Identifier of the document's internal state (an element of a statuses dictionary).</summary>
        IIdentifier InternalStateId { get; set; }

        IList<IDocumentSubject> Subjects { get; }

        void AddSubject(IDocumentSubject subject);

        void RemoveSubject(IDocumentSubject subject);

        IList<IDocumentHistoryEntry> History { get; }

        /// <summary>Names of the files attached to the document.</summary>
        IList<string> Attachments { get; }

        /// <summary>Links (addresses) kept with the document.</summary>
        IList<string> Links { get; }

        /// <summary>Identifiers of the documents linked under this one.</summary>
        IList<IIdentifier> SubDocuments { get; }
    }

    /// <summary>
    /// A document type of the documents hierarchy; a type belongs to its parent's kind (a plain transfer is a transfer).
    /// </summary>
    public interface IDocumentType
    {
        Guid Id { get; }

        string Name { get; }

        /// <summary>The parent type; null for a root type.</summary>
        IDocumentType Parent { get; }
    }

    /// <summary>
    /// A role of a subject on a document (e.g. the recipient), an element of the subject roles dictionary.
    /// </summary>
    public interface IDocumentSubjectRole
    {
        IIdentifier Id { get; }
    }

    /// <summary>
    /// A subject (contractor, employee...) bound to a document in a role.
    /// </summary>
    public interface IDocumentSubject
    {
        /// <summary>Identifier of the subject (e.g. the contractor's).</summary>
        IIdentifier SubjectId { get; }

        string Name { get; }

        IDocumentSubjectRole Role { get; }
    }

    /// <summary>
    /// One entry of a document's history: when, by whom, what.
    /// </summary>
    public interface IDocumentHistoryEntry
    {
        DateTime Date { get; }

        string UserName { get; }

        string Description { get; }
    }

    /// <summary>
    /// The document a control changed.
    /// </summary>
    public class DocumentChangedEventArgs : EventArgs
    {
        public DocumentChangedEventArgs(IDocument document)
        {
            Document = document;
        }

        public IDocument Document { get; private set; }
    }

    /// <summary>
    /// Operations on a document that a page of the document window asks permission for.
    /// </summary>
    public enum DocumentOperation
    {
        Read,
        Edit,
        AddAttachment,
        RemoveAttachment,
        AddLink,
        RemoveLink,
        ChangeSubjects,
        OpenLinkedDocument
    }

    /// <summary>
    /// Check whether the operation on the document is allowed (the document pages' CheckDocumentOperationPermissions).
    /// </summary>
    public delegate bool DocumentPermissions(IDocument document, DocumentOperation operation);
}
