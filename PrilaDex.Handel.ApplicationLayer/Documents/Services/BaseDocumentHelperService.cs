/*
 * Declares BaseDocumentHelperService, which implements the local IBaseDocumentHelperService and
 * declares no members.
 */
namespace PrilaDex.Handel.ApplicationLayer.Documents.Services
{
    public class BaseDocumentHelperService : IBaseDocumentHelperService
    {
    }
}
