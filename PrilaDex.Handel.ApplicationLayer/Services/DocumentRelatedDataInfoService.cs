/*
 * An empty class implementing the related data interface, with no fields or methods.
 */
using PrilaDex.Handel.Interfaces.Services.Documents;

namespace PrilaDex.Handel.ApplicationLayer.Services
{
    public class DocumentRelatedDataInfoService : IDocumentRelatedDataInfoService
    {
    }
}
