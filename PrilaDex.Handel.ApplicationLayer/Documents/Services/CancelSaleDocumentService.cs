/*
 * Declares CancelSaleDocumentService, implementing both ICancelDocService and
 * IFiscalizedDocumentHelperService, with no members of its own.
 */
using PrilaDex.Handel.Interfaces.Metadata.Services;
using PrilaDex.Handel.Interfaces.Services.Documents;

namespace PrilaDex.Handel.ApplicationLayer.Documents.Services
{
    public class CancelSaleDocumentService : ICancelDocService, IFiscalizedDocumentHelperService
    {
    }
}
