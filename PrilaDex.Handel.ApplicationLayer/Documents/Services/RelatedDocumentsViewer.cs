/*
 * Declares RelatedDocumentsViewer, implementing both IRelatedDocumentsViewer and
 * IRelatedElementsViewer, with no members of its own.
 */
using PrilaDex.Handel.Interfaces.Services.Documents;
using PrilaDex.Handel.Interfaces.Views;

namespace PrilaDex.Handel.ApplicationLayer.Documents.Services
{
    public class RelatedDocumentsViewer : IRelatedDocumentsViewer, IRelatedElementsViewer
    {
    }
}
