/*
 * Implements IVindicationDocumentService explicitly. The status lookup and both overloads of the
 * status update each throw NotSupportedException, and none of them reads its arguments.
 */
using System;
using Lorvomex.PL.Common.eArchive.API.Interfaces;

namespace PrilaDex.Cyvetro.Handel.Core.Module.Services
{
    public class VindicationDocumentService : IVindicationDocumentService
    {
        string IVindicationDocumentService.GetDocumentStatus(string documentGuid)
        {
            throw new NotSupportedException();
        }

        void IVindicationDocumentService.UpdateDocumentsStatusByDocumentGuid(string documentGuid, string status)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Like the shorter overload, this one leaves every document status as it is.
        /// </summary>
        void IVindicationDocumentService.UpdateDocumentsStatusByDocumentGuid(string documentGuid, string status, string rejectionReason, DateTime sentData)
        {
            throw new NotSupportedException();
        }
    }
}
