// Stand-in for the host's documents system (PrilaDex.DocumentsSystem.Services, not in this repository): the document
// types it knows and the permission checks its document pages ask.
using System;
using System.Collections.Generic;
using PrilaDex.Documents;
using PrilaDex.DocumentsSystem.Definitions;
using PrilaDex.UI;

namespace PrilaDex.DocumentsSystem.Services
{
    /// <summary>
    /// The document types of the documents system and the user's access to them.
    /// </summary>
    public static class DocumentsSystemManager
    {
        private static readonly object sync = new object();
        private static readonly Dictionary<Guid, DocumentTypeDefinition> types = new Dictionary<Guid, DocumentTypeDefinition>();

        /// <summary>
        /// Makes the type known (a type of the identifier defined again replaces it).
        /// </summary>
        public static void RegisterDocumentType(DocumentTypeDefinition type)
        {
            lock (sync)
                types[type.Id] = type;
        }

        /// <summary>
        /// The known type of the identifier; null when the type is unknown.
        /// </summary>
        public static DocumentTypeDefinition GetDocumentType(Guid typeId)
        {
            DocumentTypeDefinition type;
            lock (sync)
                types.TryGetValue(typeId, out type);
            return type;
        }

        /// <summary>
        /// Whether the logged-on user may use documents of the type: the type must be known; the access operation of
        /// the type (or of the nearest parent that has one) must be granted to the user; a type with none is open.
        /// </summary>
        public static bool CheckDocumentTypeAuthorization(Guid typeId)
        {
            DocumentTypeDefinition type = GetDocumentType(typeId);
            if (type == null)
                return false;
            for (IDocumentType t = type; t != null; t = t.Parent)
            {
                DocumentTypeDefinition definition = t as DocumentTypeDefinition;
                if (definition != null && definition.AccessOperation != Guid.Empty)
                    return SecurityManager.HasFunctionalityPermission(definition.AccessOperation);
            }
            return true;
        }
    }

    /// <summary>
    /// The permission check the document pages ask before an operation on the document.
    /// </summary>
    public static class DocumentsSystemServiceProvider
    {
        /// <summary>
        /// Whether the operation on the document is allowed: there must be a document, and the user must have access
        /// to its type (<see cref="DocumentsSystemManager.CheckDocumentTypeAuthorization"/>).
        /// </summary>
        public static bool PerformPermissionsCheck(IDocument document, DocumentOperation operation)
        {
            if (document == null || document.TypeId == null)
                return false;
            return DocumentsSystemManager.CheckDocumentTypeAuthorization(document.TypeId.GuidId);
        }
    }
}
