// Stand-in for the host's documents repository (PrilaDex.DocumentsRepository.BO, not in this repository): the
// subjects bound to documents (a contractor in a role).
using System;
using Lorvomex.Common.Defs;
using PrilaDex.Documents;

namespace PrilaDex.DocumentsRepository.BO
{
    /// <summary>
    /// A role of a subject on a document: the element of the subject roles dictionary.
    /// </summary>
    [Serializable]
    public class DocumentSubjectRole : IDocumentSubjectRole
    {
        public DocumentSubjectRole(IIdentifier id)
        {
            Id = id;
        }

        public IIdentifier Id { get; private set; }
    }

    /// <summary>
    /// A contractor bound to a document in a role, with the numbers it was bound with.
    /// </summary>
    [Serializable]
    public class DocumentSubjectContractor : IDocumentSubject
    {
        public DocumentSubjectContractor(IIdentifier contractorId, string name, string nip, string nipue, string pesel, string regon, IIdentifier roleId)
        {
            SubjectId = contractorId;
            Name = name;
            NIP = nip;
            NIPUE = nipue;
            PESEL = pesel;
            REGON = regon;
            Role = new DocumentSubjectRole(roleId);
        }

        public IIdentifier SubjectId { get; private set; }

        public string Name { get; private set; }

        public string NIP { get; private set; }

        public string NIPUE { get; private set; }

        public string PESEL { get; private set; }

        public string REGON { get; private set; }

        public IDocumentSubjectRole Role { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
