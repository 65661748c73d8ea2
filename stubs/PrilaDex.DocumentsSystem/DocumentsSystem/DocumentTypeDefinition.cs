// Stand-in for the host's documents system (PrilaDex.DocumentsSystem.Definitions, not in this repository): a document
// type of the documents hierarchy, known to the documents system once defined.
using System;
using PrilaDex.Documents;
using PrilaDex.DocumentsSystem.Services;

namespace PrilaDex.DocumentsSystem.Definitions
{
    /// <summary>
    /// A document type: identifier, name, parent type and the operation (right) that gives access to documents of the
    /// type (Guid.Empty: the parent's). Defining it registers it in the documents system (<see cref="DocumentsSystemManager"/>).
    /// </summary>
    public class DocumentTypeDefinition : IDocumentType
    {
        public DocumentTypeDefinition(Guid id, string name, IDocumentType parent, Guid accessOperation)
        {
            Id = id;
            Name = name;
            Parent = parent;
            AccessOperation = accessOperation;
            DocumentsSystemManager.RegisterDocumentType(this);
        }

        public Guid Id { get; private set; }

        public string Name { get; private set; }

        public IDocumentType Parent { get; private set; }

        /// <summary>The operation giving access to documents of the type; Guid.Empty: the parent type's.</summary>
        public Guid AccessOperation { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
