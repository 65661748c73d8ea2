/*
 * Declares DocumentContractorDataViewer, implementing IDocumentContractorDataViewer from the
 * contractor repositories, without members.
 */
using PrilaDex.Handel.Core.Interfaces.Repositories.Contractors;

namespace PrilaDex.Handel.ApplicationLayer.Documents.Services
{
    public class DocumentContractorDataViewer : IDocumentContractorDataViewer
    {
    }
}
