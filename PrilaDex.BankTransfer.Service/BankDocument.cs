using System;
using PrilaDex.Documents;

namespace PrilaDex.BankTransfer.Service
{
    /// <summary>
    /// A bank document of the documents system (transfer, statement, operation).
    /// </summary>
    [Serializable]
    public class BankDocument : DocumentBase
    {
        /// <summary>
        /// New bank document of the type.
        /// </summary>
        public BankDocument(IDocumentType documentsType)
            : base(documentsType)
        {
        }

        /// <summary>
        /// Copy of the document.
        /// </summary>
        public BankDocument(IDocument source)
            : base(source)
        {
        }
    }
}
