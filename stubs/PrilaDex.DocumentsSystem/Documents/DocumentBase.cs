// Stand-in for the host's documents system (PrilaDex.Documents, not in this repository): the base of a document as the
// documents system keeps it in memory (identity, type, state, subjects, history, attachments, links, linked documents).
using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;

namespace PrilaDex.Documents
{
    /// <summary>
    /// A document held in memory: a new one gets a new identifier; the subjects, history, attachments, links and
    /// linked documents are plain lists of the document.
    /// </summary>
    [Serializable]
    public class DocumentBase : IDocument
    {
        private IIdentifier id;
        private IIdentifier typeId;
        private IDocumentType documentsType;
        private readonly List<IDocumentSubject> subjects = new List<IDocumentSubject>();
        private readonly List<IDocumentHistoryEntry> history = new List<IDocumentHistoryEntry>();
        private readonly List<string> attachments = new List<string>();
        private readonly List<string> links = new List<string>();
        private readonly List<IIdentifier> subDocuments = new List<IIdentifier>();

        /// <summary>
        /// New document of the type.
        /// </summary>
        public DocumentBase(IDocumentType documentsType)
        {
            id = new CIdentifier(Guid.NewGuid());
            this.documentsType = documentsType;
            typeId = documentsType != null ? new CIdentifier(documentsType.Id) : CIdentifier.Empty;
            InternalStateId = CIdentifier.Empty;
        }

        /// <summary>
        /// Copy of the document (the same identity, type, state and lists).
        /// </summary>
        public DocumentBase(IDocument source)
        {
            id = new CIdentifier(source.Id);
            documentsType = source.DocumentsType;
            typeId = new CIdentifier(source.TypeId);
            InternalStateId = new CIdentifier(source.InternalStateId);
            subjects.AddRange(source.Subjects);
            history.AddRange(source.History);
            attachments.AddRange(source.Attachments);
            links.AddRange(source.Links);
            subDocuments.AddRange(source.SubDocuments);
        }

        public IIdentifier Id { get { return id; } }

        public IIdentifier TypeId { get { return typeId; } }

        public IDocumentType DocumentsType { get { return documentsType; } }

        public IIdentifier InternalStateId { get; set; }

        public IList<IDocumentSubject> Subjects { get { return subjects; } }

        public void AddSubject(IDocumentSubject subject)
        {
            if (subject != null && !subjects.Contains(subject))
                subjects.Add(subject);
        }

        public void RemoveSubject(IDocumentSubject subject)
        {
            subjects.Remove(subject);
        }

        public IList<IDocumentHistoryEntry> History { get { return history; } }

        public IList<string> Attachments { get { return attachments; } }

        public IList<string> Links { get { return links; } }

        public IList<IIdentifier> SubDocuments { get { return subDocuments; } }

        /// <summary>
        /// Takes over the identity, type, state and lists of the other document (the data of an edited copy written
        /// back into the document).
        /// </summary>
        public virtual void CopyFrom(IDocument source)
        {
            id = new CIdentifier(source.Id);
            documentsType = source.DocumentsType;
            typeId = new CIdentifier(source.TypeId);
            InternalStateId = new CIdentifier(source.InternalStateId);
            Replace(subjects, source.Subjects);
            Replace(history, source.History);
            Replace(attachments, source.Attachments);
            Replace(links, source.Links);
            Replace(subDocuments, source.SubDocuments);
        }

        /// <summary>
        /// Records what was done with the document, by the logged-on user (none: an empty name), now.
        /// </summary>
        public void AddHistoryEntry(string description)
        {
            string userName = FLoginService.IsAnyUserLoggedIn() ? CurrentLoginData.UserName : string.Empty;
            history.Add(new DocumentHistoryEntry(DateTime.Now, userName, description));
        }

        public override string ToString()
        {
            return documentsType != null ? documentsType.Name : id.ToString();
        }

        private static void Replace<T>(List<T> target, IList<T> source)
        {
            if (ReferenceEquals(target, source))
                return;
            List<T> items = new List<T>(source);
            target.Clear();
            target.AddRange(items);
        }
    }

    /// <summary>
    /// One entry of a document's history.
    /// </summary>
    [Serializable]
    public class DocumentHistoryEntry : IDocumentHistoryEntry
    {
        public DocumentHistoryEntry(DateTime date, string userName, string description)
        {
            Date = date;
            UserName = userName;
            Description = description;
        }

        public DateTime Date { get; private set; }

        public string UserName { get; private set; }

        public string Description { get; private set; }

        public override string ToString()
        {
            return string.Format("{0:g} {1}: {2}", Date, UserName, Description);
        }
    }
}
