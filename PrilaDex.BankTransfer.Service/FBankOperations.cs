using System;
using Lorvomex.Common.Defs;
using PrilaDex.Documents;
using PrilaDex.Documents.Services;

namespace PrilaDex.BankTransfer.Service
{
    /// <summary>
    /// The bank operations of the statements, as documents of the documents system.
    /// </summary>
    public static class FBankOperations
    {
        /// <summary>
        /// The saved bank operation of the identifier; null when no document has the identifier or the document is no
        /// bank operation.
        /// </summary>
        public static IResult GetBankOperation(IIdentifier id, out BankOperationDocument operation)
        {
            CResult result = new CResult("FBankOperations.GetBankOperation");
            operation = null;
            try
            {
                IDocument document;
                if (result.Check(FDocuments.GetDocument(id, out document)).Success)
                    operation = document as BankOperationDocument;
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }
    }
}
