/*
 * Declares CancelTradeDocumentService, another ICancelDocService implementation, adding no members
 * of its own.
 */
using PrilaDex.Handel.Interfaces.Metadata.Services;

namespace PrilaDex.Handel.ApplicationLayer.Documents.Services
{
    public class CancelTradeDocumentService : ICancelDocService
    {
    }
}
