// Stand-in for the host's documents system (PrilaDex.Documents.Services.FDocuments, not in this repository): the store
// of documents, kept in memory for the run of the program (no database).
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvomex.Common.Defs;

namespace PrilaDex.Documents.Services
{
    /// <summary>
    /// The documents saved in this run, by identifier.
    /// </summary>
    public static class FDocuments
    {
        private static readonly object sync = new object();
        private static readonly Dictionary<Guid, IDocument> documents = new Dictionary<Guid, IDocument>();

        /// <summary>
        /// Whether a document of the identifier has been saved.
        /// </summary>
        public static IResult DocumentExists(IIdentifier id, out bool exists)
        {
            CResult result = new CResult("FDocuments.DocumentExists");
            exists = false;
            if (CIdentifier.IsNullOrEmpty(id))
                return result;
            lock (sync)
                exists = documents.ContainsKey(id.GuidId);
            return result;
        }

        /// <summary>
        /// Saves the document (a new one is added, a saved one replaced); its history records it.
        /// </summary>
        public static IResult SaveDocument(IDocument document)
        {
            CResult result = EVRIVIKParamsValidator.Validate("FDocuments.SaveDocument", new CParamValidator("document", document));
            if (result.Error)
                return result;
            try
            {
                lock (sync)
                {
                    bool exists = documents.ContainsKey(document.Id.GuidId);
                    DocumentBase withHistory = document as DocumentBase;
                    if (withHistory != null)
                        withHistory.AddHistoryEntry(exists ? "Zmiana dokumentu" : "Utworzenie dokumentu");
                    documents[document.Id.GuidId] = document;
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// The saved document of the identifier; null when there is none.
        /// </summary>
        public static IResult GetDocument(IIdentifier id, out IDocument document)
        {
            CResult result = new CResult("FDocuments.GetDocument");
            document = null;
            if (CIdentifier.IsNullOrEmpty(id))
                return result;
            lock (sync)
                documents.TryGetValue(id.GuidId, out document);
            return result;
        }

        /// <summary>
        /// The saved documents of the type or of a type under it in the documents hierarchy.
        /// </summary>
        public static IResult GetDocumentsOfType(Guid typeId, out List<IDocument> found)
        {
            CResult result = new CResult("FDocuments.GetDocumentsOfType");
            lock (sync)
                found = documents.Values.Where(d => IsOfType(d, typeId)).ToList();
            return result;
        }

        private static bool IsOfType(IDocument document, Guid typeId)
        {
            if (document.TypeId != null && document.TypeId.GuidId == typeId)
                return true;
            for (IDocumentType type = document.DocumentsType; type != null; type = type.Parent)
                if (type.Id == typeId)
                    return true;
            return false;
        }
    }
}
